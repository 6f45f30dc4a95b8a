/*
 * Signs a stock-module user into StockUsers with fixed hotel H01, site S01 and business source 2.
 * Tests may pass another user id, which later rights checks and manager filters use.
 */
using MELREVIO.Shared.UserCommon;

namespace StockManage.Tests
{
    internal static class Session
    {
        /// <summary>库存模块的登录用户（StockUsers）：酒店、营业点与业务来源</summary>
        public static void SignIn(string userId = "U01")
        {
            StockUsers.SetStockUser(new StockUsersInfo { UserId = userId, Name = "王五", HotelCode = "H01", SiteCode = "S01", BusinessSource = 2 });
        }
    }
}
