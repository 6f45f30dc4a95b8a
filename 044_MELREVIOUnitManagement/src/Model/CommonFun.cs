/*
 * Holds two static helpers. The first turns an advance-payment business type code into the label
 * printed on slips. The second fetches a unit's advance-payment balance for the logged-in user's
 * hotel from the summary query.
 */
using System.Collections.Generic;
using System.Linq;
using MELREVIO.UnitManagement.ServerConnect;
using ALMERO.SvcModel.Hotel;

namespace MELREVIO.UnitManagement.Model
{
    public class CommonFun
    {
        /// <summary>
        /// 根据交易类型获得打印后显示的中文
        /// </summary>
        public static string GetPrintType(string businesstype)
        {
            string paytype = "";
            // Codes other than the five listed, null included, match no case, and the method
            // returns the empty string.
            switch (businesstype)
            {
                case "YW-DWYSK-XJ":
                    paytype = "预收款-" + "现金";
                    break;
                case "YW-DWYSK-YHK":
                    paytype = "预收款-" + "银行卡";
                    break;
                case "YW-DWYSK-ZP":
                    paytype = "预收款-" + "支票";
                    break;
                case "YW-DWYSK-AliPay":
                    paytype = "预收款-" + "支付宝";
                    break;
                case "YW-DWYSK-WXinPay":
                    paytype = "预收款-" + "微信";
                    break;
            }
            return paytype;
        }

        /// <summary>
        /// 获取单位余额
        /// </summary>
        /// <param name="archivesNo">单位档案号</param>
        public static decimal GetYskYue(string archivesNo)
        {
            decimal yue = 0;
            // The filter pairs the archive number with the current user's hotel code, so other
            // hotels' balances are not counted. Only the first summary row is used; when the query
            // returns none, the balance stays 0.
            var unitumodel = ServiceConnect.SelectSumUnitAttcount(new HUnitAccount() { CustomAcc = archivesNo, HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode }, null).List.FirstOrDefault();
            if (unitumodel != null)
            {
                yue = (decimal)unitumodel.Yskye;
            }
            return yue;
        }

    }
}
