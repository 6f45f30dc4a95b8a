/*
 * Shows the daily business report for a chosen date and site, and opens drill-down child reports
 * when a hyperlink in it is clicked. The constructor fills the site combo box with an "all" entry
 * whose SiteCode is null and loads the main report; the report object's OnLoadData calls back into
 * load_data, which reads the date and site and queries business data. A hyperlink click parses
 * key=value pairs, loads the named child rdlx, fills one of three result lists chosen by the child
 * report name, and shows the result in a dialog. getDataSource later returns the list matching
 * that same name, so the name groups in both methods must stay identical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GrapeCity.ActiveReports.Viewer.Wpf;
using GrapeCity.ActiveReports.Viewer.Win;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using ALMERO.Services;
using ALMERO.Common;
using MELREVIO.CommonWindows;
using ALMERO.SvcModel.Report;
using MELREVIO.Controls.NotificationShowMessage;

namespace Report.View
{
    /// <summary>
    /// BusinessByDay.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessByDay : UserControl
    {
        string reportPath = @"AR\BusinessDayRpt.rdlx";
        private ALMERO.Common.Report.CommReport report = new ALMERO.Common.Report.CommReport();
        private string siteName = string.Empty;
        /// <summary>
        /// Set by the hyperlink handler and read again by getDataSource when the child document
        /// asks for data, so it must be assigned before the dialog renders.
        /// </summary>
        private string childrenRptName = string.Empty;
        /// <summary>
        /// These three lists are cleared on every hyperlink click; only the one matching the child
        /// report's group is refilled.
        /// </summary>
        private List<BusinessXFReportModel> businessXFReportList = new List<BusinessXFReportModel>();
        private List<ALMERO.SvcModel.User.YUAccounts> accountsList = new List<ALMERO.SvcModel.User.YUAccounts>();
        private List<ALMERO.SvcModel.Hotel.HUnitAccount> unitResult = new List<ALMERO.SvcModel.Hotel.HUnitAccount>();
        private List<string> _siteCodeList;

        public List<string> SiteCodeList
        {
            // The getter creates the list through the setter on first use, so it never returns
            // null.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set { _siteCodeList = value; }
        }

        public BusinessByDay()
        {
            InitializeComponent();
            report.OnLoadData += new ALMERO.Common.Report.LoadDataDelegate(OnLocateDataSource);
            siteName = User.GetSiteCode().SiteName;
            var siteItemsList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new ALMERO.SvcModel.User.YUSubjectionBusiness { BusinessCode = User.GetUser().UserId, BusinessType = (short)1, HotelCode = User.GetUser().HotelCode, State = 1 });
            // SiteCodeList gets the codes of the user's sites before the "all" placeholder is
            // inserted, so it holds only real codes; it builds the site list used whenever "all"
            // is selected.
            siteItemsList.ToList().ForEach(x=>SiteCodeList.Add(x.SiteCode));
            // The placeholder's null SiteCode is the marker that load_data and the hyperlink
            // handler treat as "all sites".
            siteItemsList.Insert(0, new ALMERO.SvcModel.User.YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            source.ItemsSource = siteItemsList;
            source.DisplayMemberPath = "SiteName";
            source.SelectedIndex = 0;
            init();
        }

        public void init()
        {
            // The default business date is yesterday, and the report is loaded right after with
            // that date.
            SelectDates.SelectedDate = DateTime.Now.AddDays(-1);
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            // Report parameters are filled by position: the site name goes first and the report
            // title second.
            List<string> list = new List<string>() { siteName, "营业日报" };
            report.DisplayReport(ReportViewer, reportPath, null, list);
        }

        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // The data source and data set names in rds are ignored, so every data set of the main
            // report gets the same list.
            return load_data();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        private object load_data()
        {
            try
            {
                // If the date picker has no value, the current date and time stay in use.
                DateTime selectedDateValue = DateTime.Now;
                string whereSiteCode = "";
                string siteCode = "";
                string tempSiteCode = "";
                // The control reads run through the dispatcher on the thread that owns the
                // controls; Invoke waits until they finish, so the captured locals are filled
                // before the queries below.
                SelectDates.Dispatcher.Invoke(new Action(() =>
                {
                    if (SelectDates.SelectedDate.HasValue)
                    {
                        selectedDateValue = SelectDates.SelectedDate.Value;
                    }
                    siteCode = (source.SelectedItem as ALMERO.SvcModel.User.YUSubjectionBusiness).SiteCode;
                    tempSiteCode = siteCode;
                    //下拉框之前选择“全部”的结果保存的值，取对应门店所有的值
                    if (siteCode == null)
                    {
                        // Builds a quoted, comma-separated list, e.g. codes S1 and S2 give
                        // 'S1','S2'; an empty SiteCodeList gives a single pair of quotes.
                        whereSiteCode = "'" + String.Join("','", SiteCodeList.Select(EscapeSqlText)) + "'";
                    }
                    else//否则取该门店的对应数据
                    {
                        // e.g. site code A'B becomes 'A''B' after escaping.
                        whereSiteCode = "'" + EscapeSqlText(siteCode) + "'";
                    }

                }));

                //报表数据结果
                List<ALMERO.SvcModel.User.YUBusiness> businessResult = new List<ALMERO.SvcModel.User.YUBusiness>();

                //业务日期

                List<ALMERO.SvcModel.User.YUBusiness> businessDate = ServiceConnect.ReportConnect.SearchYUBusinessForList(new ALMERO.SvcModel.User.YUBusiness { HotelCode = User.GetUser().HotelCode, BusinessDate = selectedDateValue });

                // With no business-date row for the selected date, the month query is skipped and
                // an empty list goes to the report.
                if (businessDate.Count > 0)
                {
                    businessResult = ServiceConnect.ReportConnect.SearchYUBusinessByMonthForList(new ALMERO.SvcModel.User.YUBusiness { HotelCode = User.GetUser().HotelCode, WhereSiteCode = whereSiteCode, BusinessDate = selectedDateValue });

                    if (businessResult.Count > 0)
                    {
                        // Only the first result row receives the business period. For "all", the
                        // period runs from the earliest begin to the latest end over every
                        // business-date row, e.g. begins at 08:00 and 09:00 and ends at 22:00 and
                        // 23:00 give 08:00 to 23:00. For one site, that site's row is used, and if
                        // it has none, the dates are left as the query returned them.
                        if (string.IsNullOrEmpty(tempSiteCode))
                        {
                            businessResult.FirstOrDefault().BusinessBeginDate = businessDate.OrderBy(x => x.BusinessBeginDate).FirstOrDefault().BusinessBeginDate;

                            businessResult.FirstOrDefault().BusinessEndDate = businessDate.OrderByDescending(x => x.BusinessEndDate).FirstOrDefault().BusinessEndDate;
                        }
                        else
                        {
                            var siteBusiness = businessDate.FirstOrDefault(x => x.SiteCode == tempSiteCode);
                            if (siteBusiness != null)
                            {
                                businessResult.FirstOrDefault().BusinessBeginDate = siteBusiness.BusinessBeginDate;
                                businessResult.FirstOrDefault().BusinessEndDate = siteBusiness.BusinessEndDate;
                            }
                        }
                    }

                }
                return businessResult;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SearchBtn_Click(object sender, RoutedEventArgs e)
        {
            // Reloading makes the viewer request data again, so load_data reads the current date
            // and site.
            Load_Reprot();
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {


            try
            {
                string param = e.HyperLink.ToString();
                // Links with empty text are ignored and left to the viewer.
                if (string.IsNullOrEmpty(param))
                {
                    return;
                }
                //子报表传值，初始化默认参数，子报表固定写法


                Dictionary<object, object> dic = HyperLinkToDictionary(param);
                // Every link must carry ChildrenReportName; a missing key throws
                // KeyNotFoundException, which the catch below rethrows.
                childrenRptName = (dic["ChildrenReportName"]).ToString();
                string childReportPath = System.AppDomain.CurrentDomain.BaseDirectory + @"AR\" + childrenRptName + ".rdlx";

                var rpt = new PageReport(new System.IO.FileInfo(childReportPath));
                PageDocument doc = new PageDocument(rpt);
                // getDataSource supplies the child data when the document asks for it, which
                // happens only after the lists below are filled.
                doc.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);
                //设置子报表参数
                for (int i = 0; i < rpt.Report.ReportParameters.Count; i++)
                {
                    string key = rpt.Report.ReportParameters[i].Name;
                    // Only parameters whose names appear as link keys get a value, and it is
                    // appended to the existing default values without clearing them.
                    if (dic.ContainsKey(key))
                    {
                        rpt.Report.ReportParameters[i].DefaultValue.Values.Add(dic[key].ToString());
                    }
                }
                // Marks the link as handled so the viewer does not apply its own handling to it.
                e.Handled = true;
                //处理之前查询的数据集
                businessXFReportList.Clear();
                accountsList.Clear();
                unitResult.Clear();

                string tempSiteCode = (source.SelectedItem as ALMERO.SvcModel.User.YUSubjectionBusiness).SiteCode;
                string whereSiteCode = "";

                // The null SiteCode of the "all" placeholder expands to every code in
                // SiteCodeList, exactly as in load_data.
                if (tempSiteCode == null)
                {
                    whereSiteCode = "'" + String.Join("','", SiteCodeList.Select(EscapeSqlText)) + "'";
                }
                else
                {
                    whereSiteCode = "'" + EscapeSqlText(tempSiteCode) + "'";
                }
                #region 子报表数据查询
                //消费 服务费 最低消费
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
                    // Each child report in this group sets its own mix of filter fields on the
                    // query model; the numeric flags are passed unchanged to
                    // SearchBusinessXFRptForList.
                    BusinessXFReportModel model = new BusinessXFReportModel();
                    switch (childrenRptName)
                    {
                        case "BusinessDishConsumeRpt":
                            model.WhereDishFlag = 0;
                            model.IsGiving = (short)0;
                            break;
                        case "BusinessServiceChargeRpt":
                            model.DishFlag = (short)1;
                            break;
                        case "BusinessBalanceMinChargeRpt":
                            model.DishFlag = (short)2;
                            break;
                        case "BusinessGivingMoneyRpt":
                            model.WhereDishFlag = 0;
                            model.IsGiving = (short)1;
                            break;
                        case "BusinessDiscountMoneyRpt":
                            model.WhereDishFlag = 0;
                            model.WhereDiscount = "YES";
                            break;
                        case "BusinessSystemDiscountRpt":
                            model.DishFlag = (short)3;
                            model.WhereSystem = "YES";
                            break;
                        case "BusinessBoxFeeRpt":
                            model.DishFlag = (short)8;
                            break;
                        case "BusinessGroupDishBuChaRpt":
                            model.DishFlag = (short)7;
                            break;
                        case "BusinessYPackageFeeRpt":
                            model.DishFlag = (short)11;
                            break;
                        case "BusinessYDispatchFeeRpt":
                            model.DishFlag = (short)12;
                            break;
                        default:
                            break;
                    }
                    model.HotelCode = User.GetUser().HotelCode;
                    model.WhereSiteCode = whereSiteCode;
                    // The discount report takes its period in DiscountBeginDate and
                    // DiscountEndDate, while the others use BusinessBeginDate and BusinessEndDate;
                    // the link values are parsed with Convert.ToDateTime under the current
                    // culture, and a missing key throws.
                    if (childrenRptName.Equals("BusinessDiscountMoneyRpt"))
                    {
                        model.DiscountBeginDate = Convert.ToDateTime((dic["BusinessBeginDate"]).ToString());//营业开始时间
                        model.DiscountEndDate = Convert.ToDateTime((dic["BusinessEndDate"]).ToString());//营业结束时间
                    }
                    else
                    {
                        model.BusinessBeginDate = Convert.ToDateTime((dic["BusinessBeginDate"]).ToString());//营业开始时间
                        model.BusinessEndDate = Convert.ToDateTime((dic["BusinessEndDate"]).ToString());//营业结束时间
                    }
                    businessXFReportList = ServiceConnect.ReportConnect.SearchBusinessXFRptForList(model);
                }
                //计价小账
                else if ("BusinessReceivableRpt".Equals(childrenRptName)
                    || "BusinessMemberCardRpt".Equals(childrenRptName)
                    || "BusinessUnitGuaAccountRpt".Equals(childrenRptName)
                    || "BusinessGuaRoomAccountRpt".Equals(childrenRptName)
                    )
                {
                    ALMERO.SvcModel.User.YUAccounts model = new ALMERO.SvcModel.User.YUAccounts();
                    switch (childrenRptName)
                    {
                        case "BusinessReceivableRpt":
                            string types = "";
                            // The custom type code is passed through unchanged; any other value is
                            // treated as a comma-separated list and turned into escaped quoted
                            // items, e.g. A,B becomes 'A','B'.
                            if (((dic["Business_Type"]).ToString()) == "YW-JS-ZDY")
                            {
                                model.BusinessTypeZdy = ((dic["Business_Type"]).ToString());
                            }
                            else
                            {
                                string[] typesarr = ((dic["Business_Type"]).ToString()).Split(',');
                                foreach (string t in typesarr)
                                {
                                    types += "'" + EscapeSqlText(t) + "'" + ",";
                                }
                                model.BusinessType = types.TrimEnd(',');
                            }
                            break;
                        case "BusinessMemberCardRpt":
                            // The other three reports use one fixed, pre-quoted type code each, in
                            // the same quoted form as the list built above.
                            model.BusinessType = "'YW-JS-SK-HYK'";
                            break;
                        case "BusinessUnitGuaAccountRpt":
                            model.BusinessType = "'YW-JS-GZ-DW'";
                            break;
                        case "BusinessGuaRoomAccountRpt":
                            model.BusinessType = "'YW-JS-GZ-FF'";
                            break;

                        default:
                            break;
                    }
                    model.HotelCode = User.GetUser().HotelCode;
                    model.WhereSiteCode = whereSiteCode;
                    model.BeginTime = Convert.ToDateTime((dic["BusinessBeginDate"]).ToString());//报表开始时间
                    model.EndTime = Convert.ToDateTime((dic["BusinessEndDate"]).ToString());//报表结束时间

                    accountsList = ServiceConnect.ReportConnect.SelectReceivablesRptForList(model);
                }
                else if ("BusinessUnitPreReceivableCashRpt".Equals(childrenRptName))
                {
                    ALMERO.SvcModel.Hotel.HUnitAccount model = new ALMERO.SvcModel.Hotel.HUnitAccount();
                    model.HotelCode = User.GetUser().HotelCode;
                    model.WhereSiteCode = whereSiteCode;
                    model.BeginTime = Convert.ToDateTime((dic["BusinessBeginDate"]).ToString());//开始时间
                    model.EndTime = Convert.ToDateTime((dic["BusinessEndDate"]).ToString());//结束时间
                    model.CustomType = (short)0;//客户类别
                    // Both keys are optional: each payment type runs its own query, and each
                    // receivables type runs another with PaymentType fixed. All the results are
                    // concatenated, so if neither key is present, unitResult stays empty and the
                    // warning is shown.
                    if (dic.ContainsKey("Business_Type"))
                    {
                        string[] types = ((dic["Business_Type"]).ToString()).Split(',');//预付款类型
                        foreach (string type in types)
                        {
                            // The same model object is reused and changed between calls, so every
                            // query sees the fields set before it plus the current type.
                            model.PaymentType = type;
                            unitResult.AddRange(ServiceConnect.FrontConnect.SelectUnitReceipts(model, null).List.ToList());
                        }
                    }
                    if (dic.ContainsKey("Receivables_Type"))
                    {
                        string[] types = ((dic["Receivables_Type"]).ToString()).Split(',');//预收款类型
                        foreach (string type in types)
                        {
                            model.PaymentType = "预收款全部";
                            model.ReceivablesType = type;
                            unitResult.AddRange(ServiceConnect.FrontConnect.SelectUnitReceipts(model, null).List.ToList());
                        }
                    }
                }
                #endregion
                // The dialog opens only when the query for this click returned rows; setting Owner
                // ties the modal dialog to the main window.
                if (businessXFReportList.Count > 0 || accountsList.Count > 0 || unitResult.Count >0)
                {
                    Window dialog = new ALMERO.Common.Report.ChildrenRpt(doc, 1.2f);
                    dialog.Owner = Application.Current.MainWindow;
                    dialog.ShowDialog();
                }
                else {
                    NotificationShow.ShowWarningBox("无数据查看");
                }
                
            }
            catch (Exception)
            {
                throw;
                
            }
        }

        /// <summary>
        /// Runs when the child document asks for data and returns the list filled for the current
        /// childrenRptName; a name outside all three groups leaves args.Data unset.
        /// </summary>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            if ("BusinessDishConsumeRpt".Equals(childrenRptName)
                    || "BusinessBalanceMinChargeRpt".Equals(childrenRptName)
                    || "BusinessGivingMoneyRpt".Equals(childrenRptName)
                    || "BusinessServiceChargeRpt".Equals(childrenRptName)
                    || "BusinessDiscountMoneyRpt".Equals(childrenRptName)
                    || "BusinessSystemDiscountRpt".Equals(childrenRptName)
                    || "BusinessBoxFeeRpt".Equals(childrenRptName)
                    || "BusinessGroupDishBuChaRpt".Equals(childrenRptName)
                    || "BusinessYDispatchFeeRpt".Equals(childrenRptName)
                    || "BusinessYPackageFeeRpt".Equals(childrenRptName)
                    )
            {
                args.Data = businessXFReportList;
            }
            else if ("BusinessReceivableRpt".Equals(childrenRptName)
                    || "BusinessMemberCardRpt".Equals(childrenRptName)
                    || "BusinessUnitGuaAccountRpt".Equals(childrenRptName)
                    || "BusinessGuaRoomAccountRpt".Equals(childrenRptName)
                    )
            {
                args.Data = accountsList;
            }
            else if ("BusinessUnitPreReceivableCashRpt".Equals(childrenRptName))
            {
                args.Data = unitResult;
            }

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal, e.g. O'Brien
        /// becomes O''Brien; null passes through as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits on '&amp;' and then on '=', keeping the text before the first '=' as the key and
        /// the text between the first and second '=' as the value, e.g. a=1&amp;b=2 gives a→1 and
        /// b→2. A pair without '=' throws IndexOutOfRangeException, and a repeated key throws
        /// ArgumentException from Add.
        /// </summary>
        public Dictionary<object, object> HyperLinkToDictionary(string hyperLink)
        {
            Dictionary<object, object> dic = new Dictionary<object, object>();
            string[] arr = hyperLink.Split('&');
            for (int i = 0; i < arr.Length; i++)
            {
                string[] param = arr[i].Split('=');
                dic.Add(param[0], param[1]);
            }
            return dic;
        }

        /// <summary>
        ///导出数据
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // The report title is passed as the default export file name.
            report.ExprtOut("营业日报", 0);
        }
    }
}
