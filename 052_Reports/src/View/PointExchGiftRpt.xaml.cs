/*
 * Shows the points exchange detail report (积分兑换明细表) for the report hotel, filtered by time range,
 * member name, operator and card number. The report engine calls OnLocateDataSource through
 * CommReport for each data set. The callback fills the TMPointExchangeLog query object PAR from
 * the controls on the UI thread, then returns the member service rows for DataSet1 or a single
 * date-range row for DataSet2. init() defaults the range to this month up to today and loads
 * immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;

namespace Reports.View
{
    public partial class PointExchGiftRpt : UserControl
    {
        /// <summary>
        /// Shared by display, export and the data callback.
        /// </summary>
        CommReport crp = new CommReport();
        /// <summary>
        /// 报表显示（AR方式）
        /// </summary>
        string reportPath = @"Reports\AR\PointExchGiftRpt.rdlx";
        /// <summary>
        /// 酒店名称
        /// </summary>
        string hotelName = string.Empty;

        //查询：开始时间与结束时间
        private DateTime? begintime, endtime;

        /// <summary>
        /// 查询积分兑换
        /// </summary>
        MELREVIO.Server.Models.Member.TMPointExchangeLog PAR = new MELREVIO.Server.Models.Member.TMPointExchangeLog() { HotelCode = Common.CommonEnums.ReportHotelCode };

        /// <summary>
        /// 构造
        /// </summary>
        public PointExchGiftRpt()
        {
            InitializeComponent();            

            // Subscribed before init() so the first display can already request data.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);

            // First() throws if the service finds no hotel for the code, and hotelName must be set
            // before init() displays the report.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            init();
        }

        /// <summary>
        /// 加载报表数据
        /// </summary>
        private void Load_Reprot()
        {                       
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// 浏览器导出
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports through CommReport with a fixed title string.
            crp.ExprtOut("积分兑换明细表");
        }

        /// <summary>
        /// 重新查询
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // A redisplay makes the report ask for data again, and the current filters are read at
            // that point.
            Load_Reprot();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // The default range runs from the 1st of the month at midnight to today at 23:59:59,
            // e.g. on the 15th it covers the 1st to the 15th.
            DateTime date = DateTime.Now;
            DateTime begin = new DateTime(date.Year, date.Month, 1);
            DateTime end = new DateTime(date.Year, date.Month, date.Day).AddDays(1);

            BeginDate.SelectedValue = begin;
            EndDate.SelectedValue = end.AddSeconds(-1);

            Load_Reprot();
        }

        /// <summary>
        /// 向报表中提供数据源（提供报表中所有的数据源取数方法）
        /// </summary>
        /// <remarks>rds.DataSource 报表中DataSource名称；rds.DataSet 报表中DataSource下DataSet名称</remarks>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Synchronous Invoke runs on the UI thread, so every PAR field is set before the data
            // set switch below.
            this.Dispatcher.Invoke(new Action(() =>
            {
                PAR.ExchBeginTime = BeginDate.SelectedValue;
                PAR.ExchEndTime = EndDate.SelectedValue;
                PAR.VipName = MemberName.Text;
                PAR.Operator = Operater.Text;
                PAR.CardNo = CardNo.Text;
            }));
            // Data set names follow PointExchGiftRpt.rdlx, and any other name returns null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 客户端获取数据
        /// </summary>
        private object load_data()
        {
            // Queries the member service with the filled PAR.
            return ServiceConnect.MemberConnect.SelectTMPointExchangeLogReport(PAR);
        }

        /// <summary>
        /// Returns one row with the filter's start and end times for the report header.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> RDM = new List<ReportDateModel>();

            ReportDateModel RD = new ReportDateModel();
            // A cleared picker leaves its nullable time empty, so the default DateTime is used.
            RD.StartTime = PAR.ExchBeginTime.GetValueOrDefault();
            RD.EndTime = PAR.ExchEndTime.GetValueOrDefault();

            RDM.Add(RD);

            return RDM;
        }
    }
}
