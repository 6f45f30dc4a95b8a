/*
 * Tests model helpers directly with in-memory data, without a service host. Covered are the
 * advance room fee rounding, EventRoomPriceType's lookup of an event price by room type,
 * ResolveHashTable's reflection-based filling of objects from hashtables and dictionaries, and its
 * property copy between objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CustomerManagement.Bussiness;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.Hotel;
using Model.Member;
using Model.RoomModels;
using Model.UserModels;
using Xunit;

namespace Model.Tests
{
    /// <summary>015 Model：免订预约金、活动房价、反射赋值、积分规则、房态按钮</summary>
    public class BusinessTests
    {
        [Fact]
        public void GetAdvanceRoomFee_RoundsUpToTheNextStepOfTheLeadingDigit()
        {
            // 356.78 has leading digit 3 in the hundreds, so it rises to 400. 999 becomes 1000,
            // and an exact 400 still moves up a step to 500.
            Assert.Equal(400.00m, RoomPriceModel.GetAdvanceRoomFee(356.78m));
            Assert.Equal(1000m, RoomPriceModel.GetAdvanceRoomFee(999m));
            Assert.Equal(500m, RoomPriceModel.GetAdvanceRoomFee(400m));
            // Below 1, the value 0.5 rounds up to 1.
            Assert.Equal(1m, RoomPriceModel.GetAdvanceRoomFee(0.5m));
        }

        [Fact]
        public void EventRoomPriceType_TakesThePriceOfTheRoomTypeAndNamesThePattern()
        {
            var main = new THEventMain
            {
                EventName = "国庆特惠",
                THEventRoomPrice = new List<THEventRoomPrice>
                {
                    new THEventRoomPrice { RoomTypeCode = "DB", EventCode = "E1", EventPattern = 1, Value = 188m },
                    new THEventRoomPrice { RoomTypeCode = "SD", EventCode = "E1", EventPattern = 2, Value = 0.85m },
                    new THEventRoomPrice { RoomTypeCode = "TF", EventCode = "E1", EventPattern = 9, Value = 1m },
                }
            };

            // The SD entry is chosen by room type code and supplies the event code, pattern id and
            // value. The event name comes from the main record.
            var sd = new EventRoomPriceType(main, "SD");
            Assert.Equal("E1", sd.Event_code);
            Assert.Equal("国庆特惠", sd.Event_name);
            Assert.Equal(2, sd.Event_pattern_id);
            Assert.Equal("折扣率", sd.Event_pattern_name);
            Assert.Equal(0.85m, sd.RoomPriceValue);

            Assert.Equal("一口价", new EventRoomPriceType(main, "DB").Event_pattern_name);
            // Pattern 9 has no known name and yields an empty pattern name.
            Assert.Equal("", new EventRoomPriceType(main, "TF").Event_pattern_name);
        }

        [Fact]
        public void CreateInstanceHash_FillsRowAndChildAccountFromServiceHashtables()
        {
            var row = new Hashtable
            {
                { "ROOM_NO", "8101" },
                { "medi_name", "携程" },
                { "money", 320.5 },
                { "hotel_code", "H01" },
                { "thunitaccount_remark", "挂账" },
            };
            // The child type is named by an assembly-qualified type name. Keys such as money and
            // hotel_code fill the nested _UnitAccount, and thunitaccount_remark reaches its
            // Remark.
            var names = new List<string> { "MELREVIO.Server.Models.Hotel.THUnitAccount,MELREVIO.Server.Models" };

            var list = ResolveHashTable.CreateInstanceHash<AClearingModel>("CustomerManagement.Bussiness.AClearingModel", names, new List<Hashtable> { row });

            var m = Assert.Single(list);
            Assert.Equal("8101", m._room_no);
            Assert.Equal("携程", m._medi_name);
            // The hashtable holds the double 320.5, which arrives as decimal 320.5m, so values are
            // converted to the property type.
            Assert.Equal(320.5m, m._UnitAccount.Money);
            Assert.Equal("H01", m._UnitAccount.HotelCode);
            Assert.Equal("挂账", m._UnitAccount.Remark);
        }

        [Fact]
        public void CreateInstance_MatchesKeysToPropertyNamesWithoutTheirFirstCharacter()
        {
            // Keys match property names without their leading underscore: room_no fills _room_no
            // and IsChecked fills _IsChecked.
            var rows = new[]
            {
                new Dictionary<object, object> { { "room_no", "8102" }, { "name", null }, { "IsChecked", true }, { "_hotelname", "x" } },
            };

            var m = Assert.Single(ResolveHashTable.CreateInstance<AClearingModel>("CustomerManagement.Bussiness.AClearingModel", new List<string>(), rows));
            Assert.Equal("8102", m._room_no);
            // A null value for a string property becomes an empty string.
            Assert.Equal("", m._name);
            Assert.True(m._IsChecked);
            // The key _hotelname keeps its underscore, so it matches no property and _hotelname
            // stays null.
            Assert.Null(m._hotelname);
        }

        [Fact]
        public void ConvertModel_CopiesEveryTargetPropertyFromTheSource()
        {
            var source = new TRRoomType { Id = 3, RoomTypeCode = "DB", IndividualPrice = 268m };
            // Id, room type code and price are all copied onto the fresh TRRoomType.
            var copy = (TRRoomType)ResolveHashTable.ConvertModel(source, new TRRoomType());
            Assert.Equal(3, copy.Id);
            Assert.Equal("DB", copy.RoomTypeCode);
            Assert.Equal(268m, copy.IndividualPrice);
        }
    }
}
