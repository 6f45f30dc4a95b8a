/*
 * Builds a checkout daily summary report whose rows come from service hashtables converted into
 * AccountSummaryRptModel objects. The constructor subscribes to crp and calls Load, which resets
 * the pickers to today 00:00:00 through 23:59:59, reads the hotel name and renders. Load_Report
 * passes only the hotel name to the layout. The date range is read from the pickers inside
 * load_data when crp raises OnLoadData. load_data fetches per-row summaries and one set of advance
 * and custom-cash figures, converts the rows with SummaryAccountsConverter, and then adds room
 * totals and the shared advance values to each row. beginDate and endDate are shared state:
 * load_data writes them and the converter stamps them on every row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Common;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports.Extensibility;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Reports.ReportModels;
using Telerik.Windows.Controls;



namespace Reports.View
{
    /// <summary>
    /// 结帐日报定制表
    /// </summary>
    public partial class AccountSummaryCustomizedReport : UserControl
    {
        /// <summary>
        /// Report helper whose OnLoadData event is the only data source for the viewer.
        /// </summary>
        private CommReport crp = new CommReport();
        string hotelName = string.Empty;
        /// <summary>
        /// Hold the range used by the service queries and copied onto each row; load_data
        /// overwrites them from the pickers before each query.
        /// </summary>
        private DateTime? beginDate = DateTime.Now.Date;
        private DateTime? endDate = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
        public AccountSummaryCustomizedReport()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);
            Load();
        }
        public void Load()//开始时间=》结束时间
        {
            #region 时间重置

            // Invoke runs on the control's dispatcher thread and blocks until the value is set.
            // The end is one second before midnight, for example 00:00:00 to 23:59:59 of the same
            // day.
            BeginDate.Dispatcher.Invoke(new Action(() => { BeginDate.SelectedValue = DateTime.Now.Date; }));
            BeginDate.Dispatcher.Invoke(new Action(() => { EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1); }));
            #endregion
            // First() throws if no hotel matches CommonEnums.ReportHotelCode.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            Load_Report();
        }
        public void Load_Report()
        {

            // The dates are not layout parameters; each row carries them as BeginTime and EndTime.
            List<string> parameters = new List<string>() { hotelName };
            crp.DisplayReport(ReportViewer, "Reports\\AR\\AccountSummaryCustomizedRpt.rdlx", null, parameters);
        }
        #region 报表生成

        private object Crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else
            {
                return null;
            }
        }

        private object load_data()
        {
            try
            {
                // Reads the pickers on the dispatcher thread and waits, so beginDate and endDate
                // are current before the two queries below use them.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Clearing a picker leaves a null here, which SummaryAccountsConverter
                    // shows as the default date.
                    beginDate = BeginDate.SelectedValue;
                    endDate = EndDate.SelectedValue;
                }));
                List<AccountSummaryRptModel> accountSummaryAll = new List<AccountSummaryRptModel>();

                // Returns one hashtable per report row, keyed by lower-case column names.
                var accountSummaryStoreNew = ServiceConnect.HotelConnect.SelectCustomizedSummaryAccounts(new THAccounts { ConsumeTime = beginDate, ConsumeTime2 = endDate, HotelCode = CommonEnums.ReportHotelCode });

                // A single hashtable of advance and custom-cash totals that applies to the whole
                // range, not to one row.
                var advanceList = ServiceConnect.HotelConnect.SelectAdvanceSummaryAccount(new THAccounts { ConsumeTime = beginDate, ConsumeTime2 = endDate, HotelCode = CommonEnums.ReportHotelCode });
                // Collects those totals; keys that are absent keep their defaults.
                AccountSummaryRptModel te = new AccountSummaryRptModel();
                // When advanceList is null, te keeps its defaults and every row gets them.
                if (advanceList != null)
                {
                    foreach (DictionaryEntry de in advanceList)
                    {
                        // Keys are matched exactly and case-sensitively; any other key is ignored.
                        if (de.Key.ToString() == "advance_count")
                        {
                            te.Advance_Count = Convert.ToInt32(de.Value);
                        }
                        if (de.Key.ToString() == "advance")
                        {
                            te.Advance = Convert.ToDecimal(de.Value);
                        }
                        if (de.Key.ToString() == "customcash_count")
                        {
                            te.CustomCash_Count = Convert.ToInt32(de.Value);
                        }
                        if (de.Key.ToString() == "customcash")
                        {
                            te.CustomCash = Convert.ToDecimal(de.Value);
                        }
                    }
                }
                // The converter must run after beginDate and endDate are set, since it copies them
                // onto each row.
                accountSummaryAll = SummaryAccountsConverter(accountSummaryStoreNew);
                foreach (AccountSummaryRptModel ar in accountSummaryAll)
                {
                    // Adds the five room-rate counts to RoomAccount_Count; the converter maps no
                    // key to it. For example, counts 3, 1, 0, 2 and 0 add 6.
                    ar.RoomAccount_Count += ar.FF_QRZ_Count + ar.FF_ZD_Count + ar.FF_BRZ_Count + ar.FF_FFZK_Count + ar.FF_JCF_Count;//总计 = 前累计+房租折扣
                    ar.RoomAccount_Total += ar.FF_QRZ + ar.FF_ZD + ar.FF_BRZ + ar.FF_FFZK + ar.FF_JCF;//总计 = 前累计+房租折扣
                    // Every row receives the same advance and custom-cash figures from te.
                    ar.Advance_Count = te.Advance_Count;//预授权
                    ar.Advance = te.Advance;//预授权
                    ar.CustomCash = te.CustomCash;
                    ar.CustomCash_Count = te.CustomCash_Count;
                    // Custom cash is added to the payment sums after conversion, so Pay_Total 1000
                    // with CustomCash 200 becomes 1200. Advance amounts are not added to
                    // Pay_Total.
                    ar.Pay_Count = ar.Pay_Count + ar.CustomCash_Count;//合计CustomCash
                    ar.Pay_Total = ar.Pay_Total + ar.CustomCash;//合计CustomCash
                }
                return accountSummaryAll;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns each hashtable into one row by mapping known keys through the switch and then
        /// derives income, other and payment totals. A null list throws at dictionaries.Count, and
        /// an empty list yields an empty result.
        /// </summary>
        private List<AccountSummaryRptModel> SummaryAccountsConverter(List<Hashtable> dictionaries)
        {
            List<AccountSummaryRptModel> accountSummaryAll = new List<AccountSummaryRptModel>();
            for (int i = 0; i < dictionaries.Count; i++)
            {
                AccountSummaryRptModel accountSummaryRpt = new AccountSummaryRptModel();
                foreach (DictionaryEntry de in dictionaries[i])
                {
                    // Only exact lower-case keys match; unrecognised keys fall to default and are
                    // dropped.
                    switch (de.Key.ToString())
                    {
                        // Convert.ToInt32 and Convert.ToDecimal turn a null value into 0 and throw
                        // on text that is not numeric.
                        case "ff_qrz_count": accountSummaryRpt.FF_QRZ_Count = Convert.ToInt32(de.Value); break;
                        case "ff_qrz": accountSummaryRpt.FF_QRZ = Convert.ToDecimal(de.Value); break;
                        case "ff_zd_count": accountSummaryRpt.FF_ZD_Count = Convert.ToInt32(de.Value); break;
                        case "ff_zd": accountSummaryRpt.FF_ZD = Convert.ToDecimal(de.Value); break;
                        case "ff_brz_count": accountSummaryRpt.FF_BRZ_Count = Convert.ToInt32(de.Value); break;
                        case "ff_brz": accountSummaryRpt.FF_BRZ = Convert.ToDecimal(de.Value); break;
                        case "ff_ffzk_count": accountSummaryRpt.FF_FFZK_Count = Convert.ToInt32(de.Value); break;
                        case "ff_ffzk": accountSummaryRpt.FF_FFZK = Convert.ToDecimal(de.Value); break;
                        case "ff_jcf_count": accountSummaryRpt.FF_JCF_Count = Convert.ToInt32(de.Value); break;
                        case "ff_jcf": accountSummaryRpt.FF_JCF = Convert.ToDecimal(de.Value); break;
                        case "xf_minibar_count": accountSummaryRpt.XF_Minibar_Count = Convert.ToInt32(de.Value); break;
                        case "xf_minibar": accountSummaryRpt.XF_Minibar = Convert.ToDecimal(de.Value); break;
                        case "xf_other_count": accountSummaryRpt.XF_Other_Count = Convert.ToInt32(de.Value); break;
                        case "xf_other": accountSummaryRpt.XF_Other = Convert.ToDecimal(de.Value); break;
                        case "deposit_count": accountSummaryRpt.Deposit_Count = Convert.ToInt32(de.Value); break;
                        case "deposit": accountSummaryRpt.Deposit = Convert.ToDecimal(de.Value); break;
                        case "back_cash": accountSummaryRpt.Back_Cash = Convert.ToInt32(de.Value); break;
                        case "back": accountSummaryRpt.Back = Convert.ToDecimal(de.Value); break;
                        case "bank_count": accountSummaryRpt.Bank_Count = Convert.ToInt32(de.Value); break;
                        case "bank": accountSummaryRpt.Bank = Convert.ToDecimal(de.Value); break;
                        case "card_count": accountSummaryRpt.Card_Count = Convert.ToInt32(de.Value); break;
                        case "card": accountSummaryRpt.Card = Convert.ToDecimal(de.Value); break;
                        case "gua_count": accountSummaryRpt.Gua_Count = Convert.ToInt32(de.Value); break;
                        case "gua": accountSummaryRpt.Gua = Convert.ToDecimal(de.Value); break;
                        // Third_GZ is subtracted in Pay_Total below, while Third_Count is added to
                        // Pay_Count.
                        case "third_gz": accountSummaryRpt.Third_GZ = Convert.ToDecimal(de.Value); break;
                        case "third_count": accountSummaryRpt.Third_Count = Convert.ToInt32(de.Value); break;
                        case "ali_pay_count": accountSummaryRpt.AliPay_Count = Convert.ToInt32(de.Value); break;
                        case "ali_pay": accountSummaryRpt.AliPay = Convert.ToDecimal(de.Value); break;
                        case "newland_pay_count": accountSummaryRpt.NewlandPay_Count = Convert.ToInt32(de.Value); break;
                        case "newland_pay": accountSummaryRpt.NewlandPay = Convert.ToDecimal(de.Value); break;
                        case "wxin_pay_count": accountSummaryRpt.WXinPay_Count = Convert.ToInt32(de.Value); break;
                        case "wxin_pay": accountSummaryRpt.WXinPay = Convert.ToDecimal(de.Value); break;
                        case "free_count": accountSummaryRpt.Free_Count = Convert.ToInt32(de.Value); break;
                        case "free": accountSummaryRpt.Free = Convert.ToDecimal(de.Value); break;
                        case "cheque_count": accountSummaryRpt.Cheque_Count = Convert.ToInt32(de.Value); break;
                        case "cheque": accountSummaryRpt.Cheque = Convert.ToDecimal(de.Value); break;
                        case "credit_in_count": accountSummaryRpt.CreditIn_Count = Convert.ToInt32(de.Value); break;
                        case "credit_in": accountSummaryRpt.CreditIn = Convert.ToDecimal(de.Value); break;
                        case "other_count": accountSummaryRpt.Other_Count = Convert.ToInt32(de.Value); break;
                        case "other": accountSummaryRpt.Other = Convert.ToDecimal(de.Value); break;
                        // PC through KFB and their counts are only copied onto the row; they take
                        // no part in the In or Pay sums here.
                        case "pc": accountSummaryRpt.PC = Convert.ToDecimal(de.Value); break;
                        case "hy": accountSummaryRpt.HY = Convert.ToDecimal(de.Value); break;
                        case "dh": accountSummaryRpt.DH = Convert.ToDecimal(de.Value); break;
                        case "cy": accountSummaryRpt.CY = Convert.ToDecimal(de.Value); break;
                        case "kl": accountSummaryRpt.KL = Convert.ToDecimal(de.Value); break;
                        case "qt": accountSummaryRpt.QT = Convert.ToDecimal(de.Value); break;
                        case "kfb": accountSummaryRpt.KFB = Convert.ToDecimal(de.Value); break;
                        case "pccount": accountSummaryRpt.PC_Count = Convert.ToInt32(de.Value); break;
                        case "hycount": accountSummaryRpt.HY_Count = Convert.ToInt32(de.Value); break;
                        case "dhcount": accountSummaryRpt.DH_Count = Convert.ToInt32(de.Value); break;
                        case "cycount": accountSummaryRpt.CY_Count = Convert.ToInt32(de.Value); break;
                        case "klcount": accountSummaryRpt.KL_Count = Convert.ToInt32(de.Value); break;
                        case "qtcount": accountSummaryRpt.QT_Count = Convert.ToInt32(de.Value); break;
                        case "kfbcount": accountSummaryRpt.KFB_Count = Convert.ToInt32(de.Value); break;
                        case "djq_count": accountSummaryRpt.DJQ_Count = Convert.ToInt32(de.Value); break;
                        case "djq": accountSummaryRpt.DJQ = Convert.ToInt32(de.Value); break;
                        case "cripin_in": accountSummaryRpt.CripinIn = Convert.ToDecimal(de.Value); break;
                        case "cripin_count": accountSummaryRpt.CripinIn_Count = Convert.ToInt32(de.Value); break;
                        case "fq_count": accountSummaryRpt.FQ_Count = Convert.ToInt32(de.Value); break;
                        case "fq": accountSummaryRpt.FQ = Convert.ToInt32(de.Value); break;//累积
                        default:
                            break;
                    }
                }
                // An empty date picker gives the default DateTime here.
                accountSummaryRpt.BeginTime = beginDate.GetValueOrDefault();
                accountSummaryRpt.EndTime = endDate.GetValueOrDefault();
                // Income is the five room-rate items plus minibar and other consumption. For
                // example, counts 2, 0, 1, 0, 0, 3 and 1 give In_Count 7.
                accountSummaryRpt.In_Count = accountSummaryRpt.FF_QRZ_Count + accountSummaryRpt.FF_ZD_Count + accountSummaryRpt.FF_BRZ_Count + accountSummaryRpt.FF_FFZK_Count + accountSummaryRpt.FF_JCF_Count + accountSummaryRpt.XF_Minibar_Count + accountSummaryRpt.XF_Other_Count;
                accountSummaryRpt.In_Total = accountSummaryRpt.FF_QRZ + accountSummaryRpt.FF_ZD + accountSummaryRpt.FF_BRZ + accountSummaryRpt.FF_FFZK + accountSummaryRpt.FF_JCF + accountSummaryRpt.XF_Minibar + accountSummaryRpt.XF_Other;

                // CripinIn is folded into Other before the payment sums, so it is counted once,
                // through Other.
                accountSummaryRpt.Other_Count = accountSummaryRpt.Other_Count + accountSummaryRpt.CripinIn_Count;
                accountSummaryRpt.Other = accountSummaryRpt.Other + accountSummaryRpt.CripinIn;
                // Pay_Count includes NewlandPay_Count, matching the NewlandPay amount in
                // Pay_Total below.
                accountSummaryRpt.Pay_Count = accountSummaryRpt.Deposit_Count + accountSummaryRpt.Bank_Count + accountSummaryRpt.Card_Count + accountSummaryRpt.Gua_Count + accountSummaryRpt.Third_Count + accountSummaryRpt.AliPay_Count + accountSummaryRpt.NewlandPay_Count + accountSummaryRpt.WXinPay_Count + accountSummaryRpt.CreditIn_Count + accountSummaryRpt.Free_Count + accountSummaryRpt.Cheque_Count + accountSummaryRpt.Other_Count + accountSummaryRpt.DJQ_Count + accountSummaryRpt.FQ_Count;
                // Third_GZ is the only term subtracted. For example, Deposit 500, Bank 300 and
                // Third_GZ 100 contribute 700.
                accountSummaryRpt.Pay_Total = accountSummaryRpt.Deposit + accountSummaryRpt.Bank + accountSummaryRpt.Card + accountSummaryRpt.Gua - accountSummaryRpt.Third_GZ + accountSummaryRpt.AliPay + accountSummaryRpt.NewlandPay + accountSummaryRpt.WXinPay + accountSummaryRpt.CreditIn + accountSummaryRpt.Free + accountSummaryRpt.Cheque + accountSummaryRpt.Other + accountSummaryRpt.DJQ + accountSummaryRpt.FQ;

                accountSummaryAll.Add(accountSummaryRpt);
            }
            return accountSummaryAll;
        }

        #endregion
        //查询
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Re-renders the report; the current picker values are read in load_data, not here.
            Load_Report();
        }
        //导出
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the displayed report under the given title; the second argument is passed as
            // 0.
            crp.ExprtOut("结账日报定制表", 0);
        }
    }
}
