/*
 * Builds a group check-in analysis report broken down by guest source, with one row per linked
 * hotel. The constructor subscribes to the report's data-request event, looks up the report
 * hotel's name and calls Init, which sets both date pickers to yesterday and displays the report;
 * the query button displays it again. When data is requested, OnLocateDataSource copies the picked
 * dates into fields, then sends DataSet1 to load_data and DataSet2 to GetDateData. The two date
 * fields are the state those methods share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// 按客源分析
    /// </summary>
    public partial class LinkAnalysisByGuestSourceReport : UserControl
    {
        private CommReport crp = new CommReport();
        private string reportPath = "Reports\\AR\\LinkAnalysisByGuestRpt.rdlx";
        /// <summary>
        /// Set from the pickers on each data request; if a picker has no date, the previous value
        /// stays, starting at DateTime.MinValue.
        /// </summary>
        DateTime beginDate;
        DateTime endDate;
        string hotelName = string.Empty;
        string childrenRptName = string.Empty;
        public LinkAnalysisByGuestSourceReport()
        {
            InitializeComponent();
            //加载报表数据事件
            crp.OnLoadData += new ALMERO.Common.Report.LoadDataDelegate(OnLocateDataSource);
            // First throws if the search finds no hotel; the name must be set before Init, which
            // passes it to DisplayReport.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            Init();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // The pickers are read through their Dispatcher, which runs the read on the UI thread
            // and blocks until it is done, so this works when called from another thread.
            BeginDate.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedDate.HasValue)
                {
                    this.beginDate = BeginDate.SelectedDate.Value;
                }

            }), null);
            // Reading the picker on every request also undoes load_data's one-day shift of endDate
            // before the next data set is served.
            EndDate.Dispatcher.Invoke(new Action(() =>
            {
                if (EndDate.SelectedDate.HasValue)
                {
                    this.endDate = EndDate.SelectedDate.Value;
                }
            }), null);
            // Only DataSet1 and DataSet2 of DataSource1 are served; any other request gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            { return load_data(); }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            { return GetDateData(); }
            return null;
        }

        /// <summary>
        /// 加载报表数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            List<object> list = new List<object>();
            // One report row is produced per hotel from the link search, in that order; an empty
            // list gives an empty report.
            var lst = Common.Utils.LinkUtils.SearchLinkInfo().Hotels.ToList();
            // The end date is moved one day later so the query runs up to midnight after the last
            // picked day, e.g. picking the 5th to the 5th queries the 5th 00:00 to the 6th 00:00.
            // The field itself changes until the next request reads the picker again.
            this.endDate = this.endDate.AddDays(1);
            foreach (var item in lst)
            {
                var data = ServiceConnect.HotelConnect.SelectHCheckinPeriodAnalysisByGuest(new THCheckinAnalysisByGuest() { BusinessStartDatetime = this.beginDate, BusinessEndDatetime = this.endDate, HotelCode = item.hotel_code });
                string hotelName = item.name;
                int indvCustRooms = 0;//散客-房数
                int unitRooms = 0;//单位-房数
                int memberRooms = 0;//会员-房数
                int agentRooms = 0;//中介-房数
                decimal indvCustNights13 = 0;//散客-客日数
                decimal indvCustAvg = 0;//散客-平均房价
                decimal indvCustRev = 0;//散客-收入
                decimal indvCustRate = 0;//散客-客房出租率
                decimal memberNights13 = 0;//会员-客日数
                decimal memberAvg = 0;//会员-平均房价
                decimal memberRev = 0;//会员-收入
                decimal memberRate = 0;//会员-客房出租率
                decimal unitRange13 = 0;//单位-客日数
                decimal unitAvg = 0;//单位-平均房价
                decimal unitRev = 0;//单位-收入
                decimal unitRate = 0;//单位-客房出租率
                decimal agentRange13 = 0;//中介-客日数
                decimal agentAvg = 0;//中介-平均房价
                decimal agentRev = 0;//中介-收入
                decimal agentRate = 0;//中介-客房出租率
                decimal roomsTotal = 0;//合计-客日数
                decimal rangeTotal = 0;//合计-平均房价
                decimal revTotal = 0;//合计-收入
                decimal rateTotal = 0;//合计-客房出租率
                // Each row sets the four values of its guest source; rows with any other source
                // are ignored, and a later row for the same source overwrites an earlier one.
                // Missing values count as zero.
                foreach (var model in data)
                {
                    if (model.GuestSource == "单位")
                    {
                        // Example: 4 rooms and 10 nights give unitAvg 2.5; revenue 1500 over those
                        // 10 nights gives unitRate 150. Zero rooms or zero nights give zero
                        // instead of a division.
                        unitRooms = model.TotalRooms.HasValue ? model.TotalRooms.Value : 0;
                        unitRange13 = model.TotalNights.HasValue ? model.TotalNights.Value : 0;
                        unitAvg = unitRooms == 0 ? 0 : Convert.ToDecimal(unitRange13) / unitRooms;
                        unitRev = model.TotalRevenues.HasValue ? model.TotalRevenues.Value : 0;
                        unitRate = unitRange13 == 0 ? 0 : unitRev / unitRange13;
                    }
                    else if (model.GuestSource == "中介")
                    {
                        agentRooms = model.TotalRooms.HasValue ? model.TotalRooms.Value : 0;
                        agentRange13 = model.TotalNights.HasValue ? model.TotalNights.Value : 0;
                        agentAvg = agentRooms == 0 ? 0 : Convert.ToDecimal(agentRange13) / agentRooms;
                        agentRev = model.TotalRevenues.HasValue ? model.TotalRevenues.Value : 0;
                        agentRate = agentRange13 == 0 ? 0 : agentRev / agentRange13;
                    }
                    else if (model.GuestSource == "会员")
                    {
                        memberRooms = model.TotalRooms.HasValue ? model.TotalRooms.Value : 0;
                        memberNights13 = model.TotalNights.HasValue ? model.TotalNights.Value : 0;
                        memberAvg = memberRooms == 0 ? 0 : Convert.ToDecimal(memberNights13) / memberRooms;
                        memberRev = model.TotalRevenues.HasValue ? model.TotalRevenues.Value : 0;
                        memberRate = memberNights13 == 0 ? 0 : memberRev / memberNights13;
                    }
                    else if (model.GuestSource == "散客")
                    {
                        indvCustRooms = model.TotalRooms.HasValue ? model.TotalRooms.Value : 0;
                        indvCustNights13 = model.TotalNights.HasValue ? model.TotalNights.Value : 0;
                        indvCustAvg = indvCustRooms == 0 ? 0 : Convert.ToDecimal(indvCustNights13) / indvCustRooms;
                        indvCustRev = model.TotalRevenues.HasValue ? model.TotalRevenues.Value : 0;
                        indvCustRate = indvCustNights13 == 0 ? 0 : indvCustRev / indvCustNights13;
                    }
                }
                // This sums nights, not room counts, so it matches the per-source night columns.
                roomsTotal = indvCustNights13 + unitRange13 + memberNights13 + agentRange13;
                // This is nights per room over all four sources, and it is zero when there are no rooms.
                rangeTotal = (indvCustRooms + unitRooms + memberRooms + agentRooms) == 0 ? 0 : roomsTotal / (indvCustRooms + unitRooms + memberRooms + agentRooms);
                revTotal = indvCustRev + unitRev + memberRev + agentRev;
                // Revenue per night over all sources, e.g. 3000 over 20 nights gives 150.
                rateTotal = roomsTotal == 0 ? 0 : revTotal / roomsTotal;
                // These property names are what the report receives for each row, so they must
                // stay in step with the field names used by the layout.
                var report = new { hotelName = hotelName, indvCustNights13 = indvCustNights13, indvCustAvg = indvCustAvg, indvCustRev = indvCustRev, indvCustRate = indvCustRate, unitRange13 = unitRange13, unitAvg = unitAvg, unitRev = unitRev, unitRate = unitRate, agentRange13 = agentRange13, agentAvg = agentAvg, agentRev = agentRev, agentRate = agentRate, memberNights13 = memberNights13, memberAvg = memberAvg, memberRev = memberRev, memberRate = memberRate, roomsTotal = roomsTotal, rangeTotal = rangeTotal, revTotal = revTotal, rateTotal = rateTotal };
                list.Add(report);
            }
            return list;
        }

        /// <summary>
        /// Supplies DataSet2 as a single row holding the date range, taken from the fields as set
        /// by the current request.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> lst = new List<ReportDateModel>();
            ReportDateModel report = new ReportDateModel();
            report.StartTime = beginDate;
            report.EndTime = endDate;
            lst.Add(report);
            return lst;
        }

        public void Init()
        {
            // Both pickers start at yesterday, so the first report covers a single day.
            BeginDate.SelectedDate = DateTime.Now.Date.AddDays(-1);
            EndDate.SelectedDate = DateTime.Now.Date.AddDays(-1);
            Load_Reprot();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports the displayed report under this title.
            crp.ExprtOut("集团入住分析表(按客源)");
        }
    }
}
