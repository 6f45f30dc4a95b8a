/*
 * Shows a yearly business report for a year picked from a combo box. Init fills the combo with the
 * years the server returns and selects the last one. It reads the split-day constant and loads the
 * layout. Crp_OnLoadData copies the combo text into selectYear on the UI thread, then answers
 * DataSet1 with the year's totals and DataSet2 with one date-range row. GetDateData builds that
 * range from the split day and then narrows it to the actual start and end times of the business
 * days stored on the server.
 */
namespace Reports.View {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using GrapeCity.ActiveReports;
    using Common.Event;
    using Common;
    using MELREVIO.Server.NewModel.Account;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Hotel;
    using Telerik.Windows.Controls;
    using ALMERO.Common.Report;
    using Model.HotelModels;
    
    /// <summary>
    /// 按年的营业统计报表业务逻辑
    /// </summary>
    public partial class BusinessReportByYear : UserControl {

        /// <summary>
        /// 声明类对象
        /// </summary>
        private string flag = ServiceConnect.HotelConnect.ChkCustomizedConfig("ReportDataByZD") ? "1" : "0";
        private CommReport crp = new CommReport();
        private string hotelName = string.Empty;
        /// <summary>
        /// 0 means the period ends at month end; otherwise a day from 20 to 28, set in Init from
        /// the C_DZR constant.
        /// </summary>
        private int SplitDay;

        /// <summary>
        /// Defaults to the current year and is replaced by the combo text whenever it is not blank.
        /// </summary>
        private string selectYear = System.DateTime.Now.Year.ToString();

        public class ComboBoxItem {
            public string Text { get; set; }
            public object Value { get; set; }
            public override string ToString() { return Text; }
        }

        public BusinessReportByYear() {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);
            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            this.Init();
        }

        public void Init() {
            ComBoxByYear.Items.Clear();
            foreach (string year in ServiceConnect.HotelConnect.SelectAllYear())  {
                // Only Text is set; the report reads the year from the combo text, not from Value.
                ComboBoxItem c = new ComboBoxItem() { Text = year.ToString() };
                ComBoxByYear.Items.Add(c);
            }

            // With no years from the server, the current year is offered so the combo is never
            // empty.
            if (ComBoxByYear.Items.Count <= 0) {
                ComBoxByYear.Items.Insert(0, new ComboBoxItem {
                    Text = DateTime.Now.Year.ToString(),
                    Value = 0
                });
            }
            //设置显示选中指定的值
            ComBoxByYear.SelectedIndex = (ComBoxByYear.Items.Count - 1);

            //分账日
            var consModel = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "C_DZR", HotelCode = CommonEnums.ReportHotelCode }).FirstOrDefault();
            // A missing constant leaves SplitDay at 0, so the range ends at month end.
            if (consModel != null)
            {
                string value = consModel.FirstValue;
                // TryParse writes 0 on failure, which also means month end.
                if (!string.IsNullOrEmpty(value) && int.TryParse(value, out SplitDay))
                {
                    // A value such as 15 or 30 is out of range and is reset to 0.
                    if (SplitDay < 20 || SplitDay > 28)
                    {
                        SplitDay = 0; //如果分账日设置不在20-28之间则默认为月末
                    }
                }
            }

            Load_Reprot();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e) {
            Load_Reprot();
        }

        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot() {
            List<string> param = new List<string>();
            param.Add(hotelName);
            // The second report parameter is the "1"/"0" flag taken from the ReportDataByZD custom
            // config.
            param.Add(flag);
            crp.DisplayReport(ReportViewer, "Reports\\AR\\BusinessReportByYearRpt.rdlx", null, param);
        }

        private object Crp_OnLoadData(ReportDataSet rds) {
            this.Dispatcher.Invoke(new Action(() => {
                // A blank combo keeps the previous selectYear.
                if (!string.IsNullOrWhiteSpace(this.ComBoxByYear.Text)) {
                    selectYear = this.ComBoxByYear.Text;
                }
            }));
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")  {
                return this.load_data();
            } else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2") {
                return this.GetDateData();
            }
            return null;
        }

        private object load_data() {
            // DateTime.Parse throws if the combo text is not a year.
            DateTime startDate = DateTime.Parse(selectYear + "-01-01");
            return ServiceConnect.HotelConnect.QuerySumBusinessForYear(new THBusiness {
                HotelCode = CommonEnums.ReportHotelCode,
                BusinessDate = startDate
            });
        }

        /// <summary>
        /// 日期类型
        /// </summary>
        /// <returns></returns>
        private object GetDateData() {
            DateTime startDate;
            if (SplitDay > 0)
            {
                // With split day 25 and year Y, the end is Y-12-25 and the start below works out
                // to (Y-1)-12-26. With month end, the range is Y-01-01 to Y-12-31.
                startDate = Convert.ToDateTime(selectYear + "-12-" + SplitDay);
            }
            else
            {
                startDate = DateTime.Parse(selectYear + "-12-31");
            }
            var date_Start = startDate.AddYears(-1).AddDays(1);
            var date_End = startDate;
            // The nominal range is then replaced by the start and end times of the business days
            // the server returns.
            var resultDate= GetBeginAndEndBusinessDate(date_Start, date_End);

            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel date = new ReportDateModel();
            // Both indexes exist because every branch of GetBeginAndEndBusinessDate adds exactly
            // two values.
            date.StartTime = resultDate[0];
            date.EndTime = resultDate[1];
            list.Add(date);
            return list;
        }

        /// <summary>
        /// 获取营业日的开始和结束时间
        /// </summary>
        /// <returns></returns>
        private List<DateTime> GetBeginAndEndBusinessDate(DateTime startDate, DateTime endDate) {
            var resultDate = new List<DateTime>();
            List<HBusinessReports> resultCol;

            // Only the date parts are sent as bounds.
            var col = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness {
                BusinessStartDatetime = startDate.Date,
                BusinessEndDatetime = endDate.Date,
                HotelCode = CommonEnums.ReportHotelCode
            });

            // Sorted newest first, so Last is the earliest business day and First the latest; the
            // range runs from the earliest start time to the latest end time.
            resultCol = col.OrderByDescending(cc => cc.TuBusiness.BusinessDate).ToList();

            if (resultCol.Count > 0) {
                resultDate.Add(resultCol.Last().TuBusiness.BusinessStartDatetime.Value);
                resultDate.Add(resultCol.First().TuBusiness.BusinessEndDatetime.Value);
            } else {
                // With no business days in the range, yesterday's business day is used instead.
                var newCol = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness {
                    BusinessDate = DateTime.Now.AddDays(-1).Date,
                    HotelCode = CommonEnums.ReportHotelCode
                });
                if (newCol.Count > 0) {
                    resultDate.Add(newCol.First().TuBusiness.BusinessStartDatetime.Value);
                    resultDate.Add(newCol.First().TuBusiness.BusinessEndDatetime.Value);
                }
                else
                {
                    // With no business days at all, both ends fall back to the current time.
                    resultDate.Add(System.DateTime.Now);
                    resultDate.Add(System.DateTime.Now);
                }
            }
            return resultDate;
        }

        /// <summary>
        /// 导出按钮事件
        /// </summary>
        /// <param name="sender">指向报表浏览器</param>
        /// <param name="e">事件对象</param>
        private void Export_Button_Click(object sender, RoutedEventArgs e) {
            crp.ExprtOut("营业年报", 0);
        }
    }
}
