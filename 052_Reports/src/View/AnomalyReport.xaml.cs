/*
 * Shows an anomaly report in a user control, fed by a CommReport whose OnLoadData callback pulls
 * rows on demand. The constructor hooks that callback before calling Load. Load then fills the
 * hotel name, the type list with a leading catch-all entry and today's date range before the first
 * render. When the report asks for data, load_data reads the type and date pickers through their
 * dispatchers, queries the room service and maps each record to a report model, while GetDateData
 * supplies a one-row date header. Refresh, export and column editing all reuse the same CommReport
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Reports.ReportModels;
using System.Collections.ObjectModel;
using Common;

namespace Reports.View
{
    /// <summary>
    /// AnomalyReport.xaml 的交互逻辑
    /// </summary>
    public partial class AnomalyReport : UserControl
    {
        /// <summary>
        /// Shared by rendering, export and the column dialog, so all three act on the same report
        /// state.
        /// </summary>
        CommReport crp;

        /// <summary>
        /// Filled in Load and also read by AnomalyTypeCode2Name to turn codes into names, so it
        /// must be loaded before any report data is converted.
        /// </summary>
        public ObservableCollection<THSysConstant> AnomalyTypeList { get; set; } // 异动类型列表

        string hotelName;
        public AnomalyReport()
        {
            crp = new CommReport();
            hotelName = String.Empty;
            _condition_begin_time = DateTime.Now.Date;
            // Last second of today: for a date D, D 00:00 plus one day minus one second gives D
            // 23:59:59.
            _condition_end_time = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            InitializeComponent();
            // Subscribed before Load so the report rendered at the end of Load can already request
            // its data sets.
            crp.OnLoadData += Crp_OnLoadData;
            Load();
        }
        public void Load()
        {

            // Takes the first hotel matching the report hotel code; an empty result makes First
            // throw.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;

            AnomalyTypeList = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Type = "YD", HotelCode = CommonEnums.ReportHotelCode });
            // The catch-all entry with code ALL sits at index 0, which SelectedIndex = 0 picks by
            // default; load_data turns that code into null.
            AnomalyTypeList.Insert(0, new THSysConstant() { Name = "全部", Code = "ALL" });
            AnomalyType.ItemsSource = AnomalyTypeList;
            AnomalyType.SelectedIndex = 0;


            BeginDate.SelectedValue = DateTime.Now.Date;
            EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            Load_Report();
        }

        private void Load_Report()
        {
            try
            {
                // Renders the report definition into ReportViewer with the hotel name; rows arrive
                // through the OnLoadData handler.
                crp.DisplayReport(ReportViewer, "Reports\\AR\\AnomalyRpt.rdlx", hotelName, null);
            }
            catch (Exception)
            {
                throw;
            }
        }
        List<AnomalyReportModel> AnomalyConverter(List<MELREVIO.Server.Models.Room.TRAnomaly> res)
        {
            List<AnomalyReportModel> temp = new List<AnomalyReportModel>();
            foreach (var item in res)
            {
                AnomalyReportModel data = new AnomalyReportModel();
                data.RoomNo = item.RoomNo;
                data.Time = item.CreateTime.Value;
                data.AnomalyType = AnomalyTypeCode2Name(item.AnomalyTypeCode);
                data.OldRoomNo = item.OldRoom;
                data.NewRoomNo = item.NewRoom;
                data.OldRoomProtocol = item.OldPricePlan;
                data.NewRoomProtocol = item.NewPricePlan;
                data.OldPrice = item.OldPrice;
                data.NewPrice = item.NewPrice;
                data.Employee = item.Employee;
                data.Remark = item.Remark;
                data.HotelName = hotelName;

                // For these four type codes both prices are emptied after being copied, so the
                // report shows no price change for them.
                if (item.AnomalyTypeCode == "YD-XZ" || item.AnomalyTypeCode == "YD-LXF" || item.AnomalyTypeCode == "YD_QXJF" || item.AnomalyTypeCode == "YD-KR")
                {
                    data.OldPrice = "";
                    data.NewPrice = "";
                }
                temp.Add(data);
            }
            return temp;
        }

        private string AnomalyTypeCode2Name(string p)
        {
            // Both the list codes and p are trimmed before comparing. A code missing from the list
            // is shown as the raw code.
            string code = p == null ? null : p.Trim();
            var type = AnomalyTypeList.FirstOrDefault(x => x.Code.Trim().ToString() == code);
            return type == null ? p : type.Name;
        }

        /// <summary>
        /// Overwritten from the pickers on each data request, so the constructor values serve only
        /// as defaults.
        /// </summary>
        DateTime? _condition_begin_time;
        DateTime? _condition_end_time;

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Report();
        }

        /// <summary>
        /// Routes each requested data set: DataSet1 gets the anomaly rows, DataSet2 the date range,
        /// and any other data set gets null.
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
            else return null;
        }

        private object load_data()
        {
            string anomalyTypeCode = "ALL";
            // Invoke runs the read on the control's thread and waits, so the code is set before it
            // is tested below.
            AnomalyType.Dispatcher.Invoke(new Action(() =>
            {
                anomalyTypeCode = (AnomalyType.SelectedItem as THSysConstant).Code;
            }));

            if (anomalyTypeCode == "ALL")
            {
                anomalyTypeCode = null;
            }


            BeginDate.Dispatcher.Invoke(new Action(() =>
            {
                _condition_begin_time = BeginDate.SelectedValue;
            }));
            EndDate.Dispatcher.Invoke(new Action(() =>
            {
                _condition_end_time = EndDate.SelectedValue;
            }));

            // The query carries the type code (null for all types), the picker range and the
            // report hotel code.
            var data = ServiceConnect.RoomConnect.SearchRAnomaly(new MELREVIO.Server.Models.Room.TRAnomaly()
            {
                AnomalyTypeCode = anomalyTypeCode,
                ConditionBeginTime = _condition_begin_time,
                ConditionEndTime = _condition_end_time,
                HotelCode = CommonEnums.ReportHotelCode,
            }).ToList();

            return AnomalyConverter(data);
        }
        object GetDateData()
        {

            this.Dispatcher.Invoke(new Action(() =>
            {
                _condition_begin_time = BeginDate.SelectedValue;
                _condition_end_time = EndDate.SelectedValue;
            }));

            List<ReportDateModel> res = new List<ReportDateModel>();
            ReportDateModel data = new ReportDateModel();
            // Value requires both pickers to hold a date; the single row gives the report its
            // header range.
            data.StartTime = _condition_begin_time.Value;
            data.EndTime = _condition_end_time.Value;
            res.Add(data);
            return res;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports whatever crp last rendered, passing the report title.
            crp.ExprtOut("异动报表");
        }

        private void Show_Button_Click(object sender, RoutedEventArgs e)
        {
            ReportColumnView report = new ReportColumnView(crp);
            report.Owner = Application.Current.MainWindow;
            report.ShowDialog();
            // Reloads only when the column dialog reports success, so cancelling keeps the current
            // rendering.
            if (report.IsSuccess)
            {
                Load_Report();
            }
        }


    }
}
