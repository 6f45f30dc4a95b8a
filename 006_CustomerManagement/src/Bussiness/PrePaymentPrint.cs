/*
 * Prints a receipt for a unit account's advance payment. The constructor keeps the account and a
 * print type. Print asks the hotel service for a print model keyed by the account's customer
 * account, the current user's hotel code and that print type. It then fills in the transaction
 * number, a payment-type label, the amount, the record id and the time from the account, and hands
 * the model to the shared print routine with a prepayment renderer.
 */
namespace CustomerManagement.Bussiness
{
    using Common;
    using MELREVIO.Client.Services.ServiceConnect;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.NewModel.Hotel.PrintModel;
    using MELREVIO.Shared.Utils;
    using PrintDocument;
    using PrintDocument.DocumentRenderer;
    using System.Linq;
    using System.Windows;

    public class PrePaymentPrint
    {
        private MELREVIO.Server.Models.Hotel.THUnitAccount unitacc;
        private string printtype;

        public PrePaymentPrint(MELREVIO.Server.Models.Hotel.THUnitAccount acc, string type)
        {
            this.unitacc = acc;
            this.printtype = type;
        }

        public void Print()
        {
            PrePaymentPrintModelS model = new PrePaymentPrintModelS();
            // The model built on the line above is replaced here by the one the service returns.
            model = ServiceConnect.HotelConnect.GetPrePaymentDataSource(this.unitacc.CustomAcc, ((THUser)Common.User.GetUser()).HotelCode, this.printtype);
            if (!string.IsNullOrWhiteSpace(this.unitacc.OrderNo))
            {
                // The transaction row is shown only when the account has a non-blank order number;
                // otherwise it is collapsed.
                model.TransactionVisibility = Visibility.Visible;
                model.TransactionId = this.unitacc.OrderNo;
            }
            else
            {
                model.TransactionVisibility = Visibility.Collapsed;
            }
            model.BeforehandType = this.GetPrintType(this.unitacc.BusinessType);
            // For an amount of 500, the text is "500" followed by a space and the Chinese written
            // form that MoneyToString returns.
            model.Beforehand = this.unitacc.Money.ToString() + " " + MoneyToString.GetCnString(this.unitacc.Money.ToString());
            model.DataID = new string[] { this.unitacc.Id.ToString() }.ToList<string>();
            // Time must be set: reading Value on an empty Time throws.
            model.Time = this.unitacc.Time.Value.ToString("yyyy-MM-dd HH:mm");
            model.CanPrint = 1;
            // Whether this counts as a late print comes from the "LatePrintLog"
            // customized-configuration check.
            model.IsLatePrint = ServiceConnect.HotelConnect.ChkCustomizedConfig("LatePrintLog");
            CommonPrintNew.Print<PrePaymentPrintModelS>(model, new PrePaymentRenderer());
        }

        /// <summary>
        /// Maps the five known business-type codes (cash, bank card, cheque, Alipay and WeChat
        /// advance receipts) to their Chinese labels. A null or unknown code gives an empty string.
        /// </summary>
        private string GetPrintType(string businesstype)
        {
            string str = "";
            string str2 = businesstype;
            if (str2 != null)
            {
                if (str2 == "YW-DWYSK-XJ")
                {
                    return "现金预收款";
                }
                if (str2 == "YW-DWYSK-YHK")
                {
                    return "银行卡预收款";
                }
                if (str2 == "YW-DWYSK-ZP")
                {
                    return "支票预收款";
                }
                if (str2 == "YW-DWYSK-AliPay")
                {
                    return "支付宝预收款";
                }
                if (str2 == "YW-DWYSK-WXinPay")
                {
                    return "微信预收款";
                }
            }
            return str;
        }
    }
}
