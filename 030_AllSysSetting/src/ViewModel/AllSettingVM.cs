/*
 * Backs a settings screen whose tabs are a collection of feature view models. The first read of
 * StoreWorkSpaces builds that collection, resolves each feature view model from the Unity
 * container by name, and opens the hotel info tab. AddTabItemHandle uses the collection and those
 * fields directly, so it must run only after that read. A command passes a menu label to
 * AddTabItemHandle, which adds the matching view model if no tab with its display name exists,
 * refreshes it, and makes it the current item of the collection's default view. Adding or removing
 * a tab hooks or unhooks its RequestClose, whose handler disposes the tab and removes it.
 */
using Common.Event;
using Common.ViewModelBase;
using GlobalParametersSetting.ViewModel;
using MarketManager.ViewModel;
using MemberManagement.ViewModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Windows.Data;
using RoomManager.ViewModel;
using Backstage.ViewModel;
using CheckInStandard.ViewModel;
using UserManager.ViewModel;

namespace AllSysSetting.ViewModel
{
    public class AllSettingVm : BaseViewModel
    {
        /// <summary>
        /// Kept from construction; it is used only when StoreWorkSpaces is first read, to resolve
        /// the feature view models.
        /// </summary>
        private IUnityContainer _unity;

        /// <summary>
        /// Each of these fields holds one feature view model, resolved once by StoreWorkSpaces. The
        /// same instance is put back into the collection each time its tab is reopened.
        /// </summary>
        private GlobalSettingVm _globalSettingVm;

        private RoomAndLockViewModel _roomlockVm;

        private RoomTypeViewModel _roomtypeVm;

        private OperatorRightsMaintenanceVM _operatorRightsVm;

        private AccruleViewModel _accruleViewModel;

        private LeaseManagerViewModel _leaseViewModel;

        private PayMethodMaintenanceVM _payMethodMaintenanceVm;

        private HotelInfoMaintenanceVM _hotelViewModel;

        private MemberTypeViewModel _memberTypeViewModel;

        private CheckInStandardVm _checkInStandardVm;

        private HourStandardVm _hourStandardVm;

        private SpecialStandardVm _specialStandardVm;

        private PromotionruleViewModel _promotionruleVm;

        private MemberRechargeRuleVm _memberRechargeRuleVm;

        /// <summary>
        /// Only the screen title and the container are set here; no feature view model exists until
        /// StoreWorkSpaces is read.
        /// </summary>
        public AllSettingVm(IUnityContainer unity)
        {
            DisPlayName = "后台配置";
            _unity = unity;
        }

        /// <summary>
        /// 添加Tab标签
        /// </summary>
        public ICommand AddTabItemCommand
        {
            // A new DelegateCommand is built on every read of the property, so each binding that
            // reads it gets its own instance; the command parameter is the menu label.
            get { return new DelegateCommand<string>(AddTabItemHandle); }
        }

