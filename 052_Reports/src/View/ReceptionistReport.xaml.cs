/*
 * Shows a per-receptionist performance summary for a date range, which can be limited to one
 * receptionist. The constructor fills the receptionist list, shows the range from PAR, registers
 * the data callback and sets the hotel code. It then renders either the customized or the standard
 * layout, depending on a server configuration check. The picker and list handlers update the
 * shared PAR filter, and on each render the engine calls back for the totals rows and the header
 * row built from it.
 */
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Hotel;


namespace Reports.View
{
    public partial class ReceptionistReport : UserControl
    {
        private CommReport crp = new CommReport();
        private string hotelName = string.Empty;
        private ReportInPutPar PAR = new ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddMilliseconds(-1)
        };
        /// <summary>
        /// Remembers which layout the constructor chose, so the refresh button renders the same
        /// one.
        /// </summary>
        private Boolean IsCustom = false;
        public ReceptionistReport()
        {
            InitializeComponent();

            //初始化接单员
            ObservableCollection<THUser> userInfo = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { IsReceptionist = 1, HotelCode = Common.User.GetUser().HotelCode });
            // "全部" sits at index 0 and the users follow in the order the service returns them.
            // Each user item's Value is the user id, which is what the filter uses.
            this.Receptionist.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = "全部" });
            for (int i = 0; i < userInfo.Count; i++)
            {
                this.Receptionist.Items.Insert(i + 1, new ComboBoxItem { Text = userInfo[i].Name, Value = userInfo[i].UserId });
            }
            Receptionist.SelectedIndex = 0;
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);

            //获取酒店名
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            // Set before any DisplayReport call, so the data callbacks query this hotel.
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;

            #region 判断是否特殊处理自定义显示
            if (ServiceConnect.HotelConnect.ChkCustomizedConfig("ReceptionRpt"))
            {
                IsCustom = true;
                crp.DisplayReport(ReportViewer, "Reports\\AR\\CustomReceptionistReport.rdlx", hotelName, null);
                return;
            }
            #endregion
            crp.DisplayReport(ReportViewer, "Reports\\AR\\ReceptionistReport.rdlx", hotelName, null);
        }


        #region 数据源
        private object crp_OnLoadData(ReportDataSet rds)
        {
            object queryResult = null;

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                //加载数据源
                queryResult = load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                queryResult = GetDateData();
            }

            return queryResult;
        }

        /// <summary>
        /// 获取主报表数据
        /// </summary>
        /// <returns>返回数据源</returns>
        private object load_data()
        {
            // One totals call, then one extra call per receptionist row to fill the room and team
            // counts, so N rows cost N+1 service calls.
            ReceptionistResult[] result = ServiceConnect.HotelConnect.SelectReceptionistTotal(PAR);
            for (int i = 0; i < result.Length; i++)
            {
                // Copies the range and hotel from PAR but uses the row's own receptionist, so the
                // counts match that row even when PAR has no receptionist filter.
                List<Hashtable> val = ServiceConnect.HotelConnect.SelectReceptionistRoomAndTeam(
                    new ReportInPutPar
                    {
                        EndTime = PAR.EndTime,
                        StartTime = PAR.StartTime,
                        HotelCode = PAR.HotelCode,
                        Receptionist = result[i].Receptionist,
                    });
                // Only the first returned table is read, and an empty list throws here.
                result[i].Roomnum = Convert.ToInt32(val[0]["roomnum"].ToString());
                result[i].Teamnum = Convert.ToInt32(val[0]["teamroomnum"].ToString());
            }

            return result;
        }

        private object GetDateData()
        {
            List<ReportDateModel> ret = new List<ReportDateModel>();
            ReportDateModel rm = new ReportDateModel();
            rm.StartTime = PAR.StartTime.Value;
            rm.EndTime = PAR.EndTime.Value;
            rm.HotelName = hotelName;
            ret.Add(rm);
            return ret;
        }
        #endregion

        #region 方法
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsCustom)
            {
                // The customized layout skips the standard render below.
                crp.DisplayReport(ReportViewer, "Reports\\AR\\CustomReceptionistReport.rdlx", hotelName, null);
                return;
            }
            crp.DisplayReport(ReportViewer, "Reports\\AR\\ReceptionistReport.rdlx", hotelName, null);
        }

        //导出Excel
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("接单员业绩汇总表", 0);
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A picked day D becomes D 23:59:59.999, the same bound the initial EndTime uses.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddMilliseconds(-1);
        }

        private void receptionist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var reception = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            // The filter is decided by the selected item's text, so a user whose name is "全部"
            // would also clear it.
            if (reception.Text.Equals("全部"))
            {
                // Null clears the receptionist condition in PAR.
                PAR.Receptionist = null;
            }
            else
            {
                PAR.Receptionist = reception.Value.ToString();
            }
        }
        #endregion
    }
}
