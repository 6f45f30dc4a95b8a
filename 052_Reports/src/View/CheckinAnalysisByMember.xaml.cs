/*
 * Builds a member check-in analysis report for a date range and opens linked child reports on
 * demand. Load_Reprot turns the two picked dates into business-day bounds and stores them in
 * BeginBusinessTime and EndBusinessTime. It then asks CommReport to render the report, and the
 * renderer calls back through Crp_OnLoadData for each data set. Both callbacks read the stored
 * bounds, so the bounds must be set before DisplayReport. A hyperlink click in the viewer parses
 * the link into key/value pairs, stores MemberType and opens a child report whose data is fetched
 * with the same bounds and that member type. GetAnalysisByGuestAccounts and HandleOrder turn
 * hashtable rows into order-relation objects and fold audited rows into the rows they relate to.
 */
namespace Reports.View
{
    using ALMERO.Common.Report;
    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document;
    using GrapeCity.ActiveReports.PageReportModel;
    using GrapeCity.ActiveReports.Viewer.Win;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    public partial class CheckinAnalysisByMember : UserControl
    {
        /// <summary>
        /// Renders the report and raises OnLoadData for each data set it needs; one instance serves
        /// the whole lifetime of the control.
        /// </summary>
        CommReport crp;
        string hotelName;
        /// <summary>
        /// Set from the last clicked hyperlink and read when the child report requests its data; it
        /// is empty until a link is clicked.
        /// </summary>
        string MemberType;
        DateTime? beginDate;
        DateTime? endDate;
        /// <summary>
        /// Business-day bounds computed by Load_Reprot and shared by the main data query, the date
        /// band and the child report query.
        /// </summary>
        DateTime BeginBusinessTime;
        DateTime EndBusinessTime;
        public CheckinAnalysisByMember()
        {
            crp = new CommReport();
            hotelName = string.Empty;
            MemberType = string.Empty;
            InitializeComponent();
            // Both pickers default to yesterday, and the calendars are limited to dates up to
            // yesterday.
            beginDate = DateTime.Now.Date.AddDays(-1);
            endDate = DateTime.Now.Date.AddDays(-1);
            BeginDate.SelectedValue = beginDate;
            EndDate.SelectedValue = endDate;
            BeginDate.DisplayDateEnd = beginDate;
            EndDate.DisplayDateEnd = endDate;
            // Subscribed before the first Load_Reprot so that the initial render can pull its
            // data.
            crp.OnLoadData += new LoadDataDelegate(this.Crp_OnLoadData);
            // The hotel name is looked up once here; First throws when the search returns no
            // hotel, so construction fails without a matching record.
            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            Load_Reprot();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            // With either date cleared nothing is reloaded, and the business-time fields keep
            // their previous values.
            if (BeginDate.SelectedValue == null || EndDate.SelectedValue == null)
            {
                return;
            }

            // Each date is looked up separately: the begin record supplies the start of its
            // business day and the end record supplies the end of its business day.
            var hcaBegin = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHCheckinAnalysisByGuest(new MELREVIO.Server.Models.Hotel.THCheckinAnalysisByGuest { BusinessDate = BeginDate.SelectedValue });
            var hcaEnd = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHCheckinAnalysisByGuest(new MELREVIO.Server.Models.Hotel.THCheckinAnalysisByGuest { BusinessDate = EndDate.SelectedValue });
            // With no stored business day for a date, the bare picker date is used. Its midnight
            // time makes the range start at midnight of the begin date and end at midnight after the
            // end date.
            if (hcaBegin.Count > 0)
            {
                BeginBusinessTime = hcaBegin.First().BusinessStartDatetime.Value;
            }
            else
            {
                BeginBusinessTime = BeginDate.SelectedValue.Value;
            }
            if (hcaEnd.Count > 0)
            {
                EndBusinessTime = hcaEnd.First().BusinessEndDatetime.Value;
            }
            else
            {
                EndBusinessTime = EndDate.SelectedValue.Value.AddDays(1);
            }
            // Runs only after both bounds are set, because the data callbacks read them during
            // rendering.
            crp.DisplayReport(ReportViewer, @"Reports\AR\CheckinAnalysisByMember.rdlx", hotelName);
        }

        /// <summary>
        /// Dispatches by data source and data set name: DataSet1 gets the member rows, DataSet2
        /// gets the single date-range row, and any other combination gets null.
        /// </summary>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        #region 加载数据
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            List<MELREVIO.Server.NewModel.Hotel.CheckinAnalysisByMemberModel> returnResult = new List<MELREVIO.Server.NewModel.Hotel.CheckinAnalysisByMemberModel>();
            string hotelCode = Common.CommonEnums.ReportHotelCode;
            //获取视图对应参数
            Dispatcher.Invoke(() =>
            {
                // The pickers are read through Dispatcher.Invoke so that the read happens on the
                // control's thread even when the renderer calls this method from another thread.
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
            });
            
            MELREVIO.Server.NewModel.Common.ReportInPutPar model = new MELREVIO.Server.NewModel.Common.ReportInPutPar();
            // StartTime and EndTime carry the picker dates, while the business-time pair carries
            // the bounds from Load_Reprot; the server receives both.
            model.StartTime = beginDate; 
            model.EndTime = endDate;
            model.BeginBusinessTime = BeginBusinessTime;
            model.EndBusinessTime = EndBusinessTime;

            List<MELREVIO.Server.NewModel.Hotel.CheckinAnalysisByMemberModel> results = GetHashtableContent(MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchAnalysisByMemberRptNew(model));
            // Rows whose ZFS is null are dropped. ZFS stays null when its key is missing or its
            // value is null, so rows without a usable ZFS never reach the report.
            foreach (var result in results)
            {
                if (result.ZFS == null)
                {
                    continue;
                }
                returnResult.Add(result);
            }
            //返回ReportDataSet对应数据
            return returnResult;
        }
        #endregion
        #region 数据赋值
        /// <summary>
        /// 数据赋值
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public List<MELREVIO.Server.NewModel.Hotel.CheckinAnalysisByMemberModel> GetHashtableContent(List<Hashtable> dic)
        {
            List<MELREVIO.Server.NewModel.Hotel.CheckinAnalysisByMemberModel> lisAccount =
                new List<MELREVIO.Server.NewModel.Hotel.CheckinAnalysisByMemberModel>();
            try
            {
                // Each hashtable becomes one model. Unknown keys are ignored, and a key that is
                // absent leaves that property at its default.
                for (int i = 0; i < dic.Count(); i++)
                {
                    MELREVIO.Server.NewModel.Hotel.CheckinAnalysisByMemberModel rpt =
                        new MELREVIO.Server.NewModel.Hotel.CheckinAnalysisByMemberModel();
                    foreach (DictionaryEntry dicEntry in dic[i])
                    {
                        if (dicEntry.Key.ToString() == "Nights")
                        {
                            // Null numbers map to 0 and null strings map to an empty string, so
                            // these columns never hold null; ZFS is the exception and stays
                            // nullable.
                            rpt.Nights = dicEntry.Value == null ? 0 : Convert.ToSingle(dicEntry.Value);
                        }
                        else if (dicEntry.Key.ToString() == "RentRate")
                        {
                            rpt.RentRate = dicEntry.Value == null ? 0 : Convert.ToSingle(dicEntry.Value);
                        }
                        else if (dicEntry.Key.ToString() == "Revenues")
                        {
                            rpt.Revenues = dicEntry.Value == null ? 0 : Convert.ToDecimal(dicEntry.Value);
                        }
                        else if (dicEntry.Key.ToString() == "AverageFJ")
                        {
                            rpt.AverageFJ = dicEntry.Value == null ? 0 : Convert.ToDecimal(dicEntry.Value);
                        }
                        else if (dicEntry.Key.ToString() == "MemberLevel")
                        {
                            rpt.MemberLevel = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                        }
                        else if (dicEntry.Key.ToString() == "Code")
                        {
                            rpt.Code = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                        }
                        else if (dicEntry.Key.ToString() == "ZFS")
                        {
                            rpt.ZFS = dicEntry.Value == null ? default(int?) : Convert.ToInt32(dicEntry.Value);
                        }
                    }
                    lisAccount.Add(rpt);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lisAccount;
        }
        #endregion

        #region 获取日期
        /// <summary>
        /// 获取日期
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            // Refreshes the picker fields as load_data does, but the returned row does not use
            // them.
            Dispatcher.Invoke(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
            });
            // Returns a one-row list holding the business bounds rather than the picker dates. For
            // example, a begin date of 1 March with no stored business day gives StartTime 1 March
            // 00:00.
            List<ReportDateModel> lsByConditions = new List<ReportDateModel>();
            ReportDateModel rdm = new ReportDateModel();
            rdm.StartTime = BeginBusinessTime;
            rdm.EndTime = EndBusinessTime;
            lsByConditions.Add(rdm);
            return lsByConditions;
        }
        #endregion
        /// <summary>
        /// Maps snake_case hashtable keys onto TUOrderRela. For hotel_code, no, rela_code,
        /// invoic_state and in_state, a null value leaves the property untouched.
        /// </summary>
        public ObservableCollection<MELREVIO.Server.Models.User.TUOrderRela> GetAnalysisByGuestAccounts(Hashtable[] dic)
        {
            ObservableCollection<MELREVIO.Server.Models.User.TUOrderRela> lisAccount = new ObservableCollection<MELREVIO.Server.Models.User.TUOrderRela>();
            try
            {
                for (int i = 0; i < dic.Count(); i++)
                {
                    MELREVIO.Server.Models.User.TUOrderRela rpt = new MELREVIO.Server.Models.User.TUOrderRela();
                    foreach (DictionaryEntry dicEntry in dic[i])
                    {
                        if (dicEntry.Key.ToString() == "hotel_code")
                        {
                            if (dicEntry.Value != null)
                            {
                                rpt.Hotelcode = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                            }
                        }
                        else if (dicEntry.Key.ToString() == "no")
                        {
                            if (dicEntry.Value != null)
                            {
                                rpt.OrderNo = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                            }
                        }
                        else if (dicEntry.Key.ToString() == "money")
                        {//消费
                            // money and nights are converted without a null check; Convert turns a
                            // null value into 0.
                            rpt.Ff = Convert.ToDecimal(dicEntry.Value);
                        }
                        else if (dicEntry.Key.ToString() == "nights")
                        {
                            rpt.Nights = Convert.ToSingle(dicEntry.Value);
                        }
                        else if (dicEntry.Key.ToString() == "rela_code")
                        {
                            if (dicEntry.Value != null)
                            {
                                rpt.RelaCode = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                            }
                        }
                        else if (dicEntry.Key.ToString() == "invoic_state")
                        {
                            if (dicEntry.Value != null)
                            {
                                rpt.InvoicState = dicEntry.Value.ToString();
                            }
                        }
                        else if (dicEntry.Key.ToString() == "in_state")
                        {
                            if (dicEntry.Value != null)
                            {
                                rpt.InState = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                            }
                        }
                        else if (dicEntry.Key.ToString() == "main_mark")
                        {
                            rpt.MainMark = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                        }
                        else if (dicEntry.Key.ToString() == "group_mark")
                        {
                            rpt.GroupMark = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                        }
                        else if (dicEntry.Key.ToString() == "related_order_no")
                        {
                            rpt.RelatedOrderNo = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                        }
                        else if (dicEntry.Key.ToString() == "type_name")
                        {
                            rpt.StandardType = dicEntry.Value == null ? "" : dicEntry.Value.ToString();
                        }
                    }
                    lisAccount.Add(rpt);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lisAccount;
        }

        /// <summary>
        /// Fills GuestSource on rows from the hotel's order, history order and team lists. It then
        /// adds the nights and spending of audited rows onto the rows they relate to in normallist
        /// and mainlist, editing both lists in place.
        /// </summary>
        public void HandleOrder(string hcode, ObservableCollection<MELREVIO.Server.Models.User.TUOrderRela> rptaccounts, List<MELREVIO.Server.Models.User.TUOrderRela> normallist, List<MELREVIO.Server.Models.User.TUOrderRela> mainlist)
        {
            List<MELREVIO.Server.Models.User.TUOrder> lsOrder = MELREVIO.Client.Services.ServiceConnect.UserConnect.LS_SearchUOrder(new MELREVIO.Server.Models.User.TUOrder { Hotelcode = hcode }).ToList();
            List<MELREVIO.Server.Models.User.TUHistoryOrder> lsHisOrder = MELREVIO.Client.Services.ServiceConnect.UserConnect.LS_SearchUHistoryOrder(new MELREVIO.Server.Models.User.TUHistoryOrder { Hotelcode = hcode }).ToList();
            List<MELREVIO.Server.Models.User.TUTeam> lsTeam = MELREVIO.Client.Services.ServiceConnect.UserConnect.LS_SearchUTeam(new MELREVIO.Server.Models.User.TUTeam { Hotelcode = hcode }).ToList();
            // Only rows with InvoicState "2" are folded into other rows.
            List<MELREVIO.Server.Models.User.TUOrderRela> auditlist = rptaccounts.Where(x => x.InvoicState == "2").ToList();
            foreach (var ite in normallist)
            {
                // Rows with InState "3" are matched to current orders by OrderNo, and rows with
                // "4" to history orders by check-in number; rows in any other state keep their
                // GuestSource.
                if (ite.InState == "3")
                {//预订
                    var order = lsOrder.Where(x => x.OrderNo == ite.OrderNo).FirstOrDefault();
                    if (order != null)
                    {
                        ite.GuestSource = order.MarketType;
                    }
                }
                else if (ite.InState == "4")
                {//已离店
                    var order = lsHisOrder.Where(x => x.CheckInno == ite.OrderNo).FirstOrDefault();
                    if (order != null)
                    {
                        ite.GuestSource = order.MarketType;
                    }
                }
            }
            // Main rows are matched to teams by RelaCode, and the first match wins.
            foreach (var tem in mainlist)
            {
                var order = lsTeam.Where(x => x.RelaCode == tem.RelaCode).FirstOrDefault();
                if (order != null)
                {
                    tem.GuestSource = order.MarketType;
                }
            }
            // Audited rows whose MainMark is not "1" are added into normallist, and those with "1"
            // into mainlist, each matched by RelatedOrderNo against OrderNo.
            List<MELREVIO.Server.Models.User.TUOrderRela> childrenlist = auditlist.Where(x => x.MainMark != "1").ToList();
            List<MELREVIO.Server.Models.User.TUOrderRela> mainrelalist = auditlist.Where(x => x.MainMark == "1").ToList();
            foreach (var iem in childrenlist)
            {
                var hismaincheckinlist = normallist.Where(x => x.OrderNo == iem.RelatedOrderNo).FirstOrDefault();
                // When no row matches, FirstOrDefault gives null and Remove returns false, so the
                // audited row is skipped. A matched row is removed, summed and re-added at the
                // end: Nights 1 and Ff 200 plus an audited row with Nights 2 and Ff 300 becomes
                // Nights 3 and Ff 500.
                if (normallist.Remove(hismaincheckinlist))
                {
                    hismaincheckinlist.Nights = hismaincheckinlist.Nights + iem.Nights;
                    hismaincheckinlist.Ff = hismaincheckinlist.Ff + iem.Ff;
                    normallist.Add(hismaincheckinlist);
                }
            }
            foreach (var em in mainrelalist)
            {
                var hisrelamaincheckinlist = mainlist.Where(x => x.OrderNo == em.RelatedOrderNo).FirstOrDefault();
                if (mainlist.Remove(hisrelamaincheckinlist))
                {
                    hisrelamaincheckinlist.Nights = hisrelamaincheckinlist.Nights + em.Nights;
                    hisrelamaincheckinlist.Ff = hisrelamaincheckinlist.Ff + em.Ff;
                    mainlist.Add(hisrelamaincheckinlist);
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The report is built again when the control loads, after the build in the
            // constructor.
            Load_Reprot();
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员入住分析表", 0);
        }

        /// <summary>
        /// Splits a query-style link. For example, "ChildrenReportName=A&amp;MemberType=B" gives
        /// the keys ChildrenReportName and MemberType. A part without "=" throws
        /// IndexOutOfRangeException, a repeated key throws ArgumentException, and any text after a
        /// second "=" in a part is dropped.
        /// </summary>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable result = new Hashtable();
            foreach (string objects in hyperLink.Split('&'))
            {
                string[] info = objects.Split('=');
                result.Add(info[0],info[1]);
            }
            return result;
        }
        #region 子表添加数据源
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            // Called when the child report asks for data; it fetches fresh rows each time, using
            // the stored bounds and MemberType.
            args.Data = SearchAnalysisByMemberChildRpt();
        }
        public List<MELREVIO.Server.NewModel.Hotel.CommChildReport> SearchAnalysisByMemberChildRpt()
        {
            return MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchAnalysisByMemberChildRpt(new MELREVIO.Server.NewModel.Common.ReportInPutPar { StartTime = BeginBusinessTime, EndTime = EndBusinessTime, MemberType = MemberType }).ToList();
        }
        #endregion
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            string hyLink = e.HyperLink.ToString();
            // An empty link opens nothing.
            if (string.IsNullOrEmpty(hyLink))
            {
                return;
            }
            Hashtable ht = HyperLinkToDictionary(hyLink);
            // The link must carry both ChildrenReportName and MemberType; for a missing key the
            // Hashtable indexer returns null, and ToString then throws.
            string reportName = ht["ChildrenReportName"].ToString(); //要打开的附属表名称
            string ChildReportPath = System.AppDomain.CurrentDomain.BaseDirectory + @"Reports\AR\" + reportName + ".rdlx";//子表路径
            // Stored before the child report is created so that getDataSource queries with this
            // member type.
            MemberType = ht["MemberType"].ToString();
            //预览窗口
            PageDocument pageReport = new
            PageDocument(new GrapeCity.ActiveReports.PageReport(new FileInfo(ChildReportPath)));
            // This handler supplies the data when the child report's data sources are located.
            pageReport.LocateDataSource += new LocateDataSourceEventHandler(getDataSource); //添加数据源    
            // Marks the click as handled so the viewer does not act on the link itself.
            e.Handled = true;
            Window previewWindow = new ChildrenRpt(pageReport, 1.2f);
            previewWindow.Owner = System.Windows.Application.Current.MainWindow;
            // ShowDialog blocks until the preview closes, with the main window as its owner.
            previewWindow.ShowDialog();
        }
    }
}
