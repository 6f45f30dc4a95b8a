/*
 * Shows a check-in analysis by room type for one chosen business date. Load_Reprot resolves a
 * hotel name and renders the report. The renderer then calls OnLocateDataSource, which reads the
 * picked date and queries the room-type analysis for the report hotel code.
 */
namespace Reports.View
{
    using ALMERO.Common.Report;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    public partial class CheckinAnalysisByRoomtypeReport : UserControl
    {
        CommReport crp = new CommReport();
        string reportPath = @"Reports\AR\CheckinAnalysisByRoomtypeRpt.rdlx";

        public CheckinAnalysisByRoomtypeReport()
        {
            InitializeComponent();
            SelectDates.SelectedDate = DateTime.Now.AddDays(-1);
            // Subscribed before the first render so that data can load.
            crp.OnLoadData += new LoadDataDelegate(this.OnLocateDataSource);
            Load_Reprot();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            string hotelName = string.Empty;
            string hotelCode = Common.User.GetHotel().HotelCode;
            if (string.IsNullOrWhiteSpace(hotelCode))
            {
                hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotelList(new MELREVIO.Server.Models.Hotel.THHotel { HotelCode = hotelCode }).FirstOrDefault().Name;
            }
            else
            {
                // The shown name comes from the current user's hotel record.
                hotelName = Common.User.GetHotel().Name;
            }
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Every data set request receives the same list, whatever its name.
            return load_data();
        }

        private object load_data()
        {
            //获取视图对应参数
            DateTime selectedDateValue = DateTime.Now.AddDays(-1).Date;
            // Reads the picker through its dispatcher; with no date selected, the query falls back
            // to yesterday at midnight.
            SelectDates.Dispatcher.Invoke(() =>
            {
                if (SelectDates.SelectedDate.HasValue)
                {
                    selectedDateValue = SelectDates.SelectedDate.Value;
                }
            });
            //返回ReportDataSet对应数据
            return MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHCheckinAnalysisByRoomtype(new MELREVIO.Server.Models.Hotel.THCheckinAnalysisByRoomtype { BusinessDate = selectedDateValue,HotelCode= Common.CommonEnums.ReportHotelCode }).ToList();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("入住分析表(按房型)", 0);
        }
    }
}
