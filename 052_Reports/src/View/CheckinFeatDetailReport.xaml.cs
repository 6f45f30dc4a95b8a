/*
 * Builds a per-guest check-in detail report for the hotel given by ReportHotelCode and shows it in
 * a CommReport viewer. SearchReport reads the date range from the two pickers and queries the
 * service. It turns each row that has room fee or consumption into a report row carrying running
 * totals. It also works out team figures, stored on every row and in string fields that are passed
 * as report parameters. The report pulls its data back through the OnLoadData handler: DataSet1
 * gets u_list and DataSet2 gets the range in PAR, so SearchReport fills both before it calls
 * DisplayReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// Interaction logic for CheckinFeatDetailReport.xaml
    /// </summary>
    public partial class CheckinFeatDetailReport : UserControl
    {
        /// <summary>
        /// Renders and exports the report; its OnLoadData event is how the report asks this control
        /// for its data sets.
        /// </summary>
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        string reportPath = "Reports\\AR\\CheckinFeatDetailRpt.rdlx";
        /// <summary>
        /// Rows for DataSet1, rebuilt by each SearchReport call and handed out as-is by load_data.
        /// </summary>
        List<ReportModels.CheckinFeatRptModel> u_list;
        /// <summary>
        /// Team figures are kept as strings because they go to the report as a parameter list; they
        /// stay "0" until the first search.
        /// </summary>
        string _teamNum = "0";
        string _teamConsume = "0";
        string _teamRoom = "0";
        string _teamNights = "0";
        string hotelName = string.Empty;
        /// <summary>
        /// The month-to-date default range is replaced from the pickers in every SearchReport call,
        /// before DisplayReport runs.
        /// </summary>
        MELREVIO.Server.NewModel.Common.ReportInPutPar PAR = new MELREVIO.Server.NewModel.Common.ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), EndTime = DateTime.Now };
        public CheckinFeatDetailReport()
        {
            InitializeComponent();
            // Init already runs a full search, so the data handler is attached before it.
            crp.OnLoadData += this.OnLocateDataSource;
            Init();
        }
        /// <summary>
        /// 界面初始化
        /// </summary>
        public void Init()
        {
            SearchReport();
        }

        public void SearchReport()
        {
            // If either picker is empty, both are reset to a one-day range from today at midnight,
            // even when only one was empty.
            if (this.BeginDate.SelectedValue == null || this.EndDate.SelectedValue == null)
            {
                BeginDate.SelectedValue = DateTime.Now.Date;
                EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
            }
            DateTime startTime = Convert.ToDateTime(BeginDate.SelectedValue);
            DateTime endTime = Convert.ToDateTime(EndDate.SelectedValue);
            int num_total = 0;
            decimal roomfee_total = 0;
            decimal consume_total = 0;
            float nights_total = 0;
            int teamNum = 0;
            decimal teamRoom = 0;
            float teamNights = 0;
            decimal teamConsume = 0;
            u_list = new List<ReportModels.CheckinFeatRptModel>();
            MELREVIO.Server.Models.User.TUOrderRela model = new MELREVIO.Server.Models.User.TUOrderRela()
            {
                WhereBeginTime = startTime,
                WhereEndTime = endTime,
                Hotelcode=Common.CommonEnums.ReportHotelCode
            };
            // InState is a quoted, comma-separated list of four state constants.
            model.InState = "'" + Common.Constants.RZZT3 + "','" + Common.Constants.RZZT4 + "','" + Common.Constants.RZZT5 + "','" + Common.Constants.RZZTFZ + "'";
            List<Model.UserModels.CheckinFeatModel> list = MELREVIO.Client.Services.ServiceConnect.UserConnect.QueryCheckinFeatPage(model, null).List.ToList();
            // mainList and teamList are taken before zero-fee rows are removed, so team figures
            // still count rows with no fee or consumption.
            List<Model.UserModels.CheckinFeatModel> mainList = list.Where(y => y._in_state != "6" && y._main_mark == "1").ToList();
            List<Model.UserModels.CheckinFeatModel> teamList = list.Where(z => z._group_mark == "2").ToList();
            // A row gets no detail line only when both its room fee and its consumption are zero.
            list.RemoveAll(y => y._roomfee == 0 && y._consume == 0);
            if (Cashier.Text != "")
            {
                // String.Contains matches an ordinal, case-sensitive substring of the cashier
                // name.
                list = list.Where(z => z._cashier.Contains(Cashier.Text)).ToList();
            }
            foreach (var item in list)
            {
                ReportModels.CheckinFeatRptModel x = new ReportModels.CheckinFeatRptModel();
                x.StartTime = startTime;
                x.EndTime = endTime;
                x.Cashier = item._cashier;
                x.Roomno = item._room_no;
                x.GuestName = item._guest_name;
                x.RoomType = item._room_type;
                x.RoomPrice = Convert.ToDecimal(item._price);
                x.CheckinTime = Convert.ToDateTime(item._checkin_time);
                //如果是续住中的客人，取预离时间作为离店时间
                x.CheckoutTime = Convert.ToDateTime(item._out_time);
                // Only rows with state "3" use the due-out time; every other row keeps _out_time.
                if (item._in_state == "3")
                {
                    x.CheckoutTime = Convert.ToDateTime(item._due_outtime);
                }
                x.num = 1;
                x.Nights = Convert.ToSingle(item._jys);
                x.RoomFee = Convert.ToDecimal(item._roomfee);
                x.Consume = Convert.ToDecimal(item._consume);
                // Each row carries totals that include itself, e.g. fees 100, 50, 80 give
                // RoomFeeTotal 100, 150, 230.
                num_total += x.num;
                nights_total += x.Nights;
                roomfee_total += x.RoomFee;
                consume_total += x.Consume;
                x.NumTotal = num_total;
                x.NightsTotal = nights_total;
                x.RoomFeeTotal = roomfee_total;
                x.ConsumeTotal = consume_total;
                u_list.Add(x);
            }

            #region 汇总团队结帐信息
            //统计团队结帐人数，房费，消费，夜数
            teamNum = mainList.Count;
            //累计该时间段内所有房费，消费，夜数
            foreach (var item in teamList)
            {
                teamRoom += Convert.ToDecimal(item._roomfee);
                teamNights += Convert.ToSingle(item._jys);
                teamConsume += Convert.ToDecimal(item._consume);
            }
            // NumTotal is overwritten with the final count on every row, while the other totals
            // stay cumulative; the team figures are the same on every row.
            u_list.ForEach((x) => { x.NumTotal = num_total; });
            u_list.ForEach((x) => { x.teamConsume = teamConsume; });
            u_list.ForEach((x) => { x.teamNights = teamNights; });
            u_list.ForEach((x) => { x.teamNum = teamNum; });
            u_list.ForEach((x) => { x.teamRoom = teamRoom; });
            this._teamRoom = teamRoom.ToString();
            this._teamNum = teamNum.ToString();
            this._teamNights = teamNights.ToString();
            this._teamConsume = teamConsume.ToString();

            this.PAR.StartTime = this.BeginDate.SelectedValue;
            this.PAR.EndTime = this.EndDate.SelectedValue;

            // First throws if the service returns no hotel for the code.
            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name; 



            // The report is displayed twice: first with the hotel name, then with the parameter
            // list in the order hotel name, team count, team consumption, team room fee, team
            // nights.
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName,null);

            List<string> pas = new List<string> { hotelName, _teamNum, _teamConsume, _teamRoom, _teamNights };
            crp.DisplayReport(this.ReportViewer, reportPath, null, pas);
            #endregion
        }

        /// <summary>
        /// Matches data requests by source and set name; any other combination gets null.
        /// </summary>
        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return this.GetDateData();
            }
            //如果没有匹配到相应的数据源，返回null
            return null;
        }

        private object load_data()
        {

            return u_list;
        }
        /// <summary>
        /// DataSet2 is a one-row list holding the query range; .Value relies on SearchReport having
        /// set PAR from pickers that were forced non-null.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> models = new List<ReportDateModel>();
            ReportDateModel x = new ReportDateModel();
            x.StartTime = this.PAR.StartTime.Value;
            x.EndTime = this.PAR.EndTime.Value;
            models.Add(x);
            return models;
        }
        /// <summary>
        /// 处理团队客人
        /// </summary>
        public void HandleTeamOrder(List<Model.UserModels.CheckinFeatModel> mainOrder, List<Model.UserModels.CheckinFeatModel> teamOrder)
        {
            // For each main order, collects the team rows with the same _rela_code. Only when the
            // main order is found and removed from that list, and another row remains, does the
            // main order take the first remaining row's cashier. Items are changed in place.
            foreach (var item in mainOrder)
            {
                //查询出对应的团队客人
                List<Model.UserModels.CheckinFeatModel> list = teamOrder.Where(x => x._rela_code == item._rela_code).ToList();
                if (list.Remove(item))
                {
                    if (list.Count > 0)
                    {
                        item._cashier = list[0]._cashier;
                    }
                }
            }
        }


        private void Cashier_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter in the cashier box re-runs the whole search with the current filter.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                this.SearchReport();
            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.SearchReport();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports whatever report the viewer last displayed, under this title.
            crp.ExprtOut("前台业绩明细", 0);
        }
    }


}
