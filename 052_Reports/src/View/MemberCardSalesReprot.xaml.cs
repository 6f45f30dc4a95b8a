/*
 * Shows the member-card sales detail report for the report hotel, filtered by date range, card
 * type, card number and the wp1 selection panel. All filters live in one ReportInPutPar that the
 * pickers and the query button fill. crp_OnLoadData answers the report's two data requests from
 * it: load_data sends it to the service for the rows, and GetDateData builds the header row from
 * its range and the hotel name. The hotel is fixed at construction from the shared report hotel
 * code, and the name is looked up once.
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
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.User;

namespace Reports.View
{
    /// <summary>
    /// 会员卡销售业绩明细表
    /// </summary>
    public partial class MemberCardSalesReprot : UserControl
    {
        private CommReport crp;
        private string reportPath;//报表文件的路径
        private string hotelName;
        private ReportInPutPar PAR;
        public MemberCardSalesReprot()
        {
            crp = new CommReport();
            reportPath = "Reports\\AR\\MemberCardSalesReprot.rdlx";
            hotelName = string.Empty;
            // Defaults to the first of the current month through 23:59:59 today.
            PAR = new ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
            InitializeComponent();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            // First throws if no hotel matches the report hotel code, so the view cannot be built
            // without it.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;

            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            // SiteCode mirrors the hotel code, so both filters point at the same hotel.
            PAR.SiteCode = PAR.HotelCode;
            //加载会员卡类型
            foreach (TUMemberType item in ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType()))
            {
                // Each member type adds an entry whose Value is the type code and whose Text is
                // the display name.
                ComboBoxItem it = new ComboBoxItem() { Value = item.TypeCode, Text = item.TypeName };
                comCardType.Items.Add(it);
            }
            // The "all" entry with Value 0 is inserted at the front after the types are loaded, so
            // it stays first and is selected by default.
            comCardType.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = 0 });
            comCardType.SelectedIndex = 0;
            ReportCommon.SalesComm.SetSalesWrapPanel(wp1);
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            PAR.MemberType = (comCardType.SelectedItem as ComboBoxItem).Value.ToString();
            // Value 0 stands for all types, so MemberType is cleared and no type filter is sent.
            if (PAR.MemberType == "0")
            {
                PAR.MemberType = null;
            }
            // The card number is trimmed; an empty box sends an empty string, not null.
            PAR.MemberCard = txtCardNum.Text.Trim();
            // SetPar gets the panel and PAR before the redraw, so whatever it writes is in place
            // when load_data runs.
            ReportCommon.SalesComm.SetPar(wp1, PAR);
            crp.DisplayReport(ReportViewer, reportPath, hotelName);

        }
        private Object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 gets the sales rows and DataSet2 the header row; any other request gets
            // null.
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
            return ServiceConnect.HotelConnect.SelectMemberCardSalesReprot(PAR);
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
            crp.ExprtOut("会员卡销售业绩明细表");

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
            // The chosen end day becomes 23:59:59 of that day, so the whole final day is covered.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
        #endregion
    }
}
