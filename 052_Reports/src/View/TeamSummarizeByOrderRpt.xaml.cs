/*
 * Shows the team accounts summary by order (团队账务统计表（按订单）) for the report hotel, filtered by
 * check-in time range and team name. Unlike the typed query objects used elsewhere, the filters
 * live in a Hashtable whose keys are all added in the constructor and then overwritten by
 * OnLocateDataSource on each data request. CommReport renders the report and routes DataSet1 to
 * the user service query and DataSet2 to a single date-range row. init() sets this month so far
 * and loads once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;

namespace Reports.View
{
    public partial class TeamSummarizeByOrderRpt : UserControl
    {
        /// <summary>
        /// One instance serves display, export and the data callback.
        /// </summary>
        CommReport crp = new CommReport();
        /// <summary>
        /// 报表显示（AR方式）
        /// </summary>
        string reportPath = @"Reports\AR\TeamSummarizeByOrderRpt.rdlx";
        /// <summary>
        /// 酒店名称
        /// </summary>
        string hotelName = string.Empty;
        
        //查询：开始时间与结束时间
        private DateTime? begintime, endtime;

        /// <summary>
        /// 构造查询条件
        /// </summary>
        Hashtable PAR = new Hashtable();

        /// <summary>
        /// 构造
        /// </summary>
        public TeamSummarizeByOrderRpt()
        {
            InitializeComponent();
            // All four keys are added here because Hashtable.Add throws on a duplicate key; later
            // updates use the indexer, which overwrites the values.
            PAR.Add("HotelCode", Common.CommonEnums.ReportHotelCode);
            PAR.Add("BeginInTime", null);
            PAR.Add("EndInTime", null);
            PAR.Add("TeamName", null);

            // Subscribed before init() so the first display can already request data.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);

            // First() throws when no hotel matches, and init() needs hotelName for the header
            // list.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            init();
        }

        /// <summary>
        /// 加载报表数据
        /// </summary>
        private void Load_Reprot()
        {
            //表头数据
            var list = new List<string> { hotelName, "团队账务统计表（按订单）" };

            // The hotel name goes in the header list together with the title, and an empty string
            // goes in the hotel-name argument.
            crp.DisplayReport(ReportViewer, reportPath, "",list);
        }

        /// <summary>
        /// 浏览器导出
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same title text as the header list.
            crp.ExprtOut("团队账务统计表（按订单）");
        }

        /// <summary>
        /// 重新查询
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // The default range runs from the 1st at 00:00 to today at 23:59:59, e.g. on the 15th
            // it spans the 1st to the 15th.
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
            // Invoke fills the Hashtable on the UI thread and waits, so the query below sees the
            // current filters.
            this.Dispatcher.Invoke(new Action(() =>
            {
                PAR["BeginInTime"] = BeginDate.SelectedValue;
                PAR["EndInTime"] = EndDate.SelectedValue;
                PAR["TeamName"] = TeamName.Text;
            }));
            // The names must match TeamSummarizeByOrderRpt.rdlx, and unmatched data sets get null.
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
            return ServiceConnect.UserConnect.SearchTeamAccountInfoRpt(PAR, 1);//1-订单开始时间;2-床位开始时间;3-今日到达时间
        }

        private object GetDateData()
        {
            List<ReportDateModel> RDM = new List<ReportDateModel>();

            ReportDateModel RD = new ReportDateModel();
            // Convert.ToDateTime returns DateTime.MinValue for a null entry, so a cleared picker
            // yields the minimum date instead of an exception.
            RD.StartTime = Convert.ToDateTime(PAR["BeginInTime"]);
            RD.EndTime = Convert.ToDateTime(PAR["EndInTime"]);

            RDM.Add(RD);

            return RDM;
        }
    }
}
