/*
 * Displays a report filled from the QuerySettledAfterLeaveRpt service for the current report hotel
 * over a date range, with an optional room number filter. The constructor looks up the hotel name,
 * seeds the date pickers from PAR and displays the report once, and the query button displays it
 * again. The date and room handlers only update PAR and room_no. The handler wired to crp's
 * OnLoadData reads those values when the report asks for data, so a change takes effect on the
 * next display.
 */
using ALMERO.Common.Report;
using Reports.ReportCommon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Telerik.Windows.Controls;




namespace Reports.View
{
    /// <summary>
    /// SettledAfterLeaveReport.xaml 的交互逻辑
    /// </summary>
    public partial class SettledAfterLeaveReport : UserControl
    {
        //饭店名字
        string hotelName = string.Empty;
        //报表类
        private CommReport crp = new CommReport();
        //读取报表文件路径
        private string reportPath = @"Reports\AR\SettledAfterLeaveRpt.rdlx";

        //参数类
        private ReportInPutPar PAR = new ReportInPutPar() { StartTime = DateTime.Now.Date, EndTime = DateTime.Now.Date.AddDays(1) };


        //房号
        private string room_no;

        public SettledAfterLeaveReport()
        {

            InitializeComponent();
            // HotelCode is copied from the shared CommonEnums value only here, so a later change
            // to that value is not seen by this control. The hotel lookup below uses First(), so
            // it needs at least one match or the constructor throws.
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
            // The pickers start from PAR's defaults, which run from today at midnight to the next
            // midnight, so the first display covers exactly one day.
            EndDate.DateTimeText = PAR.EndTime.ToString();


            //显示报表
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        //报表加载数据
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // Any data source or data set name other than the two pairs checked below gets null.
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
        /// 输入加载表头数据
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            // DataSet2 gets PAR itself wrapped in a one-item list, so the header shows the same
            // dates and hotel code that the query uses.
            return new List<ReportInPutPar> { PAR };
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // The values are read when the report asks for data, so edits made after the last
            // display are sent only on the next display.
            return ServiceConnect.UserConnect.QuerySettledAfterLeaveRpt(new Hashtable()
            {
                {"StartTime",PAR.StartTime},
                {"EndTime",PAR.EndTime},
                {"HotelCode",PAR.HotelCode},
                {"RoomNo",room_no} 

            });
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            //显示报表
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// 导出报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("走结已结报表", 0);
        }

        #region 查询条件选择
        //开始日期
        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToDateTime parses the picker text with the current culture. Text it can't
            // parse throws FormatException, and null text gives DateTime.MinValue.
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }
        //结束日期
        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText);
        }

        //房号
        private void RadWatermarkTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text that is empty or only whitespace clears the filter to null rather than sending
            // spaces. Other text is stored trimmed, e.g. " 305 " becomes "305".
            if (RoomNo.Text.Trim().Length == 0)
            {
                room_no = null;
            }
            else
            {
                room_no = RoomNo.Text.Trim();
            }
        }
        #endregion
    }
}
