/*
 * Prepares the shift handover screen and performs the handover. The constructor asks the hotel
 * service for the current shift number, loads that shift's account summary and its THShift record,
 * and turns the summary into four display strings for the Acc and Cash income and settlement
 * lines. SaveHandle requests the shift number again, reads a system constant for the report's
 * Model, saves the shift report, and on success opens ShiftSumWindow for that shift number as a
 * modal dialog.
 */
using System;
using MELREVIO.CommonWindows;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using System.Linq;
using GalaSoft.MvvmLight.Command;
using Common.Event;
using Reception.AccountsProcessView;

using Model.MianModels;
using MELREVIO.Server.Models.Utils;
using Model.UserModels;

namespace Reception.ViewModel
{
    /// <summary>
    /// 交班视图model
    /// </summary>
    public class ShiftVM : Common.ViewModelBase.BaseViewModel
    {

        private ShiftSummaryModel _shiftSummary;
        private THShift _shift;
        private string _acc_sr;
        private string _acc_js;
        private string _cash_js;
        private string _cash_sr;
        /// <summary>
        /// 构造方法
        /// </summary>
        public ShiftVM()
        {
            THAccounts th = new THAccounts();
            // The shift number comes from a service call here and from a second, separate call for
            // tshift below.
            th.ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo();

            ///得到以前这个类型的班次的交班账务信息
            ShiftSummary = ServiceConnect.HotelConnect.QueryHShiftSummary(th);

            // A null summary only triggers the message; construction continues, and because the
            // ShiftSummary getter replaces null with a new ShiftSummaryModel, the strings below
            // are built from that empty model.
            if (ShiftSummary == null)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该班次无数据" });
            }


            ///得到以前这个类型的班次的交班交班信息
            THShift tshift = new THShift();
            tshift.No = ServiceConnect.HotelConnect.SearchHShiftNo();

            Shift = ServiceConnect.HotelConnect.SearchHShiftObject(tshift);

            #region 给显示的交班账务信息重新赋值

            // Each line is a total in 元 followed by its parts in brackets, here the income total
            // with its room, consumption and member-pay parts; the strings are fixed at
            // construction and not rebuilt when ShiftSummary changes later.
            AccSr = ShiftSummary.QZ_SR_Sum + "元（其中房费" + ShiftSummary.Acc_Room + "元，消费" + ShiftSummary.Acc_Consumption + "元，会员充值" + ShiftSummary.Acc_MemberPay + "）";

            AccJs = ShiftSummary.QZ_JS_Sum + "元（其中现金" + ShiftSummary.Acc_Cash + "元，银行卡" + ShiftSummary.Acc_Bank + "元，其他" + ShiftSummary.Acc_Other + "）";

            CashSr = ShiftSummary.SF_SR_Sum + "元（其中房费" + ShiftSummary.Cash_Room + "元，消费" + ShiftSummary.Cash_Consumption + "元，会员充值" + ShiftSummary.Cash_MemberPay + "）";

            CashJs = ShiftSummary.SF_JS_Sum + "元（其中现金" + ShiftSummary.Cash_Cash + "元，银行卡" + ShiftSummary.Cash_Bank + "元，其他" + ShiftSummary.Cash_Other + "）";

            #endregion            

        }

        /// <summary>
        /// 保存交班实体
        /// </summary>
        /// <returns></returns>
        public bool SaveHandle()
        {
            THAccounts accaounts = new THAccounts();
            accaounts.ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo();
            // First() throws InvalidOperationException when no system constant with the JBMS code
            // comes back, so SaveHandle fails before anything is saved; otherwise FirstValue of
            // the first match is sent as the report's Model.
            accaounts.Model = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Common.Constants.JBMS }).First().FirstValue;


            string tsvalue = ServiceConnect.HotelConnect.SaveHShiftReport(accaounts);
            // Success is recognised only by a returned string equal to Common.Constants.SUCCESS;
            // any other value is treated as failure and shown as an operation-failed message.
            if (tsvalue.Equals(Common.Constants.SUCCESS))
            {

                ShiftSumWindow shiftsumwindow = new ShiftSumWindow(accaounts.ClassNo);
                // ShowDialog blocks until the summary window closes, so true is returned only
                // after the user has dismissed it.
                shiftsumwindow.ShowDialog();

                return true;
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "操作失败" });
                return false;
            }


        }

        #region 属性

        /// <summary>
        /// 班次账务汇总
        /// </summary>
        public ShiftSummaryModel ShiftSummary
        {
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
        /// 班次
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
        /// 账务收入描述
        /// </summary>
        public string AccSr
        {
            get { return _acc_sr; }
            set { _acc_sr = value; RaisePropertyChanged("AccSr"); }
        }

        /// <summary>
        /// 账务结算描述
        /// </summary>
        public string AccJs
        {
            get { return _acc_js; }
            set { _acc_js = value; RaisePropertyChanged("AccJs"); }
        }

        /// <summary>
        /// 实到结算描述
        /// </summary>
        public string CashJs
        {
            get { return _cash_js; }
            set { _cash_js = value; RaisePropertyChanged("CashJs"); }
        }

        /// <summary>
        /// 实到收入描述
        /// </summary>
        public string CashSr
        {
            get { return _cash_sr; }
            set { _cash_sr = value; RaisePropertyChanged("CashSr"); }
        }

        #endregion

    }
}
