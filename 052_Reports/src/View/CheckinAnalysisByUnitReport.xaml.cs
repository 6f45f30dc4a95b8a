/*
 * Shows a unit check-in analysis report in an ActiveReports viewer inside a WPF control, with
 * filters for a date range, salesman, unit classification and unit name. The constructor fills the
 * filter lists, registers Crp_OnLoadData as the report's data callback and draws the report once.
 * Load_Reprot turns the chosen dates into business start and end times and asks crp to display the
 * report; the callback then reads the filters through the Dispatcher, queries the service and
 * converts the returned hashtables into row models. Clicking a report hyperlink parses its
 * key=value pairs, stores the unit code and opens a modal child report that fetches its data with
 * that code and the stored business times. Load_Reprot must therefore run before either report
 * reads BeginBusinessTime and EndBusinessTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using ALMERO.Common.Report;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using System.Windows.Input;
using ALMERO.SvcModel.User;
using Common;
using System.IO;
using System.Data;
using Telerik.Windows.Data;

namespace Reports.View
{
    /// <summary>
    /// CheckinAnalysisByUnitReport.xaml 的交互逻辑
    /// </summary>
    public partial class CheckinAnalysisByUnitReport : UserControl
    {
        /// <summary>
        /// Report helper that renders the main report, raises OnLoadData for each dataset the
        /// report asks for, and exports the result.
        /// </summary>
        private CommReport crp;
        private string hotelName;
        /// <summary>
        /// Set from the last clicked hyperlink and read only when the child report fetches its
        /// rows.
        /// </summary>
        private string UnitCode;
        /// <summary>
        /// Nullable because it is copied straight from the date picker's SelectedValue.
        /// </summary>
        private DateTime? beginDate;
        private DateTime? endDate;
        private string name;
        private string saler;
        /// <summary>
        /// Business-day boundaries computed in Load_Reprot; they hold the default DateTime until
        /// that method has run with both dates selected.
        /// </summary>
        private DateTime BeginBusinessTime;
        private DateTime EndBusinessTime;
        /// <summary>
        /// Null when the "全部" classification entry is selected, because that entry is created with
        /// a null TypeCode.
        /// </summary>
        private string classifycode;

        public CheckinAnalysisByUnitReport()
        {
            crp = new CommReport();
            hotelName = string.Empty;
            UnitCode = string.Empty;
            // Both dates default to yesterday, and the DisplayDateEnd settings below stop the
            // pickers from showing any later day.
            beginDate = System.DateTime.Now.Date.AddDays(-1);
            endDate = System.DateTime.Now.Date.AddDays(-1);
            name = string.Empty;
            saler = string.Empty;
            InitializeComponent();
            BeginDate.SelectedValue = beginDate;
            EndDate.SelectedValue = endDate;
            BeginDate.DisplayDateEnd = beginDate;
            EndDate.DisplayDateEnd = endDate;
            // Registered before the first Load_Reprot call so the report has a data supplier when
            // it first draws.
            crp.OnLoadData += Crp_OnLoadData;
            var thotel = new THHotel() { HotelCode = CommonEnums.ReportHotelCode };
            // First() throws if the service returns no hotel for the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(thotel).First().Name;
            // Loads the users of the logged-in user's hotel; the next line keeps only those whose
            // Salesman flag equals 1.
            var ulist = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { HotelCode = Common.User.GetHotel().HotelCode });
            var salesman=ulist.Where(p => p.Salesman == 1);
            // The "全部" entry carries a null Value; load_data turns an empty salesman value into a
            // null SalesMan filter.
            rcb_salesman.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = null });
            foreach (var item in salesman)
            {
                rcb_salesman.Items.Add(new ComboBoxItem() { Text = item.Name, Value = item.UserId });
            }
            rcb_salesman.SelectedIndex = 0;

            //单位分类
            var sc = new YUSubjectionClassify();
            // Only classifications whose subject type is the DWLX constant are requested.
            sc.SubjectType = Constants.DWLX;
            var classifys = ServiceConnect.UserConnect.SearchYUSubjectionClassifyList(sc, false);
            foreach (var item in classifys)
            {
                rcb_classify.Items.Add(item.Copy());
            }
            // Inserted after the loop so the "全部" entry sits at index 0 and is the one selected on
            // the next line.
            rcb_classify.Items.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            rcb_classify.SelectedIndex = 0;
            Load_Reprot();

        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            // Without both dates the report is not refreshed and the business times keep their
            // previous values.
            if (BeginDate.SelectedValue == null || EndDate.SelectedValue == null)
            {
                return;
            }
            // Each date is looked up in the business-date records, because a business day can
            // start and end at times other than calendar midnight.
            ObservableCollection<THCheckinAnalysisByGuest> BeginBusinessTimes = ServiceConnect.HotelConnect.SearchHCheckinAnalysisByGuest(new THCheckinAnalysisByGuest() { BusinessDate = BeginDate.SelectedValue });
            ObservableCollection<THCheckinAnalysisByGuest> EndBusinessTimes = ServiceConnect.HotelConnect.SearchHCheckinAnalysisByGuest(new THCheckinAnalysisByGuest() { BusinessDate = EndDate.SelectedValue });
            if (BeginBusinessTimes.Count > 0)
            {
                // Uses the first matching record; .Value throws if that record has no start time.
                BeginBusinessTime = BeginBusinessTimes.First().BusinessStartDatetime.Value;
            }
            else
            {
                // When no record exists, the range starts at midnight of the begin date.
                BeginBusinessTime = BeginDate.SelectedValue.Value;
            }
            if (EndBusinessTimes.Count > 0)
            {
                EndBusinessTime = EndBusinessTimes.First().BusinessEndDatetime.Value;
            }
            else
            {
                // Without a record the range ends at midnight after the end date.
                EndBusinessTime = EndDate.SelectedValue.Value.AddDays(1);
            }
            // Data is not passed here; the report pulls it through Crp_OnLoadData, dataset by
            // dataset.
            crp.DisplayReport(ReportViewer, "Reports\\AR\\CheckinAnalysisByUnitRpt.rdlx", hotelName, (List<string>)null);
        }
        /// <summary>
        /// 加载报表数据
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private Object Crp_OnLoadData(ReportDataSet rds)
        {
            // The report names its datasets in the rdlx file: DataSet1 receives the analysis rows
            // and DataSet2 the date range; any other request gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private Object load_data()
        {
            // Invoke runs the control reads on the control's dispatcher thread and blocks until
            // they finish, so the fields below are set before the query is built.
            this.Dispatcher.Invoke(new Action(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
                saler = Convert.ToString((rcb_salesman.SelectedValue as ComboBoxItem).Value);
                name = rtb_unitname.Text;
                classifycode = (rcb_classify.SelectedItem as YUSubjectionClassify).TypeCode;
            }));
            // A blank or whitespace salesman value becomes a null filter in the request below, so
            // it matches all salesmen.
            saler = saler.Trim();
            ReportInPutPar par = new ReportInPutPar()
            {
                StartTime = beginDate,
                EndTime = endDate,
                SalesMan = saler.Length > 0 ? saler : null,
                UnitName = name,
                BeginBusinessTime = BeginBusinessTime,
                EndBusinessTime = EndBusinessTime,
                ClassifyCode = classifycode
            };
            // The service returns one hashtable per unit, and GetHashtableContent maps each one to
            // a row model.
            List<CheckinAnalysisByMemberModel> ldata = GetHashtableContent(ServiceConnect.HotelConnect.SearchAnalysisByUnitRptNew(par));
            List<CheckinAnalysisByMemberModel> lastdata = new List<CheckinAnalysisByMemberModel>();
            // Rows whose ZFS is null are dropped. That includes rows with no ZFS key at all,
            // because the model's ZFS starts out unset.
            foreach (var item in ldata)
            {
                if (item.ZFS != null)
                {
                    lastdata.Add(item);
                }
            }
            return lastdata;

        }
        /// <summary>
        /// Maps each hashtable to a model by matching key names exactly. Unknown keys are ignored,
        /// and missing keys leave the model's defaults. Null Nights, RentRate, Revenues and
        /// AverageFJ become 0, null MemberLevel and Code become an empty string, and a null ZFS
        /// stays null so load_data can filter on it. A non-numeric value under a numeric key throws
        /// from Convert.
        /// </summary>
        public List<CheckinAnalysisByMemberModel> GetHashtableContent(List<Hashtable> dic)
        {
            List<CheckinAnalysisByMemberModel> list = new List<CheckinAnalysisByMemberModel>();
            try
            {
                for (int i = 0; i < dic.Count(); i++)
                {
                    CheckinAnalysisByMemberModel t = new CheckinAnalysisByMemberModel();
                    foreach (DictionaryEntry item in dic[i])
                    {
                        if (item.Key.ToString() == "Nights")
                        {
                            t.Nights = item.Value == null ? 0 : Convert.ToSingle(item.Value);
                        }
                        else if (item.Key.ToString() == "RentRate")
                        {
                            t.RentRate = item.Value == null ? 0 : Convert.ToSingle(item.Value);
                        }
                        else if (item.Key.ToString() == "Revenues")
                        {
                            t.Revenues = item.Value == null ? 0 : Convert.ToDecimal(item.Value);
                        }
                        else if (item.Key.ToString() == "AverageFJ")
                        {
                            t.AverageFJ = item.Value == null ? 0 : Convert.ToDecimal(item.Value);
                        }
                        else if (item.Key.ToString() == "MemberLevel")
                        {
                            t.MemberLevel = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "Code")
                        {
                            t.Code = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "ClassifyName")
                        {
                            t.ClassifyName = Convert.ToString(item.Value);
                        }
                        else if (item.Key.ToString() == "ZFS")
                        {
                            if (item.Value== null)
                            {
                                t.ZFS = null; 
                            }
                            else
                            {
                                // Convert.ToInt32 rounds a fractional value to the nearest
                                // integer, with halves going to the even neighbour, so 2.5 becomes
                                // 2.
                                t.ZFS = Convert.ToInt32(item.Value);
                            }                            
                        }
                        else if (item.Key.ToString() == "SaleMan")
                        {
                            t.SaleMan = Convert.ToString(item.Value);
                        }
                    }
                    list.Add(t);
                }

            }
            catch (Exception)
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// 获取查询凭证
        /// </summary>
        /// <returns></returns>
        private Object GetDateData()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
            }));
            // Returns a single-row list that DataSet2 reads, holding the business-time range
            // computed by Load_Reprot rather than the raw picker dates.
            List<ReportDateModel> rdrdm = new List<ReportDateModel>();
            ReportDateModel rdm = new ReportDateModel();
            rdm.StartTime = BeginBusinessTime;
            rdm.EndTime = EndBusinessTime;
            rdrdm.Add(rdm);
            return rdrdm;
        }

        /// <summary>
        /// 将哈希表转换为入住单关联记录
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public ObservableCollection<TUOrderRela> GetAnalysisByGuestAccounts(Hashtable[] dic)
        {
            // Builds one TUOrderRela per hashtable. The string keys hotel_code, no, rela_code,
            // invoic_state and in_state are assigned only when their value is not null. money and
            // nights go through Convert, which returns 0 for null.
            ObservableCollection<TUOrderRela> t = new ObservableCollection<TUOrderRela>();
            try
            {
                for (int i = 0; i < dic.Count(); i++)
                {
                    TUOrderRela trr = new TUOrderRela();
                    foreach (DictionaryEntry item in dic[i])
                    {
                        if (item.Key.ToString() == "hotel_code")
                        {
                            if (item.Value != null)
                            {
                                trr.Hotelcode = item.Value == null ? "" : item.Value.ToString();
                            }
                        }
                        else if (item.Key.ToString() == "no")
                        {
                            if (item.Value != null)
                            {
                                trr.OrderNo = item.Value == null ? "" : item.Value.ToString();
                            }
                        }
                        else if (item.Key.ToString() == "money")
                        {
                            trr.Ff = Convert.ToDecimal(item.Value);
                        }
                        else if (item.Key.ToString() == "nights")
                        {
                            trr.Nights = Convert.ToSingle(item.Value);
                        }
                        else if (item.Key.ToString() == "rela_code")
                        {
                            if (item.Value != null)
                            {
                                trr.RelaCode = item.Value == null ? "" : item.Value.ToString();
                            }
                        }
                        else if (item.Key.ToString() == "invoic_state")
                        {
                            if (item.Value != null)
                            {
                                trr.InvoicState = item.Value.ToString();
                            }
                        }
                        else if (item.Key.ToString() == "in_state")
                        {
                            if (item.Value != null)
                            {
                                trr.InState = item.Value == null ? "" : item.Value.ToString();
                            }
                        }
                        else if (item.Key.ToString() == "main_mark")
                        {
                            trr.MainMark = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "group_mark")
                        {
                            trr.GroupMark = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "related_order_no")
                        {
                            trr.RelatedOrderNo = item.Value == null ? "" : item.Value.ToString();
                        }
                        else if (item.Key.ToString() == "type_name")
                        {
                            trr.StandardType = item.Value == null ? "" : item.Value.ToString();
                        }


                    }
                    t.Add(trr);
                }

            }
            catch (Exception)
            {
                throw;
            }
            return t;
        }


        /// <summary>
        /// 处理入住单来源逻辑
        /// </summary>
        /// <param name="hcode"></param>
        /// <param name="rptaccounts"></param>
        /// <param name="normallist"></param>
        /// <param name="mainlist"></param>
        public void HandleOrder(string hcode, ObservableCollection<TUOrderRela> rptaccounts, List<TUOrderRela> normallist, List<TUOrderRela> mainlist)
        {
            // Fetches all current orders, history orders and teams of the hotel up front, so the
            // loops below match against these lists in memory.
            List<TUOrder> OrderList = ServiceConnect.UserConnect.LS_SearchUOrder(new TUOrder() { Hotelcode = hcode }).ToList();
            List<TUHistoryOrder> HistoryOrder = ServiceConnect.UserConnect.LS_SearchUHistoryOrder(new TUHistoryOrder() { Hotelcode = hcode }).ToList();
            List<TUTeam> Ulteam = ServiceConnect.UserConnect.LS_SearchUTeam(new TUTeam() { Hotelcode = hcode }).ToList();
            // Only accounts whose InvoicState is "2" are later merged into the order lists.
            List<TUOrderRela> nomalaccount = rptaccounts.Where(x => x.InvoicState == "2").ToList();
            foreach (var item in normallist)
            {
                // InState "3" takes the source from current orders matched by OrderNo, and "4"
                // from history orders matched by CheckInno; other states keep their GuestSource.
                if (item.InState == "3")
                {
                    var torder = OrderList.Where(x => x.OrderNo == item.OrderNo).FirstOrDefault();
                    if (torder != null)
                        item.GuestSource = torder.MarketType;
                }
                else if (item.InState == "4")
                {
                    var thistoryorder = HistoryOrder.Where(x => x.CheckInno == item.OrderNo).FirstOrDefault();
                    if (thistoryorder != null)
                        item.GuestSource = thistoryorder.MarketType;
                }
            }
            foreach (var item in mainlist)
            {
                // Entries in mainlist take their source from the team with the same RelaCode, if
                // one exists.
                var tteam = Ulteam.Where(x => x.RelaCode == item.RelaCode).FirstOrDefault();
                if (tteam != null)
                    item.GuestSource = tteam.MarketType;
            }
            // Accounts with MainMark other than "1" are merged into normallist, and those with "1"
            // into mainlist, matching RelatedOrderNo against OrderNo.
            List<TUOrderRela> mainrooms = nomalaccount.Where(x => x.MainMark != "1").ToList();
            List<TUOrderRela> subrooms = nomalaccount.Where(x => x.MainMark == "1").ToList();
            foreach (var item in mainrooms)
            {
                var trvOrder = normallist.Where(x => x.OrderNo == item.RelatedOrderNo).FirstOrDefault();
                // Remove returns false when no order matched (trvOrder is null), so unmatched
                // accounts are skipped. A matched order is removed and re-added at the end with
                // the sums: for example, Nights 3 and Ff 500 plus an account with Nights 2 and Ff
                // 300 give 5 and 800.
                if (normallist.Remove(trvOrder))
                {
                    trvOrder.Nights = trvOrder.Nights + item.Nights;
                    trvOrder.Ff = trvOrder.Ff + item.Ff;
                    normallist.Add(trvOrder);
                }
            }
            foreach (var item in subrooms)
            {
                var trvdOrder = mainlist.Where(x => x.OrderNo == item.RelatedOrderNo).FirstOrDefault();
                // Same merge as above, but for accounts marked "1" against mainlist; unmatched
                // accounts are skipped.
                if (mainlist.Remove(trvdOrder))
                {
                    trvdOrder.Nights = trvdOrder.Nights + item.Nights;
                    trvdOrder.Ff = trvdOrder.Ff + item.Ff;

                    mainlist.Add(trvdOrder);
                }
            }


        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the report currently shown by crp under the given title.
            crp.ExprtOut("单位入住分析表", 0);
        }
        /// <summary>
        /// 超链接
        /// </summary>
        /// <param name="hyperLink"></param>
        /// <returns></returns>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            // Splits text such as "ChildrenReportName=X&UnitCode=Y" into a table of pairs. A pair
            // without '=' throws IndexOutOfRangeException, and a repeated key throws
            // ArgumentException from Hashtable.Add. Anything after a second '=' inside a pair is
            // dropped.
            Hashtable hashs = new Hashtable();
            foreach (string item in hyperLink.Split('&'))
            {
                string[] keyValue = item.Split('=');
                hashs.Add(keyValue[0], keyValue[1]);
            }
            return hashs;
        }
        /// <summary>
        /// 得到子报表的数据集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            // Answers every data-source request of the child document with the same list, whatever
            // data source it asks for.
            args.Data = SearchAnalysisByMemberChildRpt();
        }
        /// <summary>
        /// 得到子报表详细数据
        /// </summary>
        /// <returns></returns>
        public List<CommChildReport> SearchAnalysisByMemberChildRpt()
        {
            // Uses the business times from the last Load_Reprot and the UnitCode stored by the
            // last hyperlink click.
            return ServiceConnect.HotelConnect.SearchAnalysisByUnitChildRpt(new ReportInPutPar() { StartTime = BeginBusinessTime, EndTime = EndBusinessTime, UnitCode = UnitCode }).ToList();
        }
        /// <summary>
        /// 打开子报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            // The link text is a query-string list of key=value pairs; an empty link is ignored.
            string tbl = e.HyperLink.ToString(); //此链接提供式信息
            if (string.IsNullOrEmpty(tbl))
                return;
            if (!string.IsNullOrEmpty(tbl))
            {
                var hashtable = HyperLinkToDictionary(tbl);
                string reportname = hashtable["ChildrenReportName"].ToString();
                // The child report file is located under Reports\AR in the application base
                // directory, by the name given in the link.
                string reportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + reportname + ".rdlx";

                // Stored before the child document is created, so getDataSource queries the
                // clicked unit.
                UnitCode = hashtable["UnitCode"].ToString();

                PageDocument doc = new PageDocument(new PageReport(new FileInfo(reportPath)));
                doc.LocateDataSource += getDataSource;

                // Marks the click as handled here so the viewer does not process the link itself.
                e.Handled = true;
                // Shown as a modal dialog owned by the main window; ShowDialog blocks until the
                // child report window is closed.
                Window window = new ALMERO.Common.Report.ChildrenRpt(doc, 1.2f);
                window.Owner = System.Windows.Application.Current.MainWindow;
                window.ShowDialog();
            }
        }
    }
}
