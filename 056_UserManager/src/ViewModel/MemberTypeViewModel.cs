/*
 * Backs the member type maintenance screen. InitList loads member types from the user service,
 * pairs each with its matching accrual rule from the market service, and fills UMemberTypeList for
 * binding. The add, edit and room price commands resolve a named child view model from the Unity
 * container, prepare it, subscribe ExcuteRefresh to its NotfityViewEvent and raise an open-window
 * event. Delete and disable first check for linked members (and, for disable, promotion rules),
 * then call the service and reload the list. OnNavigatedTo sets the two link flags from the hotel
 * link check and the current user's hotel code.
 */
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.Member;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common.Command;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services.ServiceConnect;
using Common;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Common.Event;
using Microsoft.Practices.Prism.Commands;
using Common.ShowWindow;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Market;
namespace UserManager.ViewModel
{
    public class MemberTypeViewModel : BaseViewModel, INavigationAware
    {
        private IUnityContainer _unity;
        private IRegionManager _region;
        /// <summary>
        /// Static, so it counts constructions across all instances; only the first construction
        /// registers the two region views, and later instances skip the registration.
        /// </summary>
        private static int count = 0;
        public MemberTypeViewModel(IUnityContainer unity,IRegionManager region)
        {
            this.DisPlayName = "会员类型维护";
            count++;
            _unity = unity;
            _region = region;
            if (count == 1)
            {
               
                // Each region name gets a factory that resolves the named view model from the
                // container when the region needs its view.
                RegionManagerExtensions.RegisterViewWithRegion(_region, "RoomPrice".ToString(), () => _unity.Resolve<RoomPriceViewModel>("RoomPriceViewModel"));
                RegionManagerExtensions.RegisterViewWithRegion(_region, "AddMemberType".ToString(), () => _unity.Resolve<AddMemberTypeViewModel>("AddMemberTypeViewModel"));
                
            }
            // The list is loaded during construction, so the service calls in InitList run as soon
            // as this view model is resolved.
            Refresh();
        }

        /// <summary>
        /// Created lazily so bindings and InitList never see null; assigning through the setter
        /// replaces the whole collection and notifies the view.
        /// </summary>
        private ObservableCollection<MemberArrcule> _memberTypeList;
        public ObservableCollection<MemberArrcule> UMemberTypeList
        {
            get 
            {
                if (_memberTypeList == null)
                {
                    _memberTypeList = new ObservableCollection<MemberArrcule>();
                }
                return _memberTypeList;
            }
            set { _memberTypeList = value; RaisePropertyChanged("UMemberTypeList"); }
        }

        /// <summary>
        /// Holds the row the delete and disable commands are acting on, set from the command
        /// parameter.
        /// </summary>
        private TUMemberType _addUMemberType;
        public TUMemberType AddUMemberType
        {
            get 
            {
                if (_addUMemberType == null)
                {
                    _addUMemberType = new TUMemberType();
                }
                return _addUMemberType;
            }
            set { _addUMemberType = value; RaisePropertyChanged("AddUMemberType"); }
        }

        /// <summary>
        /// 清空列表
        /// </summary>
        private void InitList()
        {
            UMemberTypeList.Clear();
            TUMemberType q = new TUMemberType();
            // IsShowDisable picks the IsDisable filter sent to the service: null when it is set, 0
            // when it is not.
            if (IsShowDisable)
            {
                q.IsDisable = null;
            }
            else
            {
                q.IsDisable = 0;
            }
            // Both lists are fetched once per load, and every member type is then matched against
            // every accrual rule.
            var uCollection = ServiceConnect.UserConnect.LS_SearchUMemberType(q);
            var listtm = ServiceConnect.MarketConnect.SearchMAccrule(new TMAccrule());
            foreach (var item in uCollection)
            {
                MemberArrcule MA = new MemberArrcule();
                MA.TuMemberType = item;
                foreach (var tm in listtm)
                {
                    // AccruleCode is a string, so the rule's Id is compared in its ToString form;
                    // if several rules match, the last one wins, and with no match TmAccrule is
                    // not assigned.
                    if (item.AccruleCode == tm.Id.ToString())
                    {
                        MA.TmAccrule = tm;
                    }
                }
                UMemberTypeList.Add(MA);
            }
        }



        /// <summary>
        /// 刷新列表
        /// </summary>
        public void Refresh()
        {
            try
            {
                InitList();
            }
            catch (Exception)
            {
            	throw;
            }
        }

