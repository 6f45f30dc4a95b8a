using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Sms;
using Model;
using SmsManagement.ViewModel;
using Xunit;

namespace SmsManagement.Tests
{
    /// <summary>054 短信管理：首页、业务设置、短信查询、群发、模板管理的视图模型经本机宿主的真实调用</summary>
    public class SmsTests
    {
        private static void Login()
        {
            Common.User.SetUser(new HUser { HotelCode = "H001", Name = "操作员", HHotels = new List<THHotel>() });
            Common.User.GetHotel().QlyHotelCode = "Q001";
            Common.User.GetHotel().Name = "海景酒店";
        }

        private static T Last<T>(string call, int arg = 0) => (T)SmsHost.Calls.Last(c => c.Item1 == call).Item2[arg];

        [Fact]
        public void MainPage_CountsSentMessagesByServerDate_AndShowsNotOpenedWithoutAccount()
        {
            using (new LocalHost())
            {
                // 服务器日期 2024-03-15；本机日期不参与
                SmsHost.Queue = new[] { "2024-03-14 09:00", "2024-03-14 23:59", "2024-03-02 08:00", "2024-02-29 12:00" }
                    .Select(t => new TSQueue { Status = 1, CreateTime = DateTime.Parse(t) }).ToList();
                var vm = new SmaMainPageViewModel();
                vm.Refsher();
                Assert.Equal(1, Last<TSQueue>("SearchSQueue").Status);
                Assert.Equal(Common.Constants.SMSYES, vm.TsInfo.Id);
                Assert.Equal(2, vm.YesterdayCount);
                Assert.Equal(3, vm.MonthCount);
                Assert.Equal(4, vm.AllCount);

                SmsHost.SmsInfo = null;
                SmsHost.Calls.Clear();
                vm = new SmaMainPageViewModel();
                vm.Refsher();
                Assert.Equal(Common.Constants.SMSNOT, vm.TsInfo.Id);
                Assert.Equal("0", vm.TsInfo.MsgAmount);
                Assert.DoesNotContain(SmsHost.Calls, c => c.Item1 == "SearchSQueue");
            }
        }

        [Fact]
        public void MainPage_SaveSign_WrapsInBracketsAndRejectsDigitsOnly()
        {
            using (var host = new LocalHost())
            {
                var vm = new SmaMainPageViewModel();
                string Save(string sign)
                {
                    vm.HotelSign = new THHotel { Name = "海景", SmsSign = sign };
                    vm.SaveCommand.Execute(null);
                    return vm.HotelSign.SmsSign;
                }

                Assert.Equal("【海景】", Save(" "));
                Assert.Equal("【Abc】", Save("Abc"));
                Assert.Equal("【Abc】", Save("【Abc"));
                Assert.Equal("【Abc】", Last<THHotel>("UpdateHotelSign").SmsSign);
                Assert.Equal(3, SmsHost.Calls.Count(c => c.Item1 == "UpdateHotelSign"));

                Save("123");
                Assert.Equal("签名不能是纯数字！", host.Messages.Last());
                Assert.Equal(3, SmsHost.Calls.Count(c => c.Item1 == "UpdateHotelSign"));

                SmsHost.UpdateReply = false;
                Save("A1");
                Assert.Equal(Common.Constants.SMSF, host.Messages.Last());
            }
        }

        [Fact]
        public void BussinessSet_OneRowPerTemplateType_HotelCopyTakesItsPlace_FilterByEnabled()
        {
            Login();
            using (new LocalHost())
            {
                // 本店改过“会员充值”（2）并启用；其余类型是未启用的占位行
                SmsHost.Templets = new List<TSTemplet> { new TSTemplet { TempletCode = 2, ContentId = 7, IsSend = 1, HotelCode = "H001" } };
                SmsHost.Contents = new List<TSTempletcontent> { new TSTempletcontent { Id = 7, Content = "充值到账" } };
                var vm = new SmsBussinessVm();
                var status = vm.EnableStatusList;
                Assert.Equal("H001", Last<TSTemplet>("SearchSTemplet").HotelCode);
                Assert.Equal(13, vm.TsTempletObc.Count);
                var charge = vm.TsTempletObc.Single(t => t.TsTemplet.TempletCode == 2);
                Assert.Equal("充值到账", charge.Content);
                Assert.Equal(1, charge.TsTemplet.IsSend);
                Assert.Equal(14, vm.TsTempletObc.Last().TsTemplet.TempletCode);

                vm.SelectEnableStatus = status[1];
                Assert.Equal(new long?[] { 2 }, vm.TsTempletObc.Select(t => t.TsTemplet.TempletCode));
                vm.SelectEnableStatus = status[2];
                Assert.Equal(12, vm.TsTempletObc.Count);
            }
        }

