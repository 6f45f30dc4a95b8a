/*
 * Drives a dialog that records a payment on a change order, made either by cheque or by a
 * settlement method defined for the site. The constructor preselects the cheque option, loads the
 * site's settlement methods and preselects the first one. Confirm checks that the amount is
 * positive and that the chosen option's input is filled in. It then builds AccountModel with
 * detail text for that option, sets Flag and closes the host window. Flag stays false when the
 * window closes without a successful confirm.
 */
using System.Windows.Input;
using System.Windows;
using ALMERO.SvcModel.ChangeOrder;
using ALMERO.SvcModel.Hotel;
using ALMERO.Common;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using ALMERO.Services.ServiceConnect;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.FrontManage.ViewModel
{
    public class ChangeOrderOtherCollectionVM : BaseViewModel
    {
        #region//字段
        private Window _hostWindow;

        private ICommand _confirmCommand;
        private int _accMoney;
        private bool _isSelected_ZP;
        private bool _isSelected_ZDY;
        private string _chequeNo;

        private ObservableCollection<HSettlement> _settlementList;
        private HSettlement _selectSettlementItem;
        #endregion
        #region//属性
        public bool Flag { get; set; }
        public YUChangeOrderAccount AccountModel { get; set; }
        #endregion

        /// <summary>
        /// Selects the cheque option, then loads the settlements filed under the JS_ZDY parent code
        /// for the current site. The parent code is wrapped in single quotes as the query value.
        /// </summary>
        public ChangeOrderOtherCollectionVM(Window window)
        {
            _hostWindow = window;

            IsSelected_ZP = true;

            HSettlement plm = new HSettlement();
            plm.ParentCode = "'" + Constants.JS_ZDY + "'";
            plm.HotelCode = User.GetSiteCode().SiteCode;
            // If the search returns null, the SettlementList getter replaces it with an empty
            // collection, so the Count check below still runs and finds 0.
            SettlementList = HotelConnect.SearchHSettlement(plm);
            if (SettlementList.Count > 0)
            {
                SelectSettlementItem = SettlementList[0];
            }
        }

        #region//命令
        public ICommand ConfirmCommand
        {
            get { return _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmCommandFunc)); }
        }
        /// <summary>
        /// The cheque option is checked first, so if both flags were true the cheque path would be
        /// taken.
        /// </summary>
        private void ConfirmCommandFunc()
        {
            if (AccMoney <= 0)
            {
                NotificationShow.ShowWarningBox("收款金额必须大于零！");
                return;
            }
            if (this.IsSelected_ZP)
            {
                // IsNullOrEmpty rejects only null or empty text, so a cheque number made of spaces
                // passes.
                if (string.IsNullOrEmpty(this.ChequeNo))
                {
                    NotificationShow.ShowErrorBox("请先输入支票号！");
                    return;
                }
                AccountModel = new YUChangeOrderAccount();
                AccountModel.BusinessType = Constants.JS_ZP;
                AccountModel.BusinessDetail = "支票号:" + this.ChequeNo;
            }
            else if (_isSelected_ZDY)
            {
                // SelectSettlementItem never returns null, because its getter creates an empty
                // HSettlement. Having no choice therefore shows up here as a null Code.
                if (this.SelectSettlementItem.Code == null)
                {
                    NotificationShow.ShowErrorBox("请先选择自定义支付方式！");
                    return;
                }
                AccountModel = new YUChangeOrderAccount();
                AccountModel.BusinessType = this.SelectSettlementItem.Code;
                AccountModel.BusinessDetail = this.SelectSettlementItem.Name + "收款";
            }
            //账务流水
            AccountModel.PaymentMethod = Constants.ZFFS_QT;
            AccountModel.BusinessType = "其他";
            // Money takes AccMoney unchanged, with no scaling.
            AccountModel.Money = AccMoney;
            Flag = true;
            _hostWindow.Close();
        }
        #endregion


        public int AccMoney
        {
            get { return _accMoney; }
            set
            {
                _accMoney = value;
                RaisePropertyChanged("AccMoney");
            }
        }

        public bool IsSelected_ZP
        {
            get { return _isSelected_ZP; }
            set
            {
                _isSelected_ZP = value;
                RaisePropertyChanged("IsSelected_ZP");
            }
        }

        public bool IsSelected_ZDY
        {
            get { return _isSelected_ZDY; }
            set
            {
                _isSelected_ZDY = value;
                RaisePropertyChanged("IsSelected_ZDY");
            }
        }

        public string ChequeNo
        {
            get { return _chequeNo; }
            set
            {
                _chequeNo = value;
                RaisePropertyChanged("ChequeNo");
            }
        }

        /// <summary>
        /// The getter never returns null: after a null is stored, the next read creates and keeps
        /// an empty collection.
        /// </summary>
        public ObservableCollection<HSettlement> SettlementList
        {
            get
            {
                return _settlementList ?? (_settlementList = new ObservableCollection<HSettlement>());
            }
            set
            {
                _settlementList = value;
                RaisePropertyChanged("SettlementList");
            }
        }

        /// <summary>
        /// Like SettlementList, the getter substitutes a new empty HSettlement for null.
        /// ConfirmCommandFunc depends on this when it reads Code.
        /// </summary>
        public HSettlement SelectSettlementItem
        {
            get
            {
                return _selectSettlementItem ?? (_selectSettlementItem = new HSettlement());
            }
            set
            {
                _selectSettlementItem = value;
                RaisePropertyChanged("SelectSettlementItem");
            }
        }
    }
}
