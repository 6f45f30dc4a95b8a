/*
 * Backs the role list screen. It decides between link and single mode, loads the role list for
 * that mode, and opens LinkAddRoleWindow to view, edit or add a role, reloading the list after
 * each dialog closes. Deletion asks for confirmation, calls the service and reports its result
 * codes as messages. GetRole's query depends on IsLink, so GetLink has to run first. A small
 * validation path checks AddUser.Name through the names in ValidatedProperties.
 */
using Backstage.ReceptionistBasicInfoSet;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Model;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using System;
using System.Linq;
using Microsoft.Practices.Unity;

namespace Backstage.ViewModel
{
    /// <summary>
    /// IsNavigationTarget returning true lets Prism reuse this instance. Navigation then reruns
    /// only GetLink, not GetRole, so RolesList keeps whatever filter was used when it was last
    /// loaded.
    /// </summary>
    public class LinkRoleMaintainVm : BaseViewModel, INavigationAware
    {

        #region field
        private IUnityContainer _unity;
        private IRegionManager _region;

        private bool _IsLink;

        private bool _IsSingle;

        /// <summary>
        /// Holds the last result of GetValidationError and is overwritten on each call.
        /// </summary>
        private string error;

        private bool _isAdd;

        private ObservableCollection<HDepts> _thDepts;

        private ObservableCollection<HUser> _thUsers;

        private ObservableCollection<HRole> _thRoles;

        private ObservableCollection<HPermission> _thPermission;

        private ObservableCollection<HRolePerm> _thRolePerm;

        private ObservableCollection<HRolePerm> _outputRolePermList;

        private Visibility _LinkRightsVisibility = Visibility.Collapsed;

        /// <summary>
        /// Starts as Visibility.Visible, the enum's zero value, until GetLink hides it.
        /// </summary>
        private Visibility _MdVisbility;

        private bool _editPermission;

        private bool _editRole;

        private string _manualRole;

        private HUser _addUser;

        private THRole _addRoles;

        private HRole _shRole;

        private bool _isBtnEnabled = true;
        #endregion

        #region init
        /// <summary>
        /// The constructor loads mode and roles at once, so creating this view model already calls
        /// the hotel and warehouse services.
        /// </summary>
        public LinkRoleMaintainVm(IUnityContainer unity, IRegionManager region)
        {
            _unity = unity;
            _region = region;
            Refresh(new HRole());
        }
        #endregion

        #region method

