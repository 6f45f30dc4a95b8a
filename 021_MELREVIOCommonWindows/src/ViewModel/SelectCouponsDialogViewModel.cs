/*
 * Holds what every coupon dialog shares: loading a hotel's coupons from the server into
 * CouponManagements, the save and cancel commands, and the State and Result exposed once the
 * dialog closes. Subclasses call GetSource in their constructors and may narrow the loaded list by
 * overriding GetFilterSource. They override SaveFunc to validate and set Result, then call the
 * base, which sets State and sends the close message. The nested wrapper turns each server coupon
 * into a bindable row with an editable Amount and IsChecked, plus validity flags computed once
 * from the record.
 */
using System.Data;

namespace MELREVIO.CommonWindows.ViewModel
{
    #region using

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;

    using MELREVIO.CommonWindows.ServerConnect;
    using MELREVIO.CommonWindows.View;
    using MELREVIO.Controls.NotificationShowMessage;
    using MELREVIO.Shared.BaseModel;

    using GalaSoft.MvvmLight.Command;
    using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
    using GalaSoft.MvvmLight.Messaging;

    using MELREVIO.Shared.Utils;

    using ALMERO.SvcModel.Marketing;

    #endregion

    public abstract class SelectCouponsDialogViewModel : BaseViewModel
    {
        #region 枚举

        #endregion

        #region 属性

        private ObservableCollection<YMCouponManagementWrapper> _couponManagements;

        public ObservableCollection<YMCouponManagementWrapper> CouponManagements
        {
            get { return this._couponManagements; }
            set
            {
                this._couponManagements = value;
                this.RaisePropertyChanged("CouponManagements");
            }
        }

        #endregion

        #region 构造函数

        #endregion

        private RelayCommand _cancelCommand;


        private RelayCommand _saveCommand;

        #region 命令

        /// <summary>
        /// Both commands are created on first access and then reused. SaveCommand dispatches
        /// virtually, so a subclass's SaveFunc runs.
        /// </summary>
        public RelayCommand SaveCommand
        {
            get { return this._saveCommand ?? (this._saveCommand = new RelayCommand(this.SaveFunc)); }
        }

        public RelayCommand CancelCommand
        {
            get { return this._cancelCommand ?? (this._cancelCommand = new RelayCommand(this.CloseFunc)); }
        }

        #endregion

        /// <summary>
        /// False until the base SaveFunc runs. Cancelling, or a save refused by a subclass check,
        /// leaves it false.
        /// </summary>
        private bool _state;

        public bool State
        {
            get { return this._state; }
            private set { this._state = value; }
        }

        #region 方法

        /// <summary>
        /// Replaces CouponManagements with the server result. With isSingle, the query also asks
        /// for DiscountState 0 and WhereSurplusNumber "Yes". Each record is wrapped and then passed
        /// through GetFilterSource.
        /// </summary>
        protected void GetSource(string hotelCode, bool isSingle=false)
        {
            var couponManagement = new YMCouponManagement
                                   {
                                       HotelCode = hotelCode,
                                   };

            if (isSingle)
            {
                couponManagement.DiscountState = (short) 0;
                couponManagement.WhereSurplusNumber = "Yes";
            }

            var result = CommonConnect.SearchCouponManagementForPage(couponManagement);

            // Setting the property raises a change notice, so bindings to CouponManagements see
            // the new collection.
            this.CouponManagements =
                GetFilterSource(result.List.Select(x => new YMCouponManagementWrapper(x))).ToObservableCollection();
        }

        /// <summary>
        /// The default keeps every wrapper; the single-choice dialog overrides it to drop invalid
        /// ones.
        /// </summary>
        protected virtual IEnumerable<YMCouponManagementWrapper> GetFilterSource(IEnumerable<YMCouponManagementWrapper> src)
        {
            return src;
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected virtual void SaveFunc()
        {
            this.State = true;
            this.CloseFunc();
        }

        /// <summary>
        /// 取消
        /// </summary>
        protected void CloseFunc()
        {
            // Sends the string only to registered recipients of type SelectCouponsDialog.
            Messenger.Default.Send<string, SelectCouponsDialog>("CLOSE");
        }

        #endregion

        #region 内嵌类型

        public class YMCouponManagementWrapper : BaseViewModel
        {
            /// <summary>
            /// Changes the server record itself: EffectiveDate and SurpluAmount are overwritten on
            /// the item, so every holder of that record sees the display text and the remaining
            /// count.
            /// </summary>
            public YMCouponManagementWrapper(YMCouponManagement item)
            {
                _item = item;
                if (item.EffectiveType == 1)
                {
                    // Relative validity shows day counts after sending, and a missing bound shows
                    // as 0. For SendBeginDays 2 and no SendEndDays, the text runs from day 2 to
                    // day 0.
                    item.EffectiveDate = "从发券第" + (item.SendBeginDays ?? 0) + "天到发券第" + (item.SendEndDays ?? 0) +
                                         "天";
                }
                else
                {
                    // Fixed dates use the current culture's short date format, and *** is shown
                    // for a missing bound.
                    var beignDate = item.EffectiveBeiginDate == null
                                        ? "***"
                                        : item.EffectiveBeiginDate.Value.ToShortDateString();
                    var endDate = item.EffectiveEndDate == null
                                      ? "***"
                                      : item.EffectiveEndDate.Value.ToShortDateString();
                    item.EffectiveDate = beignDate + " 至 " + endDate;
                }

                // The remaining count is the total minus the amount already sent. The toggle
                // dialog's SaveFunc compares Amount against it.
                item.SurpluAmount = item.Amount - item.SendAmount;
                // Every row starts with a send amount of 1.
                Amount = 1;

                // A null DiscountState makes the coupon disabled, because the comparison with 0 is
                // false.
                _isEnabled = (int?) item.DiscountState == 0;
                _isSurplus = item.SurpluAmount > 0;
                // Relative-day coupons and coupons with no end date count as in date. Otherwise
                // the coupon stays in date until one day after the end date value, so an end date
                // at midnight lasts through that whole day.
                _isInDate = (int?)item.EffectiveType == 1 || item.EffectiveEndDate == null ||
                            DateTime.Now < item.EffectiveEndDate.Value.AddDays(1);
                // These flags are read-only and computed once, so a coupon that expires while the
                // dialog is open still counts as valid.
                _isValid = _isEnabled && _isSurplus && _isInDate;
            }

            private int _amount;

            public int Amount
            {
                get { return _amount; }
                set
                {
                    _amount = value;
                    RaisePropertyChanged("Amount");
                }
            }

            private bool _isChecked;

            public bool IsChecked
            {
                get { return _isChecked; }
                set
                {
                    _isChecked = value;
                    RaisePropertyChanged("IsChecked");
                }
            }

            private readonly bool _isEnabled;

            public bool IsEnabled {
                get { return _isEnabled; }
            }

            private readonly bool _isInDate;

            public bool IsInDate
            {
                get { return _isInDate; }
            }

            private readonly bool _isSurplus;

            public bool IsSurplus
            {
                get { return _isSurplus; }
            }

            private readonly bool _isValid;

            public bool IsValid
            {
                get { return _isValid; }
            }

            private readonly YMCouponManagement _item;

            public YMCouponManagement Item
            {
                get { return _item; }
            }


        }

        #endregion

        #region
                    /// <summary>
                    /// A subclass's SaveFunc sets this before the base closes the dialog. It stays
                    /// null after a cancel.
                    /// </summary>
                    public IEnumerable<CoupnonsSelectionModel> Result { get; protected set; }
        #endregion

    }

}
