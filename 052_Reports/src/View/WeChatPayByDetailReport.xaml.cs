/*
 * Shows detailed payment rows from SelectWeChatPayDetailReport over a date range, optionally
 * narrowed to a pay number and to a hotel picked in a dialog. init() copies the picker values into
 * PAR, captures the pay number, refreshes hotelName and displays the report; both the constructor
 * and the query button call it. The handler on crp's OnLoadData serves DataSet1 by reading
 * controls through the dispatcher, querying the service and negating refund amounts. It serves
 * DataSet2 with a header row of PAR's dates. The hotel code is kept in hotelCode, which
 * SelectHotel_Click sets and load_data clears when the hotel box is empty.
 */
using ALMERO.Common.Report;
using Common;
using Common.CommonView;
using Common.CommonViewModel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using Reports.ReportCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Reports.View
{
    /// <summary>
    /// WeChatPayByDetailReport.xaml 的交互逻辑
    /// </summary>
    public partial class WeChatPayByDetailReport : UserControl
    {
        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\WeChatPayByDetailRpt.rdlx";
        string hotelName = string.Empty;
        string hotelCode = string.Empty;

        /// <summary>
        /// Both times are set inside load_data from the pickers and then passed to the detail
        /// query.
        /// </summary>
        DateTime? begintime;
        DateTime? endtime;
        /// <summary>
        /// The pay number is captured in init(), so a number typed after the last query is used
        /// only by the next one.
        /// </summary>
        string payNos;

        ReportInPutPar PAR = new ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
        };
        /// <summary>
        /// The pickers are seeded with the month-to-date default (first of the month to today
        /// 23:59:59) before init() reads them back through SelectedValue.
        /// </summary>
        public WeChatPayByDetailReport()
        {
            InitializeComponent();
            crp.OnLoadData += crp_OnLoadData;
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            init();
        }

         /// <summary>
        /// 导出报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("微订房支付统计明细表", 0);
        }

         /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            init();
        }

        private void init()
        {
            // SelectedValue can be null; GetDateData then shows the default date for it.
            PAR.StartTime = BeginDate.SelectedValue;
            PAR.EndTime = EndDate.SelectedValue;
            payNos = PayNo.Text;
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel
            {
                HotelCode = CommonEnums.ReportHotelCode
            }).First().Name;
            if (!string.IsNullOrEmpty(TxtName.Text))
            {
                hotelName = TxtName.Text;
            }
            // The title argument is TxtName.Text itself, which is an empty string until a hotel
            // has been picked.
            crp.DisplayReport(ReportViewer, reportPath, TxtName.Text);
        }

        /// <summary>
        /// Only DataSource1 with DataSet1 or DataSet2 gets data; every other name gets null.
        /// </summary>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // 需要 按数据源 和 数据集 分别读取数据
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }
        private object load_data()
        {
            // Dispatcher.Invoke runs the block on the control's thread and waits for it to finish,
            // so hotelCode, begintime and endtime are set before the query below reads them.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // If the hotel box is empty, any code left over from an earlier pick is cleared and
                // every hotel is queried; the shared report hotel code is then left as it is.
                if (string.IsNullOrWhiteSpace(TxtName.Text))
                {
                    hotelCode = string.Empty;
                }
                else
                {
                    // Writing the shared static also changes the code that later init() hotel
                    // lookups use, and the code that other report controls such as
                    // SettledAfterLeaveReport read in their constructors.
                    CommonEnums.ReportHotelCode = hotelCode;
                }
                begintime = BeginDate.SelectedValue;
                endtime = EndDate.SelectedValue;
            }));
            // The dates come from the pickers at load time, while PayNo comes from payNos as
            // captured in the last init().
            var wePayAccountDetail = ServiceConnect.HotelConnect.SelectWeChatPayDetailReport(new WeChatPayDetailRpt
            {
                BeginTime = begintime,
                EndTime=endtime,
                PayNo=payNos,
                HotelCode = hotelCode,
            });
            // Rows are copied one by one into a new collection so that refund rows can be adjusted
            // on the way.
            GrapeCity.Viewer.Common.ObservableCollection<WeChatPayDetailRpt> items = new GrapeCity.Viewer.Common.ObservableCollection<WeChatPayDetailRpt>();
            foreach(var item in wePayAccountDetail)
            {
                // Refund rows have their PayMoney negated, e.g. a refund of 50 becomes -50, so
                // adding PayMoney across all rows subtracts refunds.
                if (item.PayMethod == "微信退款")
                {
                   item.PayMoney=-item.PayMoney;
                }
                items.Add(item);
            }
            return items;
        }
        private object GetDateData()
        {
            List<ReportDateModel> PARs = new List<ReportDateModel>();
            ReportDateModel date = new ReportDateModel();
            // GetValueOrDefault turns a null picker value into DateTime.MinValue instead of
            // throwing.
            date.StartTime = PAR.StartTime.GetValueOrDefault();
            date.EndTime = PAR.EndTime.GetValueOrDefault();
            PARs.Add(date);
            return PARs;
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes. The code and name are kept only when its
        /// DataContext is a SelectHotelVm whose SelectHotel has a non-null HotelCode; otherwise the
        /// previous pick stays.
        /// </summary>
        private void SelectHotel_Click(object sender, RoutedEventArgs e)
        {
            var sm = new SelectHotel();
            sm.ShowDialog();
            if (sm != null)
            {
                var dataContext = sm.DataContext as SelectHotelVm;
                if (dataContext != null && dataContext.SelectHotel.HotelCode != null)
                {
                    hotelCode = dataContext.SelectHotel.HotelCode;
                    TxtName.Text = dataContext.SelectHotel.Name;
                }
            }
        }
    }
}
