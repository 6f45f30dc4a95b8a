/*
 * Builds a daily report of order charges for the business day picked in BeginDate. InintReport
 * works out that day's time window, queries the accounts in it, and turns each account into a row
 * with its own amounts and the grand totals. It then stores the window in PAR and asks the report
 * helper to display the report. The helper calls back into OnLocateDataSource, which hands out the
 * cached rows for DataSet1 and the window for DataSet2. So u_models and PAR must be filled before
 * DisplayReport runs; the constructor and the search button both go through InintReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Reports.View
{
    public partial class DailyReceiveableDetailReport : UserControl
    {
        /// <summary>
        /// Report helper used for display, the data callback and export; its OnLoadData event is
        /// wired once in the constructor.
        /// </summary>
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        private string reportPath = "Reports\\AR\\DailyReceiveableDetailRpt.rdlx";
      
        /// <summary>
        /// Rows for DataSet1, rebuilt from scratch on every InintReport call and returned as-is by
        /// load_data.
        /// </summary>
        List<ReportModels.DailyReceiveableDetailRptModel> u_models;
       
        string hotelName = string.Empty;

        /// <summary>
        /// Query window handed to DataSet2. InintReport replaces the month-to-now defaults before
        /// displaying, so GetDateData can read .Value without a null check.
        /// </summary>
        MELREVIO.Server.NewModel.Common.ReportInPutPar PAR = new MELREVIO.Server.NewModel.Common.ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now
        };

        public DailyReceiveableDetailReport()
        {
            InitializeComponent();
            // Setting BeginDate here means the empty-picker fallback in InintReport is reached
            // only if the picker is cleared later.
            Inint();
            // Subscribing before InintReport matters, because DisplayReport inside it relies on
            // this handler to supply the data sets.
            crp.OnLoadData += OnLocateDataSource;           
            InintReport();
          
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            InintReport();
        }

        private void InintReport()
        {
           
            u_models = new List<ReportModels.DailyReceiveableDetailRptModel>();
            DateTime? starttime = null;
            DateTime? endtime = null;
            decimal u_totalroomprice=0;
            decimal u_otherprice = 0;
            decimal u_total = 0;
           

            // Nullable Equals(null) is true when no date is picked; defaulting to now keeps the
            // .Value reads below from throwing.
            if (this.BeginDate.SelectedDate.Equals(null))
            {
          
                this.BeginDate.SelectedDate = DateTime.Now;
            }

            //按营业日期去查询营业信息
            var bines = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHBusiness(new MELREVIO.Server.Models.Hotel.THBusiness() { BusinessDate = this.BeginDate.SelectedDate.Value, HotelCode = Common.CommonEnums.ReportHotelCode });
            // A business record for the picked date supplies that business day's exact start and
            // end datetimes.
            if (bines.Count > 0)
            {
                starttime = bines.First().TuBusiness.BusinessStartDatetime.Value;
                endtime = bines.First().TuBusiness.BusinessEndDatetime.Value;

            }
            else
            {
                // With no record, the window runs from today's midnight to the next midnight,
                // unless another day was picked; then it runs one day from the picked value.
                starttime = DateTime.Now.Date;
                endtime = DateTime.Now.Date.AddDays(1);
                if (this.BeginDate.SelectedDate.Value.Date != DateTime.Now.Date)
                {
                  //这个是根据用户选择的日期去查询营业信息的再次查询
                    starttime = this.BeginDate.SelectedValue;
                    endtime = this.BeginDate.SelectedDate.Value.AddDays(1);
                }
            }

            var models = MELREVIO.Client.Services.ServiceConnect.HotelConnect.QueryDailyAccounts(new MELREVIO.Server.Models.Hotel.THBusiness() { BusinessStartDatetime = starttime, BusinessEndDatetime = endtime, HotelCode = Common.CommonEnums.ReportHotelCode });

            foreach (var model in models)
            {

                ReportModels.DailyReceiveableDetailRptModel xmodel = new ReportModels.DailyReceiveableDetailRptModel();
               
                xmodel.HousingScheme = model.UOrder.StandardName;
                xmodel.Charge = Convert.ToDecimal(model.UOrder.Ff);

                // Missing check-in or shown check-out times fall back to the current time.
                xmodel.CheckinTime = model.UOrder.CheckInTime == null ? DateTime.Now : DateTime.Parse(model.UOrder.CheckInTime.ToString());
                xmodel.CheckoutTime = model.ShowOutTime == null ? DateTime.Now : DateTime.Parse(model.ShowOutTime.ToString());
                xmodel.Customer = model.UOrder.MarketType;
                xmodel.StartTime = starttime.Value;
                xmodel.EndTime = endtime.Value;
                xmodel.Id = model.OrderNo;
                xmodel.Name = model.UOrder.Name;
                xmodel.other = Convert.ToDecimal(model.UOrder.Sp) + Convert.ToDecimal(model.UOrder.Cy);
                xmodel.Price = Convert.ToDecimal(model.UOrder.Price);
                xmodel.Roomno = model.RoomNumber;
                xmodel.State = model.Invoicname;
                // These are running sums; for example, rows with Charge 100 and other 20, then
                // Charge 50 and other 0, give u_total 120 then 170, u_totalroomprice 100 then 150,
                // and u_otherprice 20 then 20.
                u_total = u_total + Convert.ToDecimal(xmodel.Charge) + Convert.ToDecimal(xmodel.other);
                xmodel.Total = u_total;
                u_totalroomprice = u_totalroomprice + xmodel.Charge;
                xmodel.Totalff = u_totalroomprice;
                u_otherprice = u_otherprice + xmodel.other;
                // TotalPrice is only this row's Charge plus other, unlike Total, which
                // accumulates.
                xmodel.TotalPrice = Convert.ToDecimal(xmodel.Charge) + Convert.ToDecimal(xmodel.other);
                xmodel.TotalOther = u_otherprice;
                xmodel.RoomTitle = model.RoomTypeTitle;
                u_models.Add(xmodel);
            }

            //增加总计合计列
            if (u_models.Count > 0)
            {
                // Overwrites each row's running values with the grand totals, so in the example
                // above both rows end with Total 170, Totalff 150 and TotalOther 20.
                u_models.ForEach(cc =>
                                     {
                                         cc.Totalff = u_totalroomprice;
                                         cc.TotalOther = u_otherprice;
                                         cc.Total = u_total;
                                     }
                                  );
            }

            // GetDateData reads this window when the report asks for DataSet2.
            PAR.StartTime = starttime;
            PAR.EndTime = endtime;

            // First throws InvalidOperationException when no hotel matches the report hotel code.
            this.hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName, null);
        }

        // 在报表中跳出先出该事件的方法
        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // Answers the report helper's requests by data source and data set name; any other
            // pair gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // Returns the list built by the last InintReport call; no query runs here.
            return u_models ;
        }

        /// <summary>
        /// 根据数据库时间去输入查询的时间
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {       
            // A one-element list carrying the window, so the report can show the queried period.
            List<ReportDateModel> models = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel { StartTime = PAR.StartTime.Value, EndTime = PAR.EndTime.Value };
            models.Add(model);

            return models;
        }

        public void Inint()
        {
            this.BeginDate.SelectedDate = DateTime.Now;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {           
          
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// 查询营业时间
        /// </summary>
        /// <param name="sys"></param>
        /// <returns></returns>
        public MELREVIO.Server.Models.Hotel.THSysConstant GetBusinessTime(MELREVIO.Server.Models.Hotel.THSysConstant sys)
        {
            var models = new System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Hotel.THSysConstant>();
            var m = new MELREVIO.Server.Models.Hotel.THSysConstant();
            // FirstOrDefault yields the default value for an empty result instead of throwing; the
            // collection and object created above are simply replaced.
            models = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(sys);
            m = models.FirstOrDefault();
            return m;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("应收日报明细",0);
        }
    }
}
