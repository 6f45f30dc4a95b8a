using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.Common;
using ALMERO.Common.ConfigurationCommon;
using ALMERO.Common.Control;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using SocketBase;
using Xunit;

namespace AlmeroCommon.Tests
{
    /// <summary>连锁酒店的注册状态、当前用户与权限、缓存、消息、勾选树、会话</summary>
    public class CommonTests
    {
        [Fact]
        public void ConvertHotelModel_SetsRegistrationState()
        {
            var hotels = new ObservableCollection<THHotel>
            {
                new THHotel { HotelCode = "H1", Name = "一店" },
                new THHotel { HotelCode = "H2", RegCode = "R2", UseDate = DateTime.Now.Date.AddDays(-1) },
                new THHotel { HotelCode = "H3", RegCode = "R3", UseDate = DateTime.Now.Date },
                new THHotel { HotelCode = "H4", RegCode = "R4", UseDate = DateTime.Now.Date.AddYears(1), VersionType = "单店标准版" },
            };

            ObservableCollection<HotelModel> models = LinkUtils.ConvertHotelModel(hotels);

            Assert.Equal(new[] { "H1", "H2", "H3", "H4" }, models.Select(x => x.hotel_code));
            Assert.Equal("一店", models[0].name);
            // 无注册码、已过期、当天到期仍有效、单店版注册码一律失效
            Assert.Equal(new[] { "未注册", "注册过期", "已注册", "注册码失效" }, models.Select(x => x.regestierState));
        }

        [Fact]
        public void User_SetUserTakesFirstSiteAndChecksPermissions()
        {
            var first = new BusinessSiteInfoModel();
            var user = new UserLoginModel
            {
                HotelCode = "H1",
                BusinessSiteInfoList = new List<BusinessSiteInfoModel> { first, new BusinessSiteInfoModel() },
                RolePerms = new List<RolePermAndPermissionModel> { new RolePermAndPermissionModel { PermCode = "CY_Order" } }
            };

            User.SetUser(user);

            Assert.Same(first, User.GetSiteCode());
            Assert.True(User.VerifyRolePerm("CY_Order"));
            // 区分大小写
            Assert.False(User.VerifyRolePerm("cy_order"));

            user.RolePerms = null;
            Assert.False(User.VerifyRolePerm("CY_Order"));
        }

        [Fact]
        public void CacheHelper_KeepsFirstValueAndIgnoresNull()
        {
            CacheHelper.Remove(casheEnum.OpenABKey);
            CacheHelper.Add(casheEnum.OpenABKey, null, 10);
            Assert.False(CacheHelper.IsContains(casheEnum.OpenABKey));

            CacheHelper.Add(casheEnum.OpenABKey, "key-1", 10);
            // 已有的键不被替换
            CacheHelper.Add(casheEnum.OpenABKey, "key-2", 10);
            Assert.Equal("key-1", CacheHelper.Get<string>(casheEnum.OpenABKey));

            CacheHelper.Remove(casheEnum.OpenABKey);
            Assert.False(CacheHelper.IsContains(casheEnum.OpenABKey));
            Assert.Null(CacheHelper.Get<string>(casheEnum.OpenABKey));
        }

        [Fact]
        public void MessageEx_SendsNotificationsByText()
        {
            var received = new List<string>();
            string bare = null;
            object owner = new object();
            Messenger.Default.Register<NotificationMessage<List<RefreshTableState>>>(owner, m => received.Add(m.Notification + ":" + m.Content[0].TableCode));
            Messenger.Default.Register<string>(owner, s => bare = s);
            try
            {
                var tables = new List<RefreshTableState> { new RefreshTableState { TableCode = "A01" } };
                MessageEx.RefreshTableState(tables);
                MessageEx.RefreshWipeState(tables);
                MessageEx.RefreshWipeClaerState(tables);
                MessageEx.RefushReserveList();
            }
            finally
            {
                Messenger.Default.Unregister(owner);
            }

            Assert.Equal(new[] { "刷新桌台:A01", "抹台刷新:A01", "抹台清零刷新:A01" }, received);
            Assert.Equal("RefushReserveList", bare);
        }

        [Fact]
        public void SettlementTree_CheckFlowsDownAndMixedFlowsUp()
        {
            var parent = new SettlementTree { SettleName = "全部" };
            var a = new SettlementTree { SettleName = "现金", SettlementParent = parent };
            var b = new SettlementTree { SettleName = "银行卡", SettlementParent = parent };
            parent.SettlementTreeList.Add(a);
            parent.SettlementTreeList.Add(b);

            parent.IsSelected = true;
            Assert.True(a.IsSelected);
            Assert.True(b.IsSelected);

            a.IsSelected = false;
            Assert.Null(parent.IsSelected);

            b.IsSelected = false;
            Assert.False(parent.IsSelected);

            // 没有父节点引用时子节点的变化不影响父节点
            var root = new RolePermTree();
            var child = new RolePermTree();
            root.RolePermTreeList.Add(child);
            root.IsSelected = true;
            Assert.True(child.IsSelected);
            child.IsSelected = false;
            Assert.True(root.IsSelected);
        }

        [Fact]
        public void Session_IdAndTimeAreMadeOnce()
        {
            long now = ALMERO.Common.Utils.Utils.GetTimeSpan();
            string id = Session.GetSession.SessionId();
            // 时间戳（秒）加上 100～998 的随机数
            Assert.InRange(long.Parse(id), now + 100, now + 1000);
            Assert.Same(id, Session.GetSession.SessionId());

            Session.GetSession.SetSessionTime(now + 30 * 60);
            Assert.Equal(now + 30 * 60, Session.GetSession.SessionTime());
        }
    }
}