        /// <summary>
        /// Asks for confirmation naming the role, then deletes by Id and RoleCode only.
        /// Constants.ERROR0 and Constants.ERROR2 each show their own message and return without
        /// reloading. Any other result shows success and reloads RolesList. AddRoles keeps the
        /// passed role afterwards, whether or not the user confirmed.
        /// </summary>
        private void ExcuteDelRoleCommand(HRole obj)
        {
            AddRoles = obj;

            if (MessageBox.Show("确认删除【" + AddRoles.RoleName + "】此角色？", "提示", MessageBoxButton.YesNo)
                == MessageBoxResult.Yes)
            {
                var result = ServiceConnect.WareHouseConnect.DeleteHRole(new THRole { Id = AddRoles.Id, RoleCode = AddRoles.RoleCode });
                if (result.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "删除失败" });
                    return;
                }
                if (result.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "角色已在用户中使用" });
                    return;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "删除成功" });

                GetRole();
            }
        }



        /// <summary>
        /// In link mode IsLinkRole is sent as null, otherwise as 0, so a single-mode query always
        /// asks for IsLinkRole 0. RolesList is set to an empty collection before the call, so a
        /// service exception leaves it empty.
        /// </summary>
        public void GetRole()
        {
            RolesList = new ObservableCollection<HRole>();
            THRole throle = new THRole();
            if (IsLink)
            {
                throle.IsLinkRole = null;
            }
            else
            {
                throle.IsLinkRole = 0;
            }
            try
            {
                RolesList = ServiceConnect.WareHouseConnect.GetListHRole(throle);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs from the constructor. After that, navigation refreshes only the mode flags, and the
        /// commands refresh only the list.
        /// </summary>
        public void Refresh(HRole role)
        {
            GetLink();
            GetRole();           
        }





        public bool IsLink
        {
            get
            {
                return _IsLink;
            }
            set

            {
                _IsLink = value;
                this.RaisePropertyChanged("IsLink");

            }
        }

        public bool IsSingle
        {
            get { return _IsSingle; }
            set

            {
                _IsSingle = value;
                this.RaisePropertyChanged("IsSingle");
            }
        }





        /// <summary>
        /// Only "_name" has a rule; any other property name yields null and therefore counts as
        /// valid.
        /// </summary>
        private string GetValidationError(string propertyName)
        {
            error = null;
            if (propertyName == "_name")
            {
                error = ValidateFirstName();
            }
            return error;
        }

        /// <summary>
        /// AddUser's lazy getter makes it non-null, so a fresh view model with an empty HUser
        /// reports the name as missing rather than throwing.
        /// </summary>
        private string ValidateFirstName()
        {
            if (IsStringMissing(AddUser.Name))
            {
                return "姓名不能为空！";
            }
            return null;
        }

        /// <summary>
        /// True for null, empty or whitespace-only text; for example, "  " trims to empty and
        /// counts as missing.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return
                string.IsNullOrEmpty(value) ||
                value.Trim() == string.Empty;
        }
        /// <summary>
        /// CanSave equals IsValid, which with the single "_name" entry reduces to AddUser.Name
        /// holding non-blank text.
        /// </summary>
        public bool CanSave { get { return IsValid; } }
        public bool IsValid
        {
            get
            {
                return ValidatedProperties.All(property =>
                {
                    return GetValidationError(property) == null;
                });
            }

        }
        public bool IsAdd
        {
            get
            {
                return _isAdd;
            }

            set
            {
                _isAdd = value;
                this.RaisePropertyChanged("IsAdd");
            }
        }

        /// <summary>
        /// Simply the inverse of IsAdd: false while adding, true otherwise.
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

        public bool CanCannel { get { return true; } }

        #region 命令
        /// <summary>
        /// Opens the dialog with flag 1 and reloads the list afterwards. ShowDialog blocks until
        /// the window closes, so GetRole sees any change made in it.
        /// </summary>
        public ICommand SearchPermissionByRoleCommd
        {
            get
            {
                return new DelegateCommand<HRole>(p =>
                {
                    new LinkAddRoleWindow(p, 1).ShowDialog();

                    GetRole();
                });
            }
        }



        /// <summary>
        /// Same as the command above but passes flag 0.
        /// </summary>
        public ICommand EditPermissionByRoleCommd
        {
            get
            {
                return new DelegateCommand<HRole>(p =>
                {
                    new LinkAddRoleWindow(p, 0).ShowDialog();
                    GetRole();
                });
            }
        }
        /// <summary>
        /// Uses the parameterless window constructor and then reloads the list once the dialog
        /// closes.
        /// </summary>
        public ICommand AddPermissionByRoleCommd
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    new LinkAddRoleWindow().ShowDialog();
                    GetRole();
                });
            }
        }

        /// <summary>
        /// After a confirmed, successful delete, RolesList is loaded twice: once inside
        /// ExcuteDelRoleCommand and once here. On cancel or an error code it is loaded only here.
        /// </summary>
        public ICommand DeletePermissioinByRoleCommd
        {
            get
            {
                return new DelegateCommand<HRole>(p =>
                {
                    ExcuteDelRoleCommand(p);

                    GetRole();
                });
            }
        }
        #endregion

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            GetLink();
        }

        /// <summary>
        /// Same link-mode rule as LinkAddRoleVM. In addition, for a hotel-bound user in the link
        /// version it reads the system constant with code M_JSGL; a FirstValue of "1" hides
        /// MdVisbility and disables IsBtnEnabled. Nothing here sets them back, so once hidden they
        /// stay so for this instance. First() throws if the search returns no entry.
        /// </summary>
        private void GetLink()
        {
            if (ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                IsLink = true;
                _IsLink = true;
                IsSingle = false;
                LinkRightsVisibility = Visibility.Visible;
                if (!string.IsNullOrEmpty(((THUser)Common.User.GetUser()).HotelCode))
                {
                    LinkRightsVisibility = Visibility.Collapsed;

                    IsLink = false;

                    IsSingle = true;
                    if (ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
                    {
                        Code = "M_JSGL"
                    }).First().FirstValue == "1")//开启连锁后，若酒店是单体，且关闭权限，则录入次级角色的角色权限管理模块设置为不可用。点击角色管理下的角色进行个性化修改
                    {
                        MdVisbility = Visibility.Hidden;
                        IsBtnEnabled = false;
                    }


                }

            }
            else
            {
                LinkRightsVisibility = Visibility.Collapsed;
                IsLink = false;
                IsSingle = true;
            }
        }


        /// <summary>
        /// Starts true; only GetLink sets it false.
        /// </summary>
        public bool IsBtnEnabled
        {
            get
            {
                return _isBtnEnabled;
            }

            set
            {

                _isBtnEnabled = value;

                this.RaisePropertyChanged("IsBtnEnabled");

            }
        }
        #endregion




        #region PublicField
        /// <summary>
        /// These collection properties use lazy getters, so a read returns an empty collection
        /// rather than null.
        /// </summary>
        public ObservableCollection<HDepts> DeptsList
        {
            get { return _thDepts ?? (_thDepts = new ObservableCollection<HDepts>()); }
            set
            {
                _thDepts = value;
                this.RaisePropertyChanged("DeptsList");
            }
        }

        public ObservableCollection<HUser> UsersList
        {
            get { return _thUsers ?? (_thUsers = new ObservableCollection<HUser>()); }
            set
            {
                _thUsers = value;
                this.RaisePropertyChanged("UsersList");
            }
        }

        public ObservableCollection<HRole> RolesList
        {
            get { return _thRoles ?? (_thRoles = new ObservableCollection<HRole>()); }
            set
            {
                _thRoles = value;
                this.RaisePropertyChanged("RolesList");
            }
        }

        public ObservableCollection<HPermission> PermissionsList
        {
            get { return _thPermission ?? (_thPermission = new ObservableCollection<HPermission>()); }
            set
            {
                _thPermission = value;
                this.RaisePropertyChanged("PermissionsList");
            }
        }

        public ObservableCollection<HRolePerm> RolePermsList
        {
            get { return _thRolePerm ?? (_thRolePerm = new ObservableCollection<HRolePerm>()); }
            set
            {
                _thRolePerm = value;
                this.RaisePropertyChanged("RolePermsList");
            }
        }
        public ObservableCollection<HRolePerm> outputRolePermList
        {
            get { return _outputRolePermList ?? (_outputRolePermList = new ObservableCollection<HRolePerm>()); }
            set
            {
                _outputRolePermList = value;
                this.RaisePropertyChanged("outputRolePermList");
            }
        }


        public Visibility LinkRightsVisibility
        {
            get
            {
                return _LinkRightsVisibility;
            }
            set
            {
                _LinkRightsVisibility = value;
                this.RaisePropertyChanged("LinkRightsVisibility");
            }
        }


        public Visibility MdVisbility
        {
            get { return _MdVisbility; }
            set
            {
                _MdVisbility = value;
                this.RaisePropertyChanged("MdVisbility");
            }
        }

        public bool EditPermission
        {
            get { return _editPermission; }
            set
            {
                _editPermission = value;
                this.RaisePropertyChanged("EditPermission");
            }
        }
        public bool EditRole
        {
            get { return _editRole; }
            set
            {
                _editRole = value;
                this.RaisePropertyChanged("EditRole");
            }
        }
        public string ManualRole
        {
            get { return _manualRole; }
            set
            {
                _manualRole = value;
                this.RaisePropertyChanged("ManualRole");
            }
        }

        public HUser AddUser
        {
            get { return _addUser ?? (_addUser = new HUser()); }
            set
            {
                _addUser = value;
                this.RaisePropertyChanged("AddUser");
            }
        }

        /// <summary>
        /// The lazy getter keeps AddRoles non-null; ExcuteDelRoleCommand overwrites it with the
        /// role being deleted.
        /// </summary>
        public THRole AddRoles
        {
            get { return _addRoles ?? (_addRoles = new THRole()); }
            set
            {
                _addRoles = value;
                this.RaisePropertyChanged("AddRoles");
            }
        }

        public HRole ShRole
        {
            get { return _shRole ?? (_shRole = new HRole()); }
            set
            {
                _shRole = value;
                this.RaisePropertyChanged("ShRole");
            }
        }
        #endregion

        #region PrivateMember
        /// <summary>
        /// Property names that IsValid runs through GetValidationError. A name added here only has
        /// an effect if GetValidationError also gets a branch for it; otherwise it always passes.
        /// </summary>
        private static readonly string[] ValidatedProperties =
        {
            "_name",
        };
        #endregion
    }
}
