/*
 * Dialog view model for charging a bill amount to an account instead of paying it. The account can
 * be a unit picked through the SelectCustomer dialog, a room or a team, chosen with three radio
 * flags. The unit is the default. ConfirmCommandFunc checks the amount and the chosen target,
 * fills a new YUChangeOrderAccount, sets Flag and closes the host window. ClearComm resets only
 * the unit choice.
 */
using ALMERO.Common;
using ALMERO.SvcModel.ChangeOrder;
using MELREVIO.CommonWindows;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.View;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System.Windows;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class ChangeOrderHangingAccountVM : BaseViewModel
    {
        #region 属性
        private Window _hostWindow = null;

        /// <summary>
        /// Set when a customer is picked and cleared by ClearMethod.
        /// </summary>
        private CheckInCustomer _customer = null;

        // 房间或单位选择命令
        private ICommand _selectedUnitCommand;

        private ICommand _confirmCommand;

        private ICommand _ClearComm;

        /// <summary>
        /// A whole amount; confirm rejects zero or less.
        /// </summary>
        private int _accMoney = 0;

        /// <summary>
        /// The three flags are tested in the order unit, room, team, and the first one set decides
        /// the account type.
        /// </summary>
        private bool _isSelected_DW = false;

        private bool _isSelected_GFZ = false; 

        private bool _isSelected_GTD = false;

        private string _unitName = null;

        private string _roomNo =null;

        private string _teamName = null;

        #endregion

        #region 构造函数
        public ChangeOrderHangingAccountVM(Window window)
        {
            this._hostWindow = window;
            IsSelected_DW = true;
        }
        #endregion

        #region 介绍对象
        /// <summary>
        /// Replaced by a new object on each confirm that passes the amount check. If a later check
        /// fails, it is left partly filled while Flag stays false, so callers should test Flag
        /// first.
        /// </summary>
        public YUChangeOrderAccount AccountModel
        {
            get;
            set;
        }
        #endregion

        #region 介绍成功布尔值
        public bool Flag
        {
            get;
            set;
        }
        #endregion

        #region 属性
        public int AccMoney
        {
            get { return _accMoney; }
            set { _accMoney = value; RaisePropertyChanged("AccMoney"); }
        }

        public bool IsSelected_DW
        {
            get { return _isSelected_DW; }
            set { _isSelected_DW = value; RaisePropertyChanged("IsSelected_DW"); }
        }

        public bool IsSelected_GFZ
        {
            get { return _isSelected_GFZ; }
            set { _isSelected_GFZ = value; RaisePropertyChanged("IsSelected_GFZ"); }
        }

        public bool IsSelected_GTD
        {
            get { return _isSelected_GTD; }
            set { _isSelected_GTD = value; RaisePropertyChanged("IsSelected_GTD"); }
        }

        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; RaisePropertyChanged("UnitName"); }
        }

        public string RoomNo
        {
            get { return _roomNo; }
            set { _roomNo = value; RaisePropertyChanged("RoomNo"); }
        }

        public string TeamName
        {
            get { return _teamName; }
            set { _teamName = value; RaisePropertyChanged("TeamName"); }
        }

        public ICommand SelectedUnitCommand
        {
            get { return _selectedUnitCommand ?? (_selectedUnitCommand = new GalaSoft.MvvmLight.Command.RelayCommand(SelectedUnitCommandFunc)); }
        }

        private void SelectedUnitCommandFunc()
        {
            // The picker's filters are fixed at State 2, StateList {2} and UseType 2. A cancelled
            // pick leaves the earlier unit in place.
            SelectCustomer selectCustomerWindow = new SelectCustomer(new GuestState() { State = 2, StateList = { 2 }, UseType=2 });
            selectCustomerWindow.ShowDialog();
            if(selectCustomerWindow!=null&& selectCustomerWindow._Customer!=null)
            {
                UnitName = selectCustomerWindow._Customer.CustormerName;
                _customer = selectCustomerWindow._Customer;
            }
        }

        public ICommand ConfirmCommand
        {
            get { return this._confirmCommand ?? (this._confirmCommand = new GalaSoft.MvvmLight.Command.RelayCommand(this.ConfirmCommandFunc)); }
        }

        private void ConfirmCommandFunc()
        {
            if (AccMoney <= 0)
            {
                NotificationShow.ShowWarningBox("收款金额必须大于零！");
                return;
            }

            AccountModel = new YUChangeOrderAccount();

            if (IsSelected_DW)
            {
                if (string.IsNullOrEmpty(UnitName))
                {
                    NotificationShow.ShowWarningBox("请先选择单位！");
                    return;
                }

                AccountModel.BusinessType = Constants.JS_GZ_DW;
                AccountModel.PaymentMethod = Constants.ZFFS_DWGZ;
                // The unit name is part of the detail, so unit X gives "挂账(X)".
                AccountModel.BusinessDetail = "挂账(" + UnitName + ")";
                AccountModel.BusinessType = "挂账";
            }
            else if (IsSelected_GFZ)
            {
                AccountModel.BusinessType = Constants.JS_GZ_FF;
                AccountModel.PaymentMethod = Constants.ZFFS_GFF;
                // RoomNo is not checked; a null room number gives "挂房账()".
                AccountModel.BusinessDetail = "挂房账(" + RoomNo + ")";
                AccountModel.BusinessType = "挂房账";
            }
            else if (IsSelected_GTD)
            {
                // Team charges use the same payment method and business type as room charges and
                // differ only in BusinessDetail.
                AccountModel.BusinessType = Constants.JS_GZ_FF;
                AccountModel.PaymentMethod = Constants.ZFFS_GFF;
                AccountModel.BusinessDetail = "挂团队账(" + TeamName + ")";
                AccountModel.BusinessType = "挂房账";
            }
            else
            {
                // Reached when none of the three flags is set.
                NotificationShow.ShowWarningBox("请先选择支付方式！");
                return;
            }

            
            AccountModel.Money = AccMoney;
            this.Flag = true;
            this._hostWindow.Close();
        }

        public ICommand ClearComm
        {
            get
            {
                return _ClearComm ?? (_ClearComm = new GalaSoft.MvvmLight.Command.RelayCommand(ClearMethod));
            }
        }

        public void ClearMethod()
        {
            // Only the unit choice is cleared; the amount and the selected radio stay as they
            // were.
            UnitName = "";
            _customer = null;
        }
        #endregion
    }
}
