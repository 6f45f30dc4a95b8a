/*
 * Shows the checkout detail report (结账明细表) for the report hotel, filtered by invoice time range,
 * shift range, creator and business type. The shared CommReport renders the report and calls back
 * into OnLocateDataSource for each data set it needs. That callback copies the filter controls
 * into PAR on the UI thread, then returns either the service query rows or a one-row date range
 * for the header. init() seeds the pickers and the business-type list, then loads the report once,
 * and the query button reloads it with the current filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;

namespace Reports.View
{
    public partial class InvoicDetailAccountRpt : UserControl
    {
        /// <summary>
        /// Shared by display, export and the data callback, so export works on whatever report this
        /// instance last displayed.
        /// </summary>
        CommReport crp = new CommReport();
        /// <summary>
        /// 报表显示（AR方式）
        /// </summary>
        string reportPath = @"Reports\AR\InvoicDetailAccountRpt.rdlx";
        /// <summary>
        /// 酒店名称
        /// </summary>
        string hotelName = string.Empty;

        //查询：开始时间与结束时间
        private DateTime begintime, endtime;
        /// <summary>
        /// 构造查询条件
        /// </summary>
        MELREVIO.Server.NewModel.Hotel.InvoicDetailAccount PAR = new MELREVIO.Server.NewModel.Hotel.InvoicDetailAccount() { HotelCode = Common.CommonEnums.ReportHotelCode };
        /// <summary>
        /// 构造
        /// </summary>
        public InvoicDetailAccountRpt()
        {
            // Must run first so that the named controls exist before init() writes to them.
            InitializeComponent();

            // Subscribed before init() so the handler is in place when init() first displays the
            // report.
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);

            // First() throws if the service returns no hotel for the code, so construction fails
            // without a matching hotel record; it also runs before init() because Load_Reprot
            // passes hotelName.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            init();
        }

        /// <summary>
        /// 加载报表数据
        /// </summary>
        private void Load_Reprot()
        {
            // Passes the hotel name along with the viewer and template path; the rows themselves
            // come later through OnLocateDataSource.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// 浏览器导出
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Hands export to CommReport with this fixed title string.
            crp.ExprtOut("结账明细表（按营业项目）");
        }

        /// <summary>
        /// 重新查询
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // No filters are read here; OnLocateDataSource picks up the current control values
            // when the report asks for data.
            Load_Reprot();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // The default range is today from midnight to 23:59:59, e.g. run at 10:30 on the 15th
            // gives the 15th 00:00:00 to the 15th 23:59:59.
            DateTime date = DateTime.Now;
            DateTime begin = new DateTime(date.Year, date.Month, date.Day);
            DateTime end = new DateTime(date.Year, date.Month, date.Day).AddDays(1);

            BeginDate.SelectedValue = begin;
            // Subtracting one second from tomorrow's midnight keeps the end inside today.
            EndDate.SelectedValue = end.AddSeconds(-1);
            // Keys are settlement codes, shown by their Chinese labels, and SelectedValue returns
            // the key.
            BussinessType.ItemsSource = setBussnisType();
            BussinessType.SelectedValuePath = "Key";
            BussinessType.DisplayMemberPath = "Value";
            BussinessType.SelectedIndex = 0;
            // Runs the first query with the default filters as soon as the control is built.
            Load_Reprot();
        }

        /// <summary>
        /// 向报表中提供数据源（提供报表中所有的数据源取数方法）
        /// </summary>
        /// <remarks>rds.DataSource 报表中DataSource名称；rds.DataSet 报表中DataSource下DataSet名称</remarks>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Invoke reads the controls on the UI thread and waits, so PAR is fully filled before
            // the data set is chosen below.
            this.Dispatcher.Invoke(new Action(() =>
            {
                PAR.BeginInvoicTime = BeginDate.SelectedValue;
                PAR.EndInvoicTime = EndDate.SelectedValue;
                PAR.BeginInvoicShift = ClassNameBegin.Text == null ? null : ClassNameBegin.Text;
                PAR.EndInvoicShift = ClassNameEnd.Text == null ? null : ClassNameEnd.Text;
                PAR.InvoicCreater = InvoicCreater.Text==null?null:InvoicCreater.Text;
                //付款方式
                if (BussinessType.SelectedValue.ToString() == "0")
                {
                    // Only the all-types case is written here; any other type reaches PAR through
                    // bussnisType_SelectionChanged.
                    PAR.BussinessType = null;
                }
            }));
            // Data set names must match the .rdlx template: DataSet1 gets the report rows and
            // DataSet2 the date range.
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
                // Any other data source or data set gets no data.
                return null;
            }
        }

        /// <summary>
        /// 客户端获取数据
        /// </summary>
        private object load_data()
        {
            // Sends the whole PAR filter object, as filled by OnLocateDataSource, to the hotel
            // service.
            return ServiceConnect.HotelConnect.SearchInvoicDetailAccountRpt(PAR);
        }

        /// <summary>
        /// Builds a single-row list holding the queried time range for DataSet2.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> RDM = new List<ReportDateModel>();

            ReportDateModel RD = new ReportDateModel();
            // A cleared picker leaves its nullable time empty, so the default DateTime is used.
            RD.StartTime = PAR.BeginInvoicTime.GetValueOrDefault();
            RD.EndTime = PAR.EndInvoicTime.GetValueOrDefault();

            RDM.Add(RD);

            return RDM;
        }

        private void OrderBegin_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the shift picker closes, and its shiftNo is then copied into
            // the start shift box.
            SelectClass win = new SelectClass();
            win.ShowDialog();
            ClassNameBegin.Text = win.shiftNo;
        }

        private void OrderEnd_Click(object sender, RoutedEventArgs e)
        {
            // Same as OrderBegin_Click, but it fills the end shift box.
            SelectClass win = new SelectClass();
            win.ShowDialog();
            ClassNameEnd.Text = win.shiftNo;
        }

        private void bussnisType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Key "0" is the all-types entry, so the filter is cleared to null; any other key is
            // sent as the type code.
            if (BussinessType.SelectedValue.ToString() == "0")
            {
                PAR.BussinessType = null;
            }
            else
            {
                PAR.BussinessType = BussinessType.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// Returns the code-to-label map for the business type list: fixed settlement codes first,
        /// then custom ones from the service.
        /// </summary>
        private Dictionary<string, string> setBussnisType()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // "0" stands for all types and is read back as a null filter.
            dictionary.Add("0", "全部");
            dictionary.Add("YW-JS-SK-XJ", "现金收款");
            dictionary.Add("YW-JS-SK-YHK", "银行卡收款");
            dictionary.Add("YW-JS-SK-AliPay", "支付宝收款");
            dictionary.Add("YW-JS-SK-WXinPay", "微信收款");
            dictionary.Add("YW-JS-SK-HYK", "会员卡收款");
            dictionary.Add("YW-JS-GZ-ZJ", "中介挂账");
            dictionary.Add("YW-JS-GZ-DW", "单位挂账");
            dictionary.Add("YW-JS-GZ-GRR", "他人支付");
            dictionary.Add("YW-JS-YJ-XJ", "现金押金");
            dictionary.Add("YW-JS-YJ-YHK", "银行卡押金");
            dictionary.Add("YW-JS-YJ-AliPay", "支付宝押金");
            dictionary.Add("YW-JS-YJ-WXinPay", "微信押金");
            dictionary.Add("YW-JS-DJ-XJ", "现金订金");
            dictionary.Add("YW-JS-DJ-YHK", "银行卡订金");
            dictionary.Add("YW-JS-DJ-AliPay", "支付宝订金");
            dictionary.Add("YW-JS-DJ-WXinPay", "微信订金");
            dictionary.Add("YW-JS-DJ-DJQ", "代金券订金");
            dictionary.Add("YW-JS-DJ-FQ", "房券订金");
            dictionary.Add("YW-CZ-SR-XJ", "现金充值");
            dictionary.Add("YW-CZ-SR-YHK", "银行卡充值");
            dictionary.Add("YW-CZ-SR-Ali", "支付宝充值");
            dictionary.Add("YW-CZ-SR-WXin", "微信充值");
            dictionary.Add("YW-JS-TK-XJ", "现金退款");
            dictionary.Add("YW-JS-TK-YHK", "银行卡退款");
            dictionary.Add("YW-JS-TK-AliPay", "支付宝退款");
            dictionary.Add("YW-JS-TK-WeChatPay", "微信退款");
            dictionary.Add("YW-JS-ZP", "支票");
            dictionary.Add("YW-JS-DJJ", "代金券");
            dictionary.Add("YW-JS-FQ", "房券");
            dictionary.Add("YW-JS-MD", "免单");
            dictionary.Add("YW-JS-GZ-THIRD", "第三方消费代收");
            // Asks the service for settlements whose parent is the custom-item constant, with the
            // code wrapped in single quotes.
            THSettlement ths = new THSettlement();
            ths.ParentCode = "'" + Common.Constants.YYXM_JS_ZDY + "'";
            var ct = ServiceConnect.HotelConnect.SearchHSettlement(ths);
            foreach (var item in ct)
            {
                // Dictionary.Add throws on a duplicate key, so a service code that matches a fixed
                // entry is skipped and the fixed label stays.
                if (!dictionary.ContainsKey(item.Code))
                {
                    dictionary.Add(item.Code, item.Name);
                }
            }
            return dictionary;
        }
    }
}
