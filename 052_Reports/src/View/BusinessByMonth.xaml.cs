/*
 * Shows a monthly business report for one hotel in an ActiveReports viewer and lets the user open
 * detail sub-reports from it. Construction loads the hotel name, fills the year and month pickers,
 * reads the split day and then displays the main report. The report gets its rows through
 * Crp_OnLoadData, which builds a single row of current-month and prior-year figures from the
 * picker values. Clicking a report hyperlink parses its key=value string, loads the matching
 * detail list into a field and opens a modal window; that window's document reads the list back
 * through getDataSource, so the sub-report name and the four lists are state shared by the two
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using System.ComponentModel;
using Common;
using System.IO;
using CustomerManagement.Bussiness;
using ALMERO.Common.Report;
using System.Collections;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Reports.ReportCommon;
using Reports.ReportModels;
using Model;
using System.Linq;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Account;

namespace Reports.View
{
    /// <summary>
    /// BusinessByMonth.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessByMonth
    {
        #region 成员变量
        /// <summary>
        /// Day of month passed to QueryBusiness. inint sets it from the C_DZR constant and keeps it
        /// only within 20 to 28, otherwise 0. It also stays 0 when the constant is missing or
        /// empty.
        /// </summary>
        private int SplitDay;
        /// <summary>
        /// 配置存储过程
        /// </summary>
        private bool flag = ServiceConnect.HotelConnect.ChkCustomizedConfig("ReportDataByZD");
        /// <summary>
        /// These four lists hold the detail rows for a sub-report opened from a hyperlink.
        /// ReportViewer_HyperLink clears all four and refills one of them, and getDataSource hands
        /// that same list to the document, so the lists must still hold the rows while the dialog
        /// renders.
        /// </summary>
        private List<AClearingModel> unitResult = new List<AClearingModel>();
        private List<CommChildReport> yskResult = new List<CommChildReport>();
        /// <summary>
        /// Filled once in the constructor and passed as the first report parameter in Load_Reprot.
        /// </summary>
        private string hotelName = string.Empty;
        /// <summary>
        /// Name of the last clicked sub-report. Both ReportViewer_HyperLink and getDataSource
        /// branch on it, so it must be set before the document asks for data.
        /// </summary>
        private string childrenRptName = string.Empty;
        private List<BusinessModelToRpt> newresult = new List<BusinessModelToRpt>();
        private List<BusinessModelToRpt> roomNight = new List<BusinessModelToRpt>();
        #endregion

        /// <summary>
        /// 时间下拉框初始化类型
        /// </summary>
        public class ComboBoxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }

            /// <summary>
            /// Returning Text makes the combo boxes show the number string, which load_data then
            /// reads back through their Text property. Value stays null except on the fallback year
            /// item added in inint.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// 报表
        /// </summary>
        private CommReport crp = new CommReport();

        /// <summary>
        /// OnLoadData is hooked before inint runs, because inint ends by displaying the report;
        /// this way the data callback is already in place the first time the report needs rows.
        /// First throws if no hotel matches the report hotel code.
        /// </summary>
        public BusinessByMonth()
        {
            InitializeComponent();

            crp.OnLoadData += Crp_OnLoadData;
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            inint();
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Re-displays the main report. The data callback reads the pickers again, so a newly
            // chosen year or month takes effect here.
            Load_Reprot();
        }

        void Load_Reprot()
        {
            // Parameters go in this order: the hotel name, then "月报", which is the same kind
            // string load_data passes to QueryBusiness.
            var reportPar = new List<string>() { hotelName, "月报" };
            crp.DisplayReport(ReportViewer, "Reports\\AR\\BusinessDayRpt.rdlx", null, reportPar);
        }

        /// <summary>
        /// 根据名称加载数据到报表
        /// </summary>
        /// <param name="rds">报表数据集</param>
        /// <returns></returns>
        object Crp_OnLoadData(ReportDataSet rds)
        {
            object obj;
            // Only the DataSource1/DataSet1 pair is served; any other data set the report asks for
            // gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                obj = load_data();
            }
            else
            {
                obj = null;
            }

            return obj;
        }

        private object load_data()
        {
            // The current year and month are the fallback when a picker is blank. For example,
            // with a blank month box during month 3, the query uses "3".
            string selectYear = DateTime.Now.Year.ToString();
            string selectMonth = DateTime.Now.Month.ToString();
            // Each picker's text is read through its Dispatcher, which runs the read on the UI
            // thread. This keeps the read valid even if the report calls for data from another
            // thread.
            ComBoxByYear.Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrWhiteSpace(ComBoxByYear.Text) == false)
                {
                    selectYear = ComBoxByYear.Text;
                }
            }));

            ComBoxByMonth.Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrWhiteSpace(ComBoxByMonth.Text) == false)
                {
                    selectMonth = ComBoxByMonth.Text;
                }
            }));

            var resultbm = new List<BusinessByRptModels>();
            // A new BusinessByCompute is made on each call, so nothing computed for one report
            // load carries over to the next.
            BusinessByCompute byUtils = new BusinessByCompute();

            // The year and month go to the query as the picker strings, together with SplitDay.
            // The prior-year block below reads HBusinessReportsLastYearByMonth from this same
            // byUtils instance, so it must stay after this call and use the same object.
            Model.HotelModels.HSumBusinessReports hSumBusiness = byUtils.QueryBusiness("月报", selectYear, selectMonth, SplitDay);
            BusinessByRptModels monthdata = new BusinessByRptModels();
            monthdata.TableTitle ="当月发生";

            #region 读取上一年度数据
            // Prior-year fields are filled only when that record exists; otherwise they keep the
            // defaults of a new BusinessByRptModels.
            if (byUtils.HBusinessReportsLastYearByMonth != null)
            {
                monthdata.OldBusinissHandin = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.Revenues);
                monthdata.OldRoomRecharge = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.RoomRevenue);
                monthdata.OldRoomAllRecharge = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.FullRoomFee);
                monthdata.OldRoomHalfRecharge = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.HalfRoomFee);
                monthdata.OldHourRoom = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.HourRoomFee);
                monthdata.OldRentDiscount = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.DiscountRoomFee);
                monthdata.OldExtraBedFee = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.ExtraRoomFee);
                monthdata.OldRoomBar = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.GuestRoomBar);
                monthdata.OldMiniBar = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.MinbarFee);
                monthdata.OldCateringfee = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.CateringFee);
                monthdata.OldBathroomItem = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.BathroomFee);
                monthdata.OldCompensation = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.DamagesFee);
                monthdata.OldMeeting = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.MeetingFee);
                monthdata.OldPhone = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.TelFee);
                monthdata.OldOthera = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.OthersFee);
                monthdata.OldGuestAccount = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.FrontGathering);
                monthdata.OldCash = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.StageCash);
                monthdata.OldBankCard = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.StageCard);
                monthdata.OldCheck = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.StageCheque);
                monthdata.OldMemberCard = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.StageMemberCard);
                monthdata.OldBill = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.StageLedge);
                monthdata.OldFreeOrder = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.StageFree);
                monthdata.OldVoucher = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.StageVoucher);
                monthdata.OldOtherb = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.StageOthers);
                monthdata.OldThirdPartyCollection = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.ThirdConsume);
                monthdata.OldReceptionBanlance = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.GuestAccount);
                monthdata.OldCurrentPeriod = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.GuestAccountCurr);
                monthdata.OldOldBanlance = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.StageOldBalance);
                // OldFinance here and OldRoomSalesStatistic below are set to a fixed zero rather
                // than read from the prior-year record.
                monthdata.OldFinance = Convert.ToDecimal(0);
                monthdata.OldMemberValue = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.MembershipValue);
                monthdata.OldCashValue = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.MemberCash);
                monthdata.OldSwipeValue = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.MemberCard);
                monthdata.OldGivingValue = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.MemberPresent);
                monthdata.OldAliValue = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.MemberAli);
                monthdata.OldWXinValue = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.MemberWXin);
                monthdata.OldQTValue = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.MemberOthers);
                monthdata.OldMemberSavingComsumption = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.MemberPrepaidConsumption);
                // The member card count is the one figure in this block converted to an integer.
                // The room counts and rates further down are converted to float.
                monthdata.OldMemberCardNum = Convert.ToInt32(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.MemberCount);
                monthdata.OldUnitAdvanceRecption = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.UnitMediAdvances);
                monthdata.OldUCash = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.UnitMediCash);
                monthdata.OldUBankCard = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.UnitMediCard);
                monthdata.OldUCheck = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.UnitMediCheque);
                monthdata.OldUAli = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.UnitMediAli);
                monthdata.OldUWXin = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.UnitMediWXin);
                monthdata.OldTransferReceivable = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.TurnReceivable);
                monthdata.OldUnitBill = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.TurnReceivablesUnit);
                monthdata.OldAgencyBill = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.TurnReceivablesMedi);
                monthdata.OldReceivableBack = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ReceivableRecovery);
                monthdata.OldRCarsh = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.ReceivableRecoveryCash);
                monthdata.OldRBankCard = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.ReceivableRecoveryCard);
                // The cheque column also collects the WeChat, Alipay, ZDY and advance recovery
                // amounts, as the current-month column does, so this figure is the sum of all five.
                monthdata.OldRCheck = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.ReceivableRecoveryCheque) + Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.ReceivableRecoveryWeChat) + Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.ReceivableRecoveryAli) + Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.ReceivableRecoveryZDY) + Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.ReceivableRecoveryAdvance);
                monthdata.OldRoomSalesStatistic = Convert.ToSingle(0);
                monthdata.OldTotalRoom = Convert.ToSingle(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.AllRoomTotal);
                monthdata.OldRepairRoom = Convert.ToSingle(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.RepairRoomTotal);
                monthdata.OldForSaleRoom = Convert.ToSingle(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.AvailableRoomTotal);
                monthdata.OldSoldRoom = Convert.ToSingle(byUtils.HBusinessReportsLastYearByMonth.RoomSalesNum);
                monthdata.OldFITRoom = Convert.ToSingle(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.PrivateRoomTotal);
                monthdata.OldTeamRoom = Convert.ToSingle(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.TeamRoomTotal);
                monthdata.OldTRentRate = Convert.ToSingle(byUtils.HBusinessReportsLastYearByMonth.OccupancyOfSum);
                monthdata.OldARentRate = Convert.ToSingle(byUtils.HBusinessReportsLastYearByMonth.OccupancyOfAvailable);
                // flag comes from the ReportDataByZD customized-config check made when the view is
                // created. When flag is true, the hourly-room fee is taken out of room revenue:
                // revenue 10000 with an hour fee of 800 gives 9200, and 10000 when flag is false.
                monthdata.OldRoomChargeIncome = Convert.ToDecimal(flag ? byUtils.HBusinessReportsLastYearByMonth.RoomRevenue - byUtils.HBusinessReportsLastYearByMonth.HourRoomFee : byUtils.HBusinessReportsLastYearByMonth.RoomRevenue);
                monthdata.OldAveRoomCharge = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.AveragePrice);
                monthdata.OldAverageYield = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.AverageRevenue);
                monthdata.OldAgencyCommission = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.Commission);
                monthdata.OldAliPay = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.AliPay);
                monthdata.OldWeChatPay = Convert.ToDecimal(byUtils.HBusinessReportsLastYearByMonth.ThSumBusiness.WeChatPay);
            }
            #endregion

            // The "营业月报" caption and the current-month figures are written only when the query
            // returns a summary. GetCurrentMonthData fills monthdata in place, including its
            // TableTitle-bearing row.
            if (hSumBusiness != null)
            {
                monthdata.Hotel ="营业月报";
                byUtils.GetCurrentMonthData(hSumBusiness,monthdata,selectYear,selectMonth);
            }
            // The list always holds exactly one row, even when neither current nor prior-year data
            // exist, so the report still renders with default values.
            resultbm.Add(monthdata);
            return resultbm;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        public void inint()
        {
            // Clearing both boxes first lets inint run again without duplicating entries.
            ComBoxByMonth.Items.Clear();
            ComBoxByYear.Items.Clear();
            var yearList = ServiceConnect.HotelConnect.SelectAllYear();
            for (int i = 1; i <= 12; i++)
            {
                var k = new ComboBoxItem { Text = i.ToString() };
                ComBoxByMonth.Items.Add(k);
            }
            // Months are added in order from 1 to 12, so index Month-1 selects the current month;
            // for example, month 7 gives index 6, whose text is "7".
            ComBoxByMonth.SelectedIndex = DateTime.Now.Month - 1;
            foreach (string year in yearList)
            {

                var k = new ComboBoxItem { Text = year.ToString() };
                ComBoxByYear.Items.Add(k);
            }
            // If SelectAllYear returns no years, the current year is added so the year box is
            // never empty and load_data always has a year to read.
            if (ComBoxByYear.Items.Count <= 0)
            {
                ComBoxByYear.Items.Insert(0, new ComboBoxItem { Text = DateTime.Now.Year.ToString(), Value = 0 });
            }
            // The last item is selected. It is the newest year only if SelectAllYear returns years
            // in ascending order.
            ComBoxByYear.SelectedIndex = ComBoxByYear.Items.Count - 1;

            //SplitDay
            var thSysConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "C_DZR", HotelCode = Common.CommonEnums.ReportHotelCode }).FirstOrDefault();
            if (thSysConstant != null)
            {
                var value = thSysConstant.FirstValue;
                if (!string.IsNullOrEmpty(value))
                {
                    // On a parse failure, TryParse leaves SplitDay at 0, which the range check
                    // keeps at 0. For example, "25" stays 25, while "15", "31" or "x" all end as
                    // 0.
                    int.TryParse(value, out SplitDay);
                    if (SplitDay < 20
                        || SplitDay > 28)
                    {
                        SplitDay = 0;
                    }
                }
            }

            // The report is displayed as the last step, after both pickers and SplitDay are set,
            // since load_data reads all three.
            Load_Reprot();
        }

        #region 报表详细
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            // The link text is parsed by HyperLinkToDictionary. ChildrenReportName must be among
            // its keys, or the Hashtable indexer returns null and ToString throws.
            string oHyperlink = e.HyperLink.ToString();
            Hashtable ht = HyperLinkToDictionary(oHyperlink);//将参数值转换为hashtable
            this.childrenRptName = ht["ChildrenReportName"].ToString();//获取子报表名称

            // The sub-report file is resolved under Reports\AR in the application base directory,
            // so the name in the link must match a .rdlx file there.
            FileInfo rdl_fi = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + this.childrenRptName + ".rdlx");//设置file=ActiveReport(9.0、10.0)的设计文件（.rdl）的绝对路径
            PageReport view_pr = new PageReport(rdl_fi);//设置PageReport=ActiveReport(9.0、10.0)的分页报表
            PageDocument view_pd = new PageDocument(view_pr);//设置view_pd=ActiveReport(9.0、10.0)的动态预览控件的文档
            // The data handler is attached before the dialog opens so that the document can ask
            // for its rows.
            view_pd.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);//设置子报表的数据源

            //遍历rdl文件中指定参数，并赋值（若hashtable中无所必需参数，则参数将被赋为null或ActiveReport上为我们参数设置的默认值）
            for (int i = 0; i < view_pr.Report.ReportParameters.Count; i++)
            {
                string reportPar = view_pr.Report.ReportParameters[i].Name;
                if (ht.ContainsKey(reportPar))
                {
                    // Only report parameters whose names appear in the link get a value, and that
                    // value is appended to the parameter's default values. All other parameters
                    // keep what the report file defines.
                    view_pr.Report.ReportParameters[i].DefaultValue.Values.Add(ht[reportPar].ToString());
                }
            }


            // Setting Handled stops the viewer from acting on the link itself.
            e.Handled = true;
            // Clearing all four lists means the Count check below sees only the list loaded for
            // this click.
            newresult.Clear();
            unitResult.Clear();
            yskResult.Clear();
            roomNight.Clear();
            // 980 wide at zoom 1.2 is the setting for the two unit sub-reports. The two "New"
            // sub-reports switch to 1150 wide at zoom 1.
            int sizeWidth = 980;
            float zoom = 1.2f;
            if ("BusinessUnitChildrenRpt".Equals(this.childrenRptName))
            {
                // Each known sub-report needs Business_Type, StartTime and EndTime in the link.
                // The two times are parsed by Convert.ToDateTime using the current culture.
                unitResult = ChildrenMethod.GetBusinessUnitChildrenRpt(ht["Business_Type"].ToString().Trim(), Convert.ToDateTime(ht["StartTime"].ToString().Trim()), Convert.ToDateTime(ht["EndTime"].ToString().Trim()),Common.CommonEnums.ReportHotelCode);
                
            }
            else if ("BusinessUnitYSKChildrenRpt".Equals(this.childrenRptName))
            {
                yskResult = ChildrenMethod.GetBusinessUnitYSKChildrenRpt(ht["Business_Type"].ToString().Trim(), Convert.ToDateTime(ht["StartTime"].ToString().Trim()), Convert.ToDateTime(ht["EndTime"].ToString().Trim()),Common.CommonEnums.ReportHotelCode);
            }
            else if ("BusinessNewChildRpt".Equals(this.childrenRptName))//通用转入
            {
                sizeWidth = 1150;
                zoom = 1f;
                newresult = ChildrenMethod.GetNewBusinessChildrenRptResult(ht["Business_Type"].ToString().Trim(), Convert.ToDateTime(ht["StartTime"].ToString().Trim()), Convert.ToDateTime(ht["EndTime"].ToString().Trim()),Common.CommonEnums.ReportHotelCode);
            }
            else if ("BusinessNewRoomNightChildrenRpt".Equals(this.childrenRptName))
            {
                sizeWidth = 1150;
                zoom = 1f;
                roomNight = ChildrenMethod.GetNewBusinessRoomNightChildrenRpt(ht["Business_Type"].ToString().Trim(), Convert.ToDateTime(ht["StartTime"].ToString().Trim()), Convert.ToDateTime(ht["EndTime"].ToString().Trim()),Common.CommonEnums.ReportHotelCode);
            }

            // A sub-report name not matched above loads no list, so it falls through to the
            // no-data message instead of opening a window.
            if (unitResult.Count > 0 || yskResult.Count > 0 || roomNight.Count > 0 || newresult.Count > 0)
            {
                // ShowDialog blocks until the window closes, so the lists and childrenRptName are
                // not replaced by another click while the document reads them.
                new BusinessChildrenRpt(view_pd, zoom) { Width = sizeWidth, Owner = Application.Current.MainWindow }.ShowDialog();//dialog展现分页报表查看控件（动态预览控件=ActiveReport(9.0、10.0)）
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "无数据查看！" });//提示没有查询到报表数据
            }

        }
        /// <summary>
        /// 配置ActiveReport的子报表数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            // These branches mirror the ones in ReportViewer_HyperLink. For any other name,
            // args.Data is left unset.
            if ("BusinessUnitChildrenRpt".Equals(this.childrenRptName))
            {
                args.Data = unitResult;
            }
            else if ("BusinessUnitYSKChildrenRpt".Equals(this.childrenRptName))
            {
                args.Data = yskResult;
            }
            else if ("BusinessNewRoomNightChildrenRpt".Equals(this.childrenRptName))
            {
                args.Data = roomNight;
            }
            else if ("BusinessNewChildRpt".Equals(this.childrenRptName))
            {
                args.Data = newresult;
            }
        }
        /// <summary>
        /// 把hyperLink转换为hashtable
        /// </summary>
        /// <param name="hyperLink">在Active的“报表列的HyperLink属性值”</param>
        /// <returns>对hyperLink中的每对键值对进行遍历，并存储到hashtable</returns>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            // Example: "ChildrenReportName=BusinessNewChildRpt&Business_Type=A" gives two entries.
            // A part with no '=' makes KeyValueTemp[1] throw IndexOutOfRangeException, and a
            // repeated key makes Hashtable.Add throw ArgumentException. A value containing '='
            // keeps only the text before that '='. Values are not URL-decoded.
            Hashtable hyberLinkDictionary = new Hashtable();

            foreach (string KeyValueHalfTemp in hyperLink.Split('&'))
            {
                string[] KeyValueTemp = KeyValueHalfTemp.Split('=');
                hyberLinkDictionary.Add(KeyValueTemp[0], KeyValueTemp[1]);
            }
            return hyberLinkDictionary;
        }
        #endregion

        /// <summary>
        /// 经理报表导出EXCEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Hands the report held by crp to its export routine under the title "营业月报".
            crp.ExprtOut("营业月报", 0);
        }
    }
}
