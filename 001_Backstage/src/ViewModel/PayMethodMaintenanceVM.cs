/*
 * Backs the payment-method maintenance screen. It registers the add view in the AddPayMethod
 * region and loads the custom settlement entries from the hotel service into SettlementList. It
 * deletes an entry after the user confirms, then reloads the list only when the service reports
 * neither error constant. Results are told apart by comparing the returned string with those
 * constants.
 */
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace Backstage.ViewModel
{
    public class PayMethodMaintenanceVM:BaseViewModel,System.ComponentModel.INotifyPropertyChanged
    {
        #region 属性
        private IUnityContainer _unity;

        private IRegionManager _region;
        #endregion 属性

        #region 绑定
        private ObservableCollection<THSettlement> _settlementList;
        public ObservableCollection<THSettlement> SettlementList
        {
            // Created empty on first read, so Clear in ExcuteDelCommand works even before Refresh
            // has assigned a list.
            get { return _settlementList ?? (_settlementList = new ObservableCollection<THSettlement>()); }
            set { _settlementList = value; RaisePropertyChanged("SettlementList"); }
        }

        private THSettlement _addSettlement;
        public THSettlement AddSettlement
        {
            get { return _addSettlement ?? (_addSettlement = new THSettlement()); }
            set { _addSettlement = value; RaisePropertyChanged("AddSettlement"); }
        }

        private bool _isAdd;
        public bool IsAdd
        {
            get { return _isAdd; }
            set { _isAdd = value; RaisePropertyChanged("IsAdd"); }
        }

        /// <summary>
        /// Derived from IsAdd with no field of its own. Only IsAdd raises a change notification.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                if (IsAdd)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion 绑定

        #region 方法
        public PayMethodMaintenanceVM(IUnityContainer unity, IRegionManager region)
        {
            this.DisPlayName = "支付方式维护";

            this._unity  = unity;
            this._region = region;

            // The lambda delays resolving AddPayMethodViewModel, by its registered name, until the
            // region first builds the view.
            _region.RegisterViewWithRegion("AddPayMethod",
               () =>
               {
                   return _unity.Resolve<AddPayMethodViewModel>("AddPayMethodViewModel");
               });

            Refresh();
           
        }
   
        public void Refresh()
        {
            // The parent code constant is wrapped in single quotes before it is passed as the
            // filter. The result replaces the whole collection and raises one property change.
            SettlementList = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement { ParentCode = "'"+Constants.YYXM_JS_ZDY+"'" });
        }



        public void ExcuteDelCommand(THSettlement obj)
        {
         // The item is stored in AddSettlement first, so the confirmation text and the delete call
         // both use the same object.
         AddSettlement=obj;
            if (MessageBox.Show("确认删除【" + AddSettlement.Name + "】此支付方式？", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                string return_item = ServiceConnect.HotelConnect.DeleteHSettlement(AddSettlement);
                // ERROR0 means the delete failed and ERROR2 means the method is already in use.
                // Both cases show a message and return without reloading. Any other string is
                // treated as success.
                if (return_item.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "删除失败！" }); return;
                }
                else if (return_item.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "此支付方式已使用！" }); return;
                }
                else
                {
                    // The list is cleared before the reload, so a bound view empties even if the
                    // search then throws. The exception is rethrown unchanged.
                    SettlementList.Clear();
                    try
                    {
                        SettlementList = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement { ParentCode = "'" + Constants.YYXM_JS_ZDY + "'" });

                    }
                    catch (Exception)
                    {
                        
                        throw;
                    }
                }
            }
        }
        #endregion 方法

    }
}
