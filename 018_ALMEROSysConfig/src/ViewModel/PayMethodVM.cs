/*
 * Lists the settlement methods whose parent code is Constants.ZDY for the current site and lets
 * the user add, edit or delete them. Add and edit both open the AddPayMethod dialog, with a fresh
 * model and true for adding or the selected SettlementItem and false for editing. Either one
 * reloads the list only when the dialog's result is true. Delete asks for confirmation, removes by
 * SettlementItem's Id and reloads on success.
 */
using System;
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using System.Windows.Input;
using System.Windows;
using ALMERO.Common;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
namespace ALMERO.SysConfig.ViewModel
{
    public class PayMethodVM : BaseViewModel
    {
        private RelayCommand _addCommand;
        private RelayCommand _delCommand;
        private RelayCommand _modifyCommand;
        private ObservableCollection<SettlementModel> _settlementList;
        private SettlementModel _settlementItem;

        public PayMethodVM()
        {
            Refresh();
        }

        public void Refresh()
        {
            // The site code from User.GetSiteCode is what gets sent as HotelCode in the search.
            string hotelCode = User.GetSiteCode().SiteCode;
            // ParentCode is wrapped in single quotes before sending, so a code X travels as 'X'.
            SettlementList = UserConnect.SearchSettlement(new SettlementModel
            {
                ParentCode = "'" + Constants.ZDY + "'",
                HotelCode = hotelCode
            });
        }

        /// <summary>
        /// 添加付款方式
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                // Created once on first read and cached, so bindings always get the same command
                // instance.
                if (_addCommand == null)
                {
                    _addCommand = new RelayCommand(param => this.AddCom());
                }
                return _addCommand;
            }
        }

        public void AddCom()
        {
            // A new empty model with true opens the dialog for adding; the list is reloaded only
            // when the dialog's result is true.
            ChildWindow.AddPayMethod window = new ChildWindow.AddPayMethod(new SettlementModel(), true);
            window.ShowDialog();
            if (window.result)
            {
                Refresh();
            }
        }
        /// <summary>
        /// 删除付款方式
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                if (_delCommand == null)
                {
                    _delCommand = new RelayCommand(param => this.DelCom());
                }
                return _delCommand;
            }
        }
        public void DelCom()
        {
            try
            {
                bool? isDelete = UMessageBox.Show(ALMERO.Common.Constants.TOOLTIPTITLE, ALMERO.Common.Constants.TOOLTIPDEL);
                // Only an explicit true from the confirmation proceeds; false and null both return
                // without deleting.
                if (isDelete != true)
                {
                    return;
                }
                // Deletes by the selected item's Id alone; when the service returns false, no
                // message is shown and the list is left as it is.
                if (UserConnect.DeleteSettlement(new SettlementModel { Id = SettlementItem.Id }))
                {
                    NotificationShow.ShowSuccessBox("成功!");
                    Refresh();
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// 修改付款方式
        /// </summary>
        public ICommand ModifyCommand
        {
            get
            {
                if (_modifyCommand == null)
                {
                    _modifyCommand = new RelayCommand(param => this.ModifyCom());
                }
                return _modifyCommand;
            }
        }
        public void ModifyCom()
        {
            // Hands over the selected item itself with false, so the dialog works on that instance
            // in edit mode.
            ChildWindow.AddPayMethod window = new ChildWindow.AddPayMethod(SettlementItem, false);
            window.ShowDialog();
            if (window.result)
            {
                Refresh();
            }
        }

        /// <summary>
        /// 结算方式
        /// </summary>
        public ObservableCollection<SettlementModel> SettlementList
        {
            get { return _settlementList ?? (_settlementList = new ObservableCollection<SettlementModel>()); }
            set
            {
                _settlementList = value;
                this.RaisePropertyChanged("SettlementList");
            }
        }
        /// <summary>
        /// 结算方式
        /// </summary>
        public SettlementModel SettlementItem
        {
            // Never returns null: with no selection it creates an empty SettlementModel, whose Id
            // is what DelCom would then send.
            get { return _settlementItem ?? (_settlementItem = new SettlementModel()); }
            set
            {
                _settlementItem = value;
                this.RaisePropertyChanged("SettlementItem");
            }
        }

    }

}
