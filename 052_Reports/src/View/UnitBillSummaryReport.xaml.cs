/*
 * Builds the unit bill summary report. The constructor fills the classify, source and salesman
 * combo boxes from services, sets the date range to run from the first of the month through the
 * end of today, and shows the report through CommReport. CommReport asks crp_OnLoadData for each
 * data set. The selection handlers only write into the shared PAR object; nothing reloads until
 * the query button is clicked or the not-checked-out box is toggled. When the report does reload,
 * load_data applies two extra filters on the client side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections;
using Reports.ReportCommon;
using Telerik.Windows.Controls;
using MELREVIO.Server.NewModel.Common;
using Common.ViewModel;
using GrapeCity.ActiveReports.Document;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using Common;

namespace Reports.View
{
    /// <summary>
    /// UnitBillSummaryReport.xaml 的交互逻辑
    /// </summary>
    public partial class UnitBillSummaryReport : System.Windows.Controls.UserControl
    {
        #region fileds
        string hotelName = string.Empty;
        /// <summary>
        /// Shared query parameters read by every data load. The start is midnight on the first of
        /// the current month and the end is one second before tomorrow, so on the 15th the range
        /// covers the 1st 00:00:00 to the 15th 23:59:59.
        /// </summary>
        MELREVIO.Server.NewModel.Common.ReportInPutPar PAR = new MELREVIO.Server.NewModel.Common.ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
        };

        CommReport crp = new CommReport();
        string reportPath = "Reports\\AR\\UnitBillSummaryReport.rdlx";
        /// <summary>
        /// Holds the Text of the selected source item; load_data compares it against "客房".
        /// </summary>
        string sourceStr = string.Empty;
        /// <summary>
        /// Starts true, so the first display already keeps only rows whose NotCheckOut is above
        /// zero.
        /// </summary>
        bool show_nocheck = true;
        #endregion

        #region constractors
        public UnitBillSummaryReport()
        {
            InitializeComponent();

            PAR.HotelCode = CommonEnums.ReportHotelCode;
            // Subscribed before the DisplayReport call below, because every data set is supplied
            // through this callback.
            crp.OnLoadData += crp_OnLoadData;
            // First throws if the hotel search returns nothing, so the control cannot be built
            // without a matching hotel.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();

            PAR.HotelCode = CommonEnums.ReportHotelCode;
            PAR.SiteCode = PAR.HotelCode;

            InitClassify();

            InitUnitSource();

            // Salesmen are searched by the logged-in user's hotel, not by ReportHotelCode, and
            // only users with Salesman == 1 are listed.
            var list = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { HotelCode = Common.User.GetHotel().HotelCode });
            var r = from p in list where p.Salesman == 1 select p;
            // The "全部" entry has a null Value, which the salesman handlers turn into no salesman
            // filter.
            rcb_salesman.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = null });
            foreach (var item in r)
            {
                rcb_salesman.Items.Add(new ComboBoxItem() { Text = item.Name, Value = item.UserId });
            }

            rcb_salesman.SelectedIndex = 0;

            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        #region 挂账类型加载
        /// <summary>
        /// 挂账渠道
        /// </summary>
        private void InitClassify()
        {
            rcb_classify.Items.Clear();

            YUSubjectionClassify YU = new YUSubjectionClassify();
            YU.SubjectType = Common.Constants.DWLX;
            IList<YUSubjectionClassify> list = ServiceConnect.UserConnect.SearchYUSubjectionClassifyList(YU, false);
            foreach (var item in list)
            {
                // Adds copies of the service objects rather than the returned instances.
                rcb_classify.Items.Add(item.Copy());
            }
            // Inserted after loading so it sits at index 0; its null TypeCode clears
            // PAR.ClassifyCode when it is selected.
            rcb_classify.Items.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            rcb_classify.SelectedIndex = 0;
        }

        /// <summary>
        /// 来源渠道
        /// </summary>
        private void InitUnitSource()
        {
            AuthorSourceList.Items.Clear();
            var collection = ServiceConnect.HotelConnect.SearchTHAuthorizationThird(new THAuthorizationThird());
            foreach (var item in collection)
            {
                ComboBoxItem temp = new ComboBoxItem() { Text = item.Companyname, Value = item.Code };
                AuthorSourceList.Items.Add(temp);
            }
            // These two fixed entries go above the third-party companies.
            // AuthorSourceList_SelectionChanged sends neither one to the server, and load_data
            // handles "客房" itself.
            AuthorSourceList.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = "全部" });
            AuthorSourceList.Items.Insert(1, new ComboBoxItem() { Text = "客房", Value = "客房" });
            AuthorSourceList.SelectedIndex = 0;
        }
        #endregion
        #endregion

        #region events
        /// <summary>
        /// DataSource1/DataSet1 receives the bill rows; every other data set receives the single
        /// header row from GetDateData.
        /// </summary>
        object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else
            {
                return GetDateData();
            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        /// <summary>
        /// Fetches with PAR, then narrows the result locally. Selecting "客房" keeps only rows whose
        /// UnitSource is "客房". With show_nocheck on, rows with NotCheckOut of 0 are also dropped.
        /// </summary>
        object load_data()
        {
            MELREVIO.Server.NewModel.Hotel.UnitBillSummary[] arr = ServiceConnect.HotelConnect.SelectUnitBillSummary(PAR);
            if (sourceStr == "客房")
            {
                arr = (from x in arr where x.UnitSource == "客房" select x).ToArray();
            }
            // The Any check only skips filtering an array that is already empty.
            if (show_nocheck && arr.Any())
            {
                arr = (from x in arr where x.NotCheckOut > 0m select x).ToArray();
            }
            return arr;
        }

        /// <summary>
        /// One-row list giving the report header its period and hotel name.
        /// </summary>
        object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = PAR.StartTime.Value;
            model.EndTime = PAR.EndTime.Value;
            model.HotelName = hotelName;
            list.Add(model);

            return list;
        }
        #endregion

        #region export
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("单位挂账汇总表");
        }
        #endregion

        #region criteria selection
        private void BeginDate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Snaps to the last second of the chosen day, so picking any day includes all of it.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void salesman_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBoxItem selectedItem = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            if (selectedItem.Value != null)
            {
                PAR.Creater = selectedItem.Value.ToString();
            }
            else
            {
                PAR.Creater = null;
            }

        }

        private void RadWatermarkTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            PAR.UnitName = rtb_unitname.Text;
        }

        private void AuthorSourceList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBoxItem selectedItem = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            // Stores the Text, not the Value, so a third-party entry sends its company name as
            // UnitSource rather than its Code.
            sourceStr = selectedItem.Text;
            if (sourceStr.Equals("全部") || sourceStr.Equals("客房"))
            {
                PAR.UnitSource = null;
            }
            else
            {
                PAR.UnitSource = selectedItem.Text;
            }
        }

        private void tb_salesman_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBoxItem selectedItem = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            // Decides on the item Text. Any item other than "全部" must carry a non-null Value.
            if (selectedItem.Text.Equals("全部"))
            {
                PAR.SalesMan = null;
            }
            else
            {
                PAR.SalesMan = selectedItem.Value.ToString();
            }

        }

        #endregion

        private void rcb_classify_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.ClassifyCode = (rcb_classify.SelectedItem as YUSubjectionClassify).TypeCode;
        }

        /// <summary>
        /// Unlike the other filters, this toggle redisplays the report at once. A sender that is
        /// not a CheckBox is ignored.
        /// </summary>
        private void show_notcheck(object sender, RoutedEventArgs e)
        {
            var ck = sender as System.Windows.Controls.CheckBox;
            if (ck == null) return;
            show_nocheck = ck.IsChecked == true;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }        

    }
}
