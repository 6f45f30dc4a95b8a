/*
 * Hosts a WPF report viewer for the monthly room-type occupancy report and fills it through a
 * CommReport data callback. The fields below the constructor are initialised before its body runs,
 * so the pickers open on the first day of the year through the first day of the current month. On
 * each data request, OnLocateDataSource returns server rows from load_data for DataSet1 and a
 * one-row business-day period from GetDateData for DataSet2. Both methods read the pickers through
 * the dispatcher; GetDateData also saves the values it reads into the beginDate and endDate
 * fields.
 */
using ALMERO.Common.Report;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;

namespace Reports.View
{
    public partial class RoomTypeRetalsAnalysisByMonthReport : UserControl
    {
        #region 构造函数


        /// <summary>
        /// 构造函数
        /// </summary>
        public RoomTypeRetalsAnalysisByMonthReport()
        {
            InitializeComponent();
            // endDate and beginDate already hold their initial values here, because field
            // initialisers run before the constructor body.
            EndDate.SelectedDate = endDate;
            BeginDate.SelectedDate = beginDate;
            // The handler must be attached before the first Load_Reprot so the initial display can
            // request its datasets.
            crp.OnLoadData += OnLocateDataSource;
            Load_Reprot();

        }

        #endregion
        /// <summary>
        /// The same instance is used for display, for the callback and for export.
        /// </summary>
        CommReport crp = new CommReport();
        /// <summary>
        /// The report layout is loaded from this relative path each time it is displayed.
        /// </summary>
        string reportPath = "Reports\\AR\\RoomTypeRetalsAnalysisByMonthRpt.rdlx";
        /// <summary>
        /// The default begin is the first day of the current year and the default end is the first
        /// day of the current month. In the third month, for example, the range is month 1 day 1
        /// through month 3 day 1.
        /// </summary>
        DateTime? beginDate = new DateTime(DateTime.Now.Year, 1, 1);
        DateTime? endDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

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

            // The name chosen below is passed to DisplayReport. The data query in load_data
            // filters on CommonEnums.ReportHotelCode.
            string loginhotelcode = Common.User.GetHotel().HotelCode;

            // A blank login code triggers a hotel-list lookup with that code. Otherwise the
            // logged-in hotel's name is used.
            if (string.IsNullOrWhiteSpace(loginhotelcode))
            {
                hotelName = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel() { HotelCode = loginhotelcode }).FirstOrDefault().Name;
            }
            else
            {
                hotelName = Common.User.GetHotel().Name;
            }

            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }


        /// <summary>
        /// 报表数据定义
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            #region 数据源
            // DataSet1 receives the occupancy rows.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            #endregion

            #region 查询时间参数
            // DataSet2 receives the query period. Anything else gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            #endregion

            return null;
        }

        #region 时间参数
        /// <summary>
        /// 查询时间参数
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            // Invoke runs the read on the pickers' UI thread and returns only once it is done. An
            // empty picker falls back to seven days ago or today, not to the month-based defaults.
            this.Dispatcher.Invoke(new Action(() =>
            {
                beginDate = this.BeginDate.SelectedDate ?? DateTime.Now.Date.AddDays(-7);
                endDate = this.EndDate.SelectedDate ?? DateTime.Now.Date;
            }));

            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel data = new ReportDateModel();

            // Both dates are looked up as business days. A match replaces the date with that day's
            // recorded start or end time.
            var beginData = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness() { BusinessDate = beginDate });
            var endData = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness() { BusinessDate = endDate });

            if (beginData.Count > 0)
            {
                data.StartTime = beginData.First().TuBusiness.BusinessStartDatetime.Value;
            }
            else
            {
                // If no business day is recorded, the picked date itself is used. An empty picker
                // takes the same fallback as load_data, the last seven days ending today.
                data.StartTime = beginDate.Value;
            }
            // The end of the period comes from the matched end time, or else from the picked end
            // date.
            if (endData.Count > 0)
            {
                data.EndTime = endData.First().TuBusiness.BusinessEndDatetime.Value;
            }
            else
            {
                data.EndTime = endDate.Value;
            }

            // The single period row is returned as a list so the report can bind it.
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
            // These apply only when a picker is empty; with the default range, the query begins on
            // the first day of the year.
            DateTime dtStart = DateTime.Now.Date.AddDays(-7);
            DateTime dtEnd = DateTime.Now.Date;
            // Each lambda writes its picker's value into the captured local. Invoke completes
            // before the query is built.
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

            // The picker dates are sent unchanged, so the row span can differ from the
            // business-day period that GetDateData reports.
            return MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchRoomTypeRetalsAnalysisByMonthRpt(    //根据条件查询报表的数据源
                new MELREVIO.Server.Models.Hotel.THCheckinAnalysisByRoomtype()
                {
                    BusinessBegintime = dtStart,
                    BusinessEndtime = dtEnd,
                    HotelCode = Common.CommonEnums.ReportHotelCode
                });

        }
        #endregion

        /// <summary>
        /// 按钮：导出EXCEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {

            // Exports using the monthly occupancy report's title.
            crp.ExprtOut("房型出租率分析（月）", 0);
        }
    }
}
