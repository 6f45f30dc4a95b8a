/*
 * Builds a prepayment receipt model for one unit account entry and sends it to the printer. Where
 * the data comes from depends on the user's business source. Platform 1 takes a prepared model
 * from the server. Other platforms first check that a bill printer is configured, then build the
 * model from separate lookups of the protocol unit, its remaining balance and the hotel name. Both
 * paths then fill the cashier, the amount, the times and the transaction fields, mark the model as
 * a reprint and pass it to UnitRealPrint.UnitPrint.
 */
using System;
using System.Linq;
using System.Windows;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.Model;
using MELREVIO.UnitManagement.ServerConnect;

namespace MELREVIO.UnitManagement.UnitPrint
{
    /// <summary>
    /// 打印预收款
    /// </summary>
    public class PrePaymentPrint
    {
        private THUnitAccount unitacc;
        private short platform;

        public PrePaymentPrint(THUnitAccount acc)
        {
            unitacc = acc;
            // The platform is read once, when the object is built, and a missing BusinessSource
            // counts as 1. Print therefore uses the value from construction time.
            platform = StockUsers.GetStockUser().BusinessSource ?? 1;
        }
        /// <summary>
        /// 打印（实名制，连接实名制打印机）
        /// </summary>
        public void Print()
        {
            PrePaymentPrintModelS model = new PrePaymentPrintModelS();

            if (platform == 1)
            {
                model = ServiceConnect.GetPrePaymentDataSource(unitacc.CustomAcc, StockUsers.GetStockUser().HotelCode, "DWYSKD");
                // The server-built model's DataID is replaced with the entry's own Id as a string,
                // so Id 42 gives ["42"].
                model.DataID = new[] { unitacc.Id.ToString() }.ToList();
            }
            else
            {
                // Only this path checks the bill printer setting. An empty or whitespace setting
                // shows a warning and returns without printing.
                if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                {
                    NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                    return;
                }
                model.DataID = new System.Collections.Generic.List<string>() { unitacc.CustomAcc };
                // First() throws InvalidOperationException if no protocol unit has this archive
                // number, so this path needs the unit to exist.
                ProtocolUnitModel protocol = ServiceConnect.SearchProtocolUnitForList(new ProtocolUnitModel() { ArchivesNo = unitacc.CustomAcc }, null).List.First();
                model.Name = protocol.Name;
                model.Contacts = protocol.Linkman;
                model.Phone = protocol.Mobile;
                model.Address = "单位地址：" + protocol.Addr;
                model.PreReceivableSurplus = CommonFun.GetYskYue(unitacc.CustomAcc).ToString();
                // The hotel list is filtered on the client by the current user's hotel code, and
                // its Name is taken from the first match.
                model.HotelName = ServiceConnect.SearchHHotelList(new THHotel()).Where(x => x.HotelCode == StockUsers.GetStockUser().HotelCode).FirstOrDefault().Name;
                model.DocName = "PrePaymentDoc";
                model.DocType = "DWYSKD";
                model.InvoiceName = "单位预收款单";
            }
            //操作人
            model.Cashier = unitacc.Creater == null ? unitacc.CreaterName : unitacc.Creater;
            //金额
            model.Beforehand = unitacc.Money + " " + MoneyToString.GetCnString(unitacc.Money.ToString());
            //打印时间
            model.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

            //交易时间
            model.Time = unitacc.Time.Value.ToString("yyyy-MM-dd HH:mm");
            //是否可打印
            model.CanPrint = 1;
            model.BeforehandType = CommonFun.GetPrintType(unitacc.BusinessType);
            //补打标记置为 true
            model.IsLatePrint = true;
            // TransactionVisibility decides whether the template shows the transaction id. It is
            // shown only when the entry has a non-blank order number.
            if (!string.IsNullOrWhiteSpace(unitacc.OrderNo))
            {
                model.TransactionVisibility = Visibility.Visible;
                model.TransactionId = unitacc.OrderNo;
            }
            else
            {
                model.TransactionVisibility = Visibility.Collapsed;
            }
            // The model is handed over together with the renderer name "PrePaymentRenderer".
            UnitRealPrint.UnitPrint(model, "PrePaymentRenderer", true);
        }
    }
}
