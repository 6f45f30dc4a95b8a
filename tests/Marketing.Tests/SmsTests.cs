/*
 * Exercises each SMS management view model end to end against the local host started by
 * SmsLocalHost, asserting the arguments the host recorded for each service call. Last reads the
 * latest recorded value for a call name, optionally at an argument position, and Count gives how
 * many times a call was made. Each test logs in the stock user and seeds the host's lists before
 * creating a view model, because constructors already query. Actions that end in a prompt are
 * wrapped in AtMessageBox, so the test continues and checks only what reached the server first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Shared.UserCommon;
using SmsManage;
using SmsManage.ViewModel;
using Xunit;

namespace Marketing.Tests
{
    /// <summary>
    /// 012 短信管理：两个起点打开的各页经视图模型对本机宿主（SmsHost.cs，18761）的真实调用。
    /// 012 的提示框是 WPF 的 MessageBox（010 NotificationShow），Mono 载入不了 PresentationFramework：提示一出，
    /// 视图模型就停在那里，所以这里只看提示之前到了服务端的值（AtMessageBox）。
    /// </summary>
    public class SmsTests
    {
        /// <summary>
        /// HotelCode H001 is what the queue, templet and hotel-sign calls carry; QlyHotelCode Q001
        /// and Name go into cloud-template and mass-send payloads.
        /// </summary>
        private static void Login()
        {
            StockUsers.SetStockUser(new StockUsersInfo { HotelCode = "H001", QlyHotelCode = "Q001", Name = "操作员" });
        }

        /// <summary>运行到提示框为止：出提示（Mono 下载入 PresentationFramework 失败）以外的异常照旧抛出</summary>
        internal static void AtMessageBox(Action action)
        {
            // Record.Exception returns null when the action finishes without raising a prompt, and
            // that case passes too.
            var e = Record.Exception(action);
            // Exceptions from reflection-invoked code arrive wrapped in TargetInvocationException,
            // possibly nested, so the chain is unwrapped down to the real cause.
            while (e is System.Reflection.TargetInvocationException)
                e = e.InnerException;
            if (e != null)
                Assert.Contains("PresentationFramework", (e as System.IO.FileNotFoundException)?.FileName ?? e.ToString());
        }

        [Fact]
        public void Records_QueryTheChosenPeriodAndFilters_ResendResetsTheServerCopy_DeleteMarksIt()
        {
            Login();
            using (new SmsLocalHost())
            {
                // Row 5 has template type 2 and status 2; row 6 has a type id (99) that the type
                // list does not contain.
                Sms012Host.Queue.Add(new TSQueue { Id = 5, TemplateId = 2, Tel = "13800000000", Status = 2 });
                Sms012Host.Queue.Add(new TSQueue { Id = 6, TemplateId = 99 });
                var vm = new SmsSearchViewModel();
                // The constructor searches once by the login's H001 with no template filter.
                var query = Sms012Host.Last<TSQueue>("SearchSQueue");
                Assert.Equal("H001", query.HotelCode);
                Assert.Null(query.TemplateId);
                // 行按模板类型的名称显示，类型里没有的编号不显示名称
                Assert.Equal(new[] { "会员充值", null }, vm.SQueueObc.Select(q => q.TemName));

                // 选“最近七天”即查：今天往前六天的零点到明天零点
                var today = DateTime.Now.Date;
                // The period list starts with Orderdate1; setting SelectOrderDate runs a search at
                // once, without SearchCommand.
                Assert.Equal(SmsConstants.Orderdate1, vm._OrderDateList[0]);
                vm.SelectOrderDate = SmsConstants.Orderdate4;
                query = Sms012Host.Last<TSQueue>("SearchSQueue");
                // Worked example: if today is day 15, the range runs from day 9 at midnight to day
                // 16 at midnight, seven whole days.
                Assert.Equal(today.AddDays(-6), query.WhereBeginTime);
                Assert.Equal(today.AddDays(1), query.WhereEndTime);

                // Status filter, template name and phone are sent on SearchCommand; the name 会员充值
                // is turned back into template id 2.
                vm.SelectSendStatus = vm.SendStatusList.Single(s => s.StatusName == SmsConstants.SMSF);
                vm.TsTemplet = "会员充值";
                vm.Tel = "13800000000";
                vm.SearchCommand.Execute(null);
                query = Sms012Host.Last<TSQueue>("SearchSQueue");
                Assert.Equal(2, query.Status);
                Assert.Equal(2, query.TemplateId);
                Assert.Equal("13800000000", query.Tel);

                // 重发：按 Id 重取服务端的这一条，状态改为待发送（0）再存
                Sms012Host.Queue[0].Content = "服务端内容";
                // Begin gets a row whose content differs from the server's, and the assertions
                // show the saved copy is the re-fetched one.
                AtMessageBox(() => vm.Begin(new TSQueue { Id = 5, Content = "界面内容" }));
                // The re-fetch is a SearchSQueue carrying the row's Id 5.
                Assert.Equal(5, Sms012Host.Last<TSQueue>("SearchSQueue").Id);
                var updated = Sms012Host.Last<TSQueue>("UpdateSQueue");
                Assert.Equal(0, updated.Status);
                Assert.Equal("服务端内容", updated.Content);
                // Position 1 of the UpdateSQueue call carries the hotel code.
                Assert.Equal("H001", Sms012Host.Last<string>("UpdateSQueue", 1));

                // SQueueObc[0] wraps the Id 5 row; deletion sets IsDelete to 1 and stamps
                // DeleteTime on the sent row rather than dropping it.
                AtMessageBox(() => vm.Delete(vm.SQueueObc[0].TsQueue));
                var deleted = Sms012Host.Last<TSQueue>("DeleteSQueue");
                Assert.Equal(5, deleted.Id);
                Assert.Equal(1, deleted.IsDelete);
                Assert.NotNull(deleted.DeleteTime);
            }
        }

        [Fact]
        public void BusinessSwitch_OneRowPerType_OpenAndCloseSaveIsSend_EditSavesTheContentAndSendHour()
        {
            Login();
            using (new SmsLocalHost())
            {
                // 本店改过“会员充值”（2）并启用
                Sms012Host.Templets.Add(new TSTemplet { TempletCode = 2, ContentId = 7, IsSend = 1, HotelCode = "H001" });
                // Content 7 belongs to type 2 and is what the row for that type displays.
                Sms012Host.Contents.Add(new TSTempletcontent { Id = 7, TempletId = 2, TempletName = "充值", Content = "充值到账" });
                var vm = new SmsBussinessVm();
                // There is a row for each name of the TempletType enum, even where the hotel has
                // no stored templet; only type 2 is backed by one here.
                vm.Fifter();
                Assert.Equal("H001", Sms012Host.Last<TSTemplet>("SearchSTemplet").HotelCode);
                Assert.Equal(Enum.GetNames(typeof(ALMERO.SvcModel.Sms.TempletType)).Length, vm.TsTempletObc.Count);
                var charge = vm.TsTempletObc.Single(t => t.TsTemplet.TempletCode == 2);
                Assert.Equal("充值到账", charge.Content);

                // Filtering to the enabled status leaves only templets with IsSend 1, here the
                // single type-2 row.
                vm.SelectEnableStatus = vm.EnableStatusList.Single(s => s.EnableName == SmsConstants.SMSQY);
                vm.Fifter();
                Assert.Equal(2, vm.TsTempletObc.Single().TsTemplet.TempletCode);

                // Close and Open save the same templet through UpdateSTemplet with IsSend 0 and
                // then 1, passing H001 as the second argument.
                AtMessageBox(() => vm.Close(charge));
                Assert.Equal(0, Sms012Host.Last<TSTemplet>("UpdateSTemplet").IsSend);
                AtMessageBox(() => vm.Open(charge));
                Assert.Equal(1, Sms012Host.Last<TSTemplet>("UpdateSTemplet").IsSend);
                Assert.Equal("H001", Sms012Host.Last<string>("UpdateSTemplet", 1));

                // 编辑：本店已有此类型则更新，没有则新存；定时发送存所选钟点，立即发送存 25
                var edit = new EditTemplateVm { TsTemplet = new TSTemplet { TempletCode = 2, ContentId = 7 } };
                // Init loads the content named by ContentId 7 into TsTempletcontent.
                edit.Init();
                Assert.Equal("充值到账", edit.TsTempletcontent.Content);
                edit.IsSendType = true;
                edit.IsTimingSend = false;
                // The hour is chosen as a two-digit string and saved as the number 8.
                edit.SelectHour = "08";
                AtMessageBox(() => edit.Save());
                // Type 2 already exists for H001, so the save is an update that keeps ContentId 7
                // and the hotel code.
                var saved = Sms012Host.Last<TSTemplet>("UpdateSTemplet");
                Assert.Equal(8, saved.SendTime);
                Assert.Equal(7, saved.ContentId);
                Assert.Equal("H001", saved.HotelCode);

                // 再编辑：存的钟点（8）在下拉里选中，保存不变
                edit = new EditTemplateVm { TsTemplet = new TSTemplet { TempletCode = 2, ContentId = 7, SendTime = 8 } };
                // Init formats the stored SendTime 8 back to "08", which must be one of the
                // HourList entries for the dropdown to show it.
                edit.Init();
                Assert.Equal("08", edit.SelectHour);
                Assert.Contains(edit.SelectHour, edit.HourList);

                Sms012Host.Contents.Add(new TSTempletcontent { Id = 9, TempletId = 3, Content = "消费提醒" });
                // Type 3 has no templet for the hotel and no ContentId; the saved ContentId 9 is
                // the content whose TempletId is 3, and the save inserts through SaveSTemplet.
                edit = new EditTemplateVm { TsTemplet = new TSTemplet { TempletCode = 3 } };
                edit.Init();
                AtMessageBox(() => edit.Save());
                saved = Sms012Host.Last<TSTemplet>("SaveSTemplet");
                // With the send options left as Init set them, the new row gets SendTime 25.
                Assert.Equal(25, saved.SendTime);
                Assert.Equal(9, saved.ContentId);
            }
        }

        [Fact]
        public void Templates_ContentSavedWithItsType_DeleteRefusedWhileABusinessUsesIt()
        {
            Login();
            using (new SmsLocalHost())
            {
                Sms012Host.Contents.Add(new TSTempletcontent { Id = 7, TempletId = 2, TempletName = "充值", Content = "充值到账" });
                Sms012Host.Contents.Add(new TSTempletcontent { Id = 8, TempletId = 3, TempletName = "消费", Content = "消费提醒" });
                var list = new TemplateManagementVm();
                // Rows show the type name for each TempletId (2 and 3), not the stored
                // TempletName.
                Assert.Equal(new[] { "会员充值", "会员消费" }, list.TsTempletcontentObc.Select(c => c.TempletName));
                // Choosing a type by name searches by its id, 3, and SumCount reflects the single
                // matching row.
                list.SelectTsTemplet = "会员消费";
                Assert.Equal(3, Sms012Host.Last<TSTempletcontent>("SearchSTempletContent").TempletId);
                Assert.Equal(1, list.SumCount);

                // 业务设置里用着的模板不删
                Sms012Host.Templets.Add(new TSTemplet { TempletCode = 2, ContentId = 7 });
                // Before deleting, the content's id is looked up among the templets; content 7 is
                // used by type 2, so no DeleteSTempletContent call is made.
                AtMessageBox(() => list.Delete(Sms012Host.Contents[0]));
                Assert.Equal(7, Sms012Host.Last<TSTemplet>("SearchSTemplet").ContentId);
                Assert.Equal(0, Sms012Host.Count("DeleteSTempletContent"));
                // Content 8 is not referenced by any templet, so it is deleted by its Id.
                AtMessageBox(() => list.Delete(Sms012Host.Contents[1]));
                Assert.Equal(8, Sms012Host.Last<TSTempletcontent>("DeleteSTempletContent").Id);

                // 新增：所选类型定 TempletId 与可选字段；没有名称不存
                var add = new AddTemplateVm();
                // Init with a blank content loads the fields of type 1 before any type is chosen.
                add.Init(new TSTempletcontent());
                Assert.Equal(1, Sms012Host.Last<TSField>("SearchSField").TempletId);
                add.TsTemplet = "会员消费";
                // Setting the type name alone does not reload; the business command re-queries the
                // fields for type 3.
                add.bussinessCommand.Execute(null);
                Assert.Equal(3, Sms012Host.Last<TSField>("SearchSField").TempletId);
                add.TsTempletcontent.Content = "尊敬的";
                // Checking all fields appends the field placeholders after the typed text, here
                // [姓名].
                add.CbAllChecked = true;
                Assert.Equal("尊敬的[姓名]", add.TsTempletcontent.Content);
                // Without a TempletName the save stops before the server, so nothing is recorded.
                AtMessageBox(() => add.Save());
                Assert.Equal(0, Sms012Host.Count("UpdateSTempletContent"));
                add.TsTempletcontent.TempletName = "消费通知";
                AtMessageBox(() => add.Save());
                var content = Sms012Host.Last<TSTempletcontent>("UpdateSTempletContent");
                Assert.Equal(3, content.TempletId);
                Assert.Equal("消费通知", content.TempletName);
                Assert.Equal("尊敬的[姓名]", content.Content);
            }
        }

        [Fact]
        public void CloudTemplates_QueryByState_SubmitAndDeleteByTheRowsIntId_SaveNeedsAllThreeLevels()
        {
            Login();
            using (new SmsLocalHost())
            {
                Sms012Host.MyTemplates.Add(new MyTemplate { id = 7, content = "生日快乐", auditingStatus = 3 });
                var vm = new TemplateManageVM();
                // Cloud templates are queried by Q001, not H001.
                Assert.Equal("Q001", Sms012Host.Last<MyTemplate>("SearchMyTemplateList").hotelCode);
                // The state 待审核 maps to auditingStatus 3 in the search.
                vm.SelectedState = vm.StateList.Single(s => s.State == "待审核");
                vm.KeyString = "生日";
                vm.SearchSmsTemplet.Execute(null);
                var query = Sms012Host.Last<MyTemplate>("SearchMyTemplateList");
                Assert.Equal(3, query.auditingStatus);
                Assert.Equal("生日", query.content);

                // 行按钮的参数是行的 id（int?，装箱为 int）
                object rowId = vm.SelectTemplateList[0].id;
                // Submitting fetches the template by its id as the string "7" and saves it with
                // auditingStatus 0.
                AtMessageBox(() => vm.CheckTemplate.Execute(rowId));
                Assert.Equal("7", Sms012Host.Last<string>("GetMyTemplateByid"));
                Assert.Equal(0, Sms012Host.Last<MyTemplate>("EditMyTemplate").auditingStatus);
                // Deletion also sends the id as a string.
                AtMessageBox(() => vm.DeleteTemplate.Execute(rowId));
                Assert.Equal("7", Sms012Host.Last<string>("DeleteMyTemplate"));

                // 新模板：一级、二级、功能都不能是“全部”；存为待审核（3），存并提交为审核中（0）
                var add = new AddOrEditSmsTemplateVM();
                add.SmsContent = "节日快乐";
                // Each of the three type lists holds an "all" entry at index 0, so with nothing
                // chosen the save is refused before reaching the server.
                AtMessageBox(() => add.SaveNewTemplateComm.Execute(null));
                Assert.Equal(0, Sms012Host.Count("AddOrEditTemplate"));
                // Index 1 in the three lists gives the codes 1, 11 and F1.
                add.SelectedFirst = add.FirstType[1];
                add.SelectedSecond = add.SecondType[1];
                add.SelectTempletFun = add.TempletFunInfo[1];
                AtMessageBox(() => add.SaveNewTemplateComm.Execute(null));
                var saved = Sms012Host.Last<MyTemplate>("AddOrEditTemplate");
                Assert.Equal(new[] { "1", "11", "F1" }, new[] { saved.firstType, saved.secondType, saved.functionCode });
                Assert.Equal("节日快乐", saved.content);
                Assert.Equal("Q001", saved.hotelCode);
                Assert.Equal(3, saved.auditingStatus);
                // Save-and-submit repeats the save with auditingStatus 0.
                AtMessageBox(() => add.SaveAndCheckComm.Execute(null));
                Assert.Equal(0, Sms012Host.Last<MyTemplate>("AddOrEditTemplate").auditingStatus);
            }
        }

        [Fact]
        public void MassSend_CountsAllMembersLessExclusions_SendsTheChosenObjectsAndText()
        {
            Login();
            using (new SmsLocalHost())
            {
                // SendCount is the number the host returns for GetSendCount.
                Sms012Host.SendCount = 10;
                var vm = new MassSmsVm();
                // 选对象的命令（SelectCustomerCommand）另几个分支开 WPF 的选择窗，整个方法在 Mono 下编译不了：
                // 这里照它的“所有会员”分支加项，删去一个临时项时按所选对象重算人数
                var dummy = new MarketingCustomerModel { CustomerCode = "X", CustomerType = "2" };
                // B is a type-4 entry, which counts as an exclusion from the total; allmember is
                // the all-members entry; the dummy exists only to trigger a recount when it is
                // removed.
                vm.CustomerList.Add(new MarketingCustomerModel { CustomerCode = "B", CustomerType = "4", ColorFlag = 1 });
                vm.CustomerList.Add(new MarketingCustomerModel { CustomerCode = "allmember", CustormerName = "所有会员", CustomerType = "1" });
                vm.CustomerList.Add(dummy);
                // Removing the dummy recounts: the all-members entry queries with no MemberType
                // and gets 10, and the one exclusion brings the count to 9.
                vm.CloseCommand.Execute(dummy);
                Assert.Null(Sms012Host.Last<TUMember>("GetSendCount").MemberType);
                Assert.Equal(9, vm.CountMember);

                vm.SelectMyTemplate = new MyTemplate { id = 1, templateCode = "T9" };
                vm.SmsContent = "【海景】春节快乐";
                // The send payload carries the text, the recounted total, Q001, the operator name
                // and task Ssms. Position 1 is null, and position 2 is the remaining customer list
                // without the dummy.
                AtMessageBox(() => vm.SendSmsComm.Execute(null));
                var body = Sms012Host.Last<MessBodyInfo>("SendMassSmsServer");
                Assert.Equal("【海景】春节快乐", body.content);
                Assert.Equal(9, body.sendTotal);
                Assert.Equal("Q001", body.hotelCode);
                Assert.Equal("操作员", body.loginName);
                Assert.Equal("Ssms", body.task);
                Assert.Null(Sms012Host.Last<string>("SendMassSmsServer", 1));
                var sent = Sms012Host.Last<List<MarketingCustomerModel>>("SendMassSmsServer", 2);
                Assert.Equal(new[] { "B:4", "allmember:1" }, sent.Select(c => c.CustomerCode + ":" + c.CustomerType));

                // 未开通短信业务不发
                Sms012Host.SmsInfo = null;
                // With no SmsInfo the send is refused, so the call count stays at the one earlier
                // send.
                AtMessageBox(() => vm.SendSmsComm.Execute(null));
                Assert.Equal(1, Sms012Host.Count("SendMassSmsServer"));
            }
        }

        [Fact]
        public void MassSend_MemberTypesCountOnTheServer_PickedMembersOfOtherTypesAdd_ExclusionsOfTheTypeSubtract()
        {
            Login();
            using (new SmsLocalHost())
            {
                Sms012Host.SendCount = 5;
                var vm = new MassSmsVm();
                // CustormerOther names the member type that a picked member or an exclusion
                // belongs to.
                var dummy = new MarketingCustomerModel { CustomerCode = "X", CustomerType = "2", CustormerOther = "T1" };
                foreach (var c in new[]
                {
                    new MarketingCustomerModel { CustomerCode = "T1", CustomerType = "3" },
                    new MarketingCustomerModel { CustomerCode = "M", CustomerType = "2", CustormerOther = "T2" },
                    new MarketingCustomerModel { CustomerCode = "E", CustomerType = "4", CustormerOther = "T1" },
                    dummy
                })
                    vm.CustomerList.Add(c);
                // Type entry T1 is counted on the server with its code quoted. M belongs to
                // another type, T2, so it adds 1; E is excluded from T1, so it subtracts 1: 5 + 1
                // − 1 = 5.
                vm.CloseCommand.Execute(dummy);
                Assert.Equal("'T1'", Sms012Host.Last<TUMember>("GetSendCount").MemberType);
                Assert.Equal(5 + 1 - 1, vm.CountMember);

                // 只剩排除项时清空
                vm.CustomerList.Clear();
                vm.CustomerList.Add(new MarketingCustomerModel { CustomerCode = "E", CustomerType = "4" });
                vm.CustomerList.Add(dummy);
                // Once the dummy goes, only an exclusion is left, so the list is emptied and the
                // count set to 0.
                vm.CloseCommand.Execute(dummy);
                Assert.Empty(vm.CustomerList);
                Assert.Equal(0, vm.CountMember);
            }
        }

        [Fact]
        public void MainPage_CountsBySentDateOnTheServer_SignatureSavedInBrackets()
        {
            Login();
            using (new SmsLocalHost())
            {
                // 服务器日期 2024-03-15
                Sms012Host.Queue.AddRange(new[] { "2024-03-14 09:00", "2024-03-02 08:00", "2023-03-10 12:00" }
                    .Select(t => new TSQueue { Status = 1, CreateTime = DateTime.Parse(t) }));
                // The three sent rows (status 1) have different ages relative to the host's server
                // date.
                var vm = new SmaMainPageViewModel();
                // Refsher(true) passes true to GetSmsInfo, then counts sent rows by status 1
                // against the server's date: one for yesterday, two in the month, three overall.
                vm.Refsher(true);
                Assert.True(Sms012Host.Last<bool>("GetSmsInfo"));
                Assert.Equal(1, Sms012Host.Last<TSQueue>("SearchSQueue").Status);
                // An open SMS service sets TsInfo.Id to SMSYES.
                Assert.Equal(SmsConstants.SMSYES, vm.TsInfo.Id);
                Assert.Equal(new[] { 1, 2, 3 }, new[] { vm.YesterdayCount, vm.MonthCount, vm.AllCount });

                vm.HotelSign.SmsSign = "海景酒店";
                // The signature is saved wrapped in 【】.
                AtMessageBox(() => vm.SaveCommand.Execute(null));
                Assert.Equal("【海景酒店】", Sms012Host.Last<THHotel>("UpdateHotelSign").SmsSign);
                // A blank signature saves 【海景】 instead of spaces; the second argument is the hotel
                // code.
                vm.HotelSign.SmsSign = " ";
                AtMessageBox(() => vm.SaveCommand.Execute(null));
                Assert.Equal("【海景】", Sms012Host.Last<THHotel>("UpdateHotelSign").SmsSign);
                Assert.Equal("H001", Sms012Host.Last<string>("UpdateHotelSign", 1));

                // 未开通：不查发送量
                Sms012Host.SmsInfo = new TSInfo { IsOpen = "0" };
                int searches = Sms012Host.Count("SearchSQueue");
                // With IsOpen "0" the page shows SMSNOT and skips the queue search, so the search
                // count does not change.
                vm.Refsher();
                Assert.Equal(SmsConstants.SMSNOT, vm.TsInfo.Id);
                Assert.Equal(searches, Sms012Host.Count("SearchSQueue"));
            }
        }

        [Fact]
        public void TemplateMessageCount_SignPlusBodySplitAt70Then67()
        {
            Login();
            using (new SmsLocalHost())
            {
                var vm = new AddOrEditSmsTemplateVM();
                // Local helper: sets a body of the given length, recounts, and returns NumMess.
                int Count(int bodyLength)
                {
                    vm.SmsContent = new string('字', bodyLength);
                    vm.GetSmsNum();
                    return vm.NumMess;
                }

                // 签名“【海景】”4 字
                Assert.Equal(1, Count(66));
                // The 4-character signature is added to the body. 66 + 4 = 70 fits one message. 67
                // + 4 = 71 exceeds 70 and splits into 67-character parts, ceil(71 / 67) = 2. 130 +
                // 4 = 134 still needs 2, and 131 + 4 = 135 needs 3.
                Assert.Equal(2, Count(67));
                Assert.Equal(2, Count(130));
                Assert.Equal(3, Count(131));
                // Null content counts as zero messages.
                vm.SmsContent = null;
                vm.GetSmsNum();
                Assert.Equal(0, vm.NumMess);
            }
        }
    }
}
