/*
 * Shows the member card consumption summary report for a date range that can be typed into the two
 * pickers or set from a month preset combo. The THUnitAccount par is the query sent for DataSet1,
 * and the month and date handlers update it. DataSet2 is a one-row header whose range is read from
 * the pickers at the moment the data is requested. The report is drawn once in the constructor and
 * again whenever the query button is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using GrapeCity.ActiveReports.Viewer.Wpf;

namespace Reports.View
{
    public partial class MemberConsumeTotal : UserControl
    {
        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\MemberConsumeTotalRpt.rdlx";
        private string hotelName=string.Empty;

        /// <summary>
        /// These hold the header range and are recomputed from the pickers on every data set
        /// request.
        /// </summary>
        DateTime _bd;
        DateTime _ed;
        /// <summary>
        /// Query filter. Its hotel and site codes both come from the logged-in user's hotel, while
        /// the title's hotel name uses CommonEnums.ReportHotelCode.
        /// </summary>
        THUnitAccount par { get; set; }
      
        public MemberConsumeTotal()
        {
            //连接数据源

            par = new THUnitAccount
            {
                HotelCode = Common .User .GetHotel ().HotelCode,
                SiteCode =Common .User .GetHotel ().HotelCode,
                TimeBegin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                TimeEnd = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
            };

            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);

            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            // The first draw happens before monthcb is filled, so it uses the today-only range set
            // above.
            Load_Reprot();

            // Items are added in order: index 0 is 全部 and index N is month N.
            // month_SelectionChanged relies on this when it uses SelectedIndex as the month
            // number.
            monthcb.ItemsSource = setBussnisType();
            monthcb.SelectedValuePath = "Key";
            monthcb.DisplayMemberPath = "Value";
            monthcb.SelectedIndex = 0;
        }
        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        object OnLocateDataSource(ReportDataSet rds)
        {
            _bd = DateTime.Now.Date;
            _ed = (DateTime.Now.Date).AddDays(1).AddSeconds(-1);
            // The picker values are read on the UI thread through Dispatcher.Invoke, which waits
            // for the read to finish. If either picker is empty, both are reset to today.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedValue == null || EndDate.SelectedValue == null)
                {
                    BeginDate.SelectedValue = DateTime.Now.Date;
                    EndDate.SelectedValue = (DateTime.Now.Date.AddDays(1).AddSeconds(-1));
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);

            }));

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();

            return null;
        }

        private object GetDateData()
        {
            List<ReportDateModel> data = new List<ReportDateModel>();
            ReportDateModel DateModel = new ReportDateModel
            {
                StartTime = _bd,
                EndTime = _ed
            };
            data.Add(DateModel);
            return data;
        }
        private object load_data()
        {
            return ServiceConnect.HotelConnect.MemberConsumeTotalModel(par);
          
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员卡消费统计表");
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }


        private Dictionary<string, string> setBussnisType()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("0", "全部");
            dic.Add("1", "1月");
            dic.Add("2", "2月");
            dic.Add("3", "3月");
            dic.Add("4", "4月");
            dic.Add("5", "5月");
            dic.Add("6", "6月");
            dic.Add("7", "7月");
            dic.Add("8", "8月");
            dic.Add("9", "9月");
            dic.Add("10", "10月");
            dic.Add("11", "11月");
            dic.Add("12", "12月");
            return dic;
        }

        private void month_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int mindex = (sender as Telerik.Windows.Controls.RadComboBox).SelectedIndex;
            // Index 0 (全部) leaves the pickers and par unchanged.
            if (mindex != 0)
            {
                // Preset months fall in the current year. Index 3 starts on the first of month 3
                // at 00:00 and ends one second before the first of month 4.
                BeginDate.SelectedValue = new DateTime(DateTime.Now.Year, mindex, 1);
                if (mindex == 12)
                {
                    // Month 13 does not exist, so December ends one second before the first of
                    // January of the next year.
                    EndDate.SelectedValue = new DateTime(DateTime.Now.Year + 1, 1, 1).AddSeconds(-1);
                }
                else
                {
                    EndDate.SelectedValue = new DateTime(DateTime.Now.Year, mindex + 1, 1).AddSeconds(-1);
                }
                par.TimeEnd = EndDate.SelectedValue;
                par.TimeBegin = BeginDate.SelectedValue;
            }

        }
        private void BeginDate_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // Editing a date by hand returns the preset to 全部, which month_SelectionChanged
            // ignores.
            monthcb.SelectedIndex = 0;
            par.TimeBegin = Convert.ToDateTime(BeginDate.DateTimeText);

        }

        private void EndDate_SelectionChanged(object sender, RoutedEventArgs e)
        {
            monthcb.SelectedIndex = 0;
            // The end time becomes 23:59:59 of the picked day.
            par.TimeEnd = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);

        }
    }
}
