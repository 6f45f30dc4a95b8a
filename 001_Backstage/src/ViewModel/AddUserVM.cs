/*
 * Backs a WPF form that creates or edits a hotel staff account, holding its settings as bindable
 * properties that raise change notices. The constructor runs Refresh(HUser), which loads the hotel
 * list and decides whether the account is chain-level (IsLink) or tied to one hotel (IsSingle).
 * Refresh() then reads those two flags and HUser to load departments, positions, roles and CY
 * business sites, and it copies the record's 0/1 fields into booleans. Several setters change
 * other properties, so the order in which values are assigned matters. Save checks the form,
 * creates any missing department or position, writes the account, its selected roles and its
 * business-site scope through the ServiceConnect services, and reports each outcome through
 * CustomShowMessage.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using Microsoft.Practices.Prism.Regions;
using Model;
using System;

using Model.HotelModels;
using ALMERO.SvcModel.User;
using MELREVIO.Server.NewModel.Hotel;
using System.Windows;
using MELREVIO.Server.Models.Hotel;
using System.Windows.Controls;
using Common.Event;
using MELREVIO.Shared.Utils;

namespace Backstage.ViewModel
{
    //新增用户VM
    public class AddUserVM : BaseViewModel
    {
        //错误提示
        private string _errorTip;

        private Visibility _LinkTipsVisibility = Visibility.Collapsed;

        public Visibility LinkTipsVisibility
        {
            get { return _LinkTipsVisibility; }
            set
            {
                _LinkTipsVisibility = value;
                RaisePropertyChanged("LinkTipsVisibility");
            }
        }
        /// <summary>
        /// Holds the last validation message. Save sets it just before showing the same text in a
        /// message box.
        /// </summary>
        public string ErrorTip
        {
            get
            {
                return _errorTip;
            }

            set
            {
                _errorTip = value;
                RaisePropertyChanged("ErrorTip");
            }
        }

        //是否是编辑
        private bool _isEdit;

        /// <summary>
        /// Refresh(HUser) sets this to true when the account has no UserId yet, which means a new
        /// account, and to false for an existing one. Save passes its negation to SaveSubject.
        /// </summary>
        public bool IsEdit
        {
            get
            {
                return _isEdit;
            }
            set
            {
                _isEdit = value;
                RaisePropertyChanged("IsEdit");
            }
        }
        //用户model
        private HUser _hUser;

        /// <summary>
        /// An empty HUser is created on first read when none was given, so bindings never see null.
        /// Most code casts this to THUser, so the instance passed in must actually be a THUser.
        /// </summary>
        public HUser HUser
        {
            get
            {
                return _hUser ?? (_hUser = new HUser());
            }
            set
            {
                _hUser = value;
                RaisePropertyChanged("HUser");
            }
        }

        //角色列表
        private ObservableCollection<HRole> _roleList;

        /// <summary>
        /// Filled by Refresh(). Each role's IsSelected marks whether it is assigned, and Save
        /// writes only the selected roles.
        /// </summary>
        public ObservableCollection<HRole> RoleList
        {
            get
            {
                return _roleList ?? (_roleList = new ObservableCollection<HRole>());
            }
            set
            {
                _roleList = value;
                RaisePropertyChanged("RoleList");
            }
        }
        //营业点
        private ObservableCollection<HMixSite> _ytList;

        /// <summary>
        /// Holds the CY business sites of the selected hotel and is rebuilt by GetCySites. Save
        /// stores the codes of the selected sites when IsCy is on.
        /// </summary>
        public ObservableCollection<HMixSite> YTList
        {
            get
            {
                return _ytList ?? (_ytList = new ObservableCollection<HMixSite>());
            }
            set
            {
                _ytList = value;
                RaisePropertyChanged("YTList");
            }
        }
        //性别
        private bool _isSex;

        /// <summary>
        /// IsSex and IsSexGrid act as a pair of radio buttons: setting either one to true clears
        /// the other, while setting one to false leaves the other as it is. Save stores Sex as 0
        /// when IsSex is on and 1 otherwise, and Refresh() maps Sex 1 to IsSexGrid.
        /// </summary>
        public bool IsSex
        {
            get
            {
                return _isSex;
            }
            set
            {
                _isSex = value;
                RaisePropertyChanged("IsSex");

                if (IsSex == true)
                {
                    IsSexGrid = false;
                }
            }
        }

        private bool _isSexGrid;
        public bool IsSexGrid
        {
            get
            {
                return _isSexGrid;
            }
            set
            {
                _isSexGrid = value;
                RaisePropertyChanged("IsSexGrid");

                if (IsSexGrid == true)
                {
                    IsSex = false;
                }
            }
        }




        //岗位列表
        private ObservableCollection<THEmpl> _emplList;
        /// <summary>
        /// On first read the empty collection is assigned through the property rather than the
        /// field, so a change notice is raised for it.
        /// </summary>
        public ObservableCollection<THEmpl> EmplList
        {
            get
            {
                

                return _emplList ?? (EmplList = new ObservableCollection<THEmpl>());
            }
            set
            {
                _emplList = value;
                RaisePropertyChanged("EmplList");
            }
        }
        //选中的岗位
        private THEmpl _selectEmpl;

        /// <summary>
        /// Reading this never yields null: an unmatched or cleared selection reads as a new empty
        /// THEmpl. Its blank EmplName makes Save fall back to ManualEmpl.
        /// </summary>
        public THEmpl SelectEmpl
        {
            get
            {

                return _selectEmpl ?? (_selectEmpl = new THEmpl());
            }
            set
            {
                _selectEmpl = value;
                RaisePropertyChanged("SelectEmpl");
            }
        }
        //岗位框的内容
        private string _manualEmpl;

        /// <summary>
        /// Text typed into the position box. Save uses it only when no selected position has a
        /// name, and Refresh() overwrites it with the selected position's name.
        /// </summary>
        public string ManualEmpl
        {
            get
            {
                return _manualEmpl;
            }
            set
            {
                _manualEmpl = value;
                RaisePropertyChanged("ManualEmpl");
            }
        }
        //部门列表
        private ObservableCollection<HDepts> _deptList;

        /// <summary>
        /// Null until Refresh() or SwitchHotel loads it. Chain accounts get group departments;
        /// other accounts get the departments of the selected hotel.
        /// </summary>
        public ObservableCollection<HDepts> DeptList
        {
            get
            {
                return _deptList;
            }
            set
            {
                _deptList = value;
                RaisePropertyChanged("DeptList");
            }
        }

        //酒店列表
        private ObservableCollection<THHotel> _hotelList;
        public ObservableCollection<THHotel> HotelList
        {
            get { return _hotelList; }
            set
            {
                _hotelList = value;
                RaisePropertyChanged("HotelList");
            }
        }
        //选中的酒店
        private THHotel _seletHotel;
        /// <summary>
        /// Setting a hotel that has a code reloads the CY business sites, but only for single-hotel
        /// accounts. For chain accounts YTList keeps whatever it already holds.
        /// </summary>
        public THHotel SeletHotel
        {
            get { return _seletHotel; }
            set
            {
                _seletHotel = value;
                RaisePropertyChanged("SeletHotel");
                if (IsSingle && _seletHotel != null && !string.IsNullOrEmpty(_seletHotel.HotelCode))
                {
                    GetCySites();
                }
            }
        }
        //选中的部门
        private HDepts _selectDepts;

        public HDepts SelectDepts
        {
            get
            {
                return _selectDepts;
            }
            set
            {
                _selectDepts = value;
                RaisePropertyChanged("SelectDepts");
            }
        
        }
        //部门框的内容
        private string _manualDept;

        /// <summary>
        /// Save uses this typed name when no selected department has a name. It creates the
        /// department if none with that name exists.
        /// </summary>
        public string ManualDept
        {
            get
            {
                return _manualDept;
            }
            set
            {
                _manualDept = value;
                RaisePropertyChanged("ManualDept");
            }
        }

        //销售员
        private bool _isSalesman;

        public bool IsSalesman
        {
            get
            {
                return _isSalesman;
            }
            set
            {
                _isSalesman = value;
                RaisePropertyChanged("IsSalesman");
            }
        }

        //保洁
        private bool _isClean;

        /// <summary>
        /// The IsPms setter clears this flag whenever PMS is turned off.
        /// </summary>
        public bool IsClean
        {
            get
            {
                return _isClean;
            }
            set
            {
                _isClean = value;
                RaisePropertyChanged("IsClean");
            }
        }

        //采购
        private bool _isBuyer;

        public bool IsBuyer
        {
            get
            {
                return _isBuyer;
            }
            set
            {
                _isBuyer = value;
                RaisePropertyChanged("IsBuyer");
            }
        }

        //服务员
        private bool _is_waiter;

        /// <summary>
        /// The IsCy setter clears this flag, IsCook and IsTeach whenever CY is turned off.
        /// </summary>
        public bool IsWaiter
        {
            get
            {
                return _is_waiter;
            }
            set
            {
                _is_waiter = value;
                RaisePropertyChanged("IsWaiter");
            }
        }

        //厨师
        private bool _IsCook;

        public bool IsCook
        {
            get
            {
                return _IsCook;
            }
            set
            {
                _IsCook = value;
                RaisePropertyChanged("IsCook");
            }
        }

        //传菜
        private bool _IsTeach;

        public bool IsTeach
        {
            get
            {
                return _IsTeach;
            }
            set
            {
                _IsTeach = value;
                RaisePropertyChanged("IsTeach");
            }
        }
        //PMS用户
        private bool _is_pms = true;

        /// <summary>
        /// Starts as true, so Refresh() treats a record with no IsPms value as a PMS user. Turning
        /// it off also clears IsClean, and that happens before the IsPms change notice is raised.
        /// </summary>
        public bool IsPms
        {
            get
            {
                return _is_pms;
            }
            set
            {
                _is_pms = value;
                if (_is_pms == false)
                {
                    IsClean = false;
                }
                RaisePropertyChanged("IsPms");
            }
        }
        //CY用户
        private bool _is_cy;

        /// <summary>
        /// Turning CY off clears the three CY job flags and hides the site list. Turning it on
        /// shows the site list only when IsLink is false, so IsLink must already be set for the
        /// visibility to come out right.
        /// </summary>
        public bool IsCy
        {
            get
            {
                return _is_cy;
            }
            set
            {
                _is_cy = value;
                if (_is_cy == false)
                {
                    IsWaiter = false;
                    IsCook = false;
                    IsTeach = false;
                    ShowYt = Visibility.Collapsed;
                }
                else if (IsLink)
                {
                    ShowYt = Visibility.Collapsed;
                }
                else
                {
                    ShowYt = Visibility.Visible;
                }

                RaisePropertyChanged("IsCy");
            }
        }
        //允许手动改价
        private bool _AllowManualPrice;

        /// <summary>
        /// When this is on, Save refuses to continue without a DiscountLowerLimit.
        /// </summary>
        public bool AllowManualPrice
        {
            get
            {
                return _AllowManualPrice;
            }
            set
            {
                _AllowManualPrice = value;
                RaisePropertyChanged("AllowManualPrice");
            }
        }
        //打折下限
        private float? _DiscountLowerLimit;

        /// <summary>
        /// Nullable. Save requires a value only when AllowManualPrice is on, and it clamps any
        /// value to the range 0 to 10.
        /// </summary>
        public float? DiscountLowerLimit
        {
            get
            {
                return _DiscountLowerLimit;
            }
            set
            {
                _DiscountLowerLimit = value;
                RaisePropertyChanged("DiscountLowerLimit");
            }
        }
        //是否连锁账号
        private bool _IsLink;

        /// <summary>
        /// True for a chain-level account. It decides which departments are loaded and whether Save
        /// forces IsCy and IsPms to 1. Through the IsCy setter it also decides whether the site
        /// list is shown.
        /// </summary>
        public bool IsLink
        {
            get
            {
                return _IsLink;
            }
            set
            {
                _IsLink = value;
                RaisePropertyChanged("IsLink");
            }
        }
        //连锁账号的单体账号
        private bool _IsSingle;

        /// <summary>
        /// True for an account tied to one hotel. Refresh(HUser) sets it opposite to IsLink, and it
        /// decides the IsLink value and role kind that Refresh() and Save write.
        /// </summary>
        public bool IsSingle
        {
            get
            {
                return _IsSingle;
            }
            set
            {
                _IsSingle =value;
                RaisePropertyChanged("IsSingle");
            }
        }

        //连锁账号单体账号操作选项显示
        private Visibility _ShowType;
        public Visibility ShowType
        {
            get
            {
                return _ShowType;
            }
            set
            {
                _ShowType = value;
                RaisePropertyChanged("ShowType");
            }
        
        }
        //CY营业点显示
        private Visibility _ShowYt;
        /// <summary>
        /// Driven only by the IsCy setter. Refresh() loads sites only while this is Visible.
        /// </summary>
        public Visibility ShowYt
        {
            get { return _ShowYt; }
            set 
            { 
                _ShowYt=value;
                RaisePropertyChanged("ShowYt");
            }
        }
        
        //启用酒店账号
        private Visibility _displayenable = Visibility.Hidden;
        /// <summary>
        /// Made visible in the linked-hotel version. It is collapsed again when the account is
        /// single and the logged-in user belongs to a hotel.
        /// </summary>
        public Visibility Displayenable
        {
            get { return _displayenable; }
            set 
            {
                _displayenable = value;
                RaisePropertyChanged("Displayenable");
            }
        }

        //启用门店账号
        public Visibility _displaymdnable = Visibility.Hidden;
        /// <summary>
        /// Both Refresh methods make this visible. Only Refresh(HUser) hides it, when the
        /// installation is not the linked-hotel version.
        /// </summary>
        public Visibility Displaymdnable
        {
            get { return _displaymdnable; }
            set
            {
                _displaymdnable = value;
                RaisePropertyChanged("Displaymdnable");
            }
        }

        /// <summary>
        /// The constructor runs only Refresh(HUser). Departments, positions, roles and flags are
        /// loaded by Refresh(), which the constructor does not call.
        /// </summary>
        public AddUserVM(HUser hUser)
        {
            Refresh(hUser);
        }

        /// <summary>
        /// Sets HUser and the chain or single mode. In the linked-hotel version the account's own
        /// IsLink decides the mode: 0 makes it a single-hotel account, while 1 or no value makes it
        /// a chain account. Outside that version every account is single-hotel.
        /// </summary>
        public void Refresh(HUser hUser)
        {

            HUser = hUser;
            // Hotels are looked up by the logged-in user's LinkCode, not by the edited account's.
            HotelList = ServiceConnect.HotelConnect.SearchHotelsWidthLinkCode(((THUser)Common.User.GetUser()).LinkCode, Common.Session.GetSession.SessionId());
            Displaymdnable = Visibility.Visible;


            if (ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                IsLink = true;
                IsSingle = false;
                Displayenable = Visibility.Visible;
                // A null IsLink does not equal 0, so such records take the chain branch below.
                if (0 == ((THUser)HUser).IsLink)
                {
                    IsLink = false;
                    // IsSingle is set before SeletHotel so that the SeletHotel setter loads that
                    // hotel's CY sites.
                    IsSingle = true;
                    if (!string.IsNullOrWhiteSpace(((THUser)hUser).HotelCode))
                    {
                        // SingleOrDefault yields null when no hotel matches the code and throws
                        // when more than one does.
                        SeletHotel = HotelList.Where(x => x.HotelCode == ((THUser)hUser).HotelCode).SingleOrDefault();
                    }

                    // A logged-in user tied to one hotel is not offered the hotel-account option.
                    if (!string.IsNullOrWhiteSpace(((THUser)Common.User.GetUser()).HotelCode))
                    {
                        Displayenable = Visibility.Collapsed;
                    }
                }
                else
                {
                    IsLink = true;
                    IsSingle = false;
                    Displayenable = Visibility.Visible;
                }
            }
            else
            {
                IsSingle = true;
                IsLink = false;
                Displaymdnable = Visibility.Hidden;
            }

           

            if (string.IsNullOrEmpty(((THUser)HUser).UserId))
            {
                IsEdit = true;
            }
            else
            {
                IsEdit = false;
            }            
        }

        /// <summary>
        /// Loads the form's lists and copies the record into the bound flags. It relies on HUser,
        /// IsLink and IsSingle already being set by Refresh(HUser) or OnNavigatedTo. The IsPms and
        /// IsCy setters clear other flags and are assigned after the job flags. So a record with
        /// IsCy 0 shows no waiter, cook or IsTeach, and one with IsPms 0 shows no cleaner, whatever
        /// the record holds.
        /// </summary>
        public void Refresh()
        {
            Displaymdnable = Visibility.Visible;
            if (ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                // Only single-hotel accounts get a hotel: the account's own hotel when it has one,
                // otherwise the first in the list. A new hotel account also starts as a PMS user.
                if (!IsLink)
                {
                    HotelList = ServiceConnect.HotelConnect.SearchHotelsWidthLinkCode(((THUser)Common.User.GetUser()).LinkCode, Common.Session.GetSession.SessionId());
                    if (!string.IsNullOrWhiteSpace(((THUser)HUser).HotelCode))
                    {
                        SeletHotel = HotelList.Where(x => x.HotelCode == ((THUser)HUser).HotelCode).SingleOrDefault();
                    }
                    else
                    {
                        IsPms = true;
                        SeletHotel = HotelList.First();
                    }
                }
                else
                {
                    // Chain accounts belong to no hotel. With no selected hotel, Save stores the
                    // scope-type-5 record with an empty site list.
                    SeletHotel = null;
                }
            }

            //必须先加载部门店，再加载员工
            THDept dept = new THDept();
            // Chain accounts choose among group departments (IsGroupDept 1). Other accounts choose
            // among non-group departments, filtered to the selected hotel when there is one.
            if (IsLink)
            {
                dept.IsGroupDept = 1;
                DeptList = ServiceConnect.WareHouseConnect.SearchHDept(dept);

            }
            else
            {
                dept.IsGroupDept = 0;
                DeptList = ServiceConnect.WareHouseConnect.SearchHDept(dept);
                if (SeletHotel != null)
                {
                    DeptList = DeptList.Where(x => ((THDept)x).HotelCode == SeletHotel.HotelCode).ToObservableCollection<HDepts>();
                }
            }

            // A new account defaults to the first department. An existing account gets its own
            // department, or null when its code is not in the list.
            if (string.IsNullOrEmpty(((THUser)HUser).UserId))
            {
                SelectDepts = DeptList.FirstOrDefault();
            }
            else
            {
                SelectDepts = DeptList.FirstOrDefault(x => ((THDept)x).DeptCode == ((THUser)HUser).DeptCode);
            }

            
            var hempl=new THEmpl();
            // Positions are loaded without a filter, and the account's PositionId picks the
            // selected one.
            EmplList = ServiceConnect.WareHouseConnect.SearchHEmpl(hempl);
            SelectEmpl = EmplList.FirstOrDefault(x => (x).EmplCode == ((THUser)HUser).PositionId);
            // When no position matches, SelectEmpl is set to null and its getter then creates an
            // empty THEmpl. This line therefore reads that empty object's name instead of failing.
            ManualEmpl = SelectEmpl.EmplName;


            //性别
            if (HUser.Sex == 1)
            {
                IsSexGrid = true;
            }
            else
            {
                IsSex = true;
            }

            
            //销售员
            if (HUser.Salesman == 1)
            {
                IsSalesman = true;
            }
            else
            {
                IsSalesman = false;
            }

            //保洁
            if (HUser.IsRoomCleaner == 1)
            {
                IsClean = true;
            }
            else
            {
                IsClean = false;
            }

            //采购
            if (HUser.IsBuyer == 1)
            {
                IsBuyer = true;
            }
            else
            {
                IsBuyer = false;
            }

            //是否服务员
            if (HUser.IsWaiter == 1)
            {
                IsWaiter = true;
            }
            else
            {
                IsWaiter = false;
            }

            //是否厨师
            if (HUser.IsCook == 1)
            {
                IsCook = true;
            }
            else
            {
                IsCook = false;
            }

            //是否传菜员
            if (HUser.IsTechnician == 1)
            {
                IsTeach = true;
            }
            else
            {
                IsTeach = false;
            }

            
            //是否CY用户          
            if (HUser.IsCy == 1)
            {
                IsCy = true;
            }
            else
            {
                IsCy = false;
            }

            //是否PMS用户         
            if (HUser.IsPms == 1 || (HUser.IsPms == null && IsPms))
            {
                IsPms = true;
            }
            else
            {
                IsPms = false;
            }

            //切换为连锁酒店或单体酒店时 账号要售后相应更改
            var roleSeach = new THRole();
            // The role search and HUser.IsLink follow IsSingle: 0 selects single-hotel roles and 1
            // selects chain roles.
            if (IsSingle)
            {
                roleSeach.IsLinkRole = 0;
                HUser.IsLink = 0;
            }
            else
            {
                roleSeach.IsLinkRole = 1;
                HUser.IsLink = 1;
            }
            //允许手动改价
            if (HUser.AllowManualPrice != null && HUser.AllowManualPrice==1)
            {

                AllowManualPrice = true;
            }
            else
            {
                AllowManualPrice = false;
            }

            DiscountLowerLimit = HUser.DiscountLowerLimit;

            // A single space is sent as UserId when the account has none. RoleList takes whatever
            // the combined role and user-role search returns.
            var userRoleSeach = new THUserRole() { UserId = HUser.UserId == null ? " " : HUser.UserId };
            userRoleSeach.IsLinkRole =(short)HUser.IsLink.Value;
            RoleList = ServiceConnect.WareHouseConnect.SearchHRoleAndUserRole(roleSeach, userRoleSeach);
            // For an existing account, each role code already assigned is marked selected by
            // finding the one role in RoleList with that code.
            if (!string.IsNullOrWhiteSpace(HUser.UserId))
            {
                var userRoleSeach1 = new THUserRole() { UserId = HUser.UserId == null ? " " : HUser.UserId };
                userRoleSeach1.IsLinkRole =(short)HUser.IsLink.Value;
                ServiceConnect.WareHouseConnect.SearchHUserRole(userRoleSeach1).ToList().ForEach(y =>
                    RoleList.Where(z => z.RoleCode == y.RoleCode).SingleOrDefault().IsSelected = true);  
            }

            // Sites are loaded only when ShowYt is Visible, which the IsCy assignment above
            // decided.
            if (ShowYt == Visibility.Visible)
            {
                GetCySites();
            }

        }

        //保存用户
        public bool Save()
        {
            // The checks run in this order, and each failure shows its message, sets
            // HUser.IsSuccess to false and returns false before anything is written. First come
            // the required account, password and name, then a discount floor when manual pricing
            // is allowed, then at least one of PMS or CY.
            if (IsStringMissing(HUser.UserId) || IsStringMissing(HUser.Password) || IsStringMissing(HUser.Name))
            {
                ErrorTip = "账号或姓名或密码不能为空！";
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ErrorTip });
                HUser.IsSuccess = false;
                return false;
            }

            //打折下限不能为空
            if (AllowManualPrice)
            {

                if (DiscountLowerLimit==null)
                {
                    ErrorTip = "打折下限不能为空！";
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ErrorTip });
                    HUser.IsSuccess = false;
                    return false;
                }
            }

            if (!IsPms && !IsCy)
            {
                ErrorTip = "用户适用范围不能同时为空！";
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ErrorTip });
                HUser.IsSuccess = false;
                return false;
            }

            // The name is trimmed before the duplicate check, so " A " is checked and saved as
            // "A".
            HUser.Name = HUser.Name.Trim();
            var checkusersame = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { Name = HUser.Name }).ToList();

            bool okcheck = true;
            // A new account (no Id) fails on any match. An existing account fails only if none of
            // the matches has its Id. Example: editing Id 5 fails when the search returns only Id
            // 7, but passes when the result contains Id 5.
            if (HUser.Id == null && checkusersame.Count > 0)
            {
                okcheck = false;
            }
            else if (checkusersame.Count > 0 && checkusersame.Where(a => a.Id == HUser.Id).FirstOrDefault() == null)
            {
                okcheck = false;
            }
            if (!okcheck)
            {
                ErrorTip = "用户名已存在，请修改！";
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ErrorTip });
                HUser.IsSuccess = false;
                return false;
            }


            //保存部门到db              
            THDept d = new THDept();
            // A selected department that has a name takes precedence over the typed ManualDept.
            if (SelectDepts == null || string.IsNullOrWhiteSpace(SelectDepts.DeptName))
            {
                d.DeptName = ManualDept;
               
            }
            else
            {
                d.DeptName = SelectDepts.DeptName;
            }


            // With no department name, d.DeptCode is left unset and the account is saved with it.
            // Otherwise departments are matched by name within the group or non-group kind taken
            // from HUser.IsLink.
            if (!string.IsNullOrWhiteSpace(d.DeptName))
            {
                d.IsGroupDept = (short)HUser.IsLink.Value;
                var existDepts = ServiceConnect.WareHouseConnect.QueryHDept(d);
                // When no department has that name, a new code is taken from the Constants.HBM
                // serial and the department is created at the top level (ParentId "0"). A "0"
                // result from the service ends the save without a message.
                if (existDepts.Length == 0)
                {
                    d.DeptCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HBM);
                    d.ParentId = "0";
                    if (ServiceConnect.WareHouseConnect.UpdateorAddHDept(d) == "0")
                    {
                        HUser.IsSuccess = false;
                        return false;
                    }
                }
                else
                {
                    // The name already exists here, so the selected department's code is reused.
                    // If the name came from ManualDept, the matching department's code is used.
                    d.DeptCode = (SelectDepts == null || string.IsNullOrWhiteSpace(SelectDepts.DeptName)) ? existDepts[0].DeptCode : SelectDepts.DeptCode;
                }
            }


            //保存岗位到db              

            THEmpl h = new THEmpl();
            // Positions follow the same rule of a selected name over a typed one, but they are
            // searched by name alone.
            if (SelectEmpl == null || string.IsNullOrWhiteSpace(SelectEmpl.EmplName))
            {
                h.EmplName = ManualEmpl;
            }
            else
            {
                h.EmplName = SelectEmpl.EmplName;
            }
            if (!string.IsNullOrWhiteSpace(h.EmplName))
            {
                var existEmpls = ServiceConnect.WareHouseConnect.SearchHEmpl(h);
                // A new position gets a fresh Constants.HZW serial code and the selected hotel's
                // code, or an empty hotel code when no hotel is selected. A "0" result ends the
                // save.
                if (existEmpls.Count <= 0)
                {
                    if (SeletHotel == null)
                    {
                        h.HotelCode=string.Empty;
                    }
                    else
                    {
                        h.HotelCode = SeletHotel.HotelCode;
                    }

                    h.EmplCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.HZW);
                    h.Creater = "admin";
                    if (ServiceConnect.WareHouseConnect.UpdateorAddHEmpl(h) == "0")
                    {
                        HUser.IsSuccess = false;
                        return false;
                    }
                }
                else
                {
                    if (SeletHotel == null)
                    {
                        h.HotelCode = string.Empty;
                    }
                    else
                    {
                        h.HotelCode = SeletHotel.HotelCode;
                    }

                    // For an existing name the selected position's code, or the matching position's
                    // code when the name was typed, and its Id are reused. The
                    // record is saved again so its hotel code follows the current selection.
                    h.EmplCode = (SelectEmpl == null || string.IsNullOrWhiteSpace(SelectEmpl.EmplName)) ? existEmpls.First().EmplCode : SelectEmpl.EmplCode;
                    var t = ServiceConnect.WareHouseConnect.SearchHEmpl(new THEmpl() { EmplCode = h.EmplCode });
                    h.Id = t.First().Id;
                    if (ServiceConnect.WareHouseConnect.UpdateorAddHEmpl(h) == "0")
                    {
                        HUser.IsSuccess = false;
                        return false;
                    }
                }
            }
            else
            {
                if (SeletHotel == null)
                {
                    h.HotelCode = string.Empty;
                }
                else
                {
                    h.HotelCode = SeletHotel.HotelCode;
                }
               
                // With no position name, the account is saved with an empty PositionId.
                h.EmplCode = string.Empty;
            }

            //打折下限
            if (DiscountLowerLimit < 0)
            {
                // Comparisons on the nullable float are false for null, so a null limit stays
                // null. Any other value is clamped: for example, -2 becomes 0 and 12 becomes 10.
                DiscountLowerLimit = 0;
            }
            if (DiscountLowerLimit > 10)
            {
                DiscountLowerLimit = 10;
            }


            // The record is built fresh from the form. Its flags come from the bound booleans
            // rather than from HUser, and Sex is 0 when IsSex is on. LinkCode falls back to the
            // logged-in user's when the account has none. HotelCode and IsLink are filled in
            // below.
            THUser accountuser = new THUser
            {
                Id = HUser.Id,
                LinkCode = HUser.LinkCode == null ? ((THUser)Common.User.GetUser()).LinkCode : HUser.LinkCode,
                UserId = HUser.UserId,
                Name = HUser.Name,
                Password = HUser.Password,
                DeptCode = d.DeptCode,
                EmplNo = HUser.EmplNo,
                Birthday = HUser.Birthday,
                PositionId = h.EmplCode,
                Fingerprint = HUser.Fingerprint,
                Mobile = HUser.Mobile,
                Qq = HUser.Qq,
                Weixin = HUser.Weixin,
                Remark = HUser.Remark,
                Forbidden = (short)(HUser.Forbidden == null ? 0 : HUser.Forbidden),
                Salesman = (short)(IsSalesman ? 1 : 0),
                IsWaiter = (short)(IsWaiter ? 1 : 0),
                IsPms = (short)(IsPms ? 1 : 0),
                IsCy = (short)(IsCy ? 1 : 0),
                Sex = (short)(IsSex ? 0 : 1),
                AllowManualPrice = (short)(AllowManualPrice ? 1 : 0),
                DiscountLowerLimit = DiscountLowerLimit,
                IsRoomCleaner = (short)(IsClean ? 1 : 0),
                IsBuyer = (short)(IsBuyer ? 1 : 0),
                IsCook = (short)(IsCook ? 1 : 0),
                IsTechnician = (short)(IsTeach ? 1 : 0)
            };
            // Chain accounts are saved as both PMS and CY users, whatever the checkboxes show.
            if (IsLink)
            {
                accountuser.IsCy = 1;
                accountuser.IsPms =1;
           }
            // HUser.IsLink is recomputed from IsSingle here, so the role records below use the
            // same value.
            HUser.IsLink = IsSingle ? 0 : 1;
            accountuser.IsLink = HUser.IsLink;

            //连锁版的账号验证
            if (ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                if (!IsLink)
                {
                    if (!string.IsNullOrWhiteSpace(((THUser)Common.User.GetUser()).HotelCode))
                    {
                        accountuser.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
                    }
                    else
                    {
                        accountuser.HotelCode = SeletHotel.HotelCode;
                    }
                }
                else
                {
                    accountuser.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
                }
            }
            else
            {
                accountuser.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            }

            var r = ServiceConnect.WareHouseConnect.UpdateorAddHUser(accountuser);
            // The service reports failure as Constants.ERROR0 and a duplicate account as
            // Constants.ERROR2. Any other result lets the save go on, and roles and sites are
            // written only after the account.
            if (r.Equals(Constants.ERROR0))
            {
                HUser.IsSuccess = false;
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存失败" }); 
                return HUser.IsSuccess;
            }
            //账号重复在数据库层验证
            else if (r.Equals(Constants.ERROR2))
            {
                HUser.IsSuccess = false;
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "账号已存在" });
                return HUser.IsSuccess;
            }

            var userRole = new List<THUserRole>();
            // Only selected roles go into the list, so SaveHUserRole receives an empty list when
            // none is selected, together with the account's UserId.
            foreach (var item in RoleList)
            {
                // The initializer sets IsLinkRole to 0, and the line after it overrides that with
                // the account mode. The role's HotelCode is the account's hotel for single
                // accounts and the chain's LinkCode otherwise.
                THUserRole userRole1 = new THUserRole
                {
                    Id = item.Id,
                    UserId = accountuser.UserId,
                    RoleCode = item.RoleCode,
                    IsLinkRole = 0,
                    Creater = "admin",
                    HotelCode = IsSingle ? accountuser.HotelCode : ((THUser)Common.User.GetUser()).LinkCode
                };
                userRole1.IsLinkRole = (short)HUser.IsLink;

                if (item.IsSelected)
                {
                    userRole.Add(userRole1);
                }
               
            }
           
            ServiceConnect.UserConnect.SaveHUserRole(userRole, HUser.UserId);

            // IsSuccess is set here, and the site-scope step below does not change it.
            HUser.IsSuccess = true;

            #region 营业地点范围

            var ytrange = new List<YUSubjectionBusiness>();
            // With a selected hotel, scope type 1 is saved with the chosen CY sites, or with an
            // empty list when IsCy is off. The last argument is true for existing accounts,
            // because IsEdit is true only for new ones.
            if (SeletHotel!=null && !string.IsNullOrEmpty(SeletHotel.HotelCode))
            {
                if (IsCy)//选择了cy用户
                {                   
                    foreach (var item in YTList)
                    {
                        if (item.IsSelected)
                        {
                            YUSubjectionBusiness one = new YUSubjectionBusiness();
                            one.BusinessCode = accountuser.UserId;
                            one.BusinessType = 1;//商户角色
                            one.HotelCode = SeletHotel.HotelCode;
                            one.SiteCode = item.SiteCode;
                            one.Creater = ((THUser)Common.User.GetUser()).UserId;
                            ytrange.Add(one);
                        } 
                    }                                      
                }
                ServiceConnect.UserConnect.SaveSubject(accountuser.UserId, 1, ytrange, !IsEdit);
            }
            else//若未指定酒店即表示为ALL状态
            {
                ServiceConnect.UserConnect.SaveSubject(accountuser.UserId, 5, new List<YUSubjectionBusiness>() , !IsEdit);            
            }
            #endregion
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存成功" });           
            return HUser.IsSuccess;
        }

        /// <summary>
        /// 是否参数为空
        /// </summary>
        /// <returns></returns>
        static bool IsStringMissing(string value)
        {
            // Whitespace-only strings count as missing; for example, "  " fails the required-field
            // check.
            return string.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }



        /// <summary>
        /// Rebuilds YTList for the selected hotel from the sources whose BusinessSource is 2. For
        /// an existing account with saved type-1 sites, those sites come up selected. In every
        /// other case all sites are listed unselected. The list is cleared first, so a missing
        /// hotel or an empty source list leaves it empty.
        /// </summary>
        public void GetCySites()
        {
            YTList.Clear();
            if (SeletHotel == null || string.IsNullOrEmpty(SeletHotel.HotelCode))
            {
                return;
            }

            var cyYt = ServiceConnect.HotelConnect.QuerySources(new MixSite { HotelCode = SeletHotel.HotelCode });
            var cyYt2 = cyYt.Where(x => x.BusinessSource == 2).ToList();

            if (cyYt2.Count == 0)
            {
                return;
            }

            bool isbusinessCode = false;
            if (!string.IsNullOrEmpty(((THUser)HUser).UserId))
            {
                var businessCode = SearchSubject(((THUser)HUser).UserId);
                // An existing account with no saved sites falls through to the unselected listing
                // below.
                if (businessCode.Count > 0)
                {
                    isbusinessCode = true;
                    foreach (var item in cyYt2)
                    {
                        if (businessCode.Contains(item.SiteCode))
                        {
                            YTList.Add(new HMixSite() { SiteCode = item.SiteCode, SiteName = item.SiteName, IsSelected = true });
                        }
                        else
                        {
                            YTList.Add(new HMixSite() { SiteCode = item.SiteCode, SiteName = item.SiteName });
                        }
                    }
                }
            }

            if (!isbusinessCode)
            {
                foreach (var item in cyYt2)
                {
                    YTList.Add(new HMixSite() { SiteCode = item.SiteCode, SiteName = item.SiteName });
                }
            }
        }

        /// <summary>
        /// 查找用户营业设置的营业地点
        /// </summary>
        /// <param name="bcode"></param>
        /// <returns></returns>
        private List<string> SearchSubject(string bcode)
        {
            // Collects the site codes saved for this account under scope type 1, with duplicates
            // removed, for the Contains checks in GetCySites.
            return ServiceConnect.UserConnect.SearchSubject(bcode, (short)1, string.Empty).Select(x => x.SiteCode).Distinct().ToList();
        }


        /// <summary>
        /// Reloads the non-group departments for the newly selected hotel. It keeps the account's
        /// department when that department is in the new list; otherwise the selection ends up
        /// null. An account with no department gets the first one. It reads SeletHotel.HotelCode
        /// directly, so a hotel must already be selected.
        /// </summary>
        public void SwitchHotel()
        {
            THDept d = new THDept();
            d.IsGroupDept = 0;
            DeptList = ServiceConnect.WareHouseConnect.SearchHDept(d);
            DeptList = DeptList.Where(x => ((THDept)x).HotelCode == SeletHotel.HotelCode).ToObservableCollection<HDepts>();
            if (!string.IsNullOrEmpty(((THUser)HUser).DeptCode))
            {
                SelectDepts = DeptList.FirstOrDefault(x => ((THDept)x).DeptCode == ((THUser)HUser).DeptCode);
            }
            else
            {
                SelectDepts = SelectDepts = DeptList.FirstOrDefault();
            }
        }

        #region INavigationAware Members

        /// <summary>
        /// Returning true lets Prism reuse this instance for any navigation request to the view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// In the linked-hotel version the mode starts as chain unless the logged-in user is tied
        /// to a hotel; in other versions it is never chain. Only IsLink is set here; IsSingle is
        /// left as it was.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                IsLink = true;
                _IsLink = true;
                if (!string.IsNullOrEmpty(((THUser)Common.User.GetUser()).HotelCode))
                {
                    IsLink = false;
                }
            }
            else
            {
                IsLink = false;
            }
        }



        #endregion
    }
}
