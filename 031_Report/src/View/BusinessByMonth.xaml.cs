/*
 * Shows a monthly business report for the current hotel in a report viewer and opens drill-down
 * child reports from its hyperlinks. The constructor fills the site, year and month pickers, then
 * calls init, which loads the main report. The report's OnLoadData callback reads those pickers on
 * the UI thread, builds a quoted site filter and asks the report service for the month's business
 * rows. Clicking a hyperlink parses its text into key/value pairs, loads the named child report
 * file, fills its parameters and fetches rows into one of three lists chosen by the child report
 * name, then shows them in a modal window. The hyperlink handler sets childrenRptName and the
 * three lists, and getDataSource later picks its data by that name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using MELREVIO.Controls.NotificationShowMessage;
using GrapeCity.ActiveReports.Viewer.Wpf;

namespace Report.View
{
    /// <summary>
    /// BusinessByMonth.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessByMonth
    {
        /// <summary>
        /// Folder that child report files are loaded from; the constructor sets it to the
        /// application base directory plus "AR\\".
        /// </summary>
        string CurrentFileLocation;//当前文件路径
        /// <summary>
        /// Relative path of the main report, passed to DisplayReport on every load.
        /// </summary>
        string reportPath = "AR\\BusinessDayRpt.rdlx";//主报表名

        private CommReport report;
        string siteName = string.Empty;//场地
        /// <summary>
        /// Set by the hyperlink handler; getDataSource reads it to decide which of the three lists
        /// to hand to the child report.
        /// </summary>
        string childrenRptName = string.Empty;// 子报表名
        /// <summary>
        /// Year and month are kept as text. They start at the current date, are overwritten from
        /// the combo boxes when those are not blank, and are joined in load_data into a date
        /// string.
        /// </summary>
        string selectYear;
        string selectMonth;
        /// <summary>
        /// One list per family of child reports; the hyperlink handler clears all three on each
        /// click and fills at most one.
        /// </summary>
        List<BusinessXFReportModel> businessXFReportList = new List<BusinessXFReportModel>();
        private List<YUAccounts> accountsList = new List<YUAccounts>();
        private List<HUnitAccount> unitResult = new List<HUnitAccount>();
        /// <summary>
        /// Site codes bound to the current user, used as the filter when the "全部" entry is
        /// selected.
        /// </summary>
        private List<string> _siteCodeList;
        /// <summary>
        /// Query object reused across loads: the hotel code is fixed here, while the site filter
        /// and date range are overwritten on each load.
        /// </summary>
        private YUBusiness business = new YUBusiness() { HotelCode = ALMERO.Common.User.GetUser().HotelCode };
        public List<string> SiteCodeList
        {
            // The first read creates an empty list through the setter, so callers never get null.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set { _siteCodeList = value; }
        }
        public BusinessByMonth()
        {
            InitializeComponent();
            CurrentFileLocation = AppDomain.CurrentDomain.BaseDirectory + "AR\\"; //报表路径
            report = new CommReport();
            // The viewer gets its main report rows from this callback, so it is attached before
            // any report is displayed.
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            siteName = User.GetSiteCode().SiteName;
            selectYear = DateTime.Now.Year.ToString();
            selectMonth = DateTime.Now.Month.ToString();
            //*********绑定场地字段***********
            var box = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = (short)1,
                HotelCode = User.GetUser().HotelCode,
                State = 1
            });
            // Site codes are copied before the "全部" entry is inserted, so the list holds only the
            // user's real sites.
            box.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
            // Placeholder entry with a null SiteCode; the data code treats null as "all of the
            // user's sites".
            box.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
            source.ItemsSource = box;
            source.DisplayMemberPath = "SiteName";
            // Index 0 is the "全部" entry, so the first report covers every site.
            source.SelectedIndex = 0;
            // The data callback reads source.SelectedItem, so the site picker is filled and
            // selected before init loads the report.
            init();
        }

        public void init()
        {
            // Clearing first keeps repeated calls to init from adding duplicate items.
            ComBoxByYear.Items.Clear();
            ComBoxByMonth.Items.Clear();
            //* **********绑定年
            ObservableCollection<string> arrBizDate = ServiceConnect.UserConnect.SelectAllYear();//获取年份
            // Stays 0 when the year in selectYear is not in the service's list, so the first year
            // is then selected.
            int selectIndex = 0;
            for (int i = 0; i < arrBizDate.Count; i++)
            {
                if (arrBizDate[i].ToString() == selectYear)
                {
                    selectIndex = i;
                }
                ComboBoxItem item = new ComboBoxItem()
                {
                    Text = arrBizDate[i].ToString()
                };
                ComBoxByYear.Items.Add(item);
            }
            ComBoxByYear.SelectedIndex = selectIndex;
            //***************绑定月
            for (int i = 1; i <= 12; i++)
            {
                ComboBoxItem item = new ComboBoxItem()
                {
                    Text = i.ToString()
                };
                ComBoxByMonth.Items.Add(item);
            }
            // Months 1 to 12 sit at indexes 0 to 11; for example month "3" selects index 2, whose
            // text is "3".
            ComBoxByMonth.SelectedIndex = Convert.ToInt32(selectMonth) - 1;
            Load_Reprot();
        }
        private void Load_Reprot()
        {
            // Title lines handed to the report: the site name followed by the report label.
            List<string> strTitle = new List<string>() {
                siteName,
                "营业月报"
            };
            report.DisplayReport(ReportViewer, reportPath, null, strTitle);
        }
        /// <summary>
        /// Reads the pickers through Dispatcher.Invoke so the controls are touched on the UI
        /// thread. Invoke waits for the delegate to finish, so selectYear, selectMonth and the site
        /// filter are set before load_data runs.
        /// </summary>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            string whereSiteCode = "";
            string siteCode = "";
            Dispatcher.Invoke(() =>
            {
                if (!string.IsNullOrWhiteSpace(ComBoxByYear.Text))
                {
                    selectYear = ComBoxByYear.Text;
                }
                if (!string.IsNullOrWhiteSpace(ComBoxByMonth.Text))
                {
                    selectMonth = ComBoxByMonth.Text;
                }
                siteCode = ((YUSubjectionBusiness)source.SelectedItem).SiteCode;
                if (siteCode == null)
                {
                    // Builds a quoted SQL list from every site code, each escaped; for example
                    // codes A and B give 'A','B'.
                    whereSiteCode = "'" + string.Join("','", SiteCodeList.Select(EscapeSqlLiteral)) + "'";
                }
                else
                {
                    whereSiteCode = "'" + EscapeSqlLiteral(siteCode) + "'";
                }
                business.WhereSiteCode = whereSiteCode;
            });
            return load_data();
        }
        private object load_data()
        {
            try
            {
                List<YUBusiness> submit = new List<YUBusiness>();
                // Builds the first day of the month from text; month "3" gives "<year>-3-01
                // 00:00:00". Text that Convert.ToDateTime cannot parse throws.
                DateTime beginDate = Convert.ToDateTime(selectYear + "-" + selectMonth + "-01 00:00:00");
                // Last day of the month: one month ahead, minus one day. For example, the 1st of
                // March becomes the 31st of March.
                DateTime endDate = beginDate.AddMonths(1).AddDays(-1);
                List<DateTime> businessDay = GetBeginAndEndBusinessDate(beginDate, endDate);
                // If no business period is found, an empty list is returned and the report has no
                // rows.
                if (businessDay.Count > 0)
                {
                    business.BusinessBeginDate = beginDate;
                    // The month query ends at the first day of the next month, while the period
                    // lookup above ends at the last day of this month.
                    business.BusinessEndDate = beginDate.AddMonths(1);
                    submit = ServiceConnect.ReportConnect.SearchYUBusinessByMonthForList(business);
                    if (submit.Any())
                    {
                        // The first returned row is given the actual business period found,
                        // replacing the calendar dates for that row only.
                        submit.FirstOrDefault().BusinessBeginDate = businessDay[0];
                        submit.FirstOrDefault().BusinessEndDate = businessDay[1];
                    }
                }
                return submit;
            }
            catch (Exception)
            {
                // Rethrows with the original stack; nothing is handled here.
                throw;
            }
        }
        /// <summary>
        /// 返回营业区间
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private List<DateTime> GetBeginAndEndBusinessDate(DateTime startDate, DateTime endDate)
        {
            List<DateTime> businessDay = new List<DateTime>();
            List<YUBusiness> yusinessHand = ServiceConnect.ReportConnect.SearchYUBusinessForList(new YUBusiness() { HotelCode = User.GetUser().HotelCode, BusinessBeginDate = startDate.Date, BusinessEndDate = endDate.Date });
            // Sorted newest first, so Last() is the earliest business day and First() the latest.
            // The period runs from the earliest begin to the latest end.
            List<YUBusiness> yubusiness = yusinessHand.OrderByDescending(x => x.BusinessDate).ToList();
            if (yubusiness.Count > 0)
            {
                businessDay.Add(yubusiness.Last().BusinessBeginDate.Value);
                businessDay.Add(yubusiness.First().BusinessEndDate.Value);
            }
            else
            {
                // Fallback when the month has no business records: yesterday's business record
                // supplies both dates. If that is also missing, the list stays empty.
                List<YUBusiness> ys = ServiceConnect.ReportConnect.SearchYUBusinessForList(new YUBusiness() { BusinessDate = DateTime.Now.AddDays(-1).Date, HotelCode = User.GetUser().HotelCode });
                if (ys.Count > 0)
                {
                    businessDay.Add(ys.First().BusinessBeginDate.Value);
                    businessDay.Add(ys.First().BusinessEndDate.Value);
                }
            }

            // Holds either no dates or exactly two (begin, end); load_data reads indexes 0 and 1
            // only after checking Count > 0.
            return businessDay;
        }

        //点击查询按钮事件
        private void SearchBtn_Click(object sender, RoutedEventArgs e)
        {
            // Redisplaying the report makes the data callback re-read the current picker values.
            Load_Reprot();
        }
        ///-- 预览html报表中的 BusinessDateRpt 值连接
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            try
            {
                string hyperLink = e.HyperLink.ToString();
                if (string.IsNullOrEmpty(hyperLink))
                {
                    return;
                }
                // Dictionary.Add throws on a repeated key, and a pair without '=' throws on
                // node[1].
                Dictionary<object, object> links = HyperLinkToDictionary(hyperLink);
                // The link must carry ChildrenReportName; a missing key throws
                // KeyNotFoundException.
                childrenRptName = links["ChildrenReportName"].ToString(); //子报表参数
                string reportName = CurrentFileLocation + childrenRptName + ".rdlx";
                GrapeCity.ActiveReports.PageReport customerDetailReport = new GrapeCity.ActiveReports.PageReport(new FileInfo(reportName));
                GrapeCity.ActiveReports.Document.PageDocument report = new GrapeCity.ActiveReports.Document.PageDocument(customerDetailReport);
                report.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(getDataSource);
                // Only parameters whose names appear in the link get a default value, added as the
                // link's text converted to an expression.
                for (int i = 0; i < customerDetailReport.Report.ReportParameters.Count; i++)
                {
                    string key = customerDetailReport.Report.ReportParameters[i].Name;
                    if (links.ContainsKey(key))
                    {
                        customerDetailReport.Report.ReportParameters[i].DefaultValue.Values.Add((GrapeCity.ActiveReports.Expressions.ExpressionInfo)links[key].ToString());
                    }
                }
                // Marks the click handled so the viewer skips its own hyperlink action.
                e.Handled = true;

                // Emptying all three lists makes the row check below count only data fetched for
                // this click.
                businessXFReportList.Clear();
                accountsList.Clear();
                unitResult.Clear();
                //场地取数
                string siteCode = ((YUSubjectionBusiness)source.SelectedItem).SiteCode;
                string whereSiteCode = "";
                if (siteCode == null)
                {
                    whereSiteCode = "'" + string.Join("','", SiteCodeList.Select(EscapeSqlLiteral)) + "'";
                }
                else
                {
                    whereSiteCode = "'" + EscapeSqlLiteral(siteCode) + "'";
                }
                // These ten names all query the same consumption model; getDataSource repeats the
                // same list, and the two must stay in step.
                if ("BusinessDishConsumeRpt".Equals(childrenRptName)
                    || "BusinessBalanceMinChargeRpt".Equals(childrenRptName)
                    || "BusinessGivingMoneyRpt".Equals(childrenRptName)
                    || "BusinessServiceChargeRpt".Equals(childrenRptName)
                    || "BusinessDiscountMoneyRpt".Equals(childrenRptName)
                    || "BusinessSystemDiscountRpt".Equals(childrenRptName)
                    || "BusinessBoxFeeRpt".Equals(childrenRptName)
                    || "BusinessGroupDishBuChaRpt".Equals(childrenRptName)
                    || "BusinessYPackageFeeRpt".Equals(childrenRptName)
                    || "BusinessYDispatchFeeRpt".Equals(childrenRptName)
                    )
                {
                    // Each case sets the filter fields for one report. The codes are passed to the
                    // service as they stand.
                    var moduel = new BusinessXFReportModel();
                    switch (childrenRptName)
                    {

                        case "BusinessDishConsumeRpt":
                            moduel.WhereDishFlag = 0;
                            moduel.IsGiving = 0;
                            break;
                        case "BusinessServiceChargeRpt":
                            moduel.DishFlag = 1;
                            break;
                        case "BusinessBalanceMinChargeRpt":
                            moduel.DishFlag = 2;
                            break;
                        case "BusinessGivingMoneyRpt":
                            moduel.WhereDishFlag = 0;
                            moduel.IsGiving = 1;
                            break;
                        case "BusinessDiscountMoneyRpt":
                            moduel.WhereDishFlag = 0;
                            moduel.WhereDiscount = "YES";
                            break;
                        case "BusinessSystemDiscountRpt":
                            moduel.DishFlag = 3;
                            moduel.WhereSystem = "YES";
                            break;
                        case "BusinessBoxFeeRpt":
                            moduel.DishFlag = 8;
                            break;
                        case "BusinessGroupDishBuChaRpt":
                            moduel.DishFlag = 7;
                            break;
                        case "BusinessYPackageFeeRpt":
                            moduel.DishFlag = 11;
                            break;
                        case "BusinessYDispatchFeeRpt":
                            moduel.DishFlag = 12;
                            break;
                    }
                    moduel.HotelCode = User.GetUser().HotelCode;
                    moduel.WhereSiteCode = whereSiteCode;
                    // The discount report takes the period through its discount date fields; every
                    // other report in this group uses the business date fields.
                    if (childrenRptName.Equals("BusinessDiscountMoneyRpt"))
                    {
                        moduel.DiscountBeginDate = Convert.ToDateTime(links["BusinessBeginDate"].ToString());
                        moduel.DiscountEndDate = Convert.ToDateTime(links["BusinessEndDate"].ToString());
                    }
                    else
                    {
                        moduel.BusinessBeginDate = Convert.ToDateTime(links["BusinessBeginDate"].ToString());
                        moduel.BusinessEndDate = Convert.ToDateTime(links["BusinessEndDate"].ToString());
                    }
                    businessXFReportList = ServiceConnect.ReportConnect.SearchBusinessXFRptForList(moduel);
                }
                else if ("BusinessReceivableRpt".Equals(childrenRptName) || "BusinessMemberCardRpt".Equals(childrenRptName) || "BusinessUnitGuaAccountRpt".Equals(childrenRptName) || "BusinessGuaRoomAccountRpt".Equals(childrenRptName))
                {
                    var moduel = new YUAccounts();
                    switch (childrenRptName)
                    {
                        case "BusinessReceivableRpt":  //应收明细
                            string businessType = "";
                            // The value "YW-JS-ZDY" is passed on its own through BusinessTypeZdy.
                            // Any other value is read as a comma list and turned into escaped,
                            // quoted items; for example "A,B" gives 'A','B'.
                            if (links["Business_Type"].ToString() == "YW-JS-ZDY")
                            {
                                moduel.BusinessTypeZdy = "YW-JS-ZDY";
                            }
                            else
                            {
                                foreach (string item in links["Business_Type"].ToString().Split(','))
                                {
                                    businessType += "'" + EscapeSqlLiteral(item) + "',";
                                }
                                // Removes the comma left after the last quoted item.
                                moduel.BusinessType = businessType.TrimEnd(',');
                            }
                            break;
                        case "BusinessMemberCardRpt":  // 会员卡
                            moduel.BusinessType = "'YW-JS-SK-HYK'";
                            break;
                        case "BusinessUnitGuaAccountRpt": //  单位挂账
                            moduel.BusinessType = "'YW-JS-GZ-DW'";
                            break;
                        case "BusinessGuaRoomAccountRpt":  //挂房账
                            moduel.BusinessType = "'YW-JS-GZ-FF'";
                            break;
                    }
                    moduel.HotelCode = User.GetUser().HotelCode;
                    moduel.WhereSiteCode = whereSiteCode;
                    moduel.BeginTime = Convert.ToDateTime(links["BusinessBeginDate"].ToString());
                    moduel.EndTime = Convert.ToDateTime(links["BusinessEndDate"].ToString());
                    accountsList = ServiceConnect.ReportConnect.SelectReceivablesRptForList(moduel);
                }
                else if ("BusinessUnitPreReceivableCashRpt".Equals(childrenRptName))
                {
                    HUnitAccount unitModel = new HUnitAccount();
                    unitModel.HotelCode = User.GetUser().HotelCode;
                    unitModel.WhereSiteCode = whereSiteCode;
                    unitModel.BeginTime = Convert.ToDateTime(links["BusinessBeginDate"].ToString());
                    unitModel.EndTime = Convert.ToDateTime(links["BusinessEndDate"].ToString());
                    unitModel.CustomType = (short)0;
                    // Makes one service call per payment type in the link and appends every
                    // result. The same model is reused, with PaymentType overwritten on each pass.
                    if (links.ContainsKey("Business_Type"))
                    {
                        foreach (string item in links["Business_Type"].ToString().Split(','))
                        {
                            unitModel.PaymentType = item;
                            unitResult.AddRange(ServiceConnect.FrontConnect.SelectUnitReceipts(unitModel, null).List.ToList());
                        }
                    }
                    if (links.ContainsKey("Receivables_Type"))
                    {
                        foreach (string item in links["Receivables_Type"].ToString().Split(','))
                        {
                            // Receivable types are queried with a fixed payment type while
                            // ReceivablesType changes per item, and the results are appended to
                            // the same list.
                            unitModel.PaymentType = "预收款全部";
                            unitModel.ReceivablesType = item;
                            unitResult.AddRange(ServiceConnect.FrontConnect.SelectUnitReceipts(unitModel, null).List.ToList());
                        }
                    }
                }
                // The child window opens only when this click fetched rows; otherwise a "no data"
                // warning is shown.
                if (businessXFReportList.Count > 0 || accountsList.Count > 0 || unitResult.Count > 0)
                {
                    // Here report is the local child PageDocument, which hides the field of the
                    // same name, so the window shows the child report wired to getDataSource.
                    Window showPerDetailrpt = new ChildrenRpt(report, 1.2f);
                    //将此窗体的所有者设置为 MainWindow
                    showPerDetailrpt.Owner = Application.Current.MainWindow;
                    //以模式方式显示此窗体
                    showPerDetailrpt.ShowDialog();
                }
                else
                {
                    NotificationShow.ShowWarningBox("无数据查看");
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        //子报表根据 ReportParameter 获取相应的值
        private void getDataSource(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            // Chooses the list by the child report name set in the hyperlink handler. For a name
            // outside these groups, args.Data is left unset.
            if ("BusinessDishConsumeRpt".Equals(childrenRptName) || "BusinessBalanceMinChargeRpt".Equals(childrenRptName) || "BusinessGivingMoneyRpt".Equals(childrenRptName) || "BusinessServiceChargeRpt".Equals(childrenRptName)
                || "BusinessDiscountMoneyRpt".Equals(childrenRptName) || "BusinessSystemDiscountRpt".Equals(childrenRptName) || "BusinessBoxFeeRpt".Equals(childrenRptName) || "BusinessGroupDishBuChaRpt".Equals(childrenRptName)
                || "BusinessYPackageFeeRpt".Equals(childrenRptName) || "BusinessYDispatchFeeRpt".Equals(childrenRptName))
            {
                args.Data = businessXFReportList;
            }
            else if ("BusinessReceivableRpt".Equals(childrenRptName) || "BusinessMemberCardRpt".Equals(childrenRptName) || "BusinessUnitGuaAccountRpt".Equals(childrenRptName) || "BusinessGuaRoomAccountRpt".Equals(childrenRptName))
            {
                args.Data = accountsList;
            }
            else if ("BusinessUnitPreReceivableCashRpt".Equals(childrenRptName))
            {
                args.Data = unitResult;
            }
        }
        private static string EscapeSqlLiteral(string value)
        {
            // Null becomes empty, and each single quote is doubled so the value stays inside a SQL
            // literal; for example O'K becomes O''K.
            return (value ?? string.Empty).Replace("'", "''");
        }
        ///-- 将连接值 转换成 Dictionary集合
        public Dictionary<object, object> HyperLinkToDictionary(string hyperLink)
        {
            Dictionary<object, object> dict = new Dictionary<object, object>();
            // Pairs are split on '&' and then on '='. Only the text between the first and second
            // '=' is kept, so "a=b=c" stores key "a" with value "b".
            string[] arr = hyperLink.Split('&');
            foreach (string s in arr)
            {
                string[] node = s.Split('=');
                dict.Add(node[0], node[1]);
            }
            return dict;
        }

        //营业月报导出Excel
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {

            // Exports the main report under the monthly report title.
            report.ExprtOut("营业月报", 0);
        }
        /// <summary>
        /// This nested type shares its name with the WPF ComboBoxItem, so unqualified uses in this
        /// class mean this type. Its ToString returns Text, which supplies the text the combo boxes
        /// show and that OnLocateDataSource reads back.
        /// </summary>
        public class ComboBoxItem
        {
            public string Text { get; set; }

            public object Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }


    }
}
