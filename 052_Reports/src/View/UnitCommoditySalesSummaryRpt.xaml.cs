/*
 * Shows a salesperson and unit commodity sales summary for the current report hotel over a date
 * range. The constructor sets PAR's hotel and default dates, looks up the hotel name, displays the
 * report and then hands wp1 to SalesComm.SetSalesWrapPanel. The query button first lets
 * SalesComm.SetPar update PAR from wp1 and then redisplays. The handler on crp's OnLoadData serves
 * DataSet1 from the service using PAR, and DataSet2 with a one-row header built from PAR and the
 * hotel name. The date and salesman handlers only change PAR, so they apply at the next query.
 */
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Reports.ReportCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Common;
using Telerik.Windows.Controls;

/*
 *  销售员-单位商品业绩汇总表
 */

namespace Reports.View
{
    /// <summary>
    /// UnitCommoditySalesSummaryRpt.xaml 的交互逻辑
    /// </summary>
    public partial class UnitCommoditySalesSummaryRpt : System.Windows.Controls.UserControl
    {
        //报表类
        private CommReport crp = new CommReport();
        //读取报表文件路径
        private string reportPath = @"Reports\AR\UnitCommoditySalesSummaryRpt.rdlx";
        //参数类
        private ReportInPutPar PAR = new ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
        };

        //饭店名字
        string hotelName = string.Empty;

        /// <summary>
        /// The first display runs before SetSalesWrapPanel, so it uses PAR without any change from
        /// SalesComm.
        /// </summary>
        public UnitCommoditySalesSummaryRpt()
        {
            InitializeComponent();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            //报表加载数据
            crp.OnLoadData += crp_OnLoadData;
            // 查询饭店名字
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel
                {
                    HotelCode = CommonEnums.ReportHotelCode
                }).First().Name;
            //控件赋值
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            // The defaults run from the first day of the current month at midnight to today at
            // 23:59:59, which is tomorrow's midnight minus one second, so month-to-date is covered
            // inclusively.
            EndDate.DateTimeText = PAR.EndTime.ToString();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);

            SalesComm.SetSalesWrapPanel(wp1);
        }

       
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // SetPar has to run before DisplayReport so that the data load sees PAR as updated
            // from wp1.
            SalesComm.SetPar(wp1, PAR);
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// 报表加载数据
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // Names other than DataSet1 or DataSet2 under DataSource1 get null.
            object data = null;
            // 需要 按数据源 和 数据集 分别读取数据
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                data = load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                data = GetDateData();
            }
            return data;

        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // The whole PAR object is sent, so the dates, hotel code, Creater and anything SetPar
            // filled in all act as query inputs.
            return ServiceConnect.HotelConnect.SelectUnitCommoditySalesSummaryRpt(PAR);

        }
        /// <summary>
        /// 获取报表数据
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            List<ReportDateModel> PARs = new List<ReportDateModel>();
            ReportDateModel date = new ReportDateModel();
            // .Value throws if either time is null. Both times get values from the initializer and
            // from the date handlers, because Convert.ToDateTime returns a non-nullable DateTime.
            date.StartTime = PAR.StartTime.Value;
            date.EndTime = PAR.EndTime.Value;
            // Unlike PAR, this header row also carries the hotel name looked up in the
            // constructor.
            date.HotelName = hotelName;
            PARs.Add(date);
            return PARs;
        }

        /// <summary>
        /// 导出报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("销售员-单位商品业绩汇总表", 0);
        }

        #region 查询条件选择
        //开始日期
        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The start keeps whatever time part the picker text holds. Text that can't be parsed
            // throws FormatException.
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        //结束日期
        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any picked end is moved to the last second of its day, e.g. day D at 10:30 gives D
            // 23:59:59, so records from the whole of D fall inside the range.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        //销售员
        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null Value clears the Creater filter, so no salesman restriction is sent;
            // otherwise the string form of Value becomes Creater.
            var item = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            if (item.Value != null)
            {
                PAR.Creater = item.Value.ToString();
            }
            else
            {
                PAR.Creater = null;
            }
        }

        #endregion

        
    }
}
