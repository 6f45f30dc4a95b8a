/*
 * Shows a room-cleaning detail report. The constructor fills the filter drop-downs, looks up the
 * hotel name and asks CommReport to render the .rdlx layout, which then calls OnLocateDataSource
 * once for each data set the layout needs. That callback reads the date range and the cleaner text
 * from the controls. It returns state-change log rows for DataSet1 and a single header row of
 * dates and hotel name for DataSet2. The room type and continued-stay filters are held in fields
 * that only the Query button sets, so the first render uses their empty starting values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using GrapeCity.ActiveReports;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Common;
using ALMERO.Common.Report;
using Common.Utils;
using MELREVIO.Server.Models.Room;
using Reports.ReportModels;

namespace Reports.View
{
    /// <summary>
    /// RoomCleanDetailReport.xaml 的交互逻辑
    /// </summary>
    public partial class RoomCleanDetailReport : UserControl
    {
        private CommReport crp = new CommReport();

        private string reportPath = "Reports\\AR\\RoomCleanDetailRpt.rdlx";

        private DateTime _bd = new DateTime();
        private DateTime _ed = new DateTime();
        private string hotelName = string.Empty;
        private string cleanPeason;
        private string selecttype = string.Empty;
        private string selectlive = string.Empty;

        public RoomCleanDetailReport()
        {
            InitializeComponent();
            this.BeginDate.SelectedValue = DateTime.Now.Date;
            this.EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);

            // First() throws if the lookup for the report hotel code returns nothing, so the view
            // cannot be built without that hotel record.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel
            {
                HotelCode = CommonEnums.ReportHotelCode
            }).First().Name;

            // The handler is attached before the first DisplayReport call so that the initial
            // render can already fetch its data.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // Fills the drop-downs; the first render does not read them, because selecttype and
            // selectlive change only in RadButton_Click.
            Load();
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        public void Load()
        {
            TRRoomType[] listRoomType = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType
            {
                HotelCode = CommonEnums.ReportHotelCode
            });



            // The leading entry has no Value, so choosing it sends null to the service for that
            // filter.
            List<ListItemTV> lf = new List<ListItemTV>();
            lf.Add(new ListItemTV
            {
                Text = "全部"
            });

            foreach (TRRoomType t in listRoomType)
            {
                ListItemTV tv = new ListItemTV
                {
                    Text = t.RoomTypeTitle,
                    Value = t.RoomTypeCode,
                };
                lf.Add(tv);
            }
            this.roomType.ItemsSource = lf;
            this.roomType.SelectedIndex = 0;

            List<ListItemTV> lv = new List<ListItemTV>();
            lv.Add(new ListItemTV { Text = "全部" });
            // The "0" and "1" values are passed as the IsContinueLive filter.
            lv.Add(new ListItemTV
            {
                Text = "否",
                Value = "0"
            });
            lv.Add(new ListItemTV
            {
                Text = "是",
                Value = "1"
            });
            roomLive.ItemsSource = lv;
            roomLive.SelectedIndex = 0;

        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // These defaults matter only when either picker is empty; they are then written back
            // into the pickers, so the header shows the range that was actually queried.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);
            // Dispatcher.Invoke runs the control reads on the UI thread and waits for them, so
            // _bd, _ed and cleanPeason are set before the data set branch below reads them.
            Dispatcher.Invoke(new Action(() =>
            {
                if (this.BeginDate.SelectedValue == null || this.EndDate.SelectedValue == null)
                {
                    this.BeginDate.SelectedValue = _bd;
                    this.EndDate.SelectedValue = _ed;
                }

                _bd = Convert.ToDateTime(this.BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(this.EndDate.SelectedValue);
                cleanPeason = Cleaner.Text.Trim();
            }));


            // The names must match the data source and data set names in the .rdlx layout; any
            // other pair gets null.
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

        private object load_data()
        {
            // The query filters on the four state codes shown, the change-time range, the trimmed
            // cleaner text and the two drop-down values, passes null for paging and returns only
            // the result's List.
            return ServiceConnect.RoomConnect.SearchRRoomStateLogPage(new TRRoomStateLog
            {
                ChangeTimeBegin = _bd,
                ChangeTimeEnd = _ed,
                NewState = "VC",
                NewState2 = "OC",
                OldState1 = "OD",
                OldState2 = "VD",
                CleanPerson = cleanPeason,
                HotelCode = Common.CommonEnums.ReportHotelCode,
                RoomType = selecttype,
                IsContinueLive = selectlive
            }, null).List;

        }
        private object GetDateData()
        {
            // A one-element list makes a one-row data set that feeds the report's header fields.
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = _bd;
            model.EndTime = _ed;
            model.HotelName = hotelName;
            list.Add(model);

            return list;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Copies the current choices into the fields that load_data reads, then re-renders,
            // which runs OnLocateDataSource again.
            selecttype = (string)(roomType.SelectedItem as ListItemTV).Value;
            selectlive = (string)(roomLive.SelectedItem as ListItemTV).Value;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("房扫业绩明细表");
        }

    }
}
