/*
 * Shows account entries of the business type marked 免单 (free bill), filtered by a date range and
 * by optional room, customer and operator text. The constructor hooks Crp_OnLoadData to crp before
 * Init, because Init fills in default dates, reads the hotel name and renders right away.
 * LoadRoprt stores the picker and text box values in fields and then has crp display the layout.
 * LoadData, reached through OnLoadData for DataSource1/DataSet1, sends those stored values to the
 * account query, so they have to be assigned before DisplayReport.
 */
using System.Windows.Controls;

using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MsgBox = System.Windows.MessageBox;
using System.Data;
using MELREVIO.Server.Models.Utils;


using Telerik.Windows.Controls;
using ALMERO.Common.Report;
namespace Reports.View
{
    /// <summary>
    /// 免单报表
    /// </summary>
    public partial class AccountMDReport : UserControl
    {
        /// <summary>
        /// Set from the pickers by LoadRoprt and used by LoadData as the consume-time range.
        /// </summary>
        private DateTime startTime, endTime;
        /// <summary>
        /// Null when the matching text box is empty, otherwise the trimmed text.
        /// </summary>
        private string roomNo, custoner, creater;
        private CommReport crp = new CommReport();
        string hotelName = string.Empty;
        public AccountMDReport()
        {
            InitializeComponent();
            // Must be hooked before Init, because Init already renders and the data is supplied
            // only through this handler.
            crp.OnLoadData += new ALMERO.Common.Report.LoadDataDelegate(Crp_OnLoadData);
            Init();
        }
        #region 报表生成通用方法

        private object Crp_OnLoadData(ALMERO.Common.Report.ReportDataSet rds)
        {
            // Requests for any other data source or data set receive null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return LoadData();
            }
            else
            {
                return null;
            }
        }

        #endregion
        private object LoadData()
        {
            return ServiceConnect.HotelConnect.SearchAccountByBusinessRpt(new THAccounts()
            {
                HotelCode = CommonEnums.ReportHotelCode,
                ConsumeTime = startTime,
                ConsumeTime2 = endTime,
                Creater = creater,
                RoomNo = roomNo,
                Name = custoner,
                BusinessType = "YW-JS-MD"//免单
            });
        }
        public void Init()
        {
            // The default range is today 00:00 up to tomorrow 00:00.
            BeginDate.SelectedValue = DateTime.Now.Date;
            EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
            // First() throws when no hotel is found for CommonEnums.ReportHotelCode.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            LoadRoprt();
        }
        private void LoadRoprt()
        {
            // If a picker is empty, the method returns before touching the fields or the viewer.
            if (BeginDate.SelectedValue == null || EndDate.SelectedValue == null)
            {
                return;
            }
            startTime = BeginDate.SelectedValue.Value;
            endTime = EndDate.SelectedValue.Value;

            // The parameter order is title, hotel name, start, end.
            List<string> parameters = new List<string>() { "免单报表", hotelName, BeginDate.SelectedValue.Value.ToString("yyyy/MM/dd HH:mm"), EndDate.SelectedValue.Value.ToString("yyyy/MM/dd HH:mm") };
            // Text made only of spaces passes this check and becomes an empty string after Trim
            // rather than null.
            if (!string.IsNullOrEmpty(tb_room.Text))
            {
                roomNo = tb_room.Text.Trim();
            }
            else
            {
                roomNo = null;
            }
            if (!string.IsNullOrEmpty(tb_customer.Text))
            {
                custoner = tb_customer.Text.Trim();
            }
            else
            {
                custoner = null;
            }
            if (!string.IsNullOrEmpty(tb_operator.Text))
            {
                creater = tb_operator.Text.Trim();
            }
            else
            {
                creater = null;
            }
            // Same layout file as the room-rent discount report; the title and the business type
            // are what make this report different.
            crp.DisplayReport(ReportViewer, "Reports\\AR\\AccountBusinessRpt.rdlx", null, parameters);
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            LoadRoprt();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("免单报表", 0);
        }
    }
}
