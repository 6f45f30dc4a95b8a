/*
 * Shows a salesman media performance summary: a CommReport instance renders the fixed .rdlx layout
 * into ReportViewer and asks crp_OnLoadData for each dataset it needs. PAR is the one shared query
 * object. The date pickers and the salesman combo box write into it as they change, and the search
 * button adds the wp1 panel's filters through SalesComm.SetPar and then renders again. DataSet1
 * comes from the hotel service using PAR. DataSet2 is a single row holding the date range and the
 * hotel name.
 */
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Common;
using Reports.ReportCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Reports.View
{
    /// <summary>
    /// 销售员-媒介业绩汇总表
    /// </summary>
    public partial class MediFeatSummaryReport : UserControl
    {
        /// <summary>
        /// 报表控件类
        /// </summary>
        ALMERO.Common.Report.CommReport crp = new CommReport();
        /// <summary>
        /// 报表的路径
        /// </summary>
        private string reportPath = @"Reports\AR\MediFeatSummaryRpt.rdlx";
        /// <summary>
        /// 酒店名称
        /// </summary>
        private string hotelName = string.Empty;

        /// <summary>
        /// 传入参数的类
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
        };

        /// <summary>
        /// The data handler is attached and hotelName is looked up before the first DisplayReport,
        /// so any data request raised by that call can already be answered. First() throws if the
        /// hotel search returns nothing.
        /// </summary>
        public MediFeatSummaryReport()
        {
            InitializeComponent();
            //设置为默认的酒店编码
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            //设置获取数据的事件
            crp.OnLoadData += crp_OnLoadData;

            //酒店的名称
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel()
            {
                HotelCode = Common.CommonEnums.ReportHotelCode
            }).First().Name;


            //初始化时间
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();

            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            //显示报表内容
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
            //显示销售的部门下拉框
            SalesComm.SetSalesWrapPanel(wp1);
        }
        /// <summary>
        /// 搜索按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            //设置后置查询条件
            SalesComm.SetPar(wp1, PAR);
            // Each search renders the whole report again, so both datasets are rebuilt from PAR as
            // it stands now, including dates and the creator set by the other handlers.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        /// <summary>
        /// 获取报表的源
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // Picks the data by the source and dataset names in the .rdlx layout; the strings must
            // match exactly. Any other pair gets null.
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
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            return ServiceConnect.HotelConnect.SelectMediFeatSummaryReport(PAR);
        }
        /// <summary>
        /// Returns a one-element list so the single row can act as a dataset. .Value needs
        /// StartTime and EndTime to be non-null; the field initializer and both date handlers
        /// assign them.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> items = new List<ReportDateModel>();
            ReportDateModel p = new ReportDateModel();
            p.StartTime = PAR.StartTime.Value;
            p.EndTime = PAR.EndTime.Value;
            p.HotelName = hotelName;
            items.Add(p);
            return items;
        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("销售员--中介业绩汇总表", 0);
        }



        /// <summary>
        /// 开始时间改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The picked value is kept as it is, so a date-only pick starts the range at 00:00 of
            // that day. Convert.ToDateTime throws FormatException on text it cannot parse.
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }
        /// <summary>
        /// 结束时间改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Moves the end to the last second of the picked day: day D at any time becomes D
            // 00:00 + 1 day − 1 s = D 23:59:59, so records on the end day stay in range.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This cast assumes the sender is a RadComboBox with a ComboBoxItem selected.
            // Otherwise item is null and Creater is cleared.
            ComboBoxItem item = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            if (item != null && item.Value != null)
            {
                PAR.Creater = item.Value.ToString();
            }
            else
            {
                PAR.Creater = null;
            }
        }
    }
}
