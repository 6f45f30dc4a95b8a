using System;
using System.Collections.Generic;
using System.Linq;
using CheckInStandard.ViewModel;
using Common;
using Common.Event;
using MELREVIO.Server.Models.Room;
using Xunit;

namespace CheckInStandard.Tests
{
    /// <summary>特殊房标准的价格应用（SpecialSettingVm）：按所选方案载入各房型价格，保存后通知视图关窗</summary>
    public class SpecialSettingTests
    {
        [Fact]
        public void Refresh_DefaultsEachRoomTypeUnderThePlanAndSaveSendsThemAll()
        {
            using (var host = LocalHost.Open())
            {
                var set = new SpecialSettingVm { SelectZCode = "TS01" };
                var notified = new List<string>();
                set.NotfityViewEvent += (s, e) => notified.Add(e.DisPlayName);
                set.Refresh();
                Assert.Contains("SearchRSpecialRoomPrice:TS01", StandardHost.Calls);
                var dcf = set.SpecialRoomPriceModelList.Single(r => r.RoomTypeCode == "DCF");
                Assert.Equal(new object[] { "TS01", 300m, 150m, 40m, 300m, 400m }, new object[] { dcf.Code, dcf.FullPrice, dcf.StartPrice, dcf.AddUnitTimePrice, dcf.AddTopMoney, dcf.AdvanceRoomFee });

                var messages = new List<string>();
                var old = CustomShowMessage.ShowMessage;
                CustomShowMessage.ShowMessage = (s, e) => messages.Add(e.Message);
                try { set.SaveCommand.Execute(null); }
                finally { CustomShowMessage.ShowMessage = old; }

                var sent = (List<TRSpecialRoomPrice>)StandardHost.Received.Single();
                Assert.Equal(new[] { "BZJ", "DCF" }, sent.Select(p => p.RoomCode));
                Assert.All(sent, p => Assert.Equal("TS01", p.PlanCode));
                Assert.Equal(new[] { Constants.SUCCESS }, messages);
                Assert.Equal(new[] { "specialSetting" }, notified);
            }
        }
    }
}
