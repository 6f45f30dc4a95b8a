/*
 * Prepares and submits a send record for a batch of coupons taken from one coupon definition. The
 * constructor keeps the definition and copies its batch number, face value and remaining count
 * into bound properties. The user then enters Amount, and the confirm command checks it against
 * that remaining count. After that check, it builds a YMSendLog from the definition, the current
 * user and the entered quantity. The service's reply string chooses a warning, success or error
 * notice, and on success a "Close" message goes to AddCouponSend recipients.
 */
using ALMERO.SvcModel;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using System;
using ALMERO.SvcModel.Marketing;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using System.Windows;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class AddCouponSendVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="couponManagement"></param>
        public AddCouponSendVM(YMCouponManagement couponManagement)
        {
           
            // The definition is stored before Refresh runs because ComfirmFunc later reads name,
            // type, validity dates and reminder settings from it, not from the copied properties.
            CouponManagementModel = couponManagement;
            Refresh(couponManagement);
        }
        public void Refresh(YMCouponManagement couponManagement)
        {
            // Remaining count is total minus already sent, e.g. 100 - 30 = 70; if either side is
            // null the result is null.
            SurplusAmount = couponManagement.Amount - couponManagement.SendAmount;
            CouponBatchNo = couponManagement.CouponBatchNo;
            Money = couponManagement.Money;
        }
        #region 绑定属性
        /// <summary>
        /// 确定
        /// </summary>
        private RelayCommand _confirmCommand;
        public RelayCommand ComfirmCommand
        {
            get
            {
                // Created once and reused, so every binding gets the same command instance.
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(ComfirmFunc));
            }
        }
        /// <summary>
        /// 点击确定(暂定)
        /// </summary>
        private void ComfirmFunc()
        {
            // Nothing is built or sent unless Validate passes, and Validate itself shows the
            // reason to the user.
            if (!Validate()) return;
            YMSendLog log = new YMSendLog();
            log.CouponName = CouponManagementModel.CouponName;
            log.CouponType = CouponManagementModel.CouponType;
            log.GuestSource = (short)0;
            log.CouponBatchNo = CouponBatchNo;
            log.Money = Money;
            // EffectiveType 1 (null counts as 0) makes validity relative to the moment of sending:
            // with SendBeginDays 0 and SendEndDays 30 the coupon runs from now until 30 days from
            // now, so both day counts must be set. Any other type copies the definition's fixed
            // begin and end dates.
            if((CouponManagementModel.EffectiveType??0)==(short)1)
            {
                log.EffectiveBeginDate = DateTime.Now.AddDays((int)CouponManagementModel.SendBeginDays);
                log.EffectiveEndDate = DateTime.Now.AddDays((int)CouponManagementModel.SendEndDays);
            }
            else
            {
                log.EffectiveBeginDate = CouponManagementModel.EffectiveBeiginDate;
                log.EffectiveEndDate = CouponManagementModel.EffectiveEndDate;
            }
            
            log.Amount = Amount;
            // Hotel, site and creator all come from the current stock user.
            log.HotelCode = StockUsers.GetStockUser().HotelCode;
            log.SiteCode = StockUsers.GetStockUser().SiteCode;
            log.Creater = StockUsers.GetStockUser().UserId;
            log.VerificatState = (short)0;
            log.IsExpirationReminde = CouponManagementModel.ExpirationReminde;
            log.ExpirationRemindeTime= CouponManagementModel.ExpirationRemindeTime;
            try
            {
                var data= MarketingConnect.AddSendLog(log);
                // The reply is tested in order: a suffix of ERROR2 gives a warning, an exact
                // SUCCESS gives a success notice and closes the window, and any other text is
                // shown as an error.
                if(data.EndsWith(MarketingConstants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(data);
                }
                else if(data.Equals(MarketingConstants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(data);
                    // The second type argument limits delivery to recipients registered as
                    // AddCouponSend, so only that window receives "Close".
                    Messenger.Default.Send<string, AddCouponSend>("Close");
                }
                else
                {
                    NotificationShow.ShowErrorBox(data);
                }
            }
            catch (Exception)
            {   
                throw;
            }
        }
        /// <summary>
        /// 发放数量和剩余数量判断
        /// </summary>
        public bool Validate()
        {
            // IsValid starts as false, so Validate refuses until the bound validation sets it to
            // true.
            if (!IsValid) return false;
            // If Amount or SurplusAmount is null the lifted comparison is false and this check
            // does not refuse; with 70 remaining, 71 is refused and 70 passes.
            if (Amount>SurplusAmount)
            {
                NotificationShow.ShowWarningBox("发放数量不能大于剩余数量！");
                return false;
            }
            // Zero and negative quantities are refused here; a null Amount also compares false and
            // is not refused by this check.
            if (Amount < 1)
            {
                NotificationShow.ShowWarningBox("发放数量不能小于1！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 优惠劵信息
        /// </summary>
        private YMCouponManagement _couponManagementModel;
        public YMCouponManagement CouponManagementModel
        {
            get
            {
                // Creates an empty definition on first read so bindings never see null before the
                // constructor assigns one.
                return _couponManagementModel ?? (_couponManagementModel = new YMCouponManagement());
            }
            set
            {
                _couponManagementModel = value;
                RaisePropertyChanged("CouponManagementModel");
            }
        }
        /// <summary>
        /// 领用时间等信息
        /// </summary>
        private YMSendLog _YMSendLogModel;
        public YMSendLog YMSendLogModel
        {
            get
            {
                // Created on first read; ComfirmFunc builds its own YMSendLog and does not read
                // this one.
                return _YMSendLogModel ?? (_YMSendLogModel = new YMSendLog());
            }
            set
            {
                _YMSendLogModel = value;
                RaisePropertyChanged("YMSendLogModel");
            }
        }
        /// <summary>
        /// 验证结果
        /// </summary>
        private bool _isValid;
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// 批次号
        /// </summary>
        private string _CouponBatchNo;
        public string CouponBatchNo
        {
            get
            {
                return _CouponBatchNo;
            }
            set
            {
                _CouponBatchNo = value;
                RaisePropertyChanged("CouponBatchNo");
            }
        }

        /// <summary>
        /// 面额
        /// </summary>
        private int? _Money;
        public int? Money
        {
            get
            {
                return _Money;
            }
            set
            {
                _Money = value;
                RaisePropertyChanged("Money");
            }
        }
        /// <summary>
        /// 剩余数量
        /// </summary>
        private int? _surplusAmount;
        public int? SurplusAmount
        {
            get
            {
                return _surplusAmount;
            }
            set
            {
                _surplusAmount = value;
                RaisePropertyChanged("SurplusAmount");
            }
        }
        /// <summary>
        /// 券的编号
        /// </summary>
        private string _CouponNo;
        public string CouponNo
        {
            get
            {
                return _CouponNo;
            }
            set
            {
                _CouponNo = value;
                RaisePropertyChanged("CouponNo");
            }
        }
        /// <summary>
        /// 发放数量
        /// </summary>
        private int? _amount;
        /// <summary>
        /// Quantity entered by the user; ComfirmFunc copies it into the log only after Validate has
        /// compared it with SurplusAmount.
        /// </summary>
        public int? Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                _amount = value;
                RaisePropertyChanged("Amount");
            }
        }
        #endregion
    }
}