        [Fact]
        public void Search_TemplateFilterSendsItsCodeAndNamesRows_ResendSetsWaitingThenSends()
        {
            using (var host = new LocalHost())
            {
                SmsHost.Queue = new List<TSQueue> { new TSQueue { Id = 5, TemplateId = 2, Status = 2 }, new TSQueue { Id = 6, TemplateId = 99 } };
                var vm = new SmsSearchViewModel();
                Assert.Null(Last<TSQueue>("SearchSQueue").TemplateId);

                vm.TsTemplet = "会员充值";
                vm.Tel = "13800000000";
                vm.SearchCommand.Execute(null);
                var query = Last<TSQueue>("SearchSQueue");
                Assert.Equal(2, query.TemplateId);
                Assert.Equal("13800000000", query.Tel);
                Assert.Equal(new[] { "会员充值", null }, vm.SQueueObc.Select(q => q.TemName));

                SmsHost.Queue = new List<TSQueue> { new TSQueue { Id = 5, TemplateId = 2, Status = 2 } };
                SmsHost.Calls.Clear();
                vm.Begin(new TSQueue { Id = 5 });
                Assert.Equal(5, ((TSQueue)SmsHost.Calls[0].Item2[0]).Id);
                Assert.Equal(0, Last<TSQueue>("UpdateSQueue").Status);
                Assert.Equal("SendSmsAngin", SmsHost.Calls.Last().Item1);
                Assert.Equal(Common.Constants.SUCCESS, host.Messages.Last());
            }
        }

        [Fact]
        public void MassSms_SendsTheWorkedOutMembers_AllMembersLessExclusions()
        {
            Login();
            using (var host = new LocalHost())
            {
                SmsHost.Members = new[] { "A", "B", "C" }.Select(n => new TUMember { AccNo = n, Name = "客" + n, MemberType = "T1" }).ToList();
                var vm = new MassSmsVm();
                Assert.Equal((short?)1, Last<TUMember>("SearchUMember").MemberState);

                // B 已列为排除的会员（类型 4）；再选“所有会员”
                vm.CustomerList.Add(new SmsManagement.ViewModel.MarketingCustomerModel { CustomerCode = "B", CustomerType = "4", ColorFlag = 1 });
                vm.SelectCustomerCommand.Execute("1");
                Assert.Equal(new[] { "A", "C" }, vm.AllMemberList.Select(m => m.AccNo));
                Assert.Equal(2, vm.CountMember);

                // 未选模板不发
                vm.SendSmsComm.Execute();
                Assert.Equal("发送内容不能为空！", host.Messages.Last());
                Assert.DoesNotContain(SmsHost.Calls, c => c.Item1 == "SendMassSmsServer");

                // 发出的是算好的收信会员（排除的 B 不在内），每人一项“会员”
                vm.SelectMyTemplate = new MyTemplate { id = 1, templateCode = "T9" };
                vm.SmsContent = "【海景酒店】春节快乐";
                vm.SendSmsComm.Execute();
                var body = Last<MessBodyInfo>("SendMassSmsServer");
                Assert.Equal("Q001", body.hotelCode);
                Assert.Equal("操作员", body.loginName);
                Assert.Equal("T9", body.templateCode);
                Assert.Equal("【海景酒店】春节快乐", body.content);
                Assert.Equal("Ssms", body.task);
                Assert.Equal(2, body.sendTotal);
                var sent = Last<List<MELREVIO.Server.NewModel.Sms.MarketingCustomerModel>>("SendMassSmsServer", 2);
                Assert.Equal(new[] { "A", "C" }, sent.Select(c => c.CustomerCode));
                Assert.Equal(new[] { "客A", "客C" }, sent.Select(c => c.CustormerName));
                Assert.All(sent, c => Assert.Equal("2", c.CustomerType));
                Assert.Equal("发送短信成功！", host.Messages.Last());

                // 取消排除 B：B 回到收信人里
                vm.CloseCommand.Execute("B");
                Assert.Equal(new[] { "A", "C", "B" }, vm.AllMemberList.Select(m => m.AccNo));

                // 未开通短信业务时不发
                SmsHost.SmsInfo = null;
                SmsHost.Calls.Clear();
                vm.SendSmsComm.Execute();
                Assert.Equal("未开通小飞鸽业务！", host.Messages.Last());
                Assert.DoesNotContain(SmsHost.Calls, c => c.Item1 == "SendMassSmsServer");
            }
        }

        [Fact]
        public void TemplateManage_QueriesThisHotelByState_AndSubmitsARowForReviewByItsId()
        {
            Login();
            using (var host = new LocalHost())
            {
                SmsHost.MyTemplates = new List<MyTemplate> { new MyTemplate { id = 7, content = "生日快乐", auditingStatus = 3 } };
                var vm = new TemplateManageVM();
                var query = Last<MyTemplate>("SearchMyTemplateList");
                Assert.Equal("Q001", query.hotelCode);
                Assert.Null(query.auditingStatus);
                Assert.Single(vm.SelectTemplateList);

                vm.SelectedState = vm.StateList.Single(s => s.State == "待审核");
                vm.SearchSmsTemplet.Execute(null);
                Assert.Equal(3, Last<MyTemplate>("SearchMyTemplateList").auditingStatus);

                // 提交审核按行的 id（int）取模板，状态改为审核中（0）
                vm.CheckTemplate.Execute(vm.SelectTemplateList[0].id);
                Assert.Equal("7", Last<string>("GetMyTemplateByid"));
                Assert.Equal(0, Last<MyTemplate>("EditMyTemplate").auditingStatus);
                Assert.Equal(Common.Constants.SUCCESS, host.Messages.Last());

                SmsHost.EditReply = "失败";
                vm.CheckTemplate.Execute(7);
                Assert.Equal(Common.Constants.ERROR0, host.Messages.Last());
            }
        }
    }
}
