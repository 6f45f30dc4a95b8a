/*
 * Builds a reversal entry for one unit charge record. The constructor takes the record and
 * preselects full reversal. SaveHandle, run by CollectionComm, checks the chosen mode and builds a
 * negative-money THUnitAccount in CollectionAccount, linked to the original through RichId. It
 * then sends the close message to RichView. IsCompletely and IsPart hold the mode, SettleMoney
 * holds the partial amount and SelectRemark holds the reason, all bound through change
 * notifications; CollectionAccount is the only result this class produces.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.CommonBusiness.Model;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.CommonWindows.View;
using System;
using System.Windows.Input;


namespace MELREVIO.UnitManagement.ViewModel
{
    /// <summary>
    /// 单位挂账冲调VM
    /// </summary>
    public class RichVM : BaseViewModel
    {
        /// <summary>
        /// The passed record becomes Accounts and full reversal is preselected, so IsPart stays
        /// false unless the user changes it; a null argument leaves the Accounts getter to create
        /// an empty record.
        /// </summary>
        public RichVM(THUnitAccount accounts)
        {
            Accounts = accounts;
            this.IsCompletely = true;
        }

        #region 命令

        private RelayCommand _CollectionComm;
        public ICommand CollectionComm
        {
            // The command is created on first read and the same instance is returned afterwards.
            get { return _CollectionComm ?? (_CollectionComm = new RelayCommand(param => SaveHandle())); }
        }

        #endregion

        #region 方法
        public void SaveHandle()
        {
            string Detail = "";
            decimal? CollectionMoney = 0m;
            string Flag = null;
            // Money is rounded to two places before either branch compares or copies it, and the
            // rounded value is written back to the original record. Decimal rounding goes to the
            // even digit at the midpoint, e.g. 2.345 becomes 2.34 and 2.355 becomes 2.36. The cast
            // requires Money to have a value.
            Accounts.Money = Math.Round((decimal)Accounts.Money,2);
            // Full mode is tested first, so it wins if both flags are true.
            if (IsCompletely)
            {

                Detail = "完全冲调-" + Accounts.BusinessDetail;
                // Example: a charge of 100.00 fully reversed gives an entry with Money -100.00 and
                // Flag "1".
                CollectionMoney = Accounts.Money;
                Flag = "1";
            }
            else if (IsPart)
            {
                // The partial amount must be above zero and no larger than the original
                // charge amount.
                if ((SettleMoney == null || SettleMoney <= 0))
                {
                    NotificationShow.ShowWarningBox("收款必须大于0！");
                    return;
                }
                if (SettleMoney > Accounts.Money)
                {
                    NotificationShow.ShowWarningBox("冲调金额不能大于原金额！");
                    return;
                }
                Detail = "部分冲调-" + Accounts.BusinessDetail;
                // Example: SettleMoney 30 against a charge of 100 yields an entry with Money -30
                // and Flag "2".
                CollectionMoney = SettleMoney;
                Flag = "2";
            }
            // The amount is negated so the entry offsets the original. RichId points back to the
            // original Id, and the original's card, account attribute and business type are copied
            // so the entry lands on the same account; the chosen remark goes into both Remark and
            // Info.
            CollectionAccount = new THUnitAccount
            {
                CustomType = 0,
                BusinessType = Accounts.BusinessType,
                BusinessDetail = Detail,
                ReceivablesType = Accounts.ReceivablesType + "-冲调",
                Money = -CollectionMoney,
                CardNo = Accounts.CardNo,
                AccAttr = Accounts.AccAttr,
                Remark = "结算方式冲调，原因：" + SelectRemark,
                Red = 1,//红冲
                IsSettle = 1,
                RichId = Accounts.Id,
                Creater = StockUsers.GetStockUser().UserId,
                Name = StockUsers.GetStockUser().Name,
                Time = DateTime.Now,
                Flag = Flag,
                Info = SelectRemark,
            };

            // This is reached only after CollectionAccount is set; the early returns above skip
            // both steps and leave any earlier value in place.
            Messenger.Default.Send<string, RichView>("CloseRichView");
        }
        #endregion

        #region 数据源

        /// <summary>
        /// 部分冲账
        /// </summary>
        private bool _isPart;

        public bool IsPart
        {
            get { return _isPart; }
            set { _isPart = value; this.RaisePropertyChanged("IsPart");
            }
        }

        /// <summary>
        /// 全部冲账
        /// </summary>
        private bool _isCompletely;

        public bool IsCompletely
        {
            get { return _isCompletely; }
            set { _isCompletely = value; this.RaisePropertyChanged("IsCompletely");
            }
        }

        /// <summary>
        /// 所选备注
        /// </summary>
        private string _selectremark;
        public string SelectRemark
        {
            get { return _selectremark; }
            set { _selectremark = value; this.RaisePropertyChanged("SelectRemark"); }
        }

        /// <summary>
        /// 冲账的对象
        /// </summary>
        private THUnitAccount _accounts;

        public THUnitAccount Accounts
        {
            get 
            {
                // Lazily creating an empty record keeps SaveHandle and bindings from reading
                // through null.
                if (_accounts == null)
                    _accounts = new THUnitAccount();
                return _accounts; 
            }
            set { _accounts = value; this.RaisePropertyChanged("Accounts");
            }
        }

        /// <summary>
        /// 冲账金额
        /// </summary>
        private decimal? _settleMoney;

        public decimal? SettleMoney
        {
            get { return _settleMoney; }
            set { _settleMoney = value; this.RaisePropertyChanged("SettleMoney"); }
        }

        /// <summary>
        /// 冲账单
        /// </summary>
        private THUnitAccount _collectionAccount;

        public THUnitAccount CollectionAccount
        {
            get { return _collectionAccount; }
            set { _collectionAccount = value; this.RaisePropertyChanged("CollectionAccount"); }
        }
        #endregion
    }
}
