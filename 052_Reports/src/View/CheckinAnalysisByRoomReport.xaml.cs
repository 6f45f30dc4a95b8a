/*
 * Shows a check-in analysis per room for the report hotel in a report viewer, and exports it. The
 * constructor hooks crp's data callback and then calls Init, which fills the date pickers, the
 * hotel name and the room-type list before the first render. Each render first stores the date
 * range and room number in fields. The callback then hands those fields and the room type to the
 * hotel service and sorts the rows it gets back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;

using MELREVIO.Client.Services;

using ALMERO.Common.Report;

using Model.Reports;

using Common.Utils;
namespace Reports.View
{
    /// <summary>
    /// CheckinAnalysisByRoomReport.xaml 的交互逻辑
    /// </summary>
    public partial class CheckinAnalysisByRoomReport : UserControl
    {
        private CommReport crp = new CommReport();
        public CheckinAnalysisByRoomReport()
        {
            InitializeComponent();
            // The handler must be attached before Init runs, because Init renders the report and
            // the report pulls its rows through this callback.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            Init();
        }

        /// <summary>
        /// Returns rows only for the DataSource1/DataSet1 pair; any other data set the report asks
        /// for gets null.
        /// </summary>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else
            {
                return null;
            }
        }


        private object load_data()
        {
            // Every filter comes from fields that LoadRoprt or the query button set. A null room
            // number or room type is passed as is, meaning no filter on it.
            var rooms = ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByRoom(new THCheckinAnalysisByRoom { HotelCode = Common.CommonEnums.ReportHotelCode, Begintime = startTime, Endtime = endTime, RoomNo = roomNo, RoomTypeCode = roomType });
            // Groups rows by room type title in alphabetical order, with the highest Num first
            // within each type.
            return rooms.OrderBy(x => x.RoomTypeTitle).ThenByDescending(y => y.Num);
        }

        string hotelName = string.Empty;
        public void Init()
        {
            BeginDate.SelectedDate = System.DateTime.Now.AddDays(-1);
            EndDate.SelectedDate = System.DateTime.Now;
            // First() throws if the search returns no hotel for the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;


            var roomTypes = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { HotelCode = Common.CommonEnums.ReportHotelCode });
            List<ListItemTV> list = new List<ListItemTV>();
            // This leading entry carries a null value, so choosing it sends a null room type and
            // no type filter.
            list.Add(new ListItemTV { Text = "全部", Value = null });
            foreach (var r in roomTypes)
            {
                ListItemTV item = new ListItemTV
                {
                    Text = r.RoomTypeTitle,
                    Value = r.RoomTypeCode
                };
                list.Add(item);
            }
            rcb_roomtype.ItemsSource = list;
            rcb_roomtype.SelectedIndex = 0;

            // roomType is still null here, so the first render covers every room type.
            LoadRoprt();
        }
        private void LoadRoprt()
        {
            List<string> para = new List<string>();
            para.Add(hotelName);
            para.Add(BeginDate.SelectedDate.GetValueOrDefault().ToShortDateString());
            para.Add(EndDate.SelectedDate.GetValueOrDefault().ToShortDateString());

            startTime = BeginDate.SelectedDate.GetValueOrDefault().Date;
            // The end is midnight after the end date, so the whole end day is included: day 5 to
            // day 6 queries from midnight of day 5 to midnight of day 7. A picker with no
            // selection falls back to DateTime's default value.
            endTime = EndDate.SelectedDate.GetValueOrDefault().Date.AddDays(1);

            // Text made only of whitespace passes this check and becomes an empty string after
            // Trim, not null.
            if (!string.IsNullOrEmpty(tb_roomno.Text))
            {
                roomNo = tb_roomno.Text.Trim();
            }
            else
            {
                roomNo = null;
            }
            // load_data reads the fields set above, so they are assigned before the report is
            // displayed.
            crp.DisplayReport(ReportViewer, "Reports\\AR\\CheckinAnalysisByRoomRpt.rdlx", null, para);
        }



        DateTime startTime;
        DateTime endTime;
        string roomNo;
        string roomType;
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // The room type is read only when the query button is clicked. The SelectedValue cast
            // assumes the combo box holds ListItemTV items.
            roomType = (string)((ListItemTV)rcb_roomtype.SelectedValue).Value;
            LoadRoprt();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("入住时间段分析表(房间)", 0);
        }
    }
}
