/*
 * Shows a shift handover summary report for a chosen range of shift numbers and lets the user
 * export it. The user picks the begin and end shift numbers through dialogs, and the display
 * button checks them before it renders the report. The report then asks for each named dataset
 * through OnLocateDataSource, which copies the chosen numbers into query_shift and routes DataSet1
 * to load_data, DataSet2 to per-user reception money, DataSet3 to the settlement summary text and
 * DataSet4 to the shift time range. load_data stores the fetched shift in Shift, and GetDateData3
 * reads it, so DataSet3 reflects that shift only after DataSet1 has loaded. The report parameters
 * in pList are built once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using Common;

namespace Reports.View
{
    /// <summary>
    /// 交班报表
    /// </summary>
    public partial class ShiftSummarizeReport : UserControl
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime? starttime;

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime? endtime;

        /// <summary>
        /// 开始班次
        /// </summary>
        private string beginno;

        /// <summary>
        /// 结束班次
        /// </summary>
        private string endno;

        /// <summary>
        /// One report helper serves both display and export; the constructor hooks its OnLoadData
        /// callback.
        /// </summary>
        private ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        private string reportPath = @"Reports\AR\ShiftSummarizeReport.rdlx";
        /// <summary>
        /// Backing field for Shift; it stays null until Shift is first read or assigned.
        /// </summary>
        private MELREVIO.Server.Models.Hotel.THShift _shift;
        private string hotelName = string.Empty;
        /// <summary>
        /// The filter is reused on every load: the hotel code is fixed here, and the shift numbers
        /// and Whether are overwritten on each data callback.
        /// </summary>
        private MELREVIO.Server.Models.Hotel.THShift query_shift = new MELREVIO.Server.Models.Hotel.THShift() { Hotelcode = Common.CommonEnums.ReportHotelCode };

        /// <summary>
        /// Parameters passed to DisplayReport: three "True"/"False" flags followed by the hotel
        /// name, all filled by InnitShow.
        /// </summary>
        List<string> pList = new List<string>();

        public ShiftSummarizeReport()
        {
            InitializeComponent();
            // The callback is hooked before anything is displayed, so every dataset request goes
            // through OnLocateDataSource.
            crp.OnLoadData += new ALMERO.Common.Report.LoadDataDelegate(OnLocateDataSource);
            // hotelName must be set before InnitShow, because InnitShow appends it to pList;
            // swapping the two lines would pass an empty name. First throws if no hotel matches
            // the code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            InnitShow();
        }

        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // Invoke runs synchronously on the UI thread, since WPF text boxes may only be read
            // from their owning thread. The filter is therefore complete before any dataset method
            // below uses it.
            this.Dispatcher.Invoke(new Action(() =>
                {
                    this.query_shift.WhereBeginNo = ClassNameBegin.Text;
                    this.query_shift.WhereEndNo = ClassNameEnd.Text;
                    this.query_shift.Whether = 1;
                }));
            // Each known DataSource1 dataset maps to one builder; any other source or dataset name
            // gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet3")
            {
                return GetDateData3();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet4")
            {
                return GetDateData4();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot()
        {
            // pList is reused as InnitShow built it, so a change to the JBMS constant shows only
            // after the control is created again.
            crp.DisplayReport(ReportViewer, reportPath, null, pList);
        }

        /// <summary>
        /// 报表加载数据
        /// </summary>
        private object crp_OnLoadData(ALMERO.Common.Report.ReportDataSet rds)
        {
            this.Dispatcher.Invoke(new Action(() =>
                {
                    this.query_shift.WhereBeginNo = ClassNameBegin.Text;
                    this.query_shift.WhereEndNo = ClassNameEnd.Text;
                    this.query_shift.Whether = 1;
                }));
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet3")
            {
                return GetDateData3();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet4")
            {
                return GetDateData4();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Single-row shape for DataSet3; each property holds a preformatted text line, one for the
        /// settlement side and one for the cash side.
        /// </summary>
        public class SumMoney
        {
            public string AccSum
            {
                get;
                set;
            }
            public string CashSum
            {
                get;
                set;
            }
        }

        /// <summary>
        /// 获取报表展示数据
        /// </summary>
        private object GetDateData3()
        {
            List<SumMoney> list = new List<SumMoney>();
            SumMoney a = new SumMoney();
            // Settlement total across all ten payment methods; checks are counted once, inside
            // AccOther, where load_data merged them. For example, cash 100 plus WeChat 50.555
            // gives 150.555, which is rounded to 150.56. The cash-side total below is not rounded.
            decimal acc = Shift.AccCashSum.GetValueOrDefault() + Shift.AccBankSum.GetValueOrDefault() + Shift.AccMember.GetValueOrDefault() + Shift.AccGuaSum.GetValueOrDefault() + Shift.AccFree.GetValueOrDefault() + Shift.AccSecurities.GetValueOrDefault() + Shift.AccOther.GetValueOrDefault() + Shift.AccWxinPay.GetValueOrDefault() + Shift.AccAliPay.GetValueOrDefault();
            acc = Math.Round(acc, 2);
            // Income here is room plus shop only, without the member pay and third-party terms
            // that YShiftTotal adds in load_data. For example, room 800 plus shop 120 gives 920.
            decimal in_acc = Shift.AccRoomSum.GetValueOrDefault() + Shift.AccShopSum.GetValueOrDefault();
            a.AccSum = "结算：      " + acc + "(其中第三方消费应收:" + Shift.AccThirdParty.GetValueOrDefault() + ")            收入：   " + in_acc;

            // Mirrors the settlement sum with the Cash-prefixed fields. CashOther includes checks
            // only if load_data has already merged them.
            decimal cash = Shift.CashCashSum.GetValueOrDefault() + Shift.CashBankSum.GetValueOrDefault() + Shift.CashMember.GetValueOrDefault() + Shift.CashGuaSum.GetValueOrDefault() + Shift.CashFree.GetValueOrDefault() + Shift.CashSecurities.GetValueOrDefault() + Shift.CashOther.GetValueOrDefault() + Shift.CashAliPay.GetValueOrDefault() + Shift.CashWxinPay.GetValueOrDefault();
            decimal in_cash = Shift.CashRoomSum.GetValueOrDefault() + Shift.CashShopSum.GetValueOrDefault();
            a.CashSum = "结算：      " + cash + "(其中含第三方消费应收:" + Shift.CashThirdParty.GetValueOrDefault() + ")            收入：   " + in_cash;
            list.Add(a);
            // Always exactly one row, even when Shift is still the empty fallback object.
            return list;
        }

        /// <summary>
        ///进行账班查询
        /// </summary>
        private object load_data()
        {
           // The result replaces Shift, so a later DataSet3 request reads this shift. query_shift
           // must already hold the begin and end numbers.
           Shift = ServiceConnect.HotelConnect.SearchHShiftRpt(query_shift);
           // Example: room 1000, shop 200, third party 50 and all member pay fields empty gives
           // YShiftTotal 1250.
           Shift.YShiftTotal = Shift.AccRoomSum.GetValueOrDefault() + Shift.AccShopSum.GetValueOrDefault() + Shift.MemberpayOthers.GetValueOrDefault() + Shift.MemberpayCash.GetValueOrDefault() + Shift.MemberpayBank.GetValueOrDefault() + Shift.AccThirdParty.GetValueOrDefault();
           // Checks and Other are added here as separate terms, and MemberpayOthers appears in
           // both this deduction and the total above.
           Shift.YShiftDeduction = Shift.AccMember.GetValueOrDefault() + Shift.AccGuaSum.GetValueOrDefault() + Shift.AccFree.GetValueOrDefault() + Shift.AccCheck.GetValueOrDefault() + Shift.AccSecurities.GetValueOrDefault() + Shift.AccOther.GetValueOrDefault() + Shift.AccWxinPay.GetValueOrDefault() + Shift.AccAliPay.GetValueOrDefault() + Shift.MemberpayOthers.GetValueOrDefault();
           // CashThirdParty is read with GetValueOrDefault, like every other term, so a missing
           // value counts as zero.
           Shift.SShiftTotal = Shift.CashRoomSum.GetValueOrDefault() + Shift.CashShopSum.GetValueOrDefault() + Shift.CashMemberPay.GetValueOrDefault() + Shift.CashThirdParty.GetValueOrDefault();
           Shift.SShiftDeduction = Shift.CashMember.GetValueOrDefault() + Shift.CashGuaSum.GetValueOrDefault() + Shift.CashFree.GetValueOrDefault() + Shift.CashCheck.GetValueOrDefault() + Shift.CashSecurities.GetValueOrDefault() + Shift.CashOther.GetValueOrDefault() + Shift.CashWxinPay.GetValueOrDefault() + Shift.CashAliPay.GetValueOrDefault() + Shift.MemberpayOthers.GetValueOrDefault();
           // The merge must come after the deduction lines. If it ran first, checks would count
           // twice in YShiftDeduction. Example: AccOther 10 and AccCheck 5 give a deduction share
           // of 15, and afterwards AccOther becomes 15 while AccCheck stays 5.
           Shift.AccOther = Shift.AccOther.GetValueOrDefault() + Shift.AccCheck.GetValueOrDefault();
           Shift.CashOther = Shift.CashOther.GetValueOrDefault() + Shift.CashCheck.GetValueOrDefault();
           // Wrapped as a one-element list, the row source for DataSet1.
           return new List<MELREVIO.Server.Models.Hotel.THShift> { Shift };
        }

        /// <summary>
        /// 获取抽屉信息
        /// </summary>
        private object GetDateData()
        {
            // DataSet2 rows: one ReceptionMoney per creating user.
            return SetQtsk();
        }

        /// <summary>
        /// 设置前台备付金
        /// </summary>
        private List<ReceptionMoney> SetQtsk()
        {
            /*现在变动为按照用户进行统计*/
            /*创建人，转出体系：冲正不算，转入体系：冲正不计，结账退款要转出，挂账不计，但如果有营业以外的转入则计算转入*/

            //备付金统计
            ObservableCollection<MELREVIO.Server.Models.Hotel.THAccounts> list = ServiceConnect.HotelConnect.SearchHAccounts(
                new MELREVIO.Server.Models.Hotel.THAccounts()
                {
                    WhereBeginNo = query_shift.WhereBeginNo,
                    WhereEndNo = query_shift.WhereEndNo,
                    HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode
                });
            // Unit-account entries over the same shift range; only top-up income types from this
            // list are used below.
            ObservableCollection<MELREVIO.Server.Models.Hotel.THUnitAccount> list2 = ServiceConnect.HotelConnect.SearchHUnitAccountForShift(
                new MELREVIO.Server.Models.Hotel.THUnitAccount()
                {
                    WhereBeginNo = query_shift.WhereBeginNo,
                    WhereEndNo = query_shift.WhereEndNo,
                    HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode
                });
            // Creator ids from both lists, leaving out "System", with each id taken once.
            List<string> creater = list.Where(p => p.Creater != "System").Select(p => p.Creater).Distinct().ToList();
            List<string> creater2 = list2.Where(p => p.Creater != "System").Select(p => p.Creater).Distinct().ToList();
            creater = creater.Union(creater2).ToList(); //获得交班用户总数
            List<string> name = new List<string>();
            creater = creater.Distinct().ToList();
            // name is filled in the same order as creater, so name[i] pairs with creater[i] in the
            // loop below. A creator with no user record makes the cast null, and reading Name then
            // throws.
            foreach (var item in creater)
            {
                string nam = (ServiceConnect.UserConnect.QueryHUserLogin(new THUser { UserId = item }).FirstOrDefault() as MELREVIO.Server.Models.Hotel.THUser).Name;
                name.Add(nam);
            }
            List<ReceptionMoney> list3 = new List<ReceptionMoney>();
            if (creater.Count() > 0)
            {
                for (int i = 0; i < name.Count(); i++)
                {
                    //1计算现金合计金额
                    Decimal? money_xj = 0;
                    Decimal? money_yhk = 0;
                    Decimal? money_wx = 0;
                    Decimal? money_zfb = 0;
                    // Cash sums receipts, deposits and the DJ type. Example: receipt 500 plus
                    // deposit 200, minus a 100 refund, plus a 50 unit top-up with blank Source
                    // gives 650.
                    list.Where(a => a.Creater == creater.ToList().ElementAt(i) && (a.BusinessType == "YW-JS-SK-XJ" || a.BusinessType == "YW-JS-YJ-XJ" || a.BusinessType == "YW-JS-DJ-XJ")).ToList().ForEach(b => money_xj += b.Money);
                    // Checkout refunds in cash reduce this user's drawer amount.
                    money_xj -= list.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-JS-TK-XJ").Sum(cc => cc.Money);
                    // Unit top-ups count only when Source is blank; entries with any Source are
                    // left out.
                    money_xj += list2.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-CZ-SR-XJ" && String.IsNullOrWhiteSpace(a.Source)).Sum(cc => cc.Money);

                    //2、计算银行合计金额
                    list.Where(a => a.Creater == creater.ToList().ElementAt(i) && (a.BusinessType == "YW-JS-SK-YHK" || a.BusinessType == "YW-JS-YJ-YHK" || a.BusinessType == "YW-JS-DJ-YHK")).ToList().ForEach(b => money_yhk += b.Money);
                    // Bank cards follow the same pattern as cash: receipts, minus refunds, plus
                    // unit top-ups with a blank Source.
                    money_yhk -= list.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-JS-TK-YHK").Sum(cc => cc.Money);
                    money_yhk += list2.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-CZ-SR-YHK" && String.IsNullOrWhiteSpace(a.Source)).Sum(cc => cc.Money);

                    //3、微信合计金额
                    list.Where(a => a.Creater == creater.ToList().ElementAt(i) && (a.BusinessType == "YW-JS-SK-WXinPay" || a.BusinessType == "YW-JS-YJ-WXinPay" || a.BusinessType == "YW-JS-DJ-WXinPay")).ToList().ForEach(b => money_wx += b.Money);
                    // WeChat uses the same add, subtract and top-up steps, each matched by its own
                    // business type code.
                    money_wx -= list.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-JS-TK-WeChatPay").Sum(cc => cc.Money);
                    money_wx += list2.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-CZ-SR-WXin" && String.IsNullOrWhiteSpace(a.Source)).Sum(cc => cc.Money);

                    //4、支付宝合计金额
                    list.Where(a => a.Creater == creater.ToList().ElementAt(i) && (a.BusinessType == "YW-JS-SK-AliPay" || a.BusinessType == "YW-JS-YJ-AliPay" || a.BusinessType == "YW-JS-DJ-AliPay")).ToList().ForEach(b => money_zfb += b.Money);
                    // Alipay is computed the same way from its own business type codes.
                    money_zfb -= list.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-JS-TK-AliPay").Sum(cc => cc.Money);
                    money_zfb += list2.Where(a => a.Creater == creater.ToList().ElementAt(i) && a.BusinessType == "YW-CZ-SR-Ali" && String.IsNullOrWhiteSpace(a.Source)).Sum(cc => cc.Money);
                    ReceptionMoney cashmn = new ReceptionMoney();
                    cashmn.Name = name[i];
                    // A null Decimal? is boxed as null, and Convert.ToDecimal turns it into 0.
                    cashmn.CashMoney = Convert.ToDecimal(money_xj);
                    cashmn.BankMoney = Convert.ToDecimal(money_yhk);
                    cashmn.AliMoney = Convert.ToDecimal(money_zfb);
                    cashmn.WeixinMoney = Convert.ToDecimal(money_wx);
                    list3.Add(cashmn);
                }
            }
            // Returns an empty list when every entry was created by "System" or none were found.
            return list3;
        }

        /// <summary>
        /// 导出Exel表格
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // Export goes through the same crp instance that rendered the report.
            crp.ExprtOut("班结汇总表", 0);
        }

        /// <summary>
        /// 报表显示
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in order (begin blank, end blank, begin after end), and the first failure
            // shows a message and stops.
            if (string.IsNullOrWhiteSpace(ClassNameBegin.Text))
            {
                Common.Event.EventHandlerArgs arg = new Common.Event.EventHandlerArgs()
                {
                    Message = "请选择开始班次"
                };
                Common.Event.CustomShowMessage.ShowMessage(null, arg);
                return;
            }
            else if (string.IsNullOrWhiteSpace(ClassNameEnd.Text))
            {
                Common.Event.EventHandlerArgs arg = new Common.Event.EventHandlerArgs()
                {
                    Message = "请选择结账班次"
                };
                Common.Event.CustomShowMessage.ShowMessage(null, arg);
                return;
            }
            // Shift numbers are compared as culture-aware strings, not numbers. "B03" against
            // "B07" gives a negative result and passes, and equal numbers pass as a single-shift
            // range.
            int result = string.Compare(ClassNameBegin.Text, ClassNameEnd.Text);
            if (result > 0)
            {
                Common.Event.EventHandlerArgs arg = new Common.Event.EventHandlerArgs()
                              {
                                  Message = "开始班次不能大于结账班次"
                              };
                Common.Event.CustomShowMessage.ShowMessage(null, arg);
                return;
            }
            Load_Reprot();
        }

        /// <summary>
        /// 营业月份列表
        /// </summary>
        private Dictionary<string, string> setBussnisType()
        {
            // Keys "1" to "12" are months, and key "0" stands for 全部 (all).
            Dictionary<string, string> dir = new Dictionary<string, string>
                {
                    {"0","全部"},
                    {"1","1月"},
                    {"2","2月"},
                    {"3","3月"},
                    {"4","4月"},
                    {"5","5月"},
                    {"6","6月"},
                    {"7","7月"},
                    {"8","8月"},
                    {"9","9月"},
                    {"10","10月"},
                    {"11","11月"},
                    {"12","12月"}
                };
            return dir;
        }

        /// <summary>
        /// 选择开始班次
        /// </summary>
        private void OrderBegin_Click(object sender, RoutedEventArgs e)
        {
            SelectClass select = new SelectClass();
            // ShowDialog blocks until the dialog closes. shiftNo is copied even if nothing was
            // chosen, and a blank value is then rejected by the display button.
            select.ShowDialog();
            this.ClassNameBegin.Text = select.shiftNo;
          
        }

        /// <summary>
        /// 选择结账班次
        /// </summary>
        private void OrderEnd_Click(object sender, RoutedEventArgs e)
        {
            SelectClass select = new SelectClass();
            select.ShowDialog();
            this.ClassNameEnd.Text = select.shiftNo;
        }

        /// <summary>
        /// 初始化控件及加载的数据
        /// </summary>
        private void InnitShow()
        {
            pList.Clear();
            // First throws if the JBMS constant is missing, and the comparison below is an exact
            // string match.
            string hide = ServiceConnect.HotelConnect.SearchHSysConstant(new MELREVIO.Server.Models.Hotel.THSysConstant() { Code = Constants.JBMS }).First().FirstValue;
            // Exactly one of the three flags is "False": mode "1" gives False, True, True; mode
            // "2" gives True, False, True; any other value gives True, True, False.
            if (hide.Equals("1"))
            {
                pList.Add("False");
                pList.Add("True");
                pList.Add("True");
            
            }
            else if (hide.Equals("2"))
            {
                pList.Add("True");
                pList.Add("False");
                pList.Add("True");
            }
            else
            {
                pList.Add("True");
                pList.Add("True");
                pList.Add("False");
            }
            // The hotel name is always the fourth parameter, after the three flags.
            pList.Add(hotelName);
        }

        /// <summary>
        /// 班次时间
        /// </summary>
        private object GetDateData4()
        {
            List<DateModel> list = new List<DateModel>();
            DateModel dt = new DateModel();
            // Builds a quoted pair such as 'S01','S05', with embedded quotes doubled by
            // EscapeQuote.
            string wheRangeNo = "'" + EscapeQuote(this.query_shift.WhereBeginNo) + "','" + EscapeQuote(this.query_shift.WhereEndNo) + "'";
            ObservableCollection<MELREVIO.Server.Models.Hotel.THShift> list1 = ServiceConnect.HotelConnect.SearchHShift(new MELREVIO.Server.Models.Hotel.THShift { WhereRangeNo = wheRangeNo });
            // First throws if the begin shift is not in the result, and Starttime.Value throws if
            // that shift has no start time.
            dt.StartTime = list1.Where(p => p.No == this.query_shift.WhereBeginNo).First().Starttime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            // The end time comes from the end shift, so the range runs from the start of the first
            // shift to the end of the last.
            dt.EndTime = list1.Where(p => p.No == this.query_shift.WhereEndNo).First().Endtime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            dt.BeginNo = this.query_shift.WhereBeginNo;
            dt.EndNo = this.query_shift.WhereEndNo;
            list.Add(dt);
            return list;
        }

        /// <summary>
        /// 班次号中的单引号转义
        /// </summary>
        private static string EscapeQuote(string value)
        {
            // Null becomes an empty string; "X'1" becomes "X''1".
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Single-row shape for DataSet4: the formatted start and end times plus the two shift
        /// numbers.
        /// </summary>
        public class DateModel
        {
            public string StartTime { get; set; }
            public string EndTime { get; set; }
            public string BeginNo { get; set; }
            public string EndNo { get; set; }
        }

        /// <summary>
        /// 前台备付金
        /// </summary>
        public class ReceptionMoney
        {
            /// <summary>
            /// One row per creating user, with net amounts for cash, bank card, Alipay and WeChat.
            /// </summary>
            public string Name { get; set; }
            public decimal CashMoney { get; set; }
            public decimal BankMoney { get; set; }
            public decimal AliMoney { get; set; }
            public decimal WeixinMoney { get; set; }
        }

        /// <summary>
        /// 班次管理对象
        /// </summary>
        public MELREVIO.Server.Models.Hotel.THShift Shift
        {
            get
            {
                // Created on demand, so a DataSet3 request before load_data sums an empty shift
                // and shows zeros instead of throwing.
                if (_shift == null)
                {
                    _shift = new MELREVIO.Server.Models.Hotel.THShift();
                }
                return _shift;
            }
            set
            {
                _shift = value;
            }
        }
    }
}
