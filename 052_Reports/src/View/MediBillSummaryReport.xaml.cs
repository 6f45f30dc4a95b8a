/*
 * Shows a bill summary report per intermediary for the configured report hotel. The form fills the
 * shared PAR query object with the date range, salesman, creator and name filter. When the viewer
 * requests data, crp_OnLoadData returns either the UnitBillSummary rows from the hotel service or
 * a one-row header. While show_nocheck is set, only rows whose NotCheckOut is above zero are kept.
 * Filter changes take effect only when the query button or the checkbox redraws the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using Common;
using Telerik.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// MediBillSummaryReport.xaml 的交互逻辑
    /// </summary>
    public partial class MediBillSummaryReport : UserControl
    {
        #region 变量
        CommReport crp = new CommReport();              //报表展示模块
        private string reportPath = "Reports\\AR\\MediBillSummaryReport.rdlx";
        private string hotelName = string.Empty;           //酒店名称
        /// <summary>
        /// The default range runs from midnight on the first of the current month to 23:59:59
        /// today.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
        /// <summary>
        /// This starts as true, so the first display already hides rows whose NotCheckOut is zero
        /// or less.
        /// </summary>
        private bool show_nocheck = true;
        #endregion
        public MediBillSummaryReport()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            // First() throws if the service finds no hotel for the report hotel code, so the
            // control cannot be built without one.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            //设置业务员列表
            var tusers = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { HotelCode = User.GetHotel().HotelCode });//过滤有效的业务员
            // Only users flagged Salesman == 1 are listed. The 全部 entry, which has a null Value,
            // sits at index 0 and is the initial selection.
            var users = tusers.Where(p => p.Salesman == 1);
            rcb_salesman.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = null });
            foreach (var user in users)
            {
                rcb_salesman.Items.Add(new ComboBoxItem { Text = user.Name, Value = user.UserId });
            }
            rcb_salesman.SelectedIndex = 0;
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                //报表数据
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                //报表日新期
                return GetDateData();
            }
            return null;
        }

        private object load_data()
        {
            UnitBillSummary[] model = ServiceConnect.HotelConnect.SelectMediBillSummary(PAR);
            // The filtering runs on the rows the service returned, and an empty result is passed
            // through unchanged.
            if (show_nocheck && model.Any())
            {
                model = model.Where(x => x.NotCheckOut > 0).ToArray();
            }
            return model;
        }

        /// <summary>
        /// Returns a one-item list for the report header. StartTime and EndTime are read with
        /// .Value, so both must be set.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> RDMS = new List<ReportDateModel>();
            ReportDateModel RDM = new ReportDateModel();
            RDM.StartTime = PAR.StartTime.Value;
            RDM.EndTime = PAR.EndTime.Value;
            RDM.HotelName = hotelName;
            RDMS.Add(RDM);
            return RDMS;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("中介挂账汇总表", 0);
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end date is stretched to 23:59:59 of the chosen day, so records made during that
            // day fall inside the range.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RadComboBox rcb = sender as RadComboBox;
            ComboBoxItem cbi = rcb.SelectedItem as ComboBoxItem;
            // A null Value marks the 全部 entry and clears the creator filter. Any other item sends
            // its user id as text.
            if (cbi.Value != null)
                PAR.Creater = cbi.Value.ToString();
            else
                PAR.Creater = null;
        }
        private void RadWatermarkTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This is copied on every keystroke but is only used when the report next loads its
            // data.
            PAR.MediName = UnitName.Text;
        }

        private void tb_salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem cbi = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            // 全部 is detected by the selected item's text, not by its null value. Any other
            // selection calls cbi.Value.ToString(), so that item needs a non-null Value.
            if (cbi.Text.Equals("全部"))
            {
                PAR.SalesMan = null;
            }
            else
                PAR.SalesMan = cbi.Value.ToString();

        }

        private void show_notcheck(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb == null) return;
            // IsChecked is nullable, so comparing it with true treats an unset state as unchecked.
            // The report is redrawn at once so the change shows.
            show_nocheck = cb.IsChecked == true;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }
    }
}
