/*
 * Builds the figures for the front-desk shift handover screen and submits the handover. The
 * constructor gets the current shift number from the hotel service and loads that shift's summary
 * and report. It reads the settlement mode constant to pick which report columns feed the bound
 * amount properties, rounds those amounts to two decimals, and turns each nonzero breakdown amount
 * into a bracketed detail string. When the unit-account constant is switched on, it also loads
 * per-class unit statistics and fills the unit and transfer detail strings from the first two
 * rows. SaveHandle and SaveHandleNew run later: each saves the report under the current shift
 * number and, on success, opens a summary dialog for that class. Every property setter raises a
 * change notification under its own name so the bound view refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Event;
using System.Windows;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Reception.AccountsProcessView;
using Model.MianModels;
using MELREVIO.Server.NewModel.Hotel;


namespace Reception.ViewModel
{
    /// <summary>
    /// View model whose public properties are bound by the handover view; all data is loaded in the
    /// constructor, so a new instance is needed to show fresh figures.
    /// </summary>
    public class ShiftNewVM : Common.ViewModelBase.BaseViewModel
    {
        //结算模式(现金=1 or 应收=2 or 实收=3)
        public int handleMode;
        /// <summary>
        /// Backing field for ShiftSummary; the getter replaces null with an empty model, so reads
        /// through the property never return null.
        /// </summary>
        private ShiftSummaryModel _shiftSummary;
        /// <summary>
        /// Backing field for Shift, replaced with an empty THShift on read when null, the same way
        /// as the summary.
        /// </summary>
        private THShift _shift;
        //会员充值汇总
        private string _mem_cz_de = default(string);
        /// <summary>
        /// Paired amount and detail fields: each decimal holds a rounded total, and the matching
        /// string holds its bracketed breakdown or stays null when every part of the breakdown is
        /// zero.
        /// </summary>
        private decimal? _acc_sr = default(decimal?);
        private string _acc_sr_de = default(string);
        private decimal? _acc_js = default(decimal?);
        private string _acc_js_de = default(string);
        private decimal? _cash_js = default(decimal?);
        private string _cash_js_de = default(string);
        private decimal? _cash_sr = default(decimal?);
        private string _cash_sr_de = default(string);
        /// <summary>
        /// Filled only in cash mode (mode 1); in the other modes these keep their null default.
        /// </summary>
        private decimal? _handin_cash = default(decimal?);
        private decimal? _handin_bank = default(decimal?);
        private decimal? _handin_ali = default(decimal?);
        private decimal? _handin_wxin = default(decimal?);
        /// <summary>
        /// Filled only in modes 2 and 3, from the Y-prefixed or the S-prefixed report columns
        /// respectively.
        /// </summary>
        private decimal? _onshift_cash = default(decimal?);
        private decimal? _onshift_bank = default(decimal?);
        private decimal? _shift_cash = default(decimal?);
        private decimal? _shift_bank = default(decimal?);
        private decimal? _nextshift_cash = default(decimal?);
        private decimal? _nextshift_bank = default(decimal?);
        private string _shift_model = default(string);
        private DateTime? _shift_endTime = default(DateTime?);
        private string _shifter = default(string);
        private decimal? _imprest_retain;
        private decimal? _imprest_nextshift;
        /// <summary>
        /// Collapsed by default and switched to Visible only when the unit-account constant's
        /// FirstValue is exactly "1".
        /// </summary>
        private Visibility _DwZjVis = Visibility.Collapsed;
        /// <summary>
        /// Set from the first and second statistics rows; until then the getters hand out empty
        /// UnitStatistic objects.
        /// </summary>
        private UnitStatistic _dwStatistic;
        private string _dw_js_de;
        private string _dw_ysk_de;
        private string _zj_js_de;
        private string _zj_ysk_de;
        private UnitStatistic _zjStatistic;

        public ShiftNewVM()
        {
            // This one account object carries the class number used for the summary, the report
            // and the unit statistics query.
            THAccounts newAcc = new THAccounts();
            // The shift number is fetched from the service here and fetched again separately for
            // the THShift lookup and inside each save method.
            newAcc.ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo();
            // The class summary drives the four headline amounts and every breakdown string built
            // below.
            ShiftSummary = ServiceConnect.HotelConnect.QueryHShiftSummary(newAcc);
            if (ShiftSummary == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该班次无数据" });
            }

            // Looked up separately from the report because only its Starttime is used, and that
            // value is copied onto the report object below.
            THShift search = new THShift
            {
                No = ServiceConnect.HotelConnect.SearchHShiftNo()
            };

            THShift shift = ServiceConnect.HotelConnect.SearchHShiftObject(search);
            // The report supplies the handed-in, on-shift, shift and next-shift columns read by
            // the mode switch; if it is null, later reads get an empty THShift from the getter,
            // and its null columns become 0 through the ?? 0M fallback.
            Shift = ServiceConnect.HotelConnect.SearchHShiftReport(newAcc);

            //结算模式
            List<THSysConstant> paraconst = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
            {
                Code = "C_MS"
            }).ToList();
            // First() throws when no C_MS constant exists, and int.Parse throws when its
            // FirstValue is not an integer, so construction fails in either case.
            int intHandle = int.Parse(paraconst.First().FirstValue);
            // Kept in a public field so callers can tell which mode the figures were built under.
            handleMode = intHandle;//记录模式

            // The report object is what the view displays as the shift, so it takes its start time
            // from the shift record.
            Shift.Starttime = shift.Starttime;
            // Modes 1, 2 and 3 fill different property sets; any other value leaves ShiftModel and
            // all mode-specific amounts null.
            switch (intHandle)
            {
                case 1:
                    ShiftModel = "现金模式";

                    // Math.Round to two digits uses banker's rounding by default, so 12.345
                    // becomes 12.34 and 12.355 becomes 12.36; a null column shows as 0.
                    HandinCash = Math.Round(Shift.HandinCash ?? 0M, 2);
                    HandinBank = Math.Round(Shift.HandinBank ?? 0M, 2);
                    ImprestRetain = Math.Round(Shift.ImprestRetain ?? 0M, 2);
                    ImprestNextshift = Math.Round(Shift.ImprestNextshift ?? 0M, 2);
                    HandinAli = Math.Round(Shift.HandinAli ?? 0M, 2);
                    HandinWXin = Math.Round(Shift.HandinWXin ?? 0M, 2);
                    break;
                case 2:
                    ShiftModel = "应收模式";
                    
                    // Receivable mode reads the Y-prefixed report columns into the shared
                    // on-shift, shift and next-shift properties.
                    OnshiftCash = Math.Round(Shift.YOnshiftCash ?? 0M, 2);
                    OnshiftBank = Math.Round(Shift.YOnshiftBank ?? 0M, 2);
                    ShiftCash = Math.Round(Shift.YShiftCash ?? 0M, 2);
                    ShiftBank = Math.Round(Shift.YShiftBank ?? 0M, 2);
                    NextshiftCash = Math.Round(Shift.YNextshiftCash ?? 0M, 2);
                    NextshiftBank = Math.Round(Shift.YNextshiftBank ?? 0M, 2);
                    break;
                case 3:
                    ShiftModel = "实收模式";
                    
                    // Actual-receipt mode writes the same six properties as mode 2 but from the
                    // S-prefixed columns, so the view binds them the same way in both modes.
                    OnshiftCash = Math.Round(Shift.SOnshiftCash ?? 0M, 2);
                    OnshiftBank = Math.Round(Shift.SOnshiftBank ?? 0M, 2);
                    ShiftCash = Math.Round(Shift.SShiftCash ?? 0M, 2);
                    ShiftBank = Math.Round(Shift.SShiftBank ?? 0M, 2);
                    NextshiftCash = Math.Round(Shift.SNextshiftCash ?? 0M, 2);
                    NextshiftBank = Math.Round(Shift.SNextshiftBank ?? 0M, 2);
                    break;
            }

            //记账收入（应收）
            AccSr = Math.Round(ShiftSummary.QZ_SR_Sum ?? 0M, 2);
            // These headline totals come from the summary whatever the mode; null sums become 0
            // before rounding.
            AccJs = Math.Round(ShiftSummary.QZ_JS_Sum ?? 0M, 2);
            CashSr = Math.Round(ShiftSummary.SF_SR_Sum ?? 0M, 2);
            CashJs = Math.Round(ShiftSummary.SF_JS_Sum ?? 0M, 2);

            ShiftEndTime = Shift.Endtime;
            // A shift that has not ended has no end time, so the current local time is shown
            // instead.
            if (!ShiftEndTime.HasValue)
            {
                ShiftEndTime = System.DateTime.Now;
            }
            Shifter = Shift.Creator;
            // When the report has no creator, the logged-in user's name is shown; GetUser is cast
            // to THUser, so any other user type throws InvalidCastException.
            if (Shifter == null)
            {
                Shifter = ((THUser)Common.User.GetUser()).Name;
            }
            // One scratch list is reused for every breakdown string, so it has to be cleared
            // before each new group; otherwise earlier entries would run into the next string.
            List<string> tempSr = new List<string>();
            // Each part is added only when nonzero: with room 300 and consumption 50 the result is
            // "(房费:300元 消费:50元)", and with both zero AccSrDetail is left unset.
            if (ShiftSummary.Acc_Room != 0)
            {
                tempSr.Add("房费:" + ShiftSummary.Acc_Room + "元");
            }
            if (ShiftSummary.Acc_Consumption != 0)
            {
                tempSr.Add("消费:" + ShiftSummary.Acc_Consumption + "元");
            }
            if (tempSr.Count > 0)
            {
                AccSrDetail = "(";
                AccSrDetail += string.Join(" ", tempSr);
                AccSrDetail += ")";
            }
            tempSr.Clear();

            // Settlement breakdown by payment type; the third-party amount sits in its own
            // parentheses inside the outer ones, for example "(现金:80元 (第三方消费应收:20元))".
            if (ShiftSummary.Acc_Cash != 0)
            {
                tempSr.Add("现金:" + ShiftSummary.Acc_Cash + "元");
            }
            if (ShiftSummary.Acc_Bank != 0)
            {
                tempSr.Add("银行卡:" + ShiftSummary.Acc_Bank + "元");
            }
            if (ShiftSummary.Acc_Other != 0)
            {
                tempSr.Add("其他:" + ShiftSummary.Acc_Other + "元");
            }
            if (ShiftSummary.Acc_Third_Party != 0)
            {
                tempSr.Add("(第三方消费应收:" + ShiftSummary.Acc_Third_Party + "元)");
            }

            if (tempSr.Count > 0)
            {
                AccJsDetail = "(";
                AccJsDetail += string.Join(" ", tempSr);
                AccJsDetail += ")";
            }
            tempSr.Clear();

            // Cash-basis income breakdown, built the same way from the Cash_ room and consumption
            // columns.
            if (ShiftSummary.Cash_Room != 0)
            {
                tempSr.Add("房费:" + ShiftSummary.Cash_Room + "元");
            }
            if (ShiftSummary.Cash_Consumption != 0)
            {
                tempSr.Add("消费:" + ShiftSummary.Cash_Consumption + "元");
            }

            if (tempSr.Count > 0)
            {
                CashSrDetail = "(";
                CashSrDetail += string.Join(" ", tempSr);
                CashSrDetail += ")";
            }
            tempSr.Clear();

            // Cash-basis settlement breakdown, mirroring the accrual one, including the nested
            // third-party entry.
            if (ShiftSummary.Cash_Cash != 0)
            {
                tempSr.Add("现金:" + ShiftSummary.Cash_Cash + "元");
            }
            if (ShiftSummary.Cash_Bank != 0)
            {
                tempSr.Add("银行卡:" + ShiftSummary.Cash_Bank + "元");
            }
            if (ShiftSummary.Cash_Other != 0)
            {
                tempSr.Add("其他:" + ShiftSummary.Cash_Other + "元");
            }
            if (ShiftSummary.Cash_Third_Party != 0)
            {
                tempSr.Add("(第三方消费应收:" + ShiftSummary.Cash_Third_Party + "元)");
            }
            if (tempSr.Count > 0)
            {
                CashJsDetail = "(";
                CashJsDetail += string.Join(" ", tempSr);
                CashJsDetail += ")";
            }
            tempSr.Clear();

            // Member recharge totals by payment type feed MemRechargeDetail; the unit section
            // below clears the list itself before reusing it.
            if (ShiftSummary.Acc_MemberPay_Cash != 0)
            {
                tempSr.Add("现金:" + ShiftSummary.Acc_MemberPay_Cash + "元");
            }
            if (ShiftSummary.Acc_MemberPay_Bank != 0)
            {
                tempSr.Add("银行卡:" + ShiftSummary.Acc_MemberPay_Bank + "元");
            }
            if (ShiftSummary.Acc_MemberPay_Others != 0)
            {
                tempSr.Add("其他:" + ShiftSummary.Acc_MemberPay_Others + "元");
            }

            if (tempSr.Count > 0)
            {
                MemRechargeDetail = "(";
                MemRechargeDetail += string.Join(" ", tempSr);
                MemRechargeDetail += ")";
            }

            // 是否开启单位账户
            THSysConstant SearchC_ZH = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "C_ZH", HotelCode = ((THUser)Common.User.GetUser()).HotelCode }).FirstOrDefault();
            // Looked up for the logged-in user's hotel code; FirstOrDefault means a missing
            // constant just leaves the unit section hidden.
            if (SearchC_ZH != null && SearchC_ZH.FirstValue == "1")
            {
                DwZjVis = Visibility.Visible;
                // Statistics are queried for the same class number used for the summary.
                var ls = ServiceConnect.HotelConnect.SelectStatisticByClass(newAcc.ClassNo);
                // Row 0 is treated as the unit figures and row 1 as the transfer figures; with
                // fewer than two rows the section is still visible, but both statistics stay empty
                // objects and their detail strings stay unset.
                if (ls.Count >= 2)
                {
                    ls.ForEach(x =>
                    {
                        // Zjs is summed first, using the original Jsqt, and only then is Jsqt
                        // overwritten with the total minus Jsxj and Jsyhk; for example Jsxj 100,
                        // Jsyhk 50, Jsqt 20 and Jswx 30, with the rest 0, give Zjs 200 and Jsqt
                        // 50. The order matters because the total must include the original Jsqt.
                        x.Zjs = x.Jsali + x.Jshyk + x.Jsmd + x.Jsqt + x.Jswx + x.Jsxj + x.Jsyhk + x.Jsyj + x.Jsysk;
                        x.Jsqt = (x.Zjs - x.Jsxj - x.Jsyhk);
                    });
                    // Assigned through the property so the view is notified; the row object is
                    // shown as mutated by the loop above.
                    DwStatistic = ls[0];
                    tempSr.Clear();
                    // This uses the recomputed Jsqt, so the "other" entry covers every settlement
                    // column except Jsxj and Jsyhk.
                    if (DwStatistic.Jsxj != 0)
                    {
                        tempSr.Add("现金:" + DwStatistic.Jsxj + "元");
                    }
                    if (DwStatistic.Jsyhk != 0)
                    {
                        tempSr.Add("银行卡:" + DwStatistic.Jsyhk + "元");
                    }
                    if (DwStatistic.Jsqt != 0)
                    {
                        tempSr.Add("其他:" + DwStatistic.Jsqt + "元");
                    }
                    if (tempSr.Count > 0)
                    {                        
                        DwJsDetail = "(";
                        DwJsDetail += string.Join(" ", tempSr);
                        DwJsDetail += ")";
                    }
                    tempSr.Clear();
                    if (DwStatistic.Yskxj != 0)
                    {
                        tempSr.Add("现金:" + DwStatistic.Yskxj + "元");
                    }
                    if (DwStatistic.Yskyhk != 0)
                    {
                        tempSr.Add("银行卡:" + DwStatistic.Yskyhk + "元");
                    }
                    // The receivable "other" amount is derived locally rather than stored: Zysk
                    // 500, Yskxj 200 and Yskyhk 100 give 200, and it is listed only when nonzero.
                    decimal Yskqt = DwStatistic.Zysk - DwStatistic.Yskxj - DwStatistic.Yskyhk;
                    if (Yskqt != 0)
                    {
                        tempSr.Add("其他:" + Yskqt + "元");
                    }
                    if (tempSr.Count > 0)
                    {
                        DwYskDetail = "(";
                        DwYskDetail += string.Join(" ", tempSr);
                        DwYskDetail += ")";
                    }
                    #region 40拆分
                    // The second row goes through the same steps as the unit row and fills the
                    // transfer detail strings.
                    ZjStatistic = ls[1];
                    tempSr.Clear();
                    if (ZjStatistic.Jsxj != 0)
                    {
                        tempSr.Add("现金:" + ZjStatistic.Jsxj + "元");
                    }
                    if (ZjStatistic.Jsyhk != 0)
                    {
                        tempSr.Add("银行卡:" + ZjStatistic.Jsyhk + "元");
                    }
                    if (ZjStatistic.Jsqt != 0)
                    {
                        tempSr.Add("其他:" + ZjStatistic.Jsqt + "元");
                    }
                    if (tempSr.Count > 0)
                    {
                        ZjJsDetail = "(";
                        ZjJsDetail += string.Join(" ", tempSr);
                        ZjJsDetail += ")";
                    }
                    tempSr.Clear();
                    if (ZjStatistic.Yskxj != 0)
                    {
                        tempSr.Add("现金:" + ZjStatistic.Yskxj + "元");
                    }
                    if (ZjStatistic.Yskyhk != 0)
                    {
                        tempSr.Add("银行卡:" + ZjStatistic.Yskyhk + "元");
                    }
                    // Derived the same way as the unit row's remainder, from this row's Zysk minus
                    // cash and bank card.
                    decimal Yskqt1 = ZjStatistic.Zysk - ZjStatistic.Yskxj - ZjStatistic.Yskyhk;
                    if (Yskqt1 != 0)
                    {
                        tempSr.Add("其他:" + Yskqt1 + "元");
                    }
                    if (tempSr.Count > 0)
                    {
                        ZjYskDetail = "(";
                        ZjYskDetail += string.Join(" ", tempSr);
                        ZjYskDetail += ")";
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// 提交交班数据
        /// </summary>
        /// <returns></returns>
        public bool SaveHandle()
        {
            // The class number is fetched again at save time, so the save uses whichever shift the
            // service reports as current at that moment.
            THAccounts acc1 = new THAccounts
            {
                ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo()
            };
            // The handover mode comes from the JBMS constant; First() throws if that constant is
            // missing.
            acc1.Model = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Common.Constants.JBMS }).First().FirstValue;
            // Success is detected only by exact equality with Constants.SUCCESS; any other
            // returned text counts as failure.
            string message = ServiceConnect.HotelConnect.SaveHShiftReport(acc1);

            if (message.Equals(Common.Constants.SUCCESS))
            {
                //开启交班汇总窗口
                ShiftSumWindow m_window = new ShiftSumWindow(acc1.ClassNo);
                // ShowDialog blocks until the summary window closes, so true is returned only
                // after the user dismisses it.
                m_window.ShowDialog();
                return true;
            }
            else
            {
                // The service's message is not shown; the user sees a fixed failure text, and the
                // caller gets false.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "操作失败" });
                return false;
            }
        }

        /// <summary>
        /// 提交交班数据
        /// </summary>
        /// <returns></returns>
        public bool SaveHandleNew()
        {
            // Same save flow as SaveHandle, but on success it opens the newer summary window.
            THAccounts acc1 = new THAccounts
            {
                ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo()
            };
            acc1.Model = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Common.Constants.JBMS }).First().FirstValue;
            string message = ServiceConnect.HotelConnect.SaveHShiftReport(acc1);

            if (message.Equals(Common.Constants.SUCCESS))
            {
                //开启交班汇总窗口
                ShiftSumNewWindow m_window = new ShiftSumNewWindow(acc1.ClassNo);
                // With the main window as owner, the modal summary stays above it and is tied to
                // its lifetime.
                m_window.Owner = (Window)Application.Current.MainWindow;
                m_window.ShowDialog();
                return true;
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "操作失败" });
                return false;
            }
        }

        /// <summary>
        /// 交班信息 
        /// </summary>
        public ShiftSummaryModel ShiftSummary
        {
            // A null backing field is replaced by a new empty model on first read, so bindings and
            // the constructor can read nested fields without null checks.
            get
            {
                if (_shiftSummary == null)
                {
                    _shiftSummary = new ShiftSummaryModel();
                }

                return _shiftSummary;
            }
            set
            {
                _shiftSummary = value;
                RaisePropertyChanged("ShiftSummary");
            }
        }

        /// <summary>
        /// Same pattern as ShiftSummary: reads never return null, so the mode switch can read
        /// report columns even when no report was found.
        /// </summary>
        public THShift Shift
        {
            get
            {
                if (_shift == null)
                {
                    _shift = new THShift();
                }
                return _shift;
            }
            set
            {
                _shift = value;
                RaisePropertyChanged("Shift");
            }
        }

        /// <summary>
        /// 会员充值详细
        /// </summary>
        public string MemRechargeDetail
        {
            get { return _mem_cz_de; }
            set
            {
                _mem_cz_de = value;
                RaisePropertyChanged("MemRechargeDetail");
            }
        }

        /// <summary>
        /// 记账收入应收(权责金额)
        /// </summary>
        public decimal? AccSr
        {
            get { return _acc_sr; }
            set
            {
                _acc_sr = value;
                RaisePropertyChanged("AccSr");
            }
        }

        /// <summary>
        /// Bracketed breakdown of AccSr into room and consumption; null when both parts are zero.
        /// </summary>
        public string AccSrDetail
        {
            get { return _acc_sr_de; }
            set
            {
                _acc_sr_de = value;
                RaisePropertyChanged("AccSrDetail");
            }
        }

        /// <summary>
        /// 记账结算应收(权责金额)
        /// </summary>
        public decimal? AccJs
        {
            get { return _acc_js; }
            set
            {
                _acc_js = value;
                RaisePropertyChanged("AccJs");
            }
        }
        /// <summary>
        /// Breakdown of AccJs by payment type; it may contain a nested bracketed third-party entry.
        /// </summary>
        public string AccJsDetail
        {
            get { return _acc_js_de; }
            set
            {
                _acc_js_de = value;
                RaisePropertyChanged("AccJsDetail");
            }
        }

        /// <summary>
        /// 收款金额
        /// </summary>
        public decimal? CashJs
        {
            get { return _cash_js; }
            set
            {
                _cash_js = value;
                RaisePropertyChanged("CashJs");
            }
        }
        /// <summary>
        /// Cash-basis settlement breakdown; null when cash, bank card, other and third-party are
        /// all zero.
        /// </summary>
        public string CashJsDetail
        {
            get { return _cash_js_de; }
            set
            {
                _cash_js_de = value;
                RaisePropertyChanged("CashJsDetail");
            }
        }

        /// <summary>
        /// 收份实收
        /// </summary>
        public decimal? CashSr
        {
            get { return _cash_sr; }
            set
            {
                _cash_sr = value;
                RaisePropertyChanged("CashSr");
            }
        }
        /// <summary>
        /// Cash-basis income breakdown into room and consumption.
        /// </summary>
        public string CashSrDetail
        {
            get { return _cash_sr_de; }
            set
            {
                _cash_sr_de = value;
                RaisePropertyChanged("CashSrDetail");
            }
        }

        /// <summary>
        /// 交班现金收入(应交现金)
        /// </summary>
        public decimal? HandinCash
        {
            get { return _handin_cash; }
            set
            {
                _handin_cash = value;
                RaisePropertyChanged("HandinCash");
            }
        }
        /// <summary>
        /// 交班银行卡（存根号）收入（应交银行卡）
        /// </summary>
        public decimal? HandinBank
        {
            get { return _handin_bank; }
            set
            {
                _handin_bank = value;
                RaisePropertyChanged("HandinBank");
            }
        }

        /// <summary>
        /// 交班支付宝收入
        /// </summary>       
        public decimal? HandinAli
        {
            get { return _handin_ali; }
            set
            {
                _handin_ali = value;
                RaisePropertyChanged("HandinAli");
            }
        }

        /// <summary>
        /// 交班微信收入
        /// </summary>
        public decimal? HandinWXin
        {
            get { return _handin_wxin; }
            set
            {
                _handin_wxin = value;
                RaisePropertyChanged("HandinWXin");
            }
        }

        /// <summary>
        /// 上个班次现金
        /// </summary>
        public decimal? OnshiftCash
        {
            get { return _onshift_cash; }
            set
            {
                _onshift_cash = value;
                RaisePropertyChanged("OnshiftCash");
            }
        }

        /// <summary>
        /// 上个班次银行卡
        /// </summary>
        public decimal? OnshiftBank
        {
            get { return _onshift_bank; }
            set
            {
                _onshift_bank = value;
                RaisePropertyChanged("OnshiftBank");
            }
        }

        /// <summary>
        /// 交班现金(应交现金)
        /// </summary>
        public decimal? ShiftCash
        {
            get { return _shift_cash; }
            set
            {
                _shift_cash = value;
                RaisePropertyChanged("ShiftCash");
            }
        }
        /// <summary>   
        /// 交班银行卡(应交银行卡)
        /// </summary>
        public decimal? ShiftBank
        {
            get { return _shift_bank; }
            set
            {
                _shift_bank = value;
                RaisePropertyChanged("ShiftBank");
            }
        }

        /// <summary>
        /// 下班次现金
        /// </summary>
        public decimal? NextshiftCash
        {
            get { return _nextshift_cash; }
            set
            {
                _nextshift_cash = value;
                RaisePropertyChanged("NextshiftCash");
            }
        }

        /// <summary>
        /// 下班次银行卡
        /// </summary>
        public decimal? NextshiftBank
        {
            get { return _nextshift_bank; }
            set
            {
                _nextshift_bank = value;
                RaisePropertyChanged("NextshiftBank");
            }
        }

        /// <summary>
        /// 交班模式
        /// </summary>
        public string ShiftModel
        {
            get { return _shift_model; }
            set
            {
                _shift_model = value;
                RaisePropertyChanged("ShiftModel");
            }
        }

        /// <summary>
        /// 交班时间
        /// </summary>
        public DateTime? ShiftEndTime
        {
            get { return _shift_endTime; }
            set
            {
                _shift_endTime = value;
                RaisePropertyChanged("ShiftEndTime");
            }
        }

        /// <summary>
        /// 交班人
        /// </summary>
        public string Shifter
        {
            get { return _shifter; }
            set
            {
                _shifter = value;
                RaisePropertyChanged("Shifter");
            }
        }

        /// <summary>
        /// 保留备用金
        /// </summary>
        public decimal? ImprestRetain
        {
            get { return _imprest_retain; }
            set
            {
                _imprest_retain = value;
                RaisePropertyChanged("ImprestRetain");
            }
        }

        /// <summary>
        /// 下班备用金
        /// </summary>
        public decimal? ImprestNextshift
        {
            get { return _imprest_nextshift; }
            set
            {
                _imprest_nextshift = value;
                RaisePropertyChanged("ImprestNextshift");
            }
        }
        /// <summary>
        /// 代为收款是否显示
        /// </summary>
        public Visibility DwZjVis 
        {
            // Drives the visibility of the unit and transfer area of the view; only the
            // constructor changes it.
            get { return _DwZjVis; }
            set
            {
                _DwZjVis = value;
                RaisePropertyChanged("DwZjVis");
            }
        }
        /// <summary>
        /// 单位结算
        /// </summary>
        public string DwJsDetail
        {
            get { return _dw_js_de; }
            set
            {
                _dw_js_de = value;
                RaisePropertyChanged("DwJsDetail");
            }
        }
        /// <summary>
        /// 单位挂账
        /// </summary>
        public string DwYskDetail
        {
            get { return _dw_ysk_de; }
            set
            {
                _dw_ysk_de = value;
                RaisePropertyChanged("DwYskDetail");
            }
        }
        /// <summary>
        /// 转接款结款
        /// </summary>
        public string ZjJsDetail
        {
            get { return _zj_js_de; }
            set
            {
                _zj_js_de = value;
                RaisePropertyChanged("ZjJsDetail");
            }
        }
        /// <summary>
        /// 转接款挂账
        /// </summary>
        public string ZjYskDetail
        {
            get { return _zj_ysk_de; }
            set
            {
                _zj_ysk_de = value;
                RaisePropertyChanged("ZjYskDetail");
            }
        }
        /// <summary>
        /// 代收款
        /// </summary>
        public UnitStatistic DwStatistic
        {
            // Never returns null, so bindings to its fields work before any statistics are loaded
            // or when fewer than two rows come back.
            get
            {
                if (_dwStatistic == null)
                {
                    _dwStatistic = new UnitStatistic();
                }
                return _dwStatistic;
            }
            set
            {
                _dwStatistic = value;
                RaisePropertyChanged("DwStatistic");
            }
        }
        /// <summary>
        /// 转接款
        /// </summary>
        public UnitStatistic ZjStatistic
        {
            // Same empty-object fallback as DwStatistic, for the second statistics row.
            get
            {
                if (_zjStatistic == null)
                {
                    _zjStatistic = new UnitStatistic();
                }
                return _zjStatistic;
            }
            set
            {
                _zjStatistic = value;
                RaisePropertyChanged("ZjStatistic");
            }
        }
    }
}
