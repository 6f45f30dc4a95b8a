/*
 * Checks how ConvertHotelModel derives a hotel's registration state from its registration code,
 * use-by date and version. Dates are taken relative to today, so the same-day and day-before
 * boundaries hold on any run.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using LinkManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Xunit;

namespace LinkManagement.Tests
{
    /// <summary>
    /// 046 门店管理（LS_HotelMt_ViewModel.ConvertHotelModel）：服务端门店行转为列表行，注册状态按注册码、使用期限与版本定
    /// </summary>
    public class HotelListTests
    {
        /// <summary>
        /// Wraps one hotel in the collection the method takes and returns the single converted
        /// row's state. Single throws if anything other than one row comes back.
        /// </summary>
        private static string State(string regCode, DateTime? useDate, string versionType)
        {
            var hotels = new ObservableCollection<THHotel>
            {
                new THHotel { HotelCode = "H1", Name = "一店", RegCode = regCode, UseDate = useDate, VersionType = versionType }
            };
            return LS_HotelMt_ViewModel.ConvertHotelModel(hotels).Single().regestierState;
        }

        [Fact]
        public void RegistrationState()
        {
            // A missing code gives 未注册 even though the date has passed.
            Assert.Equal("未注册", State(null, DateTime.Now.Date.AddDays(-10), "连锁版"));
            // 使用期限当天仍有效，前一天起过期
            Assert.Equal("已注册", State("R1", DateTime.Now.Date, "连锁版"));
            Assert.Equal("注册过期", State("R1", DateTime.Now.Date.AddDays(-1), "连锁版"));
            // 单店版本的注册码在连锁里一律失效，不论期限
            Assert.Equal("注册码失效", State("R1", DateTime.Now.Date.AddDays(30), "单店专业版"));
            Assert.Equal("注册码失效", State("R1", DateTime.Now.Date.AddDays(-1), "单店标准版"));
        }
    }
}
