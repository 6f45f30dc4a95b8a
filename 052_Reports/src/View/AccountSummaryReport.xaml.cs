/*
 * Shows the 结账汇总表 checkout summary for the report hotel. The constructor sets a full-day range for
 * today, and Load writes that range into the pickers, looks up the hotel name and renders the
 * layout. CommReport then asks Crp_OnLoadData for data, and only DataSet1 is answered. For it,
 * load_data reads the pickers and fetches summary rows as hashtables. SummaryAccountsConverter
 * turns each row into an AccountSummaryRptModel and adds the date range and the income and payment
 * totals. Preview re-renders with the stored hotel name, and export passes the report to
 * CommReport.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using CommonEnums = Common.CommonEnums;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Reports.ReportModels;
using System.Windows.Controls;
using System.Windows;
using ALMERO.Common.Report;

namespace Reports.View
{
    public partial class AccountSummaryReport : UserControl
    {
        private CommReport crp;
        private string hotelName;
        /// <summary>
        /// Hold the range last read from the pickers. The converter stamps every row with them, so
        /// load_data must set them before it converts.
        /// </summary>
        private DateTime? beginDate;
        private DateTime? endDate;
        public AccountSummaryReport()
        {
            crp = new CommReport();
            hotelName = string.Empty;
            beginDate = DateTime.Now.Date;
            // Adding one day and subtracting one second gives 23:59:59 today, so the range covers
            // today from 00:00:00 to its last second.
            endDate = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);
            Load();
        }
        public void Load()
        {
            // Invoke runs each assignment on the picker's dispatcher thread and waits, so Load can
            // be called from another thread.
            BeginDate.Dispatcher.Invoke(new Action(() => 
            {
                BeginDate.SelectedValue = DateTime.Now.Date;
            }));
            BeginDate.Dispatcher.Invoke(new Action(() =>
            {
                EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            }));
            // First() throws if no hotel matches the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            Load_Report();
        }

        /// <summary>
        /// Only re-renders. The hotel name is not looked up again, and the dates are picked up
        /// later by load_data through the data callback.
        /// </summary>
        public void Load_Report()
        {
            
            crp.DisplayReport(ReportViewer, "Reports\\AR\\AccountSummaryRpt.rdlx", hotelName);
        }

        private object Crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            // Any data set other than DataSource1/DataSet1 gets null.
            return null;
        }
        //加载报表数据
        private object load_data()
        {
            try
            {
                // The pickers are read on their own thread through Invoke before the service call,
                // so the query and the converter both use the same range.
                this.Dispatcher.Invoke(new Action(() => 
                {
                    beginDate = BeginDate.SelectedValue;
                    endDate = EndDate.SelectedValue;
                }));

                //酒店结账汇总，数据来自存储过程
                List<Hashtable> hyRptInfos = ServiceConnect.HotelConnect.SelectInvoicedSummaryAccounts(new THAccounts {  ConsumeTime=beginDate,ConsumeTime2=endDate,HotelCode=CommonEnums.ReportHotelCode});

                // Exceptions from the service call or the conversion reach the caller unchanged,
                // because the catch only rethrows.
                return SummaryAccountsConverter(hyRptInfos);
                
            }
            catch (Exception)
            {
                throw;
            }
        }

        //酒店结账汇总报表实体转换
        private List<AccountSummaryRptModel> SummaryAccountsConverter(List<Hashtable> dictionaries)
        {
            // Builds one model per hashtable, in input order. An empty input list gives an empty
            // result, and the report then has no rows.
            List<AccountSummaryRptModel> result = new List<AccountSummaryRptModel>();
            //查询存储过程返回值
            for (var i = 0; i < dictionaries.Count; i++)
            {
                AccountSummaryRptModel item = new AccountSummaryRptModel();

                #region 实体赋值
                // Keys must match these lowercase names exactly. Keys not listed are ignored, and
                // a missing key leaves that property at the model's default. Convert turns a null
                // value into 0, and a value it cannot convert throws out of load_data.
                foreach (DictionaryEntry dir in dictionaries[i])
                {
                    switch (dir.Key.ToString())
                    {
                        case "ff_qrz_count":
                            item.FF_QRZ_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "ff_qrz":
                            item.FF_QRZ = Convert.ToDecimal(dir.Value);
                            break;
                        case "ff_zd_count":
                            item.FF_ZD_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "ff_zd":
                            item.FF_ZD = Convert.ToDecimal(dir.Value);
                            break;
                        case "ff_brz_count":
                            item.FF_BRZ_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "ff_brz":
                            item.FF_BRZ = Convert.ToDecimal(dir.Value);
                            break;
                        case "ff_ffzk_count":
                            item.FF_FFZK_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "ff_ffzk":
                            item.FF_FFZK = Convert.ToDecimal(dir.Value);
                            break;
                        case "ff_jcf_count":
                            item.FF_JCF_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "ff_jcf":
                            item.FF_JCF = Convert.ToDecimal(dir.Value);
                            break;
                        case "xf_minibar_count":
                            item.XF_Minibar_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "xf_minibar":
                            item.XF_Minibar = Convert.ToDecimal(dir.Value);
                            break;
                        case "xf_other_count":
                            item.XF_Other_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "xf_other":
                            item.XF_Other = Convert.ToDecimal(dir.Value);
                            break;
                        case "cash_count":
                            item.Cash_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "cash":
                            item.Cash = Convert.ToDecimal(dir.Value);
                            break;
                        case "bank_count":
                            item.Bank_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "bank":
                            item.Bank = Convert.ToDecimal(dir.Value);
                            break;
                        case "card_count":
                            item.Card_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "card":
                            item.Card = Convert.ToDecimal(dir.Value);
                            break;
                        case "gua_count":
                            item.Gua_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "gua":
                            item.Gua = Convert.ToDecimal(dir.Value);
                            break;
						// The third_gz amount is later subtracted in Pay_Total, while its count,
						// third_count, is added in Pay_Count.
						case "third_gz":
							item.Third_GZ = Convert.ToDecimal(dir.Value);
							break;
						case "third_count":
                            item.Third_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "ali_pay_count":
                            item.AliPay_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "ali_pay":
                            item.AliPay = Convert.ToDecimal(dir.Value);
                            break;
                        case "wxin_pay_count":
                            item.WXinPay_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "wxin_pay":
                            item.WXinPay = Convert.ToDecimal(dir.Value);
                            break;
                        case "free_count":
                            item.Free_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "free":
                            item.Free = Convert.ToDecimal(dir.Value);
                            break;
                        case "cheque_count":
                            item.Cheque_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "cheque":
                            item.Cheque = Convert.ToDecimal(dir.Value);
                            break;
                        case "credit_in_count":
                            item.CreditIn_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "credit_in":
                            item.CreditIn = Convert.ToDecimal(dir.Value);
                            break;
                        case "other_count":
                            item.Other_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "other":
                            item.Other = Convert.ToDecimal(dir.Value);
                            break;
                        // The pc, hy, dh, cy, kl, qt and kfb amounts and their counts are only
                        // copied onto the model. None of the totals computed below includes them.
                        case "pc":
                            item.PC = Convert.ToDecimal(dir.Value);
                            break;
                        case "hy":
                            item.HY = Convert.ToDecimal(dir.Value);
                            break;
                        case "dh":
                            item.DH = Convert.ToDecimal(dir.Value);
                            break;
                        case "cy":
                            item.CY = Convert.ToDecimal(dir.Value);
                            break;
                        case "kl":
                            item.KL = Convert.ToDecimal(dir.Value);
                            break;
                        case "qt":
                            item.QT = Convert.ToDecimal(dir.Value);
                            break;
                        case "kfb":
                            item.KFB = Convert.ToDecimal(dir.Value);
                            break;
                        case "pccount":
                            item.PC_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "hycount":
                            item.HY_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "dhcount":
                            item.DH_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "cycount":
                            item.CY_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "klcount":
                            item.KL_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "qtcount":
                            item.QT_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "kfbcount":
                            item.KFB_Count = Convert.ToInt32(dir.Value);
                            break;
                            
                        case "djq_count":
                            item.DJQ_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "djq":
                            item.DJQ = Convert.ToDecimal(dir.Value);
                            break;
                        // The cripin amount and count are not summed directly. They reach the
                        // payment totals only after being folded into Other and Other_Count below.
                        case "cripin_in":
                            item.CripinIn= Convert.ToDecimal(dir.Value);
                            break;
                        case "cripin_count":
                            item.CripinIn_Count= Convert.ToInt32(dir.Value);
                            break;
                        case "fq_count":
                            item.FQ_Count = Convert.ToInt32(dir.Value);
                            break;
                        case "fq":
                            item.FQ = Convert.ToDecimal(dir.Value);
                            break;
                    }
                }
                // An empty date picker gives the default DateTime here.
                item.BeginTime = beginDate.GetValueOrDefault();
                item.EndTime = endDate.GetValueOrDefault();
                // In_Count and In_Total add the seven ff_ and xf_ fields. For example, FF_QRZ 200
                // plus XF_Minibar 15, with the rest 0, gives In_Total 215.
                item.In_Count = item.FF_QRZ_Count + item.FF_ZD_Count + item.FF_BRZ_Count + item.FF_FFZK_Count + item.FF_JCF_Count + item.XF_Minibar_Count + item.XF_Other_Count;
                item.In_Total = item.FF_QRZ + item.FF_ZD + item.FF_BRZ + item.FF_FFZK + item.FF_JCF + item.XF_Minibar + item.XF_Other;
                // This has to run before the Pay sums, because adding cripin into Other is how it
                // reaches Pay_Count and Pay_Total. It also changes Other itself. For example,
                // Other 50 and CripinIn 20 make Other 70.
                item.Other_Count += item.CripinIn_Count;
                item.Other += item.CripinIn;
                // Adds thirteen payment counts, including Third_Count and the already merged
                // Other_Count.
                item.Pay_Count = item.Cash_Count + item.Bank_Count + item.Card_Count + item.Gua_Count + item.Third_Count + item.AliPay_Count + item.WXinPay_Count + item.CreditIn_Count + item.Free_Count + item.Cheque_Count + item.Other_Count+item.DJQ_Count + item.FQ_Count;
                // Third_GZ is subtracted here, unlike every other amount. For example, Cash 100,
                // Bank 50 and Third_GZ 30, with the rest 0, give Pay_Total 120.
                item.Pay_Total = item.Cash + item.Bank + item.Card + item.Gua - item.Third_GZ+ item.AliPay + item.WXinPay + item.CreditIn + item.Free + item.Cheque + item.Other+ item.DJQ + item.FQ;
                
                #endregion
                result.Add(item);
            }

            return result;
            
        }

        //结账汇总报表预览按钮事件
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Re-renders only. New picker dates take effect through load_data when CommReport
            // requests DataSet1 again.
            Load_Report();
        }

        //报表导出事件
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the currently rendered report under this title.
            crp.ExprtOut("结账汇总表",0);
        }
    }
}
