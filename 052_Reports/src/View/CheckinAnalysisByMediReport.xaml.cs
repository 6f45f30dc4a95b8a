/*
 * Code-behind for a check-in analysis report that a hotel's reporting screen shows, filtered by
 * date range, salesman and a name typed into rad_mediname. The constructor fills the filter
 * controls and then calls Load_Reprot, which works out a business-time window from per-date
 * records and asks CommReport to render the rdlx layout. CommReport then calls Crp_OnLoadData once
 * per dataset: DataSet1 gets the converted server rows and DataSet2 gets a single row holding the
 * window. BeginBusinessTime and EndBusinessTime are the shared state: they must be set by
 * Load_Reprot before rendering, because both callbacks and the child report read them. Clicking a
 * hyperlink in the viewer parses it, stores MediCode and opens a modal child report whose data
 * comes from the same window plus that code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.User;
using Common;
using System.IO;
using System.Xml.Linq;
using System.Data;
using Telerik.Windows.Controls;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Common;
using System.Windows;
using ALMERO.Common.Report;
 

namespace Reports.View
{
    public partial class CheckinAnalysisByMediReport
    {
        /// <summary>
        /// Report host. Its OnLoadData event is where every dataset of the displayed layout gets
        /// its rows.
        /// </summary>
        private CommReport crp;
        private string hotelName = string.Empty;
        /// <summary>
        /// Set from the last clicked hyperlink just before a child report opens;
        /// SearchAnalysisByMediChildRpt reads it.
        /// </summary>
        private string MediCode = string.Empty;
        /// <summary>
        /// Both dates start at yesterday's date and are also used as each picker's DisplayDateEnd
        /// in the constructor.
        /// </summary>
        private DateTime? beginDate = DateTime.Now.Date.AddDays(-1);
        private DateTime? endDate = DateTime.Now.Date.AddDays(-1);
        private string name = string.Empty;
        private string saler = string.Empty;
        /// <summary>
        /// Window computed by Load_Reprot on each run; read later by GetDateData, load_data and
        /// SearchAnalysisByMediChildRpt, so it always reflects the last displayed run.
        /// </summary>
        private DateTime BeginBusinessTime;
        private DateTime EndBusinessTime;
         
        public CheckinAnalysisByMediReport()
        {
            crp = new CommReport();

            InitializeComponent();

            BeginDate.SelectedValue = beginDate;
            EndDate.SelectedValue = endDate;

            BeginDate.DisplayDateEnd = beginDate;
            EndDate.DisplayDateEnd = endDate;
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);

            // First() throws InvalidOperationException if no hotel matches
            // CommonEnums.ReportHotelCode, so construction fails in that case.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;

            ObservableCollection<THUser> allUsers = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { HotelCode = User.GetHotel().HotelCode });
            // Only users whose Salesman flag equals 1 are offered as salesman filters.
            IEnumerable<THUser> salers = allUsers.Where(p => p.Salesman == 1);
            ////初始化业务员
            rcb_salesman.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = null });
            // The item inserted at index 0 has a null Value; load_data turns that into an empty
            // string and then into a null SalesMan, meaning no salesman filter.
            foreach (THUser s in salers)
            {
                rcb_salesman.Items.Add(new ComboBoxItem() { Text = s.Name, Value = s.UserId });
            }

            // The report starts on the unfiltered first item.
            rcb_salesman.SelectedIndex = 0;
            
            // Runs last so that the OnLoadData handler is attached and the salesman list is filled
            // before the first render asks for data.
            Load_Reprot();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();    
        }

        /// <summary>
        /// With either date empty nothing is rendered. The window start is the recorded business
        /// start of the begin date, or midnight of the begin date if no record exists. Example:
        /// begin 5th and end 6th, with no records, gives 00:00 on the 5th to 00:00 on the 7th.
        /// </summary>
        private void Load_Reprot()
        {
            if (BeginDate.SelectedValue == null || EndDate.SelectedValue == null)
            {
                return;
            }
            // One lookup per picked date; only the first returned row of each is used.
            ObservableCollection<THCheckinAnalysisByGuest> beginData = ServiceConnect.HotelConnect.SearchHCheckinAnalysisByGuest(new THCheckinAnalysisByGuest() { BusinessDate = BeginDate.SelectedValue });
            ObservableCollection<THCheckinAnalysisByGuest> endData = ServiceConnect.HotelConnect.SearchHCheckinAnalysisByGuest(new THCheckinAnalysisByGuest() { BusinessDate = EndDate.SelectedValue });
            if (beginData.Count > 0)
            {
                BeginBusinessTime = beginData.First().BusinessStartDatetime.Value;
            }
            else
            {

                BeginBusinessTime = BeginDate.SelectedValue.Value;
            }
            // The window ends at the recorded business end of the end date. With no row for that
            // date, it ends at midnight after the picked end date.
            if (endData.Count > 0)
            {
                EndBusinessTime = endData.First().BusinessEndDatetime.Value;
            }
            else
            {
                EndBusinessTime = EndDate.SelectedValue.Value.AddDays(1);
            }

            // Rendering triggers Crp_OnLoadData, so the business times above must already be
            // assigned at this point.
            crp.DisplayReport(ReportViewer, "Reports\\AR\\CheckinAnalysisByMediRpt.rdlx", hotelName);
        }
        
        /// <summary>
        /// Dispatches on the layout's DataSource and DataSet names; any other pair gets null.
        /// </summary>
        object Crp_OnLoadData(ReportDataSet rds)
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
         
        /// <summary>
        /// Builds the main dataset: snapshots the filter controls, queries the server with both the
        /// picked dates and the business window, converts the result and keeps only rows with a
        /// non-null ZFS.
        /// </summary>
        private object load_data()
        {
            string HotelCodes = CommonEnums.ReportHotelCode;
            List<CheckinAnalysisByMemberModel> analysislist = new List<CheckinAnalysisByMemberModel>();
            // The controls are read through Dispatcher.Invoke so the values are taken on the
            // controls' own thread, and the fields then hold a snapshot for the rest of the
            // method.
            Dispatcher.Invoke(new Action(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
                saler = Convert.ToString((rcb_salesman.SelectedValue as ComboBoxItem).Value);
                name = rad_mediname.Text;

            }));
            // Example: a salesman value " 12 " becomes "12"; the empty string from the "all" item
            // becomes a null SalesMan.
            saler = saler.Trim();
            ReportInPutPar models = new ReportInPutPar
            {
                StartTime = beginDate,
                EndTime = endDate,
                SalesMan = saler.Length > 0 ? saler : null,
                MediName = name,
                BeginBusinessTime = BeginBusinessTime,
                EndBusinessTime = EndBusinessTime
            }; 
            List<CheckinAnalysisByMemberModel> list = GetHashtableContent(ServiceConnect.HotelConnect.SearchAnalysisByMediRptNew(models));
            List<CheckinAnalysisByMemberModel> newlist = new List<CheckinAnalysisByMemberModel>();
            foreach (var item in list)
            {
                if (item.ZFS != null)//可以显示的数据才能合计
                {
                    newlist.Add(item);
                }
            }
            return newlist;
        }

        /// <summary>
        /// Turns each hashtable into one model by matching exact, case-sensitive key names; unknown
        /// keys are ignored and missing keys leave the model's defaults. Nulls become 0 for numbers
        /// and "" for text, except ZFS, which stays null so load_data can drop that row. Example:
        /// {Nights: 2, ZFS: null} gives Nights 2 and ZFS null, and the row is filtered out. A value
        /// that Convert cannot parse throws, and the exception passes to the caller.
        /// </summary>
        public List<CheckinAnalysisByMemberModel> GetHashtableContent(List<Hashtable> dic)
        {
            List<CheckinAnalysisByMemberModel> list = new List<CheckinAnalysisByMemberModel>();
            try
            {
                for (int i = 0; i < dic.Count(); i++)
                {
                    CheckinAnalysisByMemberModel model = new CheckinAnalysisByMemberModel();

                    foreach (DictionaryEntry entry in dic[i])
                    {
                        if (entry.Key.ToString() == "Nights")
                        {
                            model.Nights = entry.Value == null ? 0 : Convert.ToSingle(entry.Value);
                        }
                        else if (entry.Key.ToString() == "RentRate")
                        {
                            model.RentRate = entry.Value == null ? 0 : Convert.ToSingle(entry.Value);
                        }
                        else if (entry.Key.ToString() == "Revenues")
                        {
                            model.Revenues = entry.Value == null ? 0 : Convert.ToDecimal(entry.Value);
                        }
                        else if (entry.Key.ToString() == "AverageFJ")
                        {
                            model.AverageFJ = entry.Value == null ? 0 : Convert.ToDecimal(entry.Value);
                        }
                        else if (entry.Key.ToString() == "MemberLevel")
                        {
                            model.MemberLevel = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "Code")
                        {
                            model.Code = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "ZFS")
                        {
                            if (entry.Value == null)
                            {
                                model.ZFS = null;
                            }
                            else
                            {
                                model.ZFS = Convert.ToInt32(entry.Value);
                            }
                        }
                        else if (entry.Key.ToString() == "SaleMan")
                        {
                            // Convert.ToString of a null object gives an empty string, so SaleMan
                            // is never null here.
                            model.SaleMan = Convert.ToString(entry.Value);
                        }
                    }
                    list.Add(model);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return list;
        }
        /// <summary>
        /// Supplies DataSet2 with exactly one row whose StartTime and EndTime are the business
        /// window, not the picked calendar dates.
        /// </summary>
        private object GetDateData()
        {
             
            Dispatcher.Invoke(new Action(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue; 
                
            }));
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel data = new ReportDateModel();
           
            data.StartTime = this.BeginBusinessTime;
            data.EndTime = this.EndBusinessTime;
            list.Add(data);
            return list;
        }

        /// <summary>
        /// Maps snake_case keys to a TUOrderRela per hashtable. For hotel_code, no, rela_code,
        /// invoic_state and in_state a null value leaves the property untouched. The mark,
        /// related-order and type_name keys take "" on null. money and nights go through Convert,
        /// which yields 0 for null.
        /// </summary>
        public ObservableCollection<TUOrderRela> GetAnalysisByGuestAccounts(Hashtable[] dic)
        {
            ObservableCollection<TUOrderRela> list = new ObservableCollection<TUOrderRela>();
            try
            {
                for (int i = 0; i < dic.Count(); i++)
                {
                    TUOrderRela model = new TUOrderRela();
                    foreach (DictionaryEntry entry in dic[i])
                    {
                        if (entry.Key.ToString() == "hotel_code")
                        {
                            if (entry.Value != null)
                            {
                                model.Hotelcode = entry.Value == null ? "" : entry.Value.ToString();
                            }
                        }
                        else if (entry.Key.ToString() == "no")
                        {
                            if (entry.Value != null)
                            {
                                model.OrderNo = entry.Value == null ? "" : entry.Value.ToString();
                            }
                        }
                        else if (entry.Key.ToString() == "money")
                        {
                            model.Ff = Convert.ToDecimal(entry.Value);
                        }
                        else if (entry.Key.ToString() == "nights")
                        {
                            model.Nights = Convert.ToSingle(entry.Value);
                        }
                        else if (entry.Key.ToString() == "rela_code")
                        {
                            if (entry.Value != null)
                            {
                                model.RelaCode = entry.Value == null ? "" : entry.Value.ToString();
                            }
                        }
                        else if (entry.Key.ToString() == "invoic_state")
                        {
                            if (entry.Value != null)
                            {
                                model.InvoicState = entry.Value.ToString() ?? "";
                            }
                        }
                        else if (entry.Key.ToString() == "in_state")
                        {
                            if (entry.Value != null)
                            {
                                model.InState = entry.Value == null ? "" : entry.Value.ToString();
                            }
                        }
                        else if (entry.Key.ToString() == "main_mark")
                        {
                            model.MainMark = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "group_mark")
                        {
                            model.GroupMark = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "related_order_no")
                        {
                            model.RelatedOrderNo = entry.Value == null ? "" : entry.Value.ToString();
                        }
                        else if (entry.Key.ToString() == "type_name")
                        {
                            model.StandardType = entry.Value == null ? "" : entry.Value.ToString();
                        }
                    }
                    list.Add(model);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// Fills GuestSource and merges follow-on rows, mutating normallist and mainlist in place.
        /// Normal entries take MarketType from current orders when InState is "3" (matched by
        /// OrderNo) or from history orders when it is "4" (matched by CheckInno). Main entries take
        /// it from teams matched by RelaCode. Three full lists are fetched per call for the given
        /// hotel code.
        /// </summary>
        public void HandleOrder(string hcode, ObservableCollection<TUOrderRela> rptaccounts, List<TUOrderRela> normallist, List<TUOrderRela> mainlist)
        {
            List<TUOrder> orders = ServiceConnect.UserConnect.LS_SearchUOrder(new TUOrder { Hotelcode = hcode }).ToList();
            List<TUHistoryOrder> hisOrders = ServiceConnect.UserConnect.LS_SearchUHistoryOrder(new TUHistoryOrder { Hotelcode = hcode }).ToList();
            List<TUTeam> tmteams = ServiceConnect.UserConnect.LS_SearchUTeam(new TUTeam { Hotelcode = hcode }).ToList();
            // Only rows with InvoicState "2" are merged into other entries below.
            var dfs =
                    from rp in rptaccounts
                    where rp.InvoicState == "2"
                    select rp;
            List<TUOrderRela> tmall = dfs.ToList();
            foreach (var ite in normallist)
            {
                if (ite.InState == "3")
                {
                    //订单
                    TUOrder singleOrder = orders.Where(x => x.OrderNo == ite.OrderNo).FirstOrDefault();
                    if (singleOrder != null)
                        ite.GuestSource = singleOrder.MarketType;
                }
                else if (ite.InState == "4")
                {
                    TUHistoryOrder singleOrder = hisOrders.Where(x => x.CheckInno == ite.OrderNo).FirstOrDefault();
                    if (singleOrder != null)
                        ite.GuestSource = singleOrder.MarketType;
                }
            }
            foreach (var tem in mainlist)
            {
                var x = tmteams.Where(y => y.RelaCode == tem.RelaCode).FirstOrDefault();
                if (x != null)
                {
                    tem.GuestSource = x.MarketType;
                }
            }
            var tmallnoMainMarks =
                    from tem in tmall
                    where tem.MainMark != "1"
                    select tem;
            var tmallMarks =
                    from tem in tmall
                    where tem.MainMark == "1"
                    select tem;
            List<TUOrderRela> noMainMarks = tmallnoMainMarks.ToList();
            List<TUOrderRela> MainMarks = tmallMarks.ToList();
            // Each such row without main mark "1" is added onto the normal entry whose OrderNo
            // equals its RelatedOrderNo. Example: target Nights 2 and Ff 300 plus row Nights 1 and
            // Ff 150 gives 3 and 450. With no match, tm is null, Remove returns false and the row
            // is skipped.
            foreach (var i in noMainMarks)
            {
                TUOrderRela tm = normallist.Where(x => x.OrderNo == i.RelatedOrderNo).FirstOrDefault();
                // Removing and re-adding the same object moves the merged entry to the end of the
                // list.
                if (normallist.Remove(tm))
                {
                    tm.Nights = tm.Nights + i.Nights;
                    tm.Ff = tm.Ff + i.Ff;
                    normallist.Add(tm);
                }
            }
            // Rows with main mark "1" are merged the same way, but into mainlist.
            foreach (var i in MainMarks)
            {
                TUOrderRela tm = mainlist.Where(x => x.OrderNo == i.RelatedOrderNo).FirstOrDefault();
                if (mainlist.Remove(tm))
                {
                    tm.Nights = tm.Nights + i.Nights;
                    tm.Ff = tm.Ff + i.Ff;
                    mainlist.Add(tm);
                }
            }
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the currently displayed report under that title.
            crp.ExprtOut("中介入住分析表", 0);
        }

        /// <summary>
        /// Parses "a=1&amp;b=2" into {a: "1", b: "2"}. A piece without '=' throws
        /// IndexOutOfRangeException, and a repeated key throws ArgumentException from
        /// Hashtable.Add. For "a=1=2" only "1" is kept.
        /// </summary>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable ht = new Hashtable();

            foreach (var item in hyperLink.Split('&'))
            {
                var dic = item.Split('=');

                ht.Add(dic[0], dic[1]);
            }

            return ht;
        }

        /// <summary>
        /// Answers every data request of the child report with the same list.
        /// </summary>
        private void getDataSource(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            args.Data = SearchAnalysisByMemberChildRpt();
        }

        /// <summary>
        /// Queries child rows for the last business window and the MediCode taken from the clicked
        /// link.
        /// </summary>
        public List<MELREVIO.Server.NewModel.Hotel.CommChildReport> SearchAnalysisByMemberChildRpt()
        {
            ReportInPutPar model = new ReportInPutPar
            {
                StartTime = this.BeginBusinessTime,
                EndTime = this.EndBusinessTime,
                MediCode = MediCode,
            };
            return ServiceConnect.HotelConnect.SearchAnalysisByMediChildRpt(model).ToList();
        }

        /// <summary>
        /// The link must carry ChildrenReportName and MediCode; if either is missing, the indexer
        /// returns null and ToString throws. The layout file is loaded from Reports\AR under the
        /// application base directory.
        /// </summary>
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            string strHyperLink = e.HyperLink.ToString();

            if (string.IsNullOrEmpty(strHyperLink)) return;

            Hashtable htHyperLink = HyperLinkToDictionary(strHyperLink);

            string ChildrenReportName = htHyperLink["ChildrenReportName"].ToString();

            var sPath = AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + ChildrenReportName + ".rdlx";
            // Stored before the document is built, because getDataSource reads it when the child
            // report asks for data.
            MediCode = htHyperLink["MediCode"].ToString();
            var reports = new GrapeCity.ActiveReports.PageReport(new FileInfo(sPath));

            GrapeCity.ActiveReports.Document.PageDocument pageDocument = new GrapeCity.ActiveReports.Document.PageDocument(reports);

            pageDocument.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(getDataSource);

            // Marks the link as handled here, since the child report is opened by this handler.
            e.Handled = true;

            var window = new ChildrenRpt(pageDocument, 1.2f) { Owner = Application.Current.MainWindow };
            // Modal: this call returns only when the child window is closed.
            window.ShowDialog();
        }
    }
}
