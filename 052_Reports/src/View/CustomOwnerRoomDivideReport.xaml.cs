/*
 * Shows an owner room revenue-share report filtered by date range, room number and owner name, and
 * lets the user export it. Init sets the dates to the month so far and loads the fee rates from
 * the hotel's YZ system constants into fields. It then looks up the hotel name and displays the
 * report. When the report requests DataSet1, LoadData fetches rows from the server and works out
 * each row's fee split from those rate fields, so the rates must be loaded first. The search
 * button re-reads the filters and redisplays the report.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Common;
using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;
using MELREVIO.Client.Services;
using ALMERO.Common.Report;
using System.Linq;
using MELREVIO.Server.Models.Room;
using System.Windows.Threading;



namespace Reports.View
{
    public partial class CustomOwnerRoomDivideReport : UserControl
    {
        DateTime startTime;
        DateTime endTime;
        string roomNo;
        string ownerName;
        int ofw;//正比 or 反比
        /// <summary>
        /// Apart from cva, these rates are read as percentages and stored divided by 100, so 15
        /// becomes 0.15.
        /// </summary>
        decimal cpa;//不含税OTA费
        decimal cpb;//含税所得费
        decimal cpc;//其他费用
        decimal cpd;//业主分成
        /// <summary>
        /// Used only when ofw is not 1, as a fixed amount multiplied by each row's Days.
        /// </summary>
        decimal cva;//天

        public CustomOwnerRoomDivideReport()
        {

            InitializeComponent();

            // crp already exists here, because field initializers run before the constructor body.
            crp.OnLoadData += Crp_OnLoadData;

            Init();
        }

        private CommReport crp = new CommReport();

        string hotelName = string.Empty;
        #region 报表

        #region reportRelevant
        /// <summary>
        /// 报表数据行
        /// </summary>
        protected object Crp_OnLoadData(ReportDataSet rds)
        {

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {


                // Only DataSet1 of DataSource1 is served; every other request gets null.
                return LoadData();
            }

            return null;
        }

        private object LoadData()
        {

            // Time2 is the day after the chosen end date, as set in LoadRoprt.
            var data = ServiceConnect.RoomConnect.SearchOwnerRoomDivideRpt(new OwnerRoomDivideRpt
            {
                HotelCode = CommonEnums.ReportHotelCode,
                Time1 = startTime,
                Time2 = endTime,
                RoomNo = roomNo,
                OwnerName = ownerName,
            });
            // Example with RoomFee 1000, cpa 0.15, cpb 0.06, ofw 1, cpc 0.10 and cpd 0.5: OtaFee
            // is 150, TaxFee 60 and OtherCost 100, so the total is 310, the remainder 690 and
            // OwnerGet 345.
            foreach (var item in data)
            {
                decimal total, realmoney;
                // A row with no day count is treated as one day.
                item.Days = item.Days ?? 1;
                item.OtaFee = item.RoomFee * cpa;
                item.TaxFee = item.RoomFee * cpb;
                // ofw 1 charges other costs as a share of the room fee; any other value charges
                // per day, e.g. 3 days at a cva of 20 gives 60.
                item.OtherCost = ofw == 1 ? item.RoomFee * cpc : item.Days * cva;
                // A null RoomFee leaves OtaFee and TaxFee null, and those nulls count as zero
                // here.
                total = (item.OtaFee ?? 0) + (item.TaxFee ?? 0) + (item.OtherCost ?? 0);
                realmoney = (item.RoomFee ?? 0) - total;
                item.OwnerGet = realmoney * cpd;
            }
            return data;
        }

        #endregion

        #region Rpt_Load
        #region init

        public void Init()
        {
            // Subtracting Day minus one gives the first of the month, e.g. the 17th minus 16 days
            // is the 1st.
            BeginDate.SelectedValue = DateTime.Now.Date.AddDays(-DateTime.Now.Day + 1);
            EndDate.SelectedValue = DateTime.Now.Date;
            // Without the rates, Init stops here, so neither the hotel name nor the report is
            // loaded.
            if (!GetYZPara())
            {
                MessageBox.Show("请先设置业主分成的相关参数");
                return;
            }

            
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            LoadRoprt();
        }

        private bool GetYZPara()
        {
            try
            {
                // The rates are stored as system constants of type YZ for the report hotel.
                ObservableCollection<THSysConstant> constantsObs = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Type = "YZ", HotelCode = CommonEnums.ReportHotelCode });
                if (constantsObs.Count > 0)
                {
                    THSysConstant model = constantsObs.Where(x => x.Code == "Y_OCW").FirstOrDefault();
                    // A missing Y_OCW entry, or a value of "0", counts as not configured.
                    if (model == null || model.FirstValue == "0")
                        return false;
                    ofw = Convert.ToInt32(model.FirstValue);
                    if (ofw == 1)
                    {
                        cpc = Convert.ToDecimal(model.SecondValue);
                        // In share mode SecondValue is a percentage of the room fee.
                        cpc = cpc / 100;
                    }
                    else
                    {
                        // In per-day mode SecondValue is kept as an amount and is not divided by
                        // 100.
                        cva = Convert.ToDecimal(model.SecondValue);
                    }
                    model = constantsObs.Where(x => x.Code == "Y_CPA").FirstOrDefault();
                    if (model == null)
                        return false;
                    cpa = Convert.ToDecimal(model.FirstValue);
                    cpa = cpa / 100;
                    model = constantsObs.Where(x => x.Code == "Y_CPB").FirstOrDefault();
                    if (model == null)
                        return false;
                    cpb = Convert.ToDecimal(model.FirstValue);
                    cpb = cpb / 100;
                    model = constantsObs.Where(x => x.Code == "Y_CPD").FirstOrDefault();
                    if (model == null)
                        return false;
                    cpd = Convert.ToDecimal(model.FirstValue);
                    cpd = cpd / 100;
                    // True only when Y_OCW, Y_CPA, Y_CPB and Y_CPD are all present.
                    return true;
                }
                return false;

            }
            catch (Exception)
            {
                // A non-numeric value makes Convert throw, and that is reported the same way as a
                // missing constant.
                return false;
            }
        }
        #endregion
        private void LoadRoprt()
        {
            // Without both dates the search does nothing and the current report stays.
            if (BeginDate.SelectedValue == null || EndDate.SelectedValue == null)
            {
                return;
            }
            startTime = BeginDate.SelectedValue.Value;
            // The extra day lets the query cover the whole end date.
            endTime = EndDate.SelectedValue.Value.AddDays(1);
            // The hotel name and both dates go to DisplayReport as a list of strings instead of
            // the single name argument.
            List<string> txt = new List<string> { hotelName, BeginDate.SelectedValue.Value.ToShortDateString(), EndDate.SelectedValue.Value.ToShortDateString() };
            if (!string.IsNullOrEmpty(TbRomm.Text))
                roomNo = TbRomm.Text.Trim();
            else roomNo = null;
            if (!string.IsNullOrEmpty(TbOwn.Text))
                ownerName = TbOwn.Text.Trim();
            else ownerName = null;
            crp.DisplayReport(ReportViewer, "Reports\\AR\\CustomOwnerRoomDivideRpt.rdlx", null, txt);

        }

        #endregion


        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            LoadRoprt();
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("业主盈利分成报表", 0);
        }

        #endregion
    }

}
