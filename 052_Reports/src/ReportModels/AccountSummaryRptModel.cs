/*
 * Holds the figures for one account summary report as plain settable properties with no logic of
 * their own. Most items are an Int32 property ending in _Count, followed by a Decimal amount with
 * the same stem. They are grouped by region into room charges, consumption, income by channel,
 * expenses, statistics and an extra payment channel. The class computes nothing, so whatever fills
 * it must set each count and each amount itself.
 */
using System;
using MELREVIO.Client.Services;

namespace Reports.ReportModels
{
    /// <summary>
    /// 账务汇总表
    /// </summary>
    public class AccountSummaryRptModel
    {
        #region 房费
        /// <summary>
        /// Each count is set separately from its amount, and nothing here keeps the two consistent.
        /// </summary>
        public Int32 FF_QRZ_Count { get; set; }
        public Decimal FF_QRZ { get; set; }
        public Int32 FF_ZD_Count { get; set; }
        public Decimal FF_ZD { get; set; }
        public Int32 FF_BRZ_Count { get; set; }
        public Decimal FF_BRZ { get; set; }
        public Int32 FF_FFZK_Count { get; set; }
        public Decimal FF_FFZK { get; set; }
        public Int32 FF_JCF_Count { get; set; }
        public Decimal FF_JCF { get; set; }
        #endregion
        #region 消费
        public Int32 XF_Minibar_Count { get; set; }
        public Decimal XF_Minibar { get; set; }
        public Int32 XF_Other_Count { get; set; }
        public Decimal XF_Other { get; set; }
        #endregion
        #region 收入
        /// <summary>
        /// In_Count and In_Total are not derived from the channel pairs below, so whoever fills the
        /// model decides whether they agree.
        /// </summary>
        public Int32 In_Count { get; set; }

        public Decimal In_Total { get; set; }

        public Int32 Cash_Count { get; set; }
        public Decimal Cash { get; set; }

        public Int32 Bank_Count { get; set; }
        public Decimal Bank { get; set; }

        public Int32 Card_Count { get; set; }

        public Decimal Card { get; set; }

        /// <summary>
        /// RoomAccount_Count is declared Decimal rather than Int32, so code that reads it as a
        /// count receives a Decimal.
        /// </summary>
        public Decimal RoomAccount_Count { get; set; }
        public Decimal RoomAccount_Total { get; set; }

        /// <summary>
        /// Advance_Count is also Decimal, unlike most other counts.
        /// </summary>
        public Decimal Advance_Count { get; set; }

        public Decimal Advance { get; set; }

        public Int32 Deposit_Count { get; set; }

        public Decimal Deposit { get; set; }

        /// <summary>
        /// Back_Cash is the Int32 placed just before Back, in the slot the other pairs give to
        /// their _Count member.
        /// </summary>
        public Int32 Back_Cash { get; set; }

        public Decimal Back { get; set; }

        public Int32 CustomCash_Count { get; set; }

        public Decimal CustomCash { get; set; }

        public Int32 Gua_Count { get; set; }

        public Decimal Gua { get; set; }

        /// <summary>
        /// The count stem here is Third, while its amount is named Third_GZ.
        /// </summary>
        public Int32 Third_Count { get; set; }

        public Decimal Third_GZ { get; set; }

        public Int32 AliPay_Count { get; set; }

        public Decimal AliPay { get; set; }

        public Int32 WXinPay_Count { get; set; }

        public Decimal WXinPay { get; set; }

        public Int32 CreditIn_Count { get; set; }

        public Decimal CreditIn { get; set; }

        public Int32 Free_Count { get; set; }

        public Decimal Free { get; set; }

        public Int32 Cheque_Count { get; set; }

        public Decimal Cheque { get; set; }

        public Int32 Other_Count { get; set; }

        public Decimal Other { get; set; }

        public Int32 PC_Count { get; set; }

        public Decimal PC { get; set; }

        public Int32 HY_Count { get; set; }

        public Decimal HY { get; set; }

        public Int32 DH_Count { get; set; }

        public Decimal DH { get; set; }

        public Int32 CY_Count { get; set; }

        public Decimal CY { get; set; }

        public Int32 KL_Count { get; set; }

        public Decimal KL { get; set; }

        public Int32 QT_Count { get; set; }

        public Decimal QT { get; set; }

        public Int32 KFB_Count { get; set; }

        public Decimal KFB { get; set; }

        public Int32 DJQ_Count { get; set; }

        public Decimal DJQ { get; set; }

        public Int32 FQ_Count { get; set; }

        public Decimal FQ { get; set; }
        #endregion
        #region 支出
        public Int32 Pay_Count { get; set; }

        public Decimal Pay_Total { get; set; }
        #endregion
        #region 统计
        /// <summary>
        /// An unset DateTime here stays at DateTime.MinValue rather than being null.
        /// </summary>
        public DateTime BeginTime { get; set; }

        public DateTime EndTime { get; set; }

        public Int32 Count { get; set; }

        public Decimal Money { get; set; }

        /// <summary>
        /// Name is a string and stays null until it is assigned.
        /// </summary>
        public String Name { get; set; }
        #endregion
        #region 翼支付
        /// <summary>
        /// 翼支付收款
        /// </summary>
        public Decimal CripinIn { get; set; }
        /// <summary>
        /// This count follows its amount, which reverses the order used by the other pairs.
        /// </summary>
        public Int32 CripinIn_Count { get; set; }
        #endregion


        /// <summary>
        /// These two properties sit outside every region but still follow the count-then-amount
        /// pattern.
        /// </summary>
        public Int32 NewlandPay_Count { get; set; }
        public Decimal NewlandPay { get; set; }
    }
}
