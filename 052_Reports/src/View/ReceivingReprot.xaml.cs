/*
 * Shows the order-taker performance detail report for the report hotel, filtered by date range and
 * by the receptionist panel and selector. A server config check on "ReceptionRpt" sets IsCustom
 * once, and that flag picks which of two report templates is drawn, both at start and on every
 * query. All filters sit in one ReportInPutPar filled by the pickers, the salesman combo and
 * ReceptionistComm.SetPar. crp_OnLoadData serves the rows through load_data and the header row
 * through GetDateData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Telerik.Windows.Controls;
using ALMERO.Common.Report;
using System.Windows.Interop;

namespace Reports.View
{
    /// <summary>
    /// 接单员业绩明细表
    /// </summary>
    public partial class ReceivingReprot : UserControl
    {
        private CommReport crp;
        private string hotelName;
        private ReportInPutPar PAR;
        /// <summary>
        /// Set once in the constructor and never changed, so every redraw uses the same template as
        /// the first render.
        /// </summary>
        private bool IsCustom = false;//是否自定义报表
        public ReceivingReprot()
        {
            crp = new CommReport();
            hotelName = string.Empty;
            // Defaults to the first of the current month through 23:59:59 today.
            PAR = new ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
            InitializeComponent();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            // Attached before the first DisplayReport so that any data request made while
            // rendering reaches crp_OnLoadData.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            // First throws if the report hotel code matches no hotel.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;

            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            #region 读取配置文件，来确定是否自定义报表
            if (ServiceConnect.HotelConnect.ChkCustomizedConfig("ReceptionRpt"))
            {
                IsCustom = true;
            }
            #endregion
            if (IsCustom)
            {
                crp.DisplayReport(ReportViewer, "Reports\\AR\\CustomReceivingReprot.rdlx", hotelName);
            }
            else
            {
                crp.DisplayReport(ReportViewer, "Reports\\AR\\ReceivingReprot.rdlx", hotelName);
            }

            //接单员面板绑定数据
            ReportCommon.ReceptionistComm.SetReceptionistsWrapPanel(wp1);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // SetPar gets the panel and PAR before the redraw, so its changes are in place when
            // load_data runs.
            ReportCommon.ReceptionistComm.SetPar(wp1, PAR);
            if (IsCustom)
            {
                crp.DisplayReport(ReportViewer, "Reports\\AR\\CustomReceivingReprot.rdlx", hotelName);
            }
            else
            {
                crp.DisplayReport(ReportViewer, "Reports\\AR\\ReceivingReprot.rdlx", hotelName);
            }
        }

        private Object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 gets the performance rows and DataSet2 the header row; any other request
            // gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            {
                if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                {
                    return GetDateData();
                }
                {
                    return null;
                }
            }
        }

        private Object load_data()
        {
            return ServiceConnect.HotelConnect.SelectReceivingReprot(PAR);
        }

        private Object GetDateData()
        {
            List<ReportDateModel> lt = new List<ReportDateModel>();
            ReportDateModel dm = new ReportDateModel();
            dm.StartTime = PAR.StartTime.Value;
            dm.EndTime = PAR.EndTime.Value;
            dm.HotelName = hotelName;
            lt.Add(dm);
            return lt;
        }

        #region 导出Excel
        /// <button上点击事件/>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("接单员业绩明细表");
        }
        #endregion

        #region 起止时间选择
        /// <summary>
        /// 起始时间选择发生改变
        /// </summary>
        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The start keeps the picker's time as it is; only the end is moved to the day's last
            // second.
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }
        /// <summary>
        /// 结束时间选择发生改变
        /// </summary>
        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The chosen end day becomes 23:59:59 of that day, so the whole final day is included.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
        #endregion
        #region 接单员CreatorName选择
        /// <summary>
        /// 接单员选择发生改变
        /// </summary>
        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender must be a RadComboBox whose selected item is the custom ComboBoxItem with
            // Value and Text.
            ComboBoxItem it = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            // An item with a null Value clears Creater, so no creator filter is sent; otherwise
            // its value is used as text.
            if (it.Value != null)
            {
                PAR.Creater = it.Value.ToString();
            }
            else
            {
                PAR.Creater = null;
            }
        }
        #endregion
    }
}