        /// <summary>
        /// Maps a menu label to a tab. It looks for an open tab whose DisPlayName equals a fixed
        /// string, which is not always the label itself. For example, "房型设置" looks for "房型维护"; if
        /// none is found, _roomtypeVm is added and refreshed, otherwise it is only selected. The
        /// fixed string must equal the DisPlayName the view model actually carries. If it does not,
        /// every click adds the same instance again and hooks its RequestClose once more. A label
        /// that matches no case changes nothing but the selection.
        /// </summary>
        public void AddTabItemHandle(string str)
        {
            
            // This blank object is never in the collection. It stays the target for unmatched
            // labels and for the cases that only show a message, so no open tab is selected for
            // them.
            BaseViewModel tabitem = new BaseViewModel();
            switch (str)
            {
                case "酒店信息":
                    {

                        // Refresh runs only when the tab is first added; choosing an already open
                        // tab just selects it without reloading its data.
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "酒店信息") == null)
                        {
                            _storeWorkSpaces.Add(_hotelViewModel);
                            tabitem = _hotelViewModel;
                            _hotelViewModel.Refresh();
                            
                        }
                        else
                        {
                            tabitem = _hotelViewModel;
                        }
                        break;
                    }
                case "操作员|权限":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "操作员|权限维护") == null)
                        {
                            _storeWorkSpaces.Add(_operatorRightsVm);
                            tabitem = _operatorRightsVm;
                            _operatorRightsVm.Refresh();
                        }
                        else
                        {
                            tabitem = _operatorRightsVm;
                        }
                        break;

                    }
                 // Both branches show the same message, so this label never adds a tab.
                 case "数据初始化":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "数据初始化") == null)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs{Message = "功能待开发"});
                        }
                        else
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "功能待开发" });
                        }
                        break;

                    }
                // The compared name here is the tab's DisPlayName, not the label "房型设置".
                case "房型设置":
                    {

                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "房型维护") == null)
                        {
                            _storeWorkSpaces.Add(_roomtypeVm);
                            tabitem = _roomtypeVm;
                            _roomtypeVm.Refresh();
                        }
                        else
                        {
                            tabitem = _roomtypeVm;
                        }

                        break;

                    }
                case "房间|门锁":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "房间|门锁维护") == null)
                        {
                            _storeWorkSpaces.Add(_roomlockVm);
                            tabitem = _roomlockVm;
                            _roomlockVm.Refresh();
                        }
                        else
                        {
                            tabitem = _roomlockVm;
                        }

                        break;

                    }
                case "正常入住":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "入住标准") == null)
                        {
                            _storeWorkSpaces.Add(_checkInStandardVm);
                            tabitem = _checkInStandardVm;
                            _checkInStandardVm.Refresh();
                        }
                        else
                        {
                            tabitem = _checkInStandardVm;
                        }

                        break;

                    }
                case "特殊入住":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "特殊房标准") == null)
                        {
                            _storeWorkSpaces.Add(_specialStandardVm);
                            tabitem = _specialStandardVm;
                            _specialStandardVm.Refresh();
                        }
                        else
                        {
                            tabitem = _specialStandardVm;
                        }
                        break;
                    }
                case "钟点入住":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "钟点房标准") == null)
                        {
                            _storeWorkSpaces.Add(_hourStandardVm);
                            tabitem = _hourStandardVm;
                            _hourStandardVm.Refresh();
                        }
                        else
                        {
                            tabitem = _hourStandardVm;
                        }
                        break;
                    }
                case "会员类型":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "会员类型维护") == null)
                        {
                            _storeWorkSpaces.Add(_memberTypeViewModel);
                            tabitem = _memberTypeViewModel;
                            _memberTypeViewModel.Refresh();
                        }
                        else
                        {
                            tabitem = _memberTypeViewModel;
                        }
                        break;
                    }
                // The label "积分规则" is compared against "积分|升级规则", and the tab added is
                // _accruleViewModel.
                case "积分规则":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "积分|升级规则") == null)
                        {
                            _storeWorkSpaces.Add(_accruleViewModel);
                            tabitem = _accruleViewModel;
                            _accruleViewModel.Refresh();
                        }
                        else
                        {
                            tabitem = _accruleViewModel;
                        }

                        break;
                    }
                case "升级规则":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "升级规则") == null)
                        {
                            _storeWorkSpaces.Add(_promotionruleVm);
                            tabitem = _promotionruleVm;
                            _promotionruleVm.Refresh();
                        }
                        else
                        {
                            tabitem = _promotionruleVm;
                        }

                        break;
                    }
                case "充值赠送规则":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "充值赠送规则") == null)
                        {
                            _storeWorkSpaces.Add(_memberRechargeRuleVm);
                            tabitem = _memberRechargeRuleVm;
                            _memberRechargeRuleVm.Refresh();
                        }
                        else
                        {
                            tabitem = _memberRechargeRuleVm;
                        }

                        break;
                    }
                case "全局参数":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "全局参数设置") == null)
                        {
                            _storeWorkSpaces.Add(_globalSettingVm);
                            tabitem = _globalSettingVm;
                            _globalSettingVm.Refresh();
                        }
                        else
                        {
                            tabitem = _globalSettingVm;
                        }
                        break;
                    }

                case "租赁物品":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "租赁物品管理") == null)
                        {
                            _storeWorkSpaces.Add(_leaseViewModel);
                            tabitem = _leaseViewModel;
                            _leaseViewModel.Refresh();
                        }
                        else
                        {
                            tabitem = _leaseViewModel;
                        }
                        break;
                    }
                case "支付方式":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "支付方式维护") == null)
                        {
                            _storeWorkSpaces.Add(_payMethodMaintenanceVm);
                            tabitem = _payMethodMaintenanceVm;
                            _payMethodMaintenanceVm.Refresh();
                        }
                        else
                        {
                            tabitem = _payMethodMaintenanceVm;
                        }
                        break;

                    }
                // Like "数据初始化", this label and the two after it only show a message, whether or
                // not a tab with that name exists.
                case "冲调原因":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "冲调原因") == null)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "功能待开发"});
                        }
                        else
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "功能待开发" });
                        }
                        break;

                    }
                case "换房原因":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "换房原因") == null)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "功能待开发"});
                        }
                        else
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "功能待开发" });
                        }
                        break;

                    }
                case "其他原因":
                    {
                        if (_storeWorkSpaces.FirstOrDefault(s => s.DisPlayName == "其他原因") == null)
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "功能待开发"});
                        }
                        else
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "功能待开发" });
                        }
                        break;

                    }
            }
            // Selection goes through the collection's default view, which WPF shares with item
            // controls bound to the same collection, so a bound tab control can follow the current
            // item.
            CollectionViewSource.GetDefaultView(_storeWorkSpaces).MoveCurrentTo(tabitem);
            
        }

        /// <summary>
        /// Stays null until StoreWorkSpaces is first read; AddTabItemHandle depends on that read
        /// having happened.
        /// </summary>
        private ObservableCollection<BaseViewModel> _storeWorkSpaces;

        public ObservableCollection<BaseViewModel> StoreWorkSpaces
        {
            get
            {
                // Lazy setup runs once. The first read of the property creates the collection and
                // every feature view model together.
                if (_storeWorkSpaces == null)
                {
                    _storeWorkSpaces = new ObservableCollection<BaseViewModel>();
                    // The handler is attached before the first Add so that the default hotel tab
                    // also gets its RequestClose hooked.
                    _storeWorkSpaces.CollectionChanged += OnWorkspacesChanged;
                    // Each Resolve uses a registration name, which must be registered in the
                    // container; Unity throws when it cannot resolve a name.
                    _hotelViewModel = _unity.Resolve<HotelInfoMaintenanceVM>("HotelInfoMaintenanceVM");
                    _operatorRightsVm = _unity.Resolve<OperatorRightsMaintenanceVM>("OperatorRightsMaintenanceVM");
                    _roomtypeVm = _unity.Resolve<RoomTypeViewModel>("RoomTypeViewModel");
                    _roomlockVm = _unity.Resolve<RoomAndLockViewModel>("RoomAndLockViewModel");
                    _checkInStandardVm = _unity.Resolve<CheckInStandardVm>("CheckInStandardVm");
                    _memberTypeViewModel = _unity.Resolve<MemberTypeViewModel>("MemberTypeViewModel");
                    _accruleViewModel = _unity.Resolve<AccruleViewModel>("AccruleViewModel");
                    _globalSettingVm = _unity.Resolve<GlobalSettingVm>("GlobalSettingVm");
                    _payMethodMaintenanceVm = _unity.Resolve<PayMethodMaintenanceVM>("PayMethodMaintenanceVM");
                    _leaseViewModel = _unity.Resolve<LeaseManagerViewModel>("LeaseManagerViewModel");
                    _hourStandardVm = _unity.Resolve<HourStandardVm>("HourStandardVm");
                    _specialStandardVm = _unity.Resolve<SpecialStandardVm>("SpecialStandardVm");
                    _promotionruleVm = _unity.Resolve<PromotionruleViewModel>("PromotionruleViewModel");
                    _memberRechargeRuleVm = _unity.Resolve<MemberRechargeRuleVm>("MemberRechargeRuleVm");


                    // The hotel info tab is the one tab open from the start and is refreshed right
                    // away.
                    _storeWorkSpaces.Add(_hotelViewModel);
                    _hotelViewModel.Refresh();
                    
                    CollectionViewSource.GetDefaultView(_storeWorkSpaces);
                }
                return _storeWorkSpaces;
            }
        }


        /// <summary>
        /// Keeps RequestClose subscriptions in step with membership. Added tabs are hooked and
        /// removed tabs are unhooked, so a closed tab no longer reaches this view model.
        /// </summary>
        private void OnWorkspacesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                // An instance added twice is hooked twice, so one RequestClose then calls the
                // close handler twice.
                foreach (BaseViewModel workspace in e.NewItems)
                {
                    workspace.RequestClose += OnWorkspaceRequestClose;
                }
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (BaseViewModel workspace in e.OldItems)
                {
                    workspace.RequestClose -= OnWorkspaceRequestClose;
                }
            }
        }

        /// <summary>
        /// Closing a tab disposes its view model, then removes it. The Remove raises
        /// CollectionChanged, which unhooks RequestClose. The field still holds the disposed
        /// instance, so reopening the tab re-adds and refreshes that same object.
        /// </summary>
        private void OnWorkspaceRequestClose(object sender, EventArgs e)
        {
            var viewModel = sender as BaseViewModel;
            viewModel.Dispose();
            // Goes through the property, which is already built because a tab could only exist
            // after its first read.
            StoreWorkSpaces.Remove(viewModel);
        }


        /// <summary>
        /// A public delegate field rather than an event, so outside code can replace the whole
        /// handler list with "=" as well as add to it with "+=".
        /// </summary>
        public EventHandler<CustomEventArgs> NotfityStoreManagerEvent;

        protected virtual void OnNotfityStoreManagerEvent(CustomEventArgs args)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = NotfityStoreManagerEvent;
            if (handler != null) handler(this, args);
        }
    }
}
