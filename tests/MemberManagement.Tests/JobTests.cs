/*
 * Checks member, unit and user screens end to end. Each test opens a LocalHost, seeds the static
 * MemberHost data, builds a view model and compares the requests the host recorded, read in call
 * order through MemberHost.Got<T>(), with what the user set. View models that load on a background
 * task are awaited with WaitUntil until IsBusy clears and the expected number of requests has
 * arrived; the others are checked at once. Save and confirm calls run inside LocalHost.BoxAside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.User;
using MELREVIO.CommonBusiness;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.User;
using MELREVIO.UnitManagement.ViewModel;
using MELREVIO.UserManagement.ViewModel;
using Xunit;
using static TestShared.LocalHostBase;

namespace MemberManagement.Tests
{
    /// <summary>各界面的作业经视图模型走到本机宿主：充值的钱包入账、会员卡充值记录、单位账务、用户、部门与角色</summary>
    public class JobTests
    {
        /// <summary>
        /// 042 充值窗口的“辅助工具”（SelfHelpToolForPay，会员充值）：按单号查到支付成功，带出金额、交易号与按会员级别算的赠送；
        /// “确认”把这笔钱记入会员（SaveAccountForAliWeChat，会员账户类型 1）并记下关联编号；未付与入账失败都不记
        /// </summary>
        [Fact]
        public void WalletPayment_FoundPaymentIsCreditedToTheMember()
        {
            using (new LocalHost())
            {
                // Type T01 has Id 7; the gift-rule lookup later sends this Id, not the code.
                MemberHost.MemberTypes.Add(new MemberTypeModel { Id = 7, TypeCode = "T01", TypeName = "金卡" });
                MemberHost.GiftMoney = 20;
                var account = new THUnitAccount { CustomAcc = "ACC5", CardNo = "8001" };
                var vm = new SelfHelpToolForPayModel(account, new AddAccountForPay { CardNo = "8001", Name = "张三" },
                    new TUMember { Id = 5, CardNo = "8001", MemberType = "T01" }, "OUT1", 2, "会员充值");

                MemberHost.PayQueryReply = new AliWeChatQueryModel { Code = "NOTPAY", Msg = "等待付款", XML = "<xml/>" };
                // A NOTPAY reply fails the search without touching the account.
                Assert.False(vm.ExcSearchCommand());
                Assert.Null(account.Money);

                MemberHost.PayQueryReply = new AliWeChatQueryModel
                {
                    Code = "SUCCESS", Money = "200.00", TransactionId = "T9", EndTime = "2024-05-01 10:00:00", Msg = "支付成功", XML = "<xml><a>1</a></xml>"
                };
                Assert.True(vm.ExcSearchCommand());
                // Index 1 is this second pay query, since index 0 was the unpaid one; it carries
                // the string and number passed to the constructor plus hotel H001.
                Assert.Equal(Tuple.Create("OUT1", 2, "H001"), MemberHost.Got<Tuple<string, int, string>>()[1]);
                // "200.00" becomes 200, and the host's GiftMoney 20 is the gift, so the total is
                // 200 + 20 = 220.
                Assert.Equal((200m, "T9", 20m, 220m), (account.Money.Value, account.OrderNo, vm.AddAccountList[0].GiftMoney, vm.AddAccountList[0].TotalMoney));
                var rule = Assert.Single(MemberHost.Got<RechargeRoleModel>());
                Assert.Equal((200m, 7, "H001"), (rule.RechargeMoney.Value, rule.CardTypeid.Value, rule.HotelCode));

                MemberHost.CreditReply = new MemberPayForAliWeChat { Result = "插账失败" };
                LocalHost.BoxAside(() => vm.ExcConfirm(null));
                // A failed credit leaves relatedNoList null, so no relation numbers are kept.
                Assert.Null(vm.relatedNoList);

                MemberHost.CreditReply = new MemberPayForAliWeChat { Result = "插账成功", RelationId = new List<string> { "88" } };
                LocalHost.BoxAside(() => vm.ExcConfirm(null));
                var credited = MemberHost.Got<THUnitAccount>().Last();
                Assert.Equal((200m, "T9", "ACC5"), (credited.Money.Value, credited.OrderNo, credited.CustomAcc));
                // The member's Id 5 is sent along with the credit.
                Assert.Equal(5L, MemberHost.Got<TUMember>().Last().Id);
                // The gift amount goes out with account type 1.
                Assert.Equal(Tuple.Create(20m, (short)1), MemberHost.Got<Tuple<decimal, short>>().Last());
                Assert.Equal(new[] { "88" }, vm.relatedNoList);
            }
        }

        /// <summary>
        /// 042 会员卡充值记录（CardConsumeView）：打开即按当天查本店本营业点；选“自定义”先按当天，改了日期、卡号、类型后“查询”按这些条件
        /// （止日含当天，发次日 0 点）从第一页查
        /// </summary>
        [Fact]
        public void CardConsume_SearchSendsTheUsersFilters()
        {
            using (new LocalHost())
            {
                MemberHost.MemberTypes.Add(new MemberTypeModel { TypeCode = "T01", TypeName = "金卡" });
                MemberHost.CardConsumes.Add(new TMemberCardConsume { CardNo = "8001", Money = 300 });
                var vm = new CardConsumeVM();
                // The first query comes from the constructor: today through tomorrow's midnight,
                // for hotel H001 and site S01.
                WaitUntil(() => !vm.IsBusy && MemberHost.Got<TUMember>().Count == 1);
                var first = MemberHost.Got<TUMember>()[0];
                Assert.Equal((DateTime.Today, DateTime.Today.AddDays(1), "H001", "S01"), (first.WhereBeginTime.Value, first.WhereEndTime.Value, first.HotelCode, first.SiteCode));

                vm.SelectedTime = BusinessConstants.date5;
                // Choosing the custom period resets the begin date to today before the user edits
                // it.
                Assert.Equal(DateTime.Today, vm.BeginTime);
                vm.BeginTime = new DateTime(2024, 3, 1);
                vm.EndTime = new DateTime(2024, 3, 5);
                vm.CardNo = " 8001 ";
                // Index 1 is the card type the host supplies, T01.
                vm.TuMemberType = vm.TuMemberTypeObc[1];
                vm.SearchCommand.Execute(null);
                WaitUntil(() => !vm.IsBusy && MemberHost.Got<TUMember>().Count == 2);

                var sent = MemberHost.Got<TUMember>()[1];
                // The card number is trimmed, and the end goes out one day past the chosen end
                // day.
                Assert.Equal(("8001", "T01", new DateTime(2024, 3, 1), new DateTime(2024, 3, 6)), (sent.CardNo, sent.MemberType, sent.WhereBeginTime.Value, sent.WhereEndTime.Value));
                // The page shows the single row the host holds.
                Assert.Equal("8001", Assert.Single(vm.Page.List).CardNo);
            }
        }

        /// <summary>
        /// 044 单位账务（UnitAccHandleView）：按单位名、类别查本店的单位账务；挂账结算、预收款只对本店的单位可用，开了单位挂账编辑（UNIT-BILL）则各店都可
        /// </summary>
        [Fact]
        public void UnitAccounts_SearchAndWhichUnitsCanBeSettled()
        {
            using (new LocalHost())
            {
                MemberHost.UnitSums.Add(new UnitSumAccModel { Name = "甲公司", ArchivesNo = "U1", HotelCode = "H001" });
                MemberHost.UnitSums.Add(new UnitSumAccModel { Name = "乙公司", ArchivesNo = "U2", HotelCode = "H002" });
                var vm = new UnitAccHandleVM();
                WaitUntil(() => !vm.IsBusy);
                // Only H001's unit is editable: the other belongs to H002 and the UNIT-BILL
                // control is off.
                Assert.Equal(new[] { true, false }, vm.UnitAccountList.Select(u => u.isEditable));

                vm.SearchText = "甲";
                vm.SelectClassify = vm.ClassifyList.Single(c => c.TypeCode == "C1");
                vm.SearchComm.Execute(null);
                WaitUntil(() => !vm.IsBusy && MemberHost.Got<HUnitAccount>().Count == 2);
                var sent = MemberHost.Got<HUnitAccount>()[1];
                // The second request, after the constructor's, carries the typed name, the chosen
                // classify code and the user's hotel.
                Assert.Equal(("甲", "C1", "H001"), (sent.UnitName, sent.ClassifyCode, sent.HotelCode));

                MemberHost.Controls["UNIT-BILL"] = true;
                var linked = new UnitAccHandleVM();
                WaitUntil(() => !linked.IsBusy);
                // With UNIT-BILL on, a fresh view model marks every unit editable, including
                // H002's.
                Assert.All(linked.UnitAccountList, u => Assert.True(u.isEditable));
            }
        }

        /// <summary>
        /// 045 用户管理（UserMainView）：部门按上级连成树挂在“全部部门”下；用户按本店、启用查，admin 不可改；按姓名筛、显示停用用户、按部门查；
        /// 角色管理（RoleMainView）单店只查本店角色
        /// </summary>
        [Fact]
        public void Users_DeptTreeUserSearchAndRoles()
        {
            using (new LocalHost())
            {
                MemberHost.Depts.Add(new DeptModel { Id = 1, DeptCode = "D1", DeptName = "前厅部", ParentId = "0" });
                MemberHost.Depts.Add(new DeptModel { Id = 2, DeptCode = "D2", DeptName = "总台", ParentId = "D1" });
                MemberHost.Users.Add(new UsersModel { UserId = "admin", Name = "管理员" });
                MemberHost.Users.Add(new UsersModel { UserId = "u02", Name = "李四" });
                var vm = new UserMainViewVM();

                // D1 has ParentId "0", so it hangs under the root; D2 hangs under D1 because its
                // ParentId equals D1's DeptCode.
                var all = Assert.Single(vm.TreeViewList);
                Assert.Equal("全部部门", all.DeptName);
                var front = Assert.Single(all.DeptsTreeList);
                Assert.Equal(("D1", "D2"), (front.DeptCode, Assert.Single(front.DeptsTreeList).DeptCode));
                var query = MemberHost.Got<UsersModel>()[0];
                // The initial user query asks for enabled users only (Forbidden 0), single-store
                // (IsLink 0), in this hotel, with no department.
                Assert.Equal(((short?)0, 0, "H001", null), (query.Forbidden, query.IsLink, query.HotelCode, query.DeptCode));
                // admin cannot be edited; u02 can.
                Assert.Equal(new[] { false, true }, vm.UsersList.Select(u => u.IsEdit));

                vm.QueryText = "李";
                vm.IsShelve = true;
                vm.Refresh();
                // Showing disabled users sends Forbidden null, so enabled state is no longer
                // filtered.
                Assert.Null(MemberHost.Got<UsersModel>().Last().Forbidden);
                // The name text "李" leaves only u02.
                Assert.Equal("u02", Assert.Single(vm.UsersList).UserId);
                vm.SelectDeptByUserDeptCode(front);
                // Picking a department node sends that department's code.
                Assert.Equal("D1", MemberHost.Got<UsersModel>().Last().DeptCode);

                var roles = new RoleMainVM();
                // Roles are requested as non-chain roles (IsLinkRole 0).
                Assert.Equal((short?)0, Assert.Single(MemberHost.Got<THRole>()).IsLinkRole);
                Assert.Equal("前台", Assert.Single(roles.RoleModelList).RoleName);
            }
        }

        /// <summary>
        /// 045 新增部门（AddDepts）：上级下拉为部门树并选中打开者给的上级；保存取部门编码（HBM）后发去部门名、上级与酒店；与上级同名不保存
        /// </summary>
        [Fact]
        public void AddDept_SendsNameParentAndNewCode()
        {
            using (new LocalHost())
            {
                MemberHost.Depts.Add(new DeptModel { Id = 1, DeptCode = "D1", DeptName = "前厅部", ParentId = "0" });
                MemberHost.Depts.Add(new DeptModel { Id = 2, DeptCode = "D2", DeptName = "总台", ParentId = "D1" });
                var parent = new DeptModel { DeptCode = "D1" };

                var same = new AddDeptsVM(new DeptModel { HotelCode = "H001", IsGroupDept = 0, DeptName = "前厅部" }, false, parent);
                LocalHost.BoxAside(() => same.Save());
                // A name equal to the parent's stops the save: nothing with a department code is
                // sent.
                Assert.DoesNotContain(MemberHost.Got<DeptModel>(), d => d.DeptCode != null);

                var vm = new AddDeptsVM(new DeptModel { HotelCode = "H001", IsGroupDept = 0, DeptName = " 礼宾部 " }, false, parent);
                // The parent drop-down holds the tree, with D1 at the top and D2 beneath it, and
                // D1 is preselected as the opener's parent.
                Assert.Equal("D2", Assert.Single(Assert.Single(vm.TreeViewList).Children).Code);
                Assert.Equal("D1", vm.SelectedParent.Code);
                LocalHost.BoxAside(() => vm.Save());
                var added = MemberHost.Got<DeptModel>().Single(d => d.DeptCode != null);
                // The name is trimmed, the parent is D1 and the new code HBM0001 is fetched from
                // the host before the department is sent.
                Assert.Equal(("礼宾部", "D1", "HBM0001", "H001"), (added.DeptName, added.ParentId, added.DeptCode, added.HotelCode));
            }
        }

        /// <summary>
        /// 049 修改会员健康档案（EditMemberHealth）：存的性别为 0（未选）时，同未存一样选第一项，保存才读得到所选性别
        /// </summary>
        [Fact]
        public void EditMemberHealth_StoredSexZeroSelectsTheFirstChoice()
        {
            using (new LocalHost())
            {
                var vm = new global::MemberManagement.ViewModel.EditMemberHealthVm(new MemberHealth { Sex = 0 }, false);
                // Sex 0 counts as unset, so the first choice, Id 1, is selected.
                Assert.Equal(1, vm.SelectedSex.Id);
            }
        }

        /// <summary>
        /// 049 修改会员健康档案：服务端只有系统默认卡类（散客）且档案未存卡类时，去掉它后无可选卡类，窗口照常打开、不预选
        /// </summary>
        [Fact]
        public void EditMemberHealth_OnlyTheSystemDefaultCardTypeOpensWithNoTypeChosen()
        {
            using (new LocalHost())
            {
                MemberHost.MemberTypes.Add(new MemberTypeModel { TypeCode = "T00", TypeName = "散客", SystemDefault = "0" });
                var vm = new global::MemberManagement.ViewModel.EditMemberHealthVm(new MemberHealth(), false);
                // Removing the default type leaves an empty list, and the window still builds with
                // SelectedType null.
                Assert.Empty(vm.CardTypeObc);
                Assert.Null(vm.SelectedType);
            }
        }
    }
}
