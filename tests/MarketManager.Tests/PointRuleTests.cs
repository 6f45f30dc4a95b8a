/*
 * Drives the point-rule screens against the local host. The list view model loads rules, and the
 * add/edit view model loads its choices, validates input and saves. Each test opens LocalHost,
 * which clears RuleHost, then seeds member types and hotels, and queues the reply the host will
 * give for each save. The logged-in hotel code sets the mode: a null code gives IsFromLink true
 * and a hotel code gives false.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common;
using MarketManager.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Market;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.Member;
using Xunit;

namespace MarketManager.Tests
{
    /// <summary>
    /// 会员积分规则：规则列表（AccruleViewModel）、新增与编辑规则（AddAccRuleNewViewModel）的载入、校验、保存
    /// </summary>
    public class PointRuleTests
    {
        /// <summary>
        /// Only the hotel code varies between tests; HHotels is always an empty list.
        /// </summary>
        private static void LoginAt(string hotelCode)
        {
            User.SetUser(new HUser { HotelCode = hotelCode, HHotels = new List<THHotel>() });
        }

        /// <summary>
        /// Seeds three member types and two hotels. Id 1 is the type the head-office test expects
        /// to be left out of the choices. Hotel names are looked up by code H001 and H002.
        /// </summary>
        private static void MemberTypesAndHotels()
        {
            RuleHost.MemberTypes.Add(new TUMemberType { Id = 1, TypeName = "散客" });
            RuleHost.MemberTypes.Add(new TUMemberType { Id = 2, TypeName = "金卡" });
            RuleHost.MemberTypes.Add(new TUMemberType { Id = 3, TypeName = "银卡" });
            RuleHost.Hotels.Add(new THHotel { HotelCode = "H001", Name = "总店" });
            RuleHost.Hotels.Add(new THHotel { HotelCode = "H002", Name = "分店" });
        }

        [Fact]
        public void RuleList_QueriesPointRulesAndNamesTypeAndHotel()
        {
            using (new LocalHost())
            {
                MemberTypesAndHotels();
                // Card type id comes as a long and hotel code as a string, as a server row carries
                // them. The view model maps them to the type with Id 3 and the hotel with code
                // H002.
                RuleHost.PointRules.Add(new Hashtable
                {
                    { "tmactivities_activitiesname", "住店积分" }, { "tmactivities_cardtypeid", 3L }, { "tmactivities_hotelcode", "H002" },
                    { "tmaccrule_daymoney", 100m }, { "tmaccrule_point", 5 },
                });
                // 会员类型已删的规则：不填类型与酒店名
                RuleHost.PointRules.Add(new Hashtable { { "tmactivities_cardtypeid", 9L }, { "tmactivities_hotelcode", "H001" } });

                // Rules load inside the constructor, so the host has recorded exactly one query by
                // the next line.
                var vm = new AccruleViewModel(new UnityContainer(), new RegionManager());

                Assert.Equal(2, RuleHost.RuleQueries.Single().ActivityType);
                var rule = vm.MemberPointModelList[0];
                Assert.Equal("住店积分", rule.TMActivities.ActivitiesName);
                Assert.Equal(100m, rule.TMAccrule.Daymoney);
                Assert.Equal("银卡", rule.SelectTuMemberType.TypeName);
                Assert.Equal("分店", rule.HotelName);
                Assert.Null(vm.MemberPointModelList[1].HotelName);
            }
        }

        [Fact]
        public void RuleList_LoadsRuleWhoseHotelIsNotListed()
        {
            using (new LocalHost())
            {
                MemberTypesAndHotels();
                // 酒店已不在列表里的规则：列表照常载入，不填酒店名
                RuleHost.PointRules.Add(new Hashtable { { "tmactivities_activitiesname", "住店积分" }, { "tmactivities_cardtypeid", 2L }, { "tmactivities_hotelcode", "H009" } });

                var vm = new AccruleViewModel(new UnityContainer(), new RegionManager());

                var rule = Assert.Single(vm.MemberPointModelList);
                Assert.Equal("金卡", rule.SelectTuMemberType.TypeName);
                Assert.Null(rule.HotelName);
            }
        }

        [Fact]
        public void NewRule_AtHeadOffice_DropsWalkInAndSavesCodesAndFirstHotel()
        {
            using (new LocalHost())
            {
                // A null hotel code is the head-office login.
                LoginAt(null);
                MemberTypesAndHotels();
                RuleHost.Replies.Enqueue(Constants.SUCCESS);

                // With an empty model the view model reports a new rule. The type with Id 1 is
                // dropped from the choices, the first remaining type and first hotel are
                // preselected, and the point type starts at PointTypeCode1.
                var vm = new AddAccRuleNewViewModel(new MemberPointExchangeModel());

                Assert.True(vm.IsFromLink);
                Assert.False(vm.IsEdit);
                Assert.Equal(new[] { "金卡", "银卡" }, vm.MemberTypeList.Select(t => t.TypeName));
                Assert.Equal("金卡", vm.AddMemberPointAccRuleModel.SelectTuMemberType.TypeName);
                Assert.Equal("H001", vm.BusinessHotelItem.HotelCode);
                Assert.Equal(Constants.PointTypeCode1, vm.SelectedPointType.TypeCode);

                var model = vm.AddMemberPointAccRuleModel;
                model.TMActivities.ActivitiesName = "消费积分";
                model.TMAccrule.Daymoney = 100m;
                model.TMAccrule.Point = 10;
                // With the third point type and the second hotel chosen, the save carries
                // Accruletype 3 and hotel H002 on both records. It also carries ActivityType 2 and
                // card type 2 from the preselected member type.
                vm.SelectedPointType = vm.PointTypeList[2];
                vm.BusinessHotelItem = vm.HotelList[1];

                Assert.True(vm.OkAddOrEdit());
                var saved = RuleHost.SavedRules.Single();
                Assert.Equal("3", saved.Item1.Accruletype);
                Assert.Equal("H002", saved.Item1.HotelCode);
                Assert.Equal(2, saved.Item2.ActivityType);
                Assert.Equal(2L, saved.Item2.CardTypeId);
                Assert.Equal("H002", saved.Item2.HotelCode);
            }
        }

        [Fact]
        public void EditRule_AtHotel_ShowsStoredTypesAndKeepsItsHotel()
        {
            using (new LocalHost())
            {
                // Logged in at H002, yet the saved rule keeps the model's H001; editing does not
                // move a rule to the current hotel.
                LoginAt("H002");
                MemberTypesAndHotels();
                RuleHost.Replies.Enqueue(Constants.SUCCESS);
                var model = new MemberPointExchangeModel
                {
                    TMActivities = new TMActivities { Id = 5, ActivitiesName = "夜审积分", CardTypeId = 3, HotelCode = "H001" },
                    TMAccrule = new TMAccrule { Id = 6, Accruletype = "2", Daymoney = 50m, Point = 1, HotelCode = "H001" },
                };

                // From this stored model the view model reports an edit. It sets the model's
                // member type to the one with Id 3 and selects the point type named PointTypeName2
                // for Accruletype 2.
                var vm = new AddAccRuleNewViewModel(model);

                Assert.False(vm.IsFromLink);
                Assert.True(vm.IsEdit);
                Assert.Equal("银卡", model.SelectTuMemberType.TypeName);
                Assert.Equal(Constants.PointTypeName2, vm.SelectedPointType.TypeName);

                Assert.True(vm.OkAddOrEdit());
                var saved = RuleHost.SavedRules.Single();
                Assert.Equal("H001", saved.Item1.HotelCode);
                Assert.Equal("H001", saved.Item2.HotelCode);
                Assert.Equal(3L, saved.Item2.CardTypeId);
            }
        }

        [Fact]
        public void RuleCheck_RejectsMissingFields_PointsBelowOneOnlyWithPointMinus_ShowsServerRefusal()
        {
            using (var host = new LocalHost())
            {
                LoginAt("H001");
                MemberTypesAndHotels();
                var vm = new AddAccRuleNewViewModel(new MemberPointExchangeModel());
                var rule = vm.AddMemberPointAccRuleModel;

                // Each later step fixes the field the previous call rejected. The four failing
                // calls leave the four messages asserted below, in that order.
                Assert.False(vm.CheckData());
                rule.TMActivities.ActivitiesName = "积分";
                // A member type object with no Id still counts as missing.
                rule.SelectTuMemberType = new TUMemberType();
                Assert.False(vm.CheckData());
                rule.SelectTuMemberType = vm.MemberTypeList[0];
                // A day money of 0 is rejected.
                rule.TMAccrule.Daymoney = 0m;
                Assert.False(vm.CheckData());
                rule.TMAccrule.Daymoney = 10m;
                // Points of 0 are rejected while the host has no PointMinus setting.
                rule.TMAccrule.Point = 0;
                Assert.False(vm.CheckData());
                Assert.Equal(new[] { Constants.ActivityName, Constants.MemberType, Constants.DayMoney, Constants.PointNULL }, host.Messages);

                // With PointMinus 1 in the host's config, a negative point count passes the check.
                RuleHost.Config["PointMinus"] = "1";
                rule.TMAccrule.Point = -5;
                Assert.True(vm.CheckData());

                // A save reply other than SUCCESS makes OkAddOrEdit return false and show the
                // reply text as the last message.
                RuleHost.Replies.Enqueue("活动名称已存在");
                Assert.False(vm.OkAddOrEdit());
                Assert.Equal("活动名称已存在", host.Messages.Last());
            }
        }
    }
}
