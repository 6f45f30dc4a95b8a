/*
 * Shows a business report for a chosen date range and branch, and opens drill-down child reports
 * from the report's hyperlinks. The constructor fills the branch combo box with the user's
 * subordinate branches plus an added "全部" entry, then displays the main report. The report engine
 * then calls OnLocateDataSource, which reads the date pickers and branch on the UI thread, writes
 * a quoted site-code filter into the shared business model and fetches rows through load_data. A
 * hyperlink click parses the link into key/value pairs and picks one of three lists to fill, based
 * on the child report name. It then shows the child document, whose getDataSource handler returns
 * that same list, so childrenRptName and the lists must be set before the child window opens.
 */
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Report.View
{
    /// <summary>
    /// Interaction logic for BusinessByTimeSlotRptView.xaml
    /// </summary>
    public partial class BusinessByTimeSlotRptView : UserControl
    {
        public BusinessByTimeSlotRptView()
        {
            InitializeComponent();
            // Subscribed before init() displays the report, so the engine's first data request is
            // already routed to OnLocateDataSource.
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            siteName = ALMERO.Common.User.GetSiteCode().SiteName;
            //查询当前之下的分店权限
            var result = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness { BusinessCode = ALMERO.Common.User.GetUser().UserId, BusinessType = 1, HotelCode = ALMERO.Common.User.GetUser().HotelCode, State = 1 });
            // ToList enumerates the result before the "全部" entry is inserted below, so
            // SiteCodeList holds only real branch codes and never the null placeholder.
            result.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
            // The "全部" entry carries a null SiteCode; both OnLocateDataSource and the hyperlink
            // handler read null as "every code in SiteCodeList".
            result.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            source.ItemsSource = result;
            source.DisplayMemberPath = "SiteName";
            // Index 0 is the inserted "全部" entry, so all branches are the default selection.
            source.SelectedIndex = 0;
            init();
        }
        /// <summary>
        /// Child report files are loaded from this folder by name, as &lt;name&gt;.rdlx, in the
        /// hyperlink handler.
        /// </summary>
        private string CurrentFileLocation = AppDomain.CurrentDomain.BaseDirectory + @"AR\";
        /// <summary>
        /// Field initializers run before the constructor body, so _beginTime and _endTime already
        /// hold their defaults here.
        /// </summary>
        public void init()
        {
            BeginDates.SelectedDate = _beginTime;
            EndDates.SelectedDate = _endTime;
            Load_Reprot();
        }
        string reportPath = @"AR\BusinessDayRpt.rdlx";
        CommReport report = new CommReport();
        string siteName = string.Empty;//分店名称
        /// <summary>
        /// Written by the hyperlink handler and read later by getDataSource to choose which list to
        /// hand to the child document.
        /// </summary>
        string childrenRptName = string.Empty;
        /// <summary>
        /// The default range runs from midnight of the previous day to midnight of today;
        /// OnLocateDataSource uses the same values when a picker is empty.
        /// </summary>
        private DateTime _beginTime = DateTime.Now.Date.AddDays(-1);
        private DateTime _endTime = DateTime.Now.Date;
        /// <summary>
        /// One list per child-report group; all three are cleared at the start of each hyperlink
        /// click.
        /// </summary>
        List<BusinessXFReportModel> businessXFReportList = new List<BusinessXFReportModel>();
        List<YUAccounts> accountsList = new List<YUAccounts>();
        List<ALMERO.SvcModel.Hotel.HUnitAccount> unitResult = new List<ALMERO.SvcModel.Hotel.HUnitAccount>();

        /// <summary>
        /// Shared query model: the hotel code is fixed at construction, OnLocateDataSource sets
        /// WhereSiteCode, and load_data sets the dates before each query.
        /// </summary>
        private YUBusiness business = new YUBusiness
        {
            HotelCode = ALMERO.Common.User.GetUser().HotelCode,
        };
        private void Load_Reprot()
        {
            // Passed to DisplayReport in this order: the branch name first, then the report title.
            List<string> reportParameters = new List<string>
            {
                siteName,
                "营业时间段报表",

            };
            report.DisplayReport(ReportViewer, reportPath, null, reportParameters);
        }

        /// <summary>
        /// Does not inspect rds, so every data set the report asks for receives the same list from
        /// load_data.
        /// </summary>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Both strings are assigned inside the delegate; Invoke blocks until the delegate
            // finishes, so load_data below sees the updated dates and WhereSiteCode.
            string whereSiteCode  = "";//分店CODE WHERE查询条件
            string siteCode    = "";//分店
            //此处用Invoke不用BeginInvoke  解决无限下载的BUG
            this.Dispatcher.Invoke(new Action(() => 
            {
                //营业日期
                _beginTime = BeginDates.SelectedDate == null ? DateTime.Now.Date.AddDays(-1) : BeginDates.SelectedDate.Value;
                _endTime = EndDates.SelectedDate == null ? DateTime.Now.Date : EndDates.SelectedDate.Value;
                //分店
                siteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
                // Example: with SiteCodeList A and B the filter becomes 'A','B', and a chosen
                // branch C gives 'C'. An empty SiteCodeList gives '' (two quotes).
                if (siteCode == null)
                {
                    //全部查询的时候以  ‘’，‘’ 类型传入
                    whereSiteCode = "'" + string.Join("','", this.SiteCodeList.Select(EscapeSqlLiteral)) + "'";
                }
                else
                {
                    whereSiteCode = "'" + EscapeSqlLiteral(siteCode) + "'";
                }
                // Stored on the shared model rather than passed along, because load_data reads it
                // from business.
                business.WhereSiteCode = whereSiteCode;
            }));
            return load_data();
        }

        private object load_data()
        {
            try
            {
                // Stays empty, and is returned empty, when GetBeginAndEndBusinessDate finds no
                // business day.
                var listYUBusiness = new List<YUBusiness>();

                // The result is either empty or holds exactly two values: the begin of the
                // earliest business day and the end of the latest one.
                var listDate = GetBeginAndEndBusinessDate(_beginTime, _endTime);
                if (listDate.Count > 0)
                {
                    business.BusinessBeginDate = _beginTime;
                    business.BusinessEndDate = _endTime;
                    // The query uses the raw picker dates; only the returned first row is then
                    // given the business-day boundaries.
                    listYUBusiness = ReportConnect.SearchYUBusinessByMonthForList(business);
                    if (listYUBusiness.Any())
                    {
                        // Only the first row is changed, replacing its begin and end with the
                        // boundaries found above, such as begin of day D1 and end of day D3.
                        listYUBusiness.FirstOrDefault().BusinessBeginDate = listDate[0];
                        listYUBusiness.FirstOrDefault().BusinessEndDate = listDate[1];
                    }

                }
                return listYUBusiness;

            }
            catch (Exception)
            {
                // Rethrows unchanged, so failures reach the report engine with their original
                // stack trace.
                throw;
            }
        }

        /// <summary>
        /// 获取开始和结束营业日期
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private List<DateTime> GetBeginAndEndBusinessDate(DateTime startDate, DateTime endDate)
        {
            List<DateTime> listReDate = new List<DateTime>();
            List<YUBusiness> businessList = ALMERO.Services.ServiceConnect.ReportConnect.SearchYUBusinessForList(new YUBusiness
            {
                HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                BusinessBeginDate = startDate.Date,
                BusinessEndDate = endDate.Date
            });
            // Sorted newest first, so Last() is the earliest business day and First() the latest.
            // For days D1 < D2 < D3 the result is D1's begin and D3's end.
            List<YUBusiness> businessLastList = businessList.OrderByDescending(x => x.BusinessDate).ToList<YUBusiness>();
            if (businessLastList.Count() > 0)
            {
                listReDate.Add(businessLastList.Last().BusinessBeginDate.Value);
                listReDate.Add(businessLastList.First().BusinessEndDate.Value);
            }
            else
            {
                // When the requested range has no business day, the code falls back to the
                // previous day's business record, whatever range was asked for.
                YUBusiness yUBusinessModel = new YUBusiness
                {
                    BusinessDate = DateTime.Now.AddDays(-1).Date,
                    HotelCode = ALMERO.Common.User.GetUser().HotelCode,

                };
                List<YUBusiness> businessDayList = ALMERO.Services.ServiceConnect.ReportConnect.SearchYUBusinessForList(yUBusinessModel);
                // If that fallback also finds nothing, the list stays empty and load_data returns
                // no rows.
                if (businessDayList.Count > 0)
                {
                    listReDate.Add(businessDayList.First().BusinessBeginDate.Value);
                    listReDate.Add(businessDayList.First().BusinessEndDate.Value);
                }
            }
            return listReDate;
        }

        /// <summary>
        /// Creates the list on first read, so the constructor can Add to it without any earlier
        /// setup; assigning null makes the next read create a new empty list.
        /// </summary>
        public List<string> SiteCodeList { get { return _SiteCodeList == null ? _SiteCodeList = new List<string>() : _SiteCodeList; } set { _SiteCodeList = value; } }
        private List<string> _SiteCodeList;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal, for example a'b
        /// becomes a''b. Null is returned as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchBtn_Click(object sender, RoutedEventArgs e)
        {
            // Redisplaying makes the engine raise OnLoadData again, which re-reads the pickers and
            // the branch.
            Load_Reprot();
        }

        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            try
            {
                // Empty links are ignored. Links have the form key=value&key=value, which
                // HyperLinkToDictionary parses.
                string hyper = e.HyperLink.ToString();
                if (string.IsNullOrEmpty(hyper))
                {
                    return;
                }
                var dicHyper = HyperLinkToDictionary(hyper);
                // The link must contain ChildrenReportName; a missing key throws
                // KeyNotFoundException, which the catch rethrows.
                childrenRptName = dicHyper["ChildrenReportName"].ToString();
                var reportNew = new PageReport(new System.IO.FileInfo(CurrentFileLocation + childrenRptName + ".rdlx"));
                var document = new GrapeCity.ActiveReports.Document.PageDocument(reportNew);
                // getDataSource reads the lists filled below, so they must be set before the child
                // window renders this document.
                document.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);

                //Load Report Parameter
                for (int i = 0; i < reportNew.Report.ReportParameters.Count; i++)
                {
                    // Each report parameter whose name matches a link key gets that value appended
                    // as a default; link keys with no matching parameter are ignored.
                    string tmp = reportNew.Report.ReportParameters[i].Name;
                    if (dicHyper.ContainsKey(tmp))
                    {
                        reportNew.Report.ReportParameters[i].DefaultValue.Values.Add(dicHyper[tmp].ToString());
                    }
                }
                // Marks the link as processed so the viewer does not apply its own hyperlink
                // handling.
                e.Handled = true;

                // Cleared so rows from an earlier click cannot pass the count check at the end or
                // be shown for this child report.
                businessXFReportList.Clear();
                accountsList.Clear();
                unitResult.Clear();

                //分店
                string siteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
                // Same filter construction as in OnLocateDataSource, but it reads the combo box
                // now, at click time.
                string whereSiteCode = "";
                if (siteCode == null)
                {
                    //全部查询的时候以  ‘’，‘’ 类型传入
                    whereSiteCode = "'" + string.Join("','", this.SiteCodeList.Select(EscapeSqlLiteral)) + "'";
                }
                else
                {
                    whereSiteCode = "'" + EscapeSqlLiteral(siteCode) + "'";
                }
                // First group: every one of these names is queried through
                // SearchBusinessXFRptForList, and only the filter fields set in the switch differ.
                if ("BusinessDishConsumeRpt".Equals(childrenRptName) ||
                    "BusinessBalanceMinChargeRpt".Equals(childrenRptName) ||
                    "BusinessGivingMoneyRpt".Equals(childrenRptName) ||
                    "BusinessServiceChargeRpt".Equals(childrenRptName) ||
                    "BusinessDiscountMoneyRpt".Equals(childrenRptName) ||
                    "BusinessSystemDiscountRpt".Equals(childrenRptName) ||
                    "BusinessBoxFeeRpt".Equals(childrenRptName) ||
                    "BusinessGroupDishBuChaRpt".Equals(childrenRptName)||
                    "BusinessYPackageFeeRpt".Equals(childrenRptName)||
                    "BusinessYDispatchFeeRpt".Equals(childrenRptName))
                {
                    var businessXFReportModel = new BusinessXFReportModel();
                    // For example, the dish-consume and giving reports both set WhereDishFlag to 0
                    // and differ only in IsGiving, 0 versus 1. The other names set a DishFlag
                    // value.
                    switch (childrenRptName)
                    {
                        case "BusinessDishConsumeRpt":
                            businessXFReportModel.WhereDishFlag = 0;
                            businessXFReportModel.IsGiving = 0;
                            break;
                        case "BusinessServiceChargeRpt":
                            businessXFReportModel.DishFlag = 1;
                            break;
                        case "BusinessBalanceMinChargeRpt":
                            businessXFReportModel.DishFlag = 2;
                            break;

                        case "BusinessGivingMoneyRpt":
                            businessXFReportModel.WhereDishFlag = 0;
                            businessXFReportModel.IsGiving = 1;
                            break;

                        case "BusinessDiscountMoneyRpt":
                            businessXFReportModel.WhereDishFlag = 0;
                            businessXFReportModel.WhereDiscount = "YES";
                            break;

                        case "BusinessSystemDiscountRpt":
                            businessXFReportModel.DishFlag = 3;
                            businessXFReportModel.WhereSystem = "YES";
                            break;
                        case "BusinessBoxFeeRpt":
                            businessXFReportModel.DishFlag = 8;
                            break;
                        case "BusinessGroupDishBuChaRpt":
                            businessXFReportModel.DishFlag = 7;
                            break;
                        case "BusinessYPackageFeeRpt":
                            businessXFReportModel.DishFlag = 11;
                            break;
                        case "BusinessYDispatchFeeRpt":
                            businessXFReportModel.DishFlag = 12;
                            break;
                    }
                    businessXFReportModel.HotelCode = ALMERO.Common.User.GetUser().HotelCode;
                    businessXFReportModel.WhereSiteCode = whereSiteCode;

                    // The discount report receives the link dates in DiscountBeginDate and
                    // DiscountEndDate; every other name uses BusinessBeginDate and
                    // BusinessEndDate. Convert.ToDateTime parses them using the current culture.
                    if (childrenRptName.Equals("BusinessDiscountMoneyRpt"))
                    {
                        businessXFReportModel.DiscountBeginDate = Convert.ToDateTime(dicHyper["BusinessBeginDate"].ToString());
                        businessXFReportModel.DiscountEndDate = Convert.ToDateTime(dicHyper["BusinessEndDate"].ToString());
                    }
                    else
                    {
                        businessXFReportModel.BusinessBeginDate = Convert.ToDateTime(dicHyper["BusinessBeginDate"].ToString());
                        businessXFReportModel.BusinessEndDate = Convert.ToDateTime(dicHyper["BusinessEndDate"].ToString());
                    }

                    businessXFReportList = ReportConnect.SearchBusinessXFRptForList(businessXFReportModel);
                }

                else if ("BusinessReceivableRpt".Equals(childrenRptName) ||
                    "BusinessMemberCardRpt".Equals(childrenRptName) ||
                    "BusinessUnitGuaAccountRpt".Equals(childrenRptName) ||
                    "BusinessGuaRoomAccountRpt".Equals(childrenRptName))
                {
                    // Second group: account-type reports, queried through
                    // SelectReceivablesRptForList with a quoted BusinessType list.
                    var yUAccounts = new YUAccounts();
                    switch (childrenRptName)
                    {
                        case "BusinessReceivableRpt":
                            string businessType = "";
                            // The exact value YW-JS-ZDY goes to BusinessTypeZdy. Otherwise a comma
                            // list such as a,b is turned into 'a','b'.
                            if (dicHyper["Business_Type"].ToString() == "YW-JS-ZDY")
                            {

                                yUAccounts.BusinessTypeZdy = "YW-JS-ZDY";
                            }
                            else
                            {
                                foreach (var text in dicHyper["Business_Type"].ToString().Split(','))
                                {
                                    businessType += "'" + EscapeSqlLiteral(text) + "',";
                                }
                                // Removes the trailing comma left by the loop, so 'a','b', becomes
                                // 'a','b'.
                                yUAccounts.BusinessType = businessType.TrimEnd(',');
                            }
                            break;
                        case "BusinessMemberCardRpt":
                            yUAccounts.BusinessType = "'YW-JS-SK-HYK'";
                            break;
                        case "BusinessUnitGuaAccountRpt":
                            yUAccounts.BusinessType = "'YW-JS-GZ-DW'";
                            break;
                        case "BusinessGuaRoomAccountRpt":
                        // default shares this case, but the enclosing if only admits the four
                        // names listed.
                        default:
                            yUAccounts.BusinessType = "'YW-JS-GZ-FF'";
                            break;
                    }

                    yUAccounts.HotelCode = ALMERO.Common.User.GetUser().HotelCode;
                    yUAccounts.WhereSiteCode = whereSiteCode;
                    yUAccounts.BeginTime = Convert.ToDateTime(dicHyper["BusinessBeginDate"].ToString());
                    yUAccounts.EndTime = Convert.ToDateTime(dicHyper["BusinessEndDate"].ToString());
                    accountsList = ReportConnect.SelectReceivablesRptForList(yUAccounts);
                }

                else if ("BusinessUnitPreReceivableCashRpt".Equals(childrenRptName))
                {
                    // Third group: the same hUnitAccount object is reused for every call, so
                    // fields set in earlier iterations stay set for later ones.
                    var hUnitAccount = new ALMERO.SvcModel.Hotel.HUnitAccount();
                    hUnitAccount.HotelCode = ALMERO.Common.User.GetUser().HotelCode;
                    hUnitAccount.WhereSiteCode = whereSiteCode;
                    hUnitAccount.BeginTime = Convert.ToDateTime(dicHyper["BusinessBeginDate"].ToString());
                    hUnitAccount.EndTime = Convert.ToDateTime(dicHyper["BusinessEndDate"].ToString());
                    hUnitAccount.CustomType = (short?)ALMERO.SvcModel.Hotel.CustomType.预收客户;//客户类型不能拿掉，在存储过程，在用，代表部分查询条件

                    // Makes one service call per comma-separated Business_Type value, each with
                    // that value as PaymentType, and appends every result to unitResult.
                    if (dicHyper.ContainsKey("Business_Type"))
                    {
                        foreach (var text in dicHyper["Business_Type"].ToString().Split(','))
                        {
                            hUnitAccount.PaymentType = text;
                            unitResult.AddRange(ServiceConnect.FrontConnect.SelectUnitReceipts(hUnitAccount, null).List.ToList<ALMERO.SvcModel.Hotel.HUnitAccount>());
                        }
                    }

                    // Can run after the previous loop. It fixes PaymentType to "预收款全部", varies
                    // ReceivablesType, and keeps appending to the same unitResult.
                    if (dicHyper.ContainsKey("Receivables_Type"))
                    {
                        foreach (var text in dicHyper["Receivables_Type"].ToString().Split(','))
                        {
                            hUnitAccount.PaymentType = "预收款全部";
                            hUnitAccount.ReceivablesType = text;
                            unitResult.AddRange(ServiceConnect.FrontConnect.SelectUnitReceipts(hUnitAccount, null).List.ToList<ALMERO.SvcModel.Hotel.HUnitAccount>());
                        }
                    }
                }


                // The lists were cleared at the start of this click, so only this click's query
                // counts; a name outside all three groups always leads to the warning.
                if (businessXFReportList.Count > 0 || accountsList.Count > 0 || unitResult.Count > 0)
                {
                    // Opened as a modal dialog owned by the main window, so this handler waits
                    // until it closes.
                    Window childrenRpt = new ChildrenRpt(document, 1.2f);
                    childrenRpt.Owner = Application.Current.MainWindow;
                    childrenRpt.ShowDialog();
                }
                else
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("无数据查看");
                }
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// Must use the same three name groups as ReportViewer_HyperLink; a name in none of them
        /// leaves args.Data unset.
        /// </summary>
        private void getDataSource(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            if ("BusinessDishConsumeRpt".Equals(childrenRptName) ||
                    "BusinessBalanceMinChargeRpt".Equals(childrenRptName) ||
                    "BusinessGivingMoneyRpt".Equals(childrenRptName) ||
                    "BusinessServiceChargeRpt".Equals(childrenRptName) ||
                    "BusinessDiscountMoneyRpt".Equals(childrenRptName) ||
                    "BusinessSystemDiscountRpt".Equals(childrenRptName) ||
                     "BusinessBoxFeeRpt".Equals(childrenRptName) ||
                     "BusinessGroupDishBuChaRpt".Equals(childrenRptName) ||
                     "BusinessYPackageFeeRpt".Equals(childrenRptName) ||
                     "BusinessYDispatchFeeRpt".Equals(childrenRptName))
            {
                args.Data = businessXFReportList;
            }
            else if ("BusinessReceivableRpt".Equals(childrenRptName) ||
                "BusinessMemberCardRpt".Equals(childrenRptName) ||
                "BusinessUnitGuaAccountRpt".Equals(childrenRptName) ||
                "BusinessGuaRoomAccountRpt".Equals(childrenRptName))
            {
                args.Data = accountsList;
            }
            else if ("BusinessUnitPreReceivableCashRpt".Equals(childrenRptName))
            {
                args.Data = unitResult;
            }
        }

        ///<summary>
        /// hyperLink String转Dictionary
        /// </summary>
        /// <param name="hyperLink"></param>
        /// <returns></returns>
        public Dictionary<object, object> HyperLinkToDictionary(string hyperLink)
        {
            // Splits on & and then on =, so "ChildrenReportName=X&BusinessBeginDate=Y" gives two
            // entries. Only the first two pieces of each item are used, so a value containing = is
            // cut short. An item without = throws IndexOutOfRangeException, and a repeated key
            // makes Dictionary.Add throw ArgumentException.
            Dictionary<object, object> dictionary = new Dictionary<object, object>();
            char[] splitTag1 = new char[] { '&' };
            char[] splitTag2 = new char[] { '=' };
            string[] ogligenArr = hyperLink.Split(splitTag1);
            foreach (var item in ogligenArr)
            {
                string[] filterArr = item.Split(splitTag2);

                dictionary.Add(filterArr[0], filterArr[1]);
            }
            return dictionary;
        }

        /// <summary>
        /// A display item whose ToString returns Text, so a list control without DisplayMemberPath
        /// shows Text.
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

        /// <summary>
        /// 导出EXCEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the report currently shown in the viewer, under the report title.
            report.ExprtOut("营业时间段报表", 0);
        }
    }
}
