/*
 * Shows the member points detail report (会员积分明细表) for the report hotel, filtered by time range,
 * member name, operator and card number. CommReport renders the report and calls
 * OnLocateDataSource for each data set. The callback copies the filters into the TMPointLog query
 * object PAR on the UI thread, then returns either the member service rows or a one-row date
 * range. init() sets the range to this month so far and loads once, and the query button reloads.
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
    public partial class PointDetailRpt : UserControl
    {
        /// <summary>
        /// One instance serves display, export and the data callback.
        /// </summary>
        CommReport crp = new CommReport();
        /// <summary>
        /// 报表显示（AR方式）
        /// </summary>
        string reportPath = @"Reports\AR\PointDetailRpt.rdlx";
        /// <summary>
        /// 酒店名称
        /// </summary>
        string hotelName = string.Empty;
        
        //查询：开始时间与结束时间
        private DateTime? begintime, endtime;

        /// <summary>
        /// 查询节点积分值明细
        /// </summary>
        MELREVIO.Server.Models.Member.TMPointLog PAR = new MELREVIO.Server.Models.Member.TMPointLog() { HotelCode = Common.CommonEnums.ReportHotelCode };

        /// <summary>
        /// 构造
        /// </summary>
        public PointDetailRpt()
        {
            InitializeComponent();            

            // Subscribed before init() so the first display can already request data.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);

            // First() throws when no hotel matches the code, and this must precede init() because
            // Load_Reprot uses hotelName.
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
            // Export goes through the same CommReport with a fixed title string.
            crp.ExprtOut("会员积分明细表");
        }

        /// <summary>
        /// 重新查询积分节点值明细
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Filters are re-read inside OnLocateDataSource, so this only triggers a redisplay.
            Load_Reprot();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // The default range runs from the 1st of this month at 00:00 to today at 23:59:59,
            // e.g. on the 15th it spans the 1st to the 15th.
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
            // Invoke reads the controls on the UI thread and blocks until PAR is filled.
            this.Dispatcher.Invoke(new Action(() =>
            {
                PAR.ExchBeginTime = BeginDate.SelectedValue;
                PAR.ExchEndTime = EndDate.SelectedValue;
                PAR.VipName = MemberName.Text;
                PAR.Operator = Operater.Text;
                PAR.CardNumber = CardNo.Text;
                // BusinessSource is set to 1 on every query, whatever the controls hold.
                PAR.BusinessSource = 1;
            }));
            // These names must match the data sets in PointDetailRpt.rdlx, and any unmatched pair
            // returns null.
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
            return ServiceConnect.MemberConnect.SelectTMPointLogReport(PAR);
        }

        /// <summary>
        /// Wraps the queried range in a one-element list for DataSet2.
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
