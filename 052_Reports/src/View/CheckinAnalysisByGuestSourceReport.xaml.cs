/*
 * Shows guest check-in analysis by guest source for one business date. The constructor hooks
 * Crp_OnLoadData, then Init sets the picker to yesterday, looks up the hotel name for the report
 * hotel code and displays the layout. When the report asks for DataSource1/DataSet1, load_data
 * reads the picker on the UI thread and fetches that day's rows from the hotel service. The query
 * button redisplays, and export uses the same CommReport.
 */
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using System;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using Reports.ReportModels;

namespace Reports.View
{
    /// <summary>
    /// 客人入住分析报表(按客源)
    /// </summary>
    public partial class CheckinAnalysisByGuestSourceReport : UserControl
    {

        CommReport crp = new CommReport();
        string hotelName = string.Empty;
        /// <summary>
        /// 构造函数实例化
        /// </summary>
        public CheckinAnalysisByGuestSourceReport()
        {
            InitializeComponent();
            crp.OnLoadData += Crp_OnLoadData;
            // Init runs after the handler is attached, so the first display already has its data
            // callback.
            this.Init();
        }

        /// <summary>
        /// 加载报表
        /// </summary>
        public void Load_Report()
        {
            crp.DisplayReport(ReportViewer, "Reports\\AR\\CheckinAnalysisByGuestSource.rdlx", hotelName);
        }

        /// <summary>
        /// 页面加载时使用
        /// </summary>
        public void Init()
        {
            this.Date.SelectedValue = DateTime.Now.Date.AddDays(-1);
            // First() throws InvalidOperationException if the service returns no hotel for the
            // report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            this.Load_Report();
        }

        /// <summary>
        /// 获取报表数据
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            // Any dataset other than DataSource1/DataSet1 gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns>分析数据集</returns>
        private object load_data()
        {
            DateTime queryDate = DateTime.Now.Date.AddDays(-1);

            // Dispatcher.Invoke runs the lambda on the control's thread and waits, so queryDate is
            // set before the query below.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // A cleared picker is reset to yesterday, so reading Value below never hits an
                // empty nullable.
                if (!this.Date.SelectedValue.HasValue)
                {
                    this.Date.SelectedValue = DateTime.Now.Date.AddDays(-1);
                }
                queryDate = this.Date.SelectedValue.Value;
            }));

            // Rows are filtered only by business date and report hotel code, then returned as the
            // dataset.
            var list = ServiceConnect.HotelConnect.SearchHCheckinAnalysisByGuest(new THCheckinAnalysisByGuest { BusinessDate = queryDate, HotelCode = Common.CommonEnums.ReportHotelCode });

            return list;
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Load_Report();

        }

        /// <summary>
        /// 导出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            crp.ExprtOut("客人入住分析(按客源)");
        }


    }
}
