/*
 * Builds a per-user check-in summary for the hotel given by ReportHotelCode. SearchReport queries
 * the rows for the picker range and loops over every user returned by SearchHUser. For each user
 * it sums that user's fee-bearing rows and team rows into one report row that also carries running
 * grand totals. The report pulls u_list and the range in PAR back through the OnLoadData handler
 * wired in the constructor. HandleTeamOrder and HandleReverseOrder rewrite order lists in place,
 * and GetBusinessTime returns the first matching system constant.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// Interaction logic for CheckinFeatSummaryReport.xaml
    /// </summary>
    public partial class CheckinFeatSummaryReport : UserControl
    {
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        string reportPath = "Reports\\AR\\CheckinFeatSummaryRpt.rdlx";
        /// <summary>
        /// One row per user who has fee-bearing rows, in the order the users were returned.
        /// </summary>
        List<ReportModels.CheckinFeatRptModel> u_list;
        string hotelName = string.Empty;
        MELREVIO.Server.NewModel.Common.ReportInPutPar PAR = new MELREVIO.Server.NewModel.Common.ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), EndTime = DateTime.Now };
        public CheckinFeatSummaryReport()
        {
            InitializeComponent();
            // Init runs a full search at once, so the data handler is attached first.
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
            // Grand totals, accumulated across users in loop order.
            int num_total = 0;
            decimal roomfee_total = 0;
            decimal consume_total = 0;
            float nights_total = 0;
            int teamNum_total = 0;
            float teamNights_total = 0;
            decimal teamRoom_total = 0;
            decimal teamConsume_total = 0;

            // If either picker is empty, both are reset to today at midnight through tomorrow.
            if (this.BeginDate.SelectedValue == null || this.EndDate.SelectedValue == null)
            {
                BeginDate.SelectedValue = DateTime.Now.Date;
                EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
            }
            DateTime startTime = Convert.ToDateTime(BeginDate.SelectedValue);
            DateTime endTime = Convert.ToDateTime(EndDate.SelectedValue);
            u_list = new List<ReportModels.CheckinFeatRptModel>();
            // An empty THUser is passed as the filter.
            ObservableCollection<MELREVIO.Server.Models.Hotel.THUser> us = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchHUser(new MELREVIO.Server.Models.Hotel.THUser());
            MELREVIO.Server.Models.User.TUOrderRela model = new MELREVIO.Server.Models.User.TUOrderRela()
            {
                WhereBeginTime = startTime,
                WhereEndTime = endTime,
                Hotelcode=Common.CommonEnums.ReportHotelCode
            };
            model.InState = "'" + Common.Constants.RZZT3 + "','" + Common.Constants.RZZT4 + "','" + Common.Constants.RZZT5 + "','" + Common.Constants.RZZTFZ + "'";
            List<Model.UserModels.CheckinFeatModel> list = MELREVIO.Client.Services.ServiceConnect.UserConnect.QueryCheckinFeatPage(model, null).List.ToList();
            // mainOrder only sets each user's team count and ignores fees; teamOrder supplies team
            // fees and nights, but only from rows with a non-zero fee.
            List<Model.UserModels.CheckinFeatModel> mainOrder = list.Where(y => y._in_state != "6" && y._main_mark == "1").ToList();
            List<Model.UserModels.CheckinFeatModel> teamOrder = list.Where(z => z._group_mark == "2").ToList();


            foreach (var item in us)
            {

                // A user's own rows are those they created with a non-zero room fee or
                // consumption; their count becomes x.num.
                List<Model.UserModels.CheckinFeatModel> consumeInfos = list.Where(x =>
                {
                    if (x._in_creater == item.UserId && (x._roomfee != 0 || x._consume != 0))
                    {
                        return true;
                    }
                    return false;
                }).ToList();

                List<Model.UserModels.CheckinFeatModel> consumeInfoTeam = mainOrder.Where(y => y._in_creater == item.UserId).ToList();

                List<Model.UserModels.CheckinFeatModel> consumeInfoAll = teamOrder.Where(y => { if (y._in_creater == item.UserId && (y._roomfee != 0 || y._consume != 0)) { return true; } return false; }).ToList();
                // A user with team rows but no fee-bearing row of their own gets no report row, so
                // their team figures are left out of the grand totals too.
                if (consumeInfos.Count != 0)
                {

                    float nights = 0;
                    decimal roomfee = 0;
                    decimal consume = 0;
                    float teamNight = 0;
                    decimal teamRoomFee = 0;
                    decimal teamConsumes = 0;
                    ReportModels.CheckinFeatRptModel x = new ReportModels.CheckinFeatRptModel();
                    x.StartTime = startTime;
                    x.EndTime = endTime;
                    x.Cashier = item.Name;
                    x.num = consumeInfos.Count;
                    num_total += x.num;
                    // Team sums come only from consumeInfoAll; the team count comes from
                    // consumeInfoTeam instead.
                    for (int i = 0; i < consumeInfoAll.Count; i++)
                    {
                        teamNight += Convert.ToSingle(consumeInfoAll[i]._jys);
                        teamRoomFee += Convert.ToDecimal(consumeInfoAll[i]._roomfee);
                        teamConsumes += Convert.ToDecimal(consumeInfoAll[i]._consume);

                    }
                    for (int i = 0; i < consumeInfos.Count; i++)
                    {
                        nights += Convert.ToSingle(consumeInfos[i]._jys);
                        roomfee += Convert.ToDecimal(consumeInfos[i]._roomfee);
                        consume += Convert.ToDecimal(consumeInfos[i]._consume);
                    }
                    x.Nights = nights;
                    x.RoomFee = roomfee;
                    x.Consume = consume;
                    nights_total += x.Nights;
                    roomfee_total += x.RoomFee;
                    consume_total += x.Consume;

                    x.teamNum = consumeInfoTeam.Count;
                    x.teamNights = teamNight;
                    x.teamRoom = teamRoomFee;
                    x.teamConsume = teamConsumes;
                    teamNum_total += x.teamNum;
                    teamNights_total += x.teamNights;
                    teamRoom_total += x.teamRoom;
                    teamConsume_total += x.teamConsume;

                    // Totals include the current user, e.g. users with room fees 300 and 200 give
                    // RoomFeeTotal 300, then 500; the last row holds the grand totals. Numt,
                    // Nightst, Roomt and Consumet do the same for team figures.
                    x.NumTotal = num_total;
                    x.NightsTotal = nights_total;
                    x.RoomFeeTotal = roomfee_total;
                    x.ConsumeTotal = consume_total;
                    x.Numt = teamNum_total;
                    x.Nightst = teamNights_total;
                    x.Roomt = teamRoom_total;
                    x.Consumet = teamConsume_total;
                    u_list.Add(x);
                }

            }
            // PAR takes the parsed dates, which are non-null, so GetDateData's .Value calls
            // succeed.
            this.PAR.StartTime = startTime;
            this.PAR.EndTime = endTime;

            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;


            // Shows the report once, with the hotel name and no parameter list.
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName, null);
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
        /// DataSet2 is a one-row list holding the query range.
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
            // Like the detail report's version, but a matched main order takes the _in_creater of
            // the first other team row with the same _rela_code. This changes which user it is
            // counted under.
            foreach (var item in mainOrder)
            {
                //查询出对应的团队客人
                List<Model.UserModels.CheckinFeatModel> list = teamOrder.Where(x => x._rela_code == item._rela_code).ToList();
                if (list.Remove(item))
                {
                    if (list.Count > 0)
                    {
                        item._in_creater = list[0]._in_creater;
                    }
                }
            }
        }
        /// <summary>
        /// 处理冲账客人
        /// </summary>
        public void HandleReverseOrder(List<Model.UserModels.CheckinFeatModel> allOrder, List<Model.UserModels.CheckinFeatModel> reverseOrder)
        {
            // For each reverse row, finds the first order whose _order_no equals its
            // _related_order_no and adds the reverse row's room fee, consumption and _jys to it.
            // For example, a fee of 200 plus a reverse row of -200 leaves 0.
            foreach (var item in reverseOrder)
            {
                Model.UserModels.CheckinFeatModel model = allOrder.Where(y => y._order_no == item._related_order_no).FirstOrDefault();
                // When nothing matches, model is null and Remove returns false unless the list
                // holds a null, so no change is made; a matched order is moved to the end of
                // allOrder.
                if (allOrder.Remove(model))
                {
                    model._roomfee += item._roomfee;
                    model._consume += item._consume;
                    model._jys += item._jys;
                    allOrder.Add(model);
                }

            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Re-runs the whole query and redisplays the report.
            this.SearchReport();

        }

        public MELREVIO.Server.Models.Hotel.THSysConstant GetBusinessTime(MELREVIO.Server.Models.Hotel.THSysConstant sys)
        {

            // Returns the first constant the service finds for the filter, or null when it finds
            // none.
            ObservableCollection<MELREVIO.Server.Models.Hotel.THSysConstant> sysTimes = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(sys);
            return sysTimes.FirstOrDefault();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports whatever report the viewer last displayed, under this title.
            crp.ExprtOut("前台业绩汇总", 0);
        }




    }
}
