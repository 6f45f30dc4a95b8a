/*
 * Exercises the reserve helper singleton. It checks how a reserve's market type fills the check-in
 * customer, which remark edits produce check-in log rows, and how pay modes are added to a list
 * without blanks or repeats. Log rows take the hotel code from the user set through Common.User,
 * so that user is set before any log is built.
 */
using System.Collections.Generic;
using DestineManagement.Bussiness;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using Model.UserModels;
using Xunit;

namespace DestineManagement.Tests
{
    /// <summary>
    /// 预订帮助类：按市场类型把单位档案带入客源、修改预订备注时记日志、付款方式去重
    /// </summary>
    public class DestineTests
    {
        [Fact]
        public void SetSelectCustomer_CompanyTakesLastRecordOfArchive_MemberWithoutNumberLeavesCustomer()
        {
            using (new LocalHost())
            {
                var customer = new CheckInCustomer();
                // For a "单位" reserve with a unit account, the expected customer type is "2" and
                // the code is DW01. The name and contact text are expected from the DW01 archive
                // record.
                CustomerHelp.Instance.SetSelectCustomer(new TUReserve { MarketType = "单位", UnitAccNo = "DW01" }, customer);
                Assert.Equal(("2", "DW01", "星光公司", "王五/139"),
                    (customer.CustomerType, customer.CustomerCode, customer.CustormerName, customer.CustormerOther));

                var member = new CheckInCustomer { CustormerName = "原客" };
                // A "会员" reserve with no member number must leave the existing customer untouched.
                CustomerHelp.Instance.SetSelectCustomer(new TUReserve { MarketType = "会员" }, member);
                Assert.Equal("原客", member.CustormerName);
            }
        }

        [Fact]
        public void RemarkLogs_OnlyForChangedRemarkOfSavedOrder_PayModesHaveNoRepeats()
        {
            // The log rows take their HotelCode (H001) from this user.
            Common.User.SetUser(new HUser { HotelCode = "H001", Name = "前台", Ip = "127.0.0.1", HHotels = new List<THHotel>() });
            ResserveRoomModel Room(string orderNo, bool modified, string oldRemark, string remark) => new ResserveRoomModel
            {
                _ReserveRoom = new TUReserveRoom { OrderNo = orderNo, isModifyRemark = modified, OldRemark = oldRemark, Remark = remark },
                _RoomNumber = "808"
            };
            var logs = new List<TUCheckInLog>();
            // Four calls are made and only the first may produce a row. The second passes true as
            // the flag, the third has an unchanged remark, and the fourth has no order number.
            CustomerHelp.Instance.GetModifyRemarkLogs(Room("YD1", true, "靠窗", "无烟"), ref logs, false, "张三");
            CustomerHelp.Instance.GetModifyRemarkLogs(Room("YD1", true, "靠窗", "无烟"), ref logs, true, "张三");
            CustomerHelp.Instance.GetModifyRemarkLogs(Room("YD1", true, "同", "同"), ref logs, false, "张三");
            CustomerHelp.Instance.GetModifyRemarkLogs(Room(null, true, "a", "b"), ref logs, false, "张三");
            var log = Assert.Single(logs);
            Assert.Equal(("YD1", "808", "张三", "H001", "Y6-8"), (log.OrderNo, log.RoomNo, log.Name, log.HotelCode, log.BusinessType));
            // The detail text quotes the old and new remark in that order.
            Assert.Equal("其他:(修改预订管理的备注:由 靠窗 修改为 无烟)", log.BusinessDetail);

            var pays = new List<string> { "现金" };
            CustomerHelp.Instance.AddNewPayMent("现金", pays);
            CustomerHelp.Instance.AddNewPayMent("", pays);
            CustomerHelp.Instance.AddNewPayMent("支票", pays);
            // The repeated "现金" and the empty string are both skipped, so only "支票" is appended.
            Assert.Equal(new[] { "现金", "支票" }, pays);
        }
    }
}
