/*
 * Hosts a WPF report viewer for the check-in rooms-count report and fills it through a CommReport
 * data callback. The constructor seeds two date pickers, attaches Crp_OnLoadData and shows the
 * report; the query button shows it again and the export button exports it. When the report asks
 * for data, Crp_OnLoadData sends DataSet1 to load_data, which queries rows for the picked range,
 * and sends DataSet2 to GetDateData, which returns that range as one ReportDateModel. Both methods
 * read the pickers through the dispatcher, and GetDateData also writes the picked values back into
 * the beginDate and endDate fields.
 */
using ALMERO.Common.Report;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;

namespace Reports.View
{
    /// <summary>
    /// CheckinAnalysisGetRoomsCountReport.xaml 的交互逻辑
    /// </summary>
    public partial class CheckinAnalysisGetRoomsCountReport : UserControl
    {
        #region 构造函数

        /// <summary>
        /// One CommReport instance handles display, the data callback and export, so the handler
        /// attached in the constructor belongs to this instance.
        /// </summary>
        CommReport crp = new CommReport();
        /// <summary>
        /// The pickers open on a range that starts eight days ago and ends yesterday, so on the
        /// 10th of a month they show the 2nd through the 9th. The empty-picker fallbacks in
        /// GetDateData and load_data end today instead.
        /// </summary>
        DateTime? beginDate = DateTime.Now.Date.AddDays(-8);
        DateTime? endDate = DateTime.Now.Date.AddDays(-1);
        /// <summary>
        /// 构造函数
        /// </summary>
        public CheckinAnalysisGetRoomsCountReport()
        {
            InitializeComponent();
            // The pickers are set before Load_Reprot so that the first display reads this default
            // range.
            EndDate.SelectedDate = endDate;
            BeginDate.SelectedDate = beginDate;
            // The handler is attached before the first DisplayReport call so that the initial
            // display can already request data through it.
            crp.OnLoadData += Crp_OnLoadData;
            Load_Reprot();

        }

        #endregion
        /// <summary>
        /// The query button shows the report again with whatever the pickers hold at that moment.
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }


        /// <summary>
        /// 显示报表
        /// </summary>
        private void Load_Reprot()
        {
            string hotelName = string.Empty;

            // The hotel name worked out here only goes to DisplayReport. The data query in
            // load_data filters on CommonEnums.ReportHotelCode instead.
            string loginhotelcode = Common.User.GetHotel().HotelCode;

            // For a blank code, the name is looked up in the hotel list using that code. Otherwise
            // the logged-in hotel's own name is used.
            if (string.IsNullOrWhiteSpace(loginhotelcode))
            {
                hotelName = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel() { HotelCode = loginhotelcode }).FirstOrDefault().Name;
            }
            else
            {
                hotelName = Common.User.GetHotel().Name;
            }

            crp.DisplayReport(ReportViewer, "Reports\\AR\\CheckinAnalysisGetRoomsCountRpt.rdlx", hotelName);
        }


        /// <summary>
        /// 报表数据定义
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            object obj;
            #region 数据源
            // DataSet1 receives the report rows and DataSet2 receives the one-row date range. Any
            // other DataSource and DataSet pair gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                obj = load_data();
            }
            #endregion
            #region 查询时间参数
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                obj = GetDateData();
            }
            #endregion
            else
                obj =  null;
            return obj;
        }

        #region 时间参数
        /// <summary>
        /// 查询时间参数
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            // WPF controls must be read on their UI thread. Invoke runs the read there and waits
            // for it, so both fields are set before the business-day lookups below.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // This reads SelectedValue, while load_data reads SelectedDate.
                this.beginDate = this.BeginDate.SelectedValue ?? DateTime.Now.Date.AddDays(-7);
                this.endDate = this.EndDate.SelectedValue ?? DateTime.Now.Date;
            }));

            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel data = new ReportDateModel();

            // Each picked date is looked up as a business day. When a match exists, its recorded
            // start or end time replaces the bare date.
            var beginData = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness() { BusinessDate = beginDate });
            var endData = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness() { BusinessDate = endDate });

            if (beginData.Count > 0)
            {
                data.StartTime = beginData.First().TuBusiness.BusinessStartDatetime.Value;
            }
            else
            {
                // If no business day is found, the picked date is used. An empty picker takes the
                // same fallback as load_data, the last seven days ending today.
                data.StartTime = beginDate.Value;
            }
            // The end of the range follows the same rule, using the matched business day's end
            // time.
            if (endData.Count > 0)
            {
                data.EndTime = endData.First().TuBusiness.BusinessEndDatetime.Value;
            }
            else
            {
                data.EndTime = endDate.Value;
            }

            // The range is wrapped in a one-item list so the report can bind it as a dataset.
            list.Add(data);
            return list;
        }
        #endregion

        #region 数据源
        /// <summary>
        /// 进行查询的参数设置
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // These defaults apply only when a picker is empty: seven days ago through today.
            DateTime dtStart = DateTime.Now.Date.AddDays(-7);
            DateTime dtEnd = DateTime.Now.Date;
            // Each lambda assigns a captured local. Invoke returns only after the lambda has run,
            // so the values are in place before the query.
            this.BeginDate.Dispatcher.Invoke(new Action(() =>
            {
                if (this.BeginDate.SelectedDate.HasValue)
                    dtStart = this.BeginDate.SelectedDate.Value;
            }));

            this.EndDate.Dispatcher.Invoke(new Action(() =>
            {
                if (this.EndDate.SelectedDate.HasValue)
                    dtEnd = this.EndDate.SelectedDate.Value;
            }));


            // The picked dates go to the server unchanged, without the business-day adjustment
            // that GetDateData applies to the displayed range.
            return MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchCheckinAnalysisGetRoomsCountRpt(
                new MELREVIO.Server.Models.Hotel.THCheckinAnalysisByRoomtype()
                {
                    BusinessBegintime = dtStart,
                    BusinessEndtime = dtEnd,
                    HotelCode = Common.CommonEnums.ReportHotelCode
                });


        }
        #endregion

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {

            // Exports the current report, using the report title as the export name.
            crp.ExprtOut("入住时段分析表（开房数）",0);
        }


    }
}
