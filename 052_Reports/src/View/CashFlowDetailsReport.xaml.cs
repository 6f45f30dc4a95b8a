/*
 * Displays the cash flow details report for the report hotel in an ActiveReports WPF viewer and
 * lets the user filter it by date range, operator and business type. The constructor fills the
 * shared ReportInPutPar with today's range and the hotel code, registers crp_OnLoadData with the
 * CommReport, fills both combo boxes from service lookups and renders the report once. The
 * selection handlers only write into PAR and never reload anything. When the query button calls
 * DisplayReport again, crp_OnLoadData sends PAR to the service for the detail rows and builds a
 * one-row header from PAR and hotelName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports.Viewer.Wpf;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Telerik.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// CashFlowDetailsReport.xaml 的交互逻辑
    /// </summary>
    public partial class CashFlowDetailsReport : UserControl
    {
        CommReport crp = new CommReport();
        string reportPath = "Reports\\AR\\CashFlowDetailsRpt.rdlx";
        string hotelName = string.Empty;
        /// <summary>
        /// The default range is all of today: StartTime is today at 00:00:00, and EndTime is
        /// tomorrow's midnight minus one second, which is 23:59:59 today.
        /// </summary>
        ReportInPutPar PAR = new ReportInPutPar { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
        
        public CashFlowDetailsReport()
        {
            InitializeComponent();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            // This handler is registered before the first DisplayReport call, so the report's data
            // requests during that first render already reach crp_OnLoadData.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);

            // First() throws InvalidOperationException if no hotel matches the code. The name is
            // used in the viewer call and in the DataSet2 header row.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;

            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();

            PAR.HotelCode = CommonEnums.ReportHotelCode;
            PAR.SiteCode = PAR.HotelCode;

            // The first render uses the default day range with no operator or business-type
            // filter, because the combo handlers have not yet written Creater or BusinessType.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
            THUser user = new THUser();
            user.HotelCode = Common.User.GetHotel().HotelCode;
            foreach (THUser THU in ServiceConnect.WareHouseConnect.SearchHUser(user))
            {
                ComboBoxItem cbitem = new ComboBoxItem { Text = THU.Name, Value = THU.UserId };
                this.salesman.Items.Add(cbitem);
            }
            // The "all" entry is inserted at index 0 after the users are loaded, so it appears
            // first and is selected. Its null Value makes salesman_SelectionChanged clear Creater.
            this.salesman.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = null });
            this.salesman.SelectedIndex = 0;
            // Keys are business-type codes and values are display text. Index 0 is the "0" entry,
            // which bussnisType_SelectionChanged maps to a null BusinessType.
            this.bussnisType.ItemsSource = setBussnisType();
            this.bussnisType.SelectedValuePath = "Key";
            this.bussnisType.DisplayMemberPath = "Value";
            this.bussnisType.SelectedIndex = 0;
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            // The data request is routed by dataset name. DataSet1 gets the detail rows from the
            // service, DataSet2 gets the single header row, and any other dataset gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else
            {
                return null;
            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private object load_data()
        {
            return ServiceConnect.HotelConnect.SelectCashFlowDetails(PAR);
        }

        private object GetDateData()
        {
            List<ReportDateModel> lists = new List<ReportDateModel>();
            ReportDateModel reportDate = new ReportDateModel();
            // .Value needs StartTime and EndTime to be set. The field initializer and the date
            // handlers set them before any render.
            reportDate.StartTime = PAR.StartTime.Value;
            reportDate.EndTime = PAR.EndTime.Value;
            reportDate.HotelName = hotelName;
            lists.Add(reportDate);
            return lists;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("现金流明细表");
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The picked end date is widened to the end of that day. A pick of 14:30 becomes
            // 00:00, then the next day's 00:00, then minus one second gives 23:59:59 on the picked
            // day, so rows from that whole day are included.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }


        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem cmb = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            // The value is converted to a string here because UserId is stored as an object in the
            // combo item.
            if (cmb.Value != null)
            {
                PAR.Creater = cmb.Value.ToString();
            }
            else
            {
                PAR.Creater = null;
            }
        }

        private void bussnisType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The "0" key is the first dictionary entry and leaves BusinessType null. Any other
            // selection passes its code through unchanged.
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
            // Settlement items under the custom parent code are added after the fixed codes.
            // Dictionary.Add throws ArgumentException if a returned code repeats one that is
            // already present.
            foreach(THSettlement item in ServiceConnect.HotelConnect.SearchHSettlement(search)){
                TypeName.Add(item.Code, item.Name);
            }
            return TypeName;
        }
    }

    /// <summary>
    /// WPF shows Text for each entry because ToString returns it. Value holds a user id, or null
    /// for the "all" entry.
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
