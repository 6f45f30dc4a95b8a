/*
 * Displays the front-desk settlement details report for the report hotel and lets the user filter
 * it by date range, operator and business type, all stored in the shared PAR object. The
 * constructor sets the hotel and site codes, registers OnLocateDataSource, loads the operator and
 * business-type lists and renders through Load_Reprot, which the query button also calls. The
 * selection handlers only change PAR. The detail rows come from PAR, but the header dates come
 * from _bd and _ed, which OnLocateDataSource reads from the date pickers on the UI thread each
 * time the report requests data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Wpf;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Telerik.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// FrontSettlementDetailReport.xaml 的交互逻辑
    /// </summary>
    public partial class FrontSettlementDetailReport : UserControl
    {
        CommReport crp = new CommReport();
        string reportPath = "Reports\\AR\\FrontSettlementDetailRpt.rdlx";
        /// <summary>
        /// The header start and end dates are written only by OnLocateDataSource and read by
        /// GetDateData.
        /// </summary>
        PageReport report;
        string hotelName = string.Empty;
        DateTime _bd;
        DateTime _ed;

        /// <summary>
        /// The initial EndTime is 23:59:00 today. After the end picker changes,
        /// EndDate_SelectionChanged sets it to 23:59:59 of the picked day instead. The HotelCode
        /// set here is replaced in the constructor by CommonEnums.ReportHotelCode.
        /// </summary>
        ReportInPutPar PAR = new ReportInPutPar { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), EndTime = DateTime.Now.Date.AddHours(23).AddMinutes(59), HotelCode = User.GetHotel().HotelCode };

        public FrontSettlementDetailReport()
        {
            InitializeComponent();

            // This handler is registered before Load_Reprot runs in the constructor, so the first
            // render already receives data.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);

            String hotelCode = CommonEnums.ReportHotelCode;
            PAR.HotelCode = hotelCode;
            PAR.SiteCode = hotelCode;

            this.BeginDate.DateTimeText = PAR.StartTime.ToString();
            this.EndDate.DateTimeText = PAR.EndTime.ToString();

            // First() throws InvalidOperationException if the hotel lookup returns nothing.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            

            THUser user = new THUser();
            user.HotelCode = hotelCode;
            foreach (THUser THU in ServiceConnect.WareHouseConnect.SearchHUser(user))
            {
                ComboBoxItem cbitem = new ComboBoxItem { Text = THU.Name, Value = THU.UserId };
                this.salesman.Items.Add(cbitem);
            }
            // The "all" entry carries Value 0, not null, so salesman_SelectionChanged recognizes
            // it by its Text instead of by its Value.
            this.salesman.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = 0 });
            this.salesman.SelectedIndex = 0;

            this.bussnisType.ItemsSource = setBussnisType();
            this.bussnisType.SelectedValuePath = "Key";
            this.bussnisType.DisplayMemberPath = "Value";
            this.bussnisType.SelectedIndex = 0;

            // The first render uses the default day range with no operator or business-type
            // filter.
            Load_Reprot();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }


        private object OnLocateDataSource(
      ALMERO.Common.Report.ReportDataSet rds)
        {
          // The header dates are reset to today before reading the pickers, so _bd and _ed never
          // keep values from an earlier request.
          _bd = DateTime.Now.Date;
          _ed = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            // Dispatcher.Invoke runs this block synchronously on the controls' UI thread. That
            // makes reading and writing the pickers allowed even when the report raises the data
            // request from another thread.
            Dispatcher.Invoke(new Action(delegate
            {
                // If either picker is empty, both are reset to today, with the end at 23:59:59, so
                // the header never shows a half-empty range.
                if (!BeginDate.SelectedValue.HasValue ||
                !EndDate.SelectedValue.HasValue)
                {
                    this.BeginDate.SelectedValue = DateTime.Now.Date;
                    this.EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);
            }));
            // The request is routed by dataset name in the same way for every call. DataSet1 gets
            // the service rows filtered by PAR, DataSet2 gets the header built from _bd and _ed,
            // and anything else gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private object GetDateData()
        {
            List<ReportDateModel> lists = new List<ReportDateModel>();
            ReportDateModel reportDate = new ReportDateModel();
            // Unlike PAR.EndTime, the end date comes straight from the picker without being
            // widened to the end of that day.
            reportDate.StartTime = _bd;
            reportDate.EndTime = _ed;
            lists.Add(reportDate);
            return lists;
        }

        private object load_data()
        {
            return ServiceConnect.HotelConnect.SelectFrontSettlementDetails(PAR);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("前台结算明细表");
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The picked day is extended to 23:59:59 (date, plus one day, minus one second), so
            // rows from the whole end day match.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem cmb = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            // A null Value leaves Creater unchanged. The "all" entry has a non-null Value of 0, so
            // it reaches the Text check, which clears the filter.
            if (cmb.Value != null)
            {
                if (cmb.Text=="全部")
                {
                    PAR.Creater = null;
                    return;
                }
                PAR.Creater = cmb.Value.ToString();
            }
        }

        private void bussnisType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selecting "0" clears the business-type filter. Every other key is passed to the
            // service as the code itself.
            if (this.bussnisType.SelectedValue == "0")
            {
                PAR.BusinessType = null;
            }
            else
            {
                PAR.BusinessType = this.bussnisType.SelectedValue.ToString();
            }
        }

        private Dictionary<string, string> setBussnisType()
        {
            Dictionary<string, string> TypeName = new Dictionary<string, string>();
            TypeName.Add("0", "全部");
            TypeName.Add("YW-JS-SK-XJ", "现金收款");
            TypeName.Add("YW-JS-SK-YHK", "银行卡收款");
            TypeName.Add("YW-JS-SK-AliPay", "支付宝收款");
            TypeName.Add("YW-JS-SK-WXinPay", "微信收款");
            TypeName.Add("YW-JS-SK-HYK", "会员卡收款");
            TypeName.Add("YW-JS-GZ-ZJ", "中介挂账");
            TypeName.Add("YW-JS-GZ-DW", "单位挂账");
            TypeName.Add("YW-JS-GZ-GRR", "他人支付");
            TypeName.Add("YW-JS-YJ-XJ", "现金押金");
            TypeName.Add("YW-JS-YJ-YHK", "银行卡押金");
            TypeName.Add("YW-JS-YJ-AliPay", "支付宝押金");
            TypeName.Add("YW-JS-YJ-WXinPay", "微信押金");
            TypeName.Add("YW-JS-DJ-XJ", "现金订金");
            TypeName.Add("YW-JS-DJ-YHK", "银行卡订金");
            TypeName.Add("YW-JS-DJ-AliPay", "支付宝订金");
            TypeName.Add("YW-JS-DJ-WXinPay", "微信订金");
            TypeName.Add("YW-JS-DJ-DJQ", "代金券订金");
            TypeName.Add("YW-JS-DJ-FQ", "房券订金");
            TypeName.Add("YW-CZ-SR-XJ", "现金充值");
            TypeName.Add("YW-CZ-SR-YHK", "银行卡充值");
            TypeName.Add("YW-CZ-SR-Ali", "支付宝充值");
            TypeName.Add("YW-CZ-SR-WXin", "微信充值");
            TypeName.Add("YW-JS-TK-XJ", "现金退款");
            TypeName.Add("YW-JS-TK-YHK", "银行卡退款");
            TypeName.Add("YW-JS-TK-AliPay", "支付宝退款");
            TypeName.Add("YW-JS-TK-WeChatPay", "微信退款");
            TypeName.Add("YW-JS-ZP", "支票");
            TypeName.Add("YW-JS-DJJ", "代金券");
            TypeName.Add("YW-JS-FQ", "房券");
            TypeName.Add("YW-JS-MD", "免单");
            THSettlement search = new THSettlement();
            search.ParentCode = "'" + Constants.YYXM_JS_ZDY + "'";
            search.HotelCode = CommonEnums.ReportHotelCode;
            // Custom settlement entries for this hotel are appended after the fixed codes. A
            // returned code equal to an existing key makes Dictionary.Add throw ArgumentException.
            foreach(THSettlement item in ServiceConnect.HotelConnect.SearchHSettlement(search)){
                TypeName.Add(item.Code, item.Name);
            }
            return TypeName;
        }

        /// <summary>
        /// This is the item type the combo boxes in this control use. Text is displayed through
        /// ToString, and Value holds a user id, or 0 for the "all" entry.
        /// </summary>
        public class ComboBoxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }
            public override string ToString()
            {
                return Text;
            }
        }
    }
}
