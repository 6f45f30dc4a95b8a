/*
 * Drives a dialog that records a member-card payment on a change order. The user picks a member
 * through the SelectCustomer window, enters an amount and confirms. Confirming checks that a
 * member was picked and that the amount is positive, then fills AccountModel, sets Flag and closes
 * the host window. Flag is true only after a successful confirm, so it separates a filled
 * AccountModel from a window closed any other way.
 */
using System.Windows.Input;
using System.Windows;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.ChangeOrder;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using ALMERO.SvcModel.Hotel;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.Common;
using MELREVIO.CommonWindows.Model;

namespace ALMERO.FrontManage.ViewModel
{
    public class ChangeOrderMemberCardVM : BaseViewModel
    {

        #region//字段
        private Window _hostWindow;
        public bool Flag;
        /// <summary>
        /// The member picked in SelectCustomer. Confirm requires it to be set; MemberNo is only its
        /// displayed number.
        /// </summary>
        CheckInCustomer _customer;

        private ICommand _selectedMemberCommand;
        private ICommand _confirmCommand;
        private ICommand _ClearComm;
        private string _memberNo;
        private int _accMoney;
        #endregion
        #region//属性
        public YUChangeOrderAccount AccountModel { get; set; }
        #endregion
        public ChangeOrderMemberCardVM(Window window)
        {
            _hostWindow = window;
        }

        #region//命令
        public ICommand SelectedMemberCommand
        {
            get { return _selectedMemberCommand ?? (_selectedMemberCommand = new RelayCommand(SelectedMemberCommandFunc)); }
        }
        /// <summary>
        /// The State, StateList and UseType values set the filter SelectCustomer receives. After
        /// the modal window closes, a returned customer is kept and its CustormerOther is shown as
        /// MemberNo. When no customer comes back, the earlier choice stays.
        /// </summary>
        private void SelectedMemberCommandFunc()
        {
            var selectCustomer = new SelectCustomer(new GuestState()
            {
                State = 4,
                StateList = { 4 },
                UseType = 2
            });
            selectCustomer.ShowDialog();
            if (selectCustomer != null && selectCustomer._Customer != null)
            {
                MemberNo = selectCustomer._Customer.CustormerOther;
                _customer = selectCustomer._Customer;
            }
        }

        public ICommand ConfirmCommand
        {
            get { return _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmCommandFunc)); }
        }
        private void ConfirmCommandFunc()
        {
            // The check is on the stored customer rather than on the MemberNo text.
            if (_customer == null)
            {
                NotificationShow.ShowWarningBox("请先选择会员");
                return;
            }
            if (AccMoney <= 0)
            {
                NotificationShow.ShowWarningBox("收款金额必须大于零！");
                return;
            }
            AccountModel = new YUChangeOrderAccount();
            //账务流水
            AccountModel.BusinessType = Constants.JS_SK_HYK;
            AccountModel.PaymentMethod = Constants.ZFFS_HYK;
            AccountModel.BusinessDetail = "会员卡收款" + "(" + _customer.CustormerOther + "/" + _customer.CustormerName + ")";
            AccountModel.BusinessType = "会员卡";
            // AccMoney is stored in Money as entered, with no scaling.
            AccountModel.Money = AccMoney;
            Flag = true;
            _hostWindow.Close();
        }

        public ICommand ClearComm
        {
            get { return _ClearComm ?? (_ClearComm = new RelayCommand(ClearMethod)); }
        }

        /// <summary>
        /// Clears both the picked customer and the shown number, so Confirm refuses until a new
        /// member is chosen.
        /// </summary>
        public void ClearMethod()
        {
            _customer = null;
            MemberNo = null;
        }
        #endregion

        public string MemberNo
        {
            get { return _memberNo; }
            set
            {
                _memberNo = value;
                RaisePropertyChanged("MemberNo");
            }

        }


        public int AccMoney
        {
            get { return _accMoney; }
            set
            {
                _accMoney = value;
                RaisePropertyChanged("AccMoney");
            }
        }
    }
}