        private Common.Command.RelayCommand _addCommand;
        private readonly Common.Command.RelayCommand _addCommand_r;
        /// <summary>
        /// 新增命令
        /// </summary>
        public ICommand AddCommand
        {
            get 
            {
                if (_addCommand == null)
                {
                    // Built once and cached, unlike the DelegateCommand properties below, which
                    // create a new command on each get.
                    _addCommand = new RelayCommand((param) => { Add(); });
                }
                return _addCommand; 
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        private void Add()
        {
            try
            {
                // The dialog view model is fully prepared before the open request at the end, so
                // the window shows the new empty record and its type code.
                var vm = _unity.Resolve<AddMemberTypeViewModel>("AddMemberTypeViewModel");
                vm.IsAdd = true;
                vm.IsBack = 1;
                //打开时添加方法
                if (vm.NotfityViewEvent == null)
                {
                    // Subscribing only while the event has no handlers keeps repeated opens from
                    // adding ExcuteRefresh twice if the container returns the same instance, which
                    // would reload the list several times per notification.
                    vm.NotfityViewEvent += ExcuteRefresh;
                }
                vm.AddUMemberType = new TUMemberType();
                vm.AddUMemberType.EffectiveTime = 240;
                // A fresh type code comes from the serial number service keyed by Constants.UHYLX
                // on every add.
                vm.TypeCode =  ServiceConnect.WareHouseConnect.GetSerialNo(Constants.UHYLX);
                // Add passes an empty string here, while edit passes "1".
                vm.InitializeAccruleList(String.Empty);
                // Each open request carries its own ShowEventArgs text: membertype for add, r for
                // room prices, empty for edit.
                OnNotfityOpenWindowEvent(new ShowEventArgs("membertype"));
            }
            catch (Exception)
            {
            	throw;
            }
        }

        public ICommand AddCommand_r
        {
            get { return new DelegateCommand<MemberArrcule>(Add_r); }
        }
        private void Add_r(MemberArrcule obj)
        { 
            try
            {
                var vm = _unity.Resolve<RoomPriceViewModel>("RoomPriceViewModel");
                vm.OnDispose();
                vm.TypeCode = (obj).TuMemberType.TypeCode;
                OnNotfityOpenWindowEvent(new ShowEventArgs("r"));
                if (vm.NotfityViewEvent == null)
                {
                    vm.NotfityViewEvent += ExcuteRefresh;
                }
                // Prices are loaded for the selected row's type code after the open request and
                // the handler subscription.
                vm.Refresh(obj.TuMemberType.TypeCode);
            }
            catch (Exception)
            {
                throw;
            }
            
        }

        public ICommand EditCommand
        { 
            get { return new DelegateCommand<MemberArrcule>(ExcuteEditCommand); }
        }
        private void ExcuteEditCommand(MemberArrcule obj)
        {
            try
            {
                var vm = _unity.Resolve<AddMemberTypeViewModel>("AddMemberTypeViewModel");
                vm.IsAdd = false;
                vm.AddUMemberType = (obj).TuMemberType.Copy();
                vm.TypeCode = obj.TuMemberType.TypeCode;
                vm.InitializeAccruleList("1");
                if (vm.NotfityViewEvent == null)
                {
                    vm.NotfityViewEvent += ExcuteRefresh;
                }
                OnNotfityOpenWindowEvent(new ShowEventArgs(""));
            }
            catch (Exception)
            {
            	throw;
            }
        }

        public ICommand DelCommand
        {
            get { return new DelegateCommand<MemberArrcule>(ExcuteDelCommand); }
        }
        private void ExcuteDelCommand(MemberArrcule obj)
        {
            try
            {
                // Confirmation comes first, so the user is asked even when a later check refuses
                // the delete.
                if (UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL) != true)
                {
                    return;
                }
                AddUMemberType = (obj).TuMemberType;
                // The built-in type is protected only when SystemDefault is "0" and the name
                // matches this exact text; either condition alone does not block the delete.
                if (AddUMemberType.SystemDefault == "0"&&AddUMemberType.TypeName.Equals("散客"))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "系统数据不能删除" });
                    return;
                }
                // The delete request carries only Id and TypeCode.
                TUMemberType search = new TUMemberType() { Id = AddUMemberType.Id, TypeCode = obj.TuMemberType.TypeCode };
                TUMember member=new TUMember() {MemberType=obj.TuMemberType.TypeCode};
                // Any existing member with this type code blocks the delete.
                if (ServiceConnect.UserConnect.SearchUMember(member).Count>0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "系统已存在该类型会员，不能删除" });
                    return;
                }
                string result = ServiceConnect.UserConnect.DeleteUMemberType(search);
                // A result of ERROR2 is shown to the user as the ERROR8 message; any other result
                // apart from ERROR0 counts as success and reloads the list.
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR8 });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                    InitList();
                }
            }
            catch (Exception)
            {
            	throw;
            }
        }

        public ICommand DisableCommand
        {
            get { return new DelegateCommand<MemberArrcule>(ExcuteDisableCommand); }
        }
        private void ExcuteDisableCommand(MemberArrcule obj)
        {
            try
            {
                AddUMemberType = (obj).TuMemberType;
                // IsDisable 0 selects the first prompt word, and any other value selects the
                // second.
                string disableString = AddUMemberType.IsDisable == 0 ? "禁用" : "启用";
                if (UMessageBox.Show(Constants.TOOLTIPTITLE, "确定"+disableString+"当前项 ? ") != true)
                {
                    return;
                }
                // Only switching a type off is checked for links: members of the type, promotion
                // rules naming it as the new type, and rules naming it as the old type each block
                // the change, while re-enabling skips all three checks.
                if (AddUMemberType.IsDisable == 0)
                {
                    TUMember t = new TUMember { MemberType = obj.TuMemberType.TypeCode };
                    var members = ServiceConnect.UserConnect.SearchUMember(t);
                    if (members.Any())
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该数据已关联不能禁用" });
                        return;
                    }

                    TMPromotionrule tm = new TMPromotionrule {Newtypecode = obj.TuMemberType.TypeCode };
                    var newTypeRules = ServiceConnect.MarketConnect.SearchMPromotionrule(tm);
                    if (newTypeRules.Any())
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该数据已关联不能禁用" });
                        return;
                    }

                    TMPromotionrule tm2 = new TMPromotionrule { Oldtypecode = obj.TuMemberType.TypeCode };
                    var oldTypeRules = ServiceConnect.MarketConnect.SearchMPromotionrule(tm2);
                    if (oldTypeRules.Any())
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该数据已关联不能禁用" });
                        return;
                    }
                }

                // Only Id and the flipped flag are sent: 0 becomes 1, and any other value becomes
                // 0.
                TUMemberType search = new TUMemberType() { Id = AddUMemberType.Id, IsDisable = (short)(AddUMemberType.IsDisable == 0 ? 1 : 0) };
       
                string result = ServiceConnect.UserConnect.UpdateorAddUMemberType(search);
                // Results are handled as in delete: ERROR2 shows the ERROR8 message, and success
                // reloads the list.
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR8 });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                    InitList();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

       //刷新列表方法
        private void ExcuteRefresh(object sender, ShowEventArgs e)
        {
            // Runs when a child view model raises its event: reloads the list, forwards the same
            // arguments to this view model's own listeners, then requests the window close.
            Refresh();
            OnNotfityViewEvent(e);
            OnNotfityCloseWindowEvent(e);
        }

     

        private System.Windows.Visibility _LinkVisibility;
        public System.Windows.Visibility LinkVisibility
        {
            get { return _LinkVisibility; }
            set { _LinkVisibility = value; RaisePropertyChanged("LinkVisibility"); }
        }

        private bool _LinkVisible;
        public bool LinkVisible
        {
            get { return _LinkVisible; }
            set { _LinkVisible = value; RaisePropertyChanged("LinkVisible"); }
        }

        private bool _IsShowDisable;
        public bool IsShowDisable
        {
            get { return _IsShowDisable; }
            set { _IsShowDisable = value; RaisePropertyChanged("IsShowDisable"); }
        }


        #region INavigationAware 成员

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets the region reuse this instance for every navigation request
            // instead of creating a new one.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // When the hotel link check is true, the links stay hidden unless the current user has
            // a hotel code; otherwise they are always shown.
            var b = ServiceConnect.HotelConnect.IsLinkHotelVesion();
            if (b)
            {
                LinkVisibility = System.Windows.Visibility.Collapsed;
                LinkVisible = false;
                THUser user = (THUser)User.GetUser();  
                if (!string.IsNullOrEmpty(user.HotelCode))
                {
                    LinkVisibility = System.Windows.Visibility.Visible;
                    LinkVisible = true;
                }
            }
            else
            {
                LinkVisibility = System.Windows.Visibility.Visible;
                LinkVisible = true;
            }
        }

        #endregion
    }
}
