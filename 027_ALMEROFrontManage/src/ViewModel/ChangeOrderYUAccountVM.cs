/*
 * Collects a payment amount and one payment method for a change order in a dialog and packs them
 * into a YUChangeOrderAccount. The constructor preselects cash. The four IsSelected_ flags are
 * bound separately, and ConfirmCommandFunc checks them in the order cash, bank card, Alipay,
 * WeChat, taking the first one that is true. With a positive AccMoney and a chosen method, it
 * fills AccountModel, sets Flag and closes the host window. Otherwise it shows a warning and keeps
 * the window open without setting Flag.
 */
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.ChangeOrder;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.FrontManage.ViewModel
{
    public class ChangeOrderYUAccountVM : BaseViewModel
    {
        private Window _hostWindow;

        /// <summary>
        /// Set to true here only after a successful confirm; the caller can use it to tell whether
        /// AccountModel holds a completed payment.
        /// </summary>
        public bool Flag { get; set; }

        /// <summary>
        /// A new model is built on each confirm that passes the amount check.
        /// </summary>
        public YUChangeOrderAccount AccountModel { get; set; }

        public ChangeOrderYUAccountVM(Window window)
        {
            _hostWindow = window;
            IsSelected_XJ = true;//默认选中现金
        }

        /// <summary>
        /// 确认命令
        /// </summary>
        private ICommand _confirmCommand;

        public ICommand ConfirmCommand
        {
            get { return _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmCommandFunc)); }
        }
        private void ConfirmCommandFunc()
        {
            // Zero and negative amounts are rejected before any model is built; for example, an
            // AccMoney of 0 shows the warning and returns.
            if (AccMoney <= 0)
            {
                NotificationShow.ShowWarningBox("收款金额必须大于零！");
                return;
            }
            AccountModel = new YUChangeOrderAccount();
            // The checks run in a fixed order, so when more than one flag is true the first wins;
            // for example, cash and WeChat both true gives a cash payment.
            if (IsSelected_XJ)
            {
                AccountModel.BusinessType = Constants.JS_SK_XJ;
                AccountModel.PaymentMethod = Constants.ZFFS_XJ;
                AccountModel.BusinessDetail = "现金收款";
                AccountModel.BusinessType = "现金";
            }
            else if (IsSelected_YHK)//银行卡
            {
                AccountModel.BusinessType = Constants.JS_SK_YHK;
                AccountModel.PaymentMethod = Constants.ZFFS_YHK;
                AccountModel.BusinessDetail = "银行卡收款";
                AccountModel.BusinessType = "银行卡";
            }
            else if (IsSelected_ZFB)//支付宝
            {
                AccountModel.BusinessType = Constants.JS_SK_AliPay;
                AccountModel.PaymentMethod = Constants.ZFFS_AliPay;
                AccountModel.BusinessDetail = "支付宝收款";
                AccountModel.BusinessType = "支付宝";
            }
            else if (IsSelected_WX)//微信
            {
                AccountModel.BusinessType = Constants.JS_SK_WXinPay;
                AccountModel.PaymentMethod = Constants.ZFFS_WXinPay;
                AccountModel.BusinessDetail = "微信收款";
                AccountModel.BusinessType = "微信";
            }
            else
            {
                NotificationShow.ShowWarningBox("请选择支付方式");
                return;
            }

            // The amount is copied only after a payment method has been chosen.
            AccountModel.Money = AccMoney;
            Flag = true;
            _hostWindow.Close();
        }
        /// <summary>
        /// 预约金额
        /// </summary>
        private int _accMoney;

        /// <summary>
        /// An int, so the amount is held in whole units.
        /// </summary>
        public int AccMoney
        {
            get { return _accMoney; }
            set
            {
                _accMoney = value;
                RaisePropertyChanged("AccMoney");
            }
        }

        private bool _isSelected_XJ;

        /// <summary>
        /// Setting one method flag does not clear the others; the check order in ConfirmCommandFunc
        /// settles any overlap.
        /// </summary>
        public bool IsSelected_XJ
        {
            get
            {
                return _isSelected_XJ;
            }
            set
            {
                _isSelected_XJ = value;

                RaisePropertyChanged("IsSelected_XJ");
            }
        }
        private bool _isSelected_YHK;

        public bool IsSelected_YHK
        {
            get
            {
                return _isSelected_YHK;
            }
            set
            {
                _isSelected_YHK = value;

                RaisePropertyChanged("IsSelected_YHK");
            }
        }
        private bool _isSelected_WX;

        public bool IsSelected_WX
        {
            get
            {
                return _isSelected_WX;
            }
            set
            {
                _isSelected_WX = value;

                RaisePropertyChanged("IsSelected_WX");
            }
        }
        private bool _isSelected_ZFB;

        public bool IsSelected_ZFB
        {
            get
            {
                return _isSelected_ZFB;
            }
            set
            {
                _isSelected_ZFB = value;

                RaisePropertyChanged("IsSelected_ZFB");
            }
        }
    }
}
