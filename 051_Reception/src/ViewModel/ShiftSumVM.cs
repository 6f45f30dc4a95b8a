/*
 * Loads one shift record by its number and prepares it for the shift summary view. The constructor
 * fills YShiftTotal, YShiftDeduction, SShiftTotal and SShiftDeduction from the Acc and Cash amount
 * fields, then folds each check amount into its Other field. AccSum and CashSum are text lines
 * rebuilt from the resulting Shift every time they are read.
 */
using MELREVIO.Client.Services;
using MELREVIO.CommonWindows;
using MELREVIO.Server.Models.Hotel;
using System;
using System.Collections.Generic;

namespace Reception.ViewModel
{
    public class ShiftSumVM:Common.ViewModelBase.BaseViewModel
    {
        private THShift _shift;
        private string _acc_sum;
        private string _cash_sum;

        public ShiftSumVM(string class_no)
        {
            THShift tshift = new THShift();
            tshift.No = class_no;

            // A null result is stored, but the Shift getter then creates an empty THShift, so the
            // sums below run against zero amounts rather than throwing.
            Shift = ServiceConnect.HotelConnect.SearchHShiftObject(tshift);

            // 各项为空按 0 计（第三方应收也是可空值，空时原写法使合计为空）。Example: room 500 + shop 100 +
            // member pay 0 + third party 50 gives a total of 650.
            Shift.YShiftTotal = Shift.AccRoomSum.GetValueOrDefault() + Shift.AccShopSum.GetValueOrDefault() + Shift.AccMemberPay.GetValueOrDefault() + Shift.AccThirdParty.GetValueOrDefault();
            // Deductions are summed while AccCheck and AccOther are still separate, which is why
            // the merge below must come after these totals; moving it earlier would count the
            // check amount twice.
            Shift.YShiftDeduction = Shift.AccMember.GetValueOrDefault() + Shift.AccGuaSum.GetValueOrDefault() + Shift.AccFree.GetValueOrDefault() + Shift.AccCheck.GetValueOrDefault() + 
                                    Shift.AccSecurities.GetValueOrDefault() + Shift.AccOther.GetValueOrDefault() + Shift.AccWxinPay.GetValueOrDefault() + Shift.AccAliPay.GetValueOrDefault();

            Shift.SShiftTotal = Shift.CashRoomSum.GetValueOrDefault() + Shift.CashShopSum.GetValueOrDefault() + Shift.CashMemberPay.GetValueOrDefault() + Shift.CashThirdParty.GetValueOrDefault();
            Shift.SShiftDeduction = Shift.CashMember.GetValueOrDefault() + Shift.CashGuaSum.GetValueOrDefault() + Shift.CashFree.GetValueOrDefault() + Shift.CashCheck.GetValueOrDefault() +
                                    Shift.CashSecurities.GetValueOrDefault() + Shift.CashOther.GetValueOrDefault() + Shift.CashWxinPay.GetValueOrDefault() + Shift.CashAliPay.GetValueOrDefault();

            // Example: AccOther 20 and AccCheck 30 become AccOther 50, which AccSum then shows as
            // one figure; the stored result is not null even when both inputs were.
            Shift.AccOther = Shift.AccOther.GetValueOrDefault() + Shift.AccCheck.GetValueOrDefault();
            Shift.CashOther = Shift.CashOther.GetValueOrDefault() + Shift.CashCheck.GetValueOrDefault();

        }



        /// <summary>
        /// 保存交班实体
        /// </summary>
        /// <returns></returns>
        public bool SaveHandle()
        {


            return true;
        }

        #region 属性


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
                // Only Shift is announced; AccSum and CashSum depend on it but are not, so bound
                // views re-read them only when their own names are raised.
                RaisePropertyChanged("Shift");
            }
        }

        public String AccSum
        {
            get
            {
                // Built from the current Shift each time it is read; the merged AccOther from
                // the constructor already contains AccCheck, so it is not added separately.
                decimal acc = Shift.AccCashSum.GetValueOrDefault() + Shift.AccBankSum.GetValueOrDefault() + Shift.AccMember.GetValueOrDefault() +Shift.AccGuaSum.GetValueOrDefault() + 
                             Shift.AccFree.GetValueOrDefault() + Shift.AccSecurities.GetValueOrDefault() +
                              Shift.AccOther.GetValueOrDefault() + Shift.AccAliPay.GetValueOrDefault() + Shift.AccWxinPay.GetValueOrDefault();

                // Only the Acc settlement is rounded to two decimals; the cash settlement in
                // CashSum and both income figures are not.
                acc= Math.Round(acc,2);

                decimal rcm = Shift.AccRoomSum.GetValueOrDefault() + Shift.AccShopSum.GetValueOrDefault();
                // A null AccThirdParty concatenates as empty text. Any value assigned through the
                // setter is overwritten here on the next read.
                _acc_sum = "结算：      " + acc + "(其中第三方消费应收:" + Shift.AccThirdParty + ")            收入：   " + rcm;
                return _acc_sum;
            }
            set
            {
                _acc_sum = value;
                RaisePropertyChanged("AccSum");
            }
        }

        public String CashSum
        {
            get
            {
                // Mirrors AccSum for the Cash fields; CashOther already includes CashCheck from
                // the constructor, so the check is counted once.
                decimal cah = Shift.CashCashSum.GetValueOrDefault() + Shift.CashBankSum.GetValueOrDefault() + Shift.CashMember.GetValueOrDefault() + Shift.CashGuaSum.GetValueOrDefault() + Shift.CashFree.GetValueOrDefault() +
                                                       Shift.CashSecurities.GetValueOrDefault() + Shift.CashOther.GetValueOrDefault() + Shift.CashAliPay.GetValueOrDefault() + Shift.CashWxinPay.GetValueOrDefault();

                decimal rcm = Shift.CashRoomSum.GetValueOrDefault() + Shift.CashShopSum.GetValueOrDefault();

                _cash_sum = "结算：      " + cah + "(其中含第三方消费应收:" + Shift.CashThirdParty + ")            收入：   " + rcm;
                return _cash_sum;
            }
            set
            {
                _cash_sum = value;
                RaisePropertyChanged("CashSum");
            }
        }

        #endregion

    }
}
