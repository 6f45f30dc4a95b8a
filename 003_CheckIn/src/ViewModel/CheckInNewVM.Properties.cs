/*
 * Holds the bindable state of the check-in screen's view model. Each property raises a change
 * notification under its own name through RaisePropertyChanged, and many collections and models
 * are created empty on first read so that bindings get an object instead of null. Some setters
 * change other properties: CheckInType sets the enable flags, ConsumptionRecordStr sets
 * ConsumptionMoreVis, IsJoinTeam clears GroupName, and GroupName can clear NeedJoinOrderInfo. The
 * two lookup helpers read from a shared cache and call the hotel service only when the key is
 * missing. InitBatchCheckIn uses the hotel's version type, IsDestineCheckIn and a selected index
 * to decide which batch panels are shown.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.Sql;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using Microsoft.Practices.Prism.Commands;
using Telerik.Windows.Controls;
using MELREVIO.Client.Services;
using MELREVIO.MemberManagement;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Common;
using Customization;
using ALMERO.SvcModel;
using Model.Common;
using Model.UserModels;
using GuestInformation.ViewModel;
using System.Collections.Concurrent;
using GuestInformation;

namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM : Common.ViewModelBase.BaseViewModel
    {

        #region 根据证件属性获取证件类型列表

        /// <summary>
        /// Returns the certificate-type constants. If the CertModelList key is missing from the
        /// cache, it queries the hotel service with a filter of Type = Constants.ZJ and stores the
        /// result with a lifetime argument of 8 * 60. Otherwise it returns the cached collection,
        /// so every caller shares one instance until the entry expires.
        /// </summary>
        private ObservableCollection<THSysConstant> GetCertModelList() {
            ObservableCollection<THSysConstant> oc = null;
            try
            {
                // The cache is checked first, so the service is called at most once per cache
                // lifetime. Each branch assigns oc before it is returned.
                if (!Model.Common.CacheHelper.IsContains(Model.Common.casheEnum.CertModelList))
                {
                    oc = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Type = Common.Constants.ZJ });
                    Model.Common.CacheHelper.Add(Model.Common.casheEnum.CertModelList, oc, 8 * 60);
                }
                else
                {
                    oc = Model.Common.CacheHelper.Get<ObservableCollection<THSysConstant>>(Model.Common.casheEnum.CertModelList);
                }
            }
            catch (Exception)
            {
                // The bare throw rethrows with the original stack trace. Service and cache errors
                // reach the caller unchanged, and no partial result is returned.
                throw;
            }
            return oc;
        }

        #endregion


        #region 证件类型

        /// <summary>
        /// When nothing has been selected, the getter falls back to the first entry of
        /// CertTypeList. CertTypeList must therefore hold at least one item before this property is
        /// first read, or the index access throws.
        /// </summary>
        public Model.UserModels.CertModel SelectedCertType
        {
            get
            {
                if (_SelectedCertType == null)
                {
                    // The default is written to the field directly, so no change notification is
                    // raised for it.
                    _SelectedCertType = CertTypeList[0];
                }
                return _SelectedCertType;
            }
            set { _SelectedCertType = value; this.RaisePropertyChanged("SelectedCertType"); }
        }

        #endregion

        #region 消费记录

        public string ConsumptionRecordStr
        {
            get { return _ConsumptionRecordStr; }
            // The setter turns null into an empty string and derives ConsumptionMoreVis from the
            // text. For example, null gives "" and Collapsed, while "x" gives Visible.
            // Whitespace-only text counts as non-empty, so it shows the visibility target.
            set
            {
                _ConsumptionRecordStr = value;

                if (string.IsNullOrEmpty(_ConsumptionRecordStr))
                {
                    _ConsumptionRecordStr = "";
                    ConsumptionMoreVis = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    ConsumptionMoreVis = System.Windows.Visibility.Visible;
                }

                // This notification comes after ConsumptionMoreVis has already raised its own, so
                // listeners see the new visibility before the new text.
                this.RaisePropertyChanged("ConsumptionRecordStr");
            }
        }

        public Visibility ConsumptionMoreVis
        {
            get { return _ConsumptionMoreVis; }
            set
            {
                _ConsumptionMoreVis = value;
                this.RaisePropertyChanged("ConsumptionMoreVis");
            }
        } 
        #endregion

        #region 性别

        /// <summary>
        /// Built once with Id 1 and Id 2, whose labels come from the XBN and XBV constants.
        /// SelectedSex picks from this list by position, so the order of these two entries matters.
        /// </summary>
        public List<Model.UserModels.SexModel> SexList
        {
            get
            {
                if (_SexList == null)
                {
                    _SexList = new List<Model.UserModels.SexModel>();
                    _SexList.Add(new Model.UserModels.SexModel { Id = 1, Sex = Common.Constants.XBN });
                    _SexList.Add(new Model.UserModels.SexModel { Id = 2, Sex = Common.Constants.XBV });
                }

                return _SexList;
            }
            set { _SexList = value; this.RaisePropertyChanged("SexList"); }
        } 

        public Model.UserModels.SexModel SelectedSex
        {
            // With no selection, the default comes from MainGuest.Sex. A value of 0 maps to
            // SexList[1] (Id 2), and any other value or no value maps to SexList[0] (Id 1).
            // MainGuest must be non-null when this getter first runs.
            get
            {
                if (_SelectedSex == null)
                {
                    Model.UserModels.SexModel s0 = new Model.UserModels.SexModel();
                    s0.Id = MainGuest.Sex.HasValue ? MainGuest.Sex.Value : 1;

                    // Assigns through the setter rather than the field, so the first read also
                    // raises a PropertyChanged for SelectedSex.
                    SelectedSex = MainGuest.Sex.HasValue ? (MainGuest.Sex.Value == 0 ? SexList[1] : SexList[0]) : SexList[0];
                }
                return _SelectedSex;
            }
            set { _SelectedSex = value; this.RaisePropertyChanged("SelectedSex"); }
        }
        #endregion

        #region 绑定的客人

        /// <summary>
        /// Created empty on first read. Replacing the collection raises UserList, while adding or
        /// removing items relies on the collection's own change events.
        /// </summary>
        public ObservableCollection<THUser> UserList
        {
            get
            {
                if (_UserList == null)
                {
                    _UserList = new ObservableCollection<THUser>();
                }
                return _UserList;
            }
            set { _UserList = value; this.RaisePropertyChanged("UserList"); }
        }

        #endregion

        #region 选择的minibar默认值

        /// <summary>
        /// Never returns null. Without a selection it creates a blank THUser and stores it without
        /// raising a notification.
        /// </summary>
        public THUser SelectedBlackUser
        {
            get
            {
                if (_SelectedBlackUser == null)
                {
                    _SelectedBlackUser = new THUser();
                }
                return _SelectedBlackUser;
            }
            set { _SelectedBlackUser = value; this.RaisePropertyChanged("SelectedBlackUser"); }
        }


        #endregion

        #region 客人民族

        /// <summary>
        /// Created empty on first read. SelectedNation searches this list, so it has to be filled
        /// before a guest with a nation value is shown.
        /// </summary>
        public ObservableCollection<NationInfo> NationList
        {
            get
            {
                if (_NationList == null)
                {
                    _NationList = new ObservableCollection<NationInfo>();
                }
                return _NationList;
            }
            set { _NationList = value; this.RaisePropertyChanged("NationList"); }
        }

        public NationInfo SelectedNation
        {
            // With no selection and a null MainGuest.Nation, the default is a new NationInfo n0.
            // Otherwise the getter takes the first entry whose NationId equals MainGuest.Nation.
            // If there is no match, for example when NationList is still empty, First throws
            // InvalidOperationException.
            get
            {
                if (_SelectedNation == null)
                {
                    NationInfo n0 = new NationInfo();
                    // Each field of the new instance becomes "1" or "汉" when it is still null, and
                    // otherwise takes MainGuest.Nation. n0 is used only on the branch where
                    // MainGuest.Nation is null.
                    n0.NationId = n0.NationId == null ? "1" : MainGuest.Nation;
                    n0.Nation = n0.Nation == null ? "汉" : MainGuest.Nation;
                    // Assigned through the setter, so reading the getter for the first time raises
                    // a SelectedNation notification.
                    SelectedNation = MainGuest.Nation == null ? n0 : NationList.Where(p => p.NationId == MainGuest.Nation).First<NationInfo>();
                }
                return _SelectedNation;
            }
            set { _SelectedNation = value; this.RaisePropertyChanged("SelectedNation"); }
        }
        #endregion

        #region 选择的joinbook酒店信息
        /// <summary>
        /// Never returns null. Without a value it creates a blank THUser and stores it without
        /// raising a notification.
        /// </summary>
        public THUser SelectThUser
        {
            get
            {
                if (_SelectThUser == null)
                {
                    _SelectThUser = new THUser();
                }
                return _SelectThUser;
            }
            set { _SelectThUser = value; this.RaisePropertyChanged("SelectThUser"); }
        }
        #endregion

        #region 绑定的JoinBook列表
        /// <summary>
        /// Created empty on first read, in the same way as UserList. Replacing it through the
        /// setter notifies bindings.
        /// </summary>
        public ObservableCollection<THUser> ReUserList
        {
            get
            {
                if (_ReUserList == null)
                {
                    _ReUserList = new ObservableCollection<THUser>();
                }
                return _ReUserList;
            }
            set { _ReUserList = value; this.RaisePropertyChanged("ReUserList"); }
        }

        #endregion
        #region 团队名称
        public string GroupName
        {
            get { return _groupName; }
            // The notification is raised first. Then, if the new name is null, empty or whitespace
            // while NeedJoinOrderInfo is set, NeedJoinOrderInfo is cleared. For example, GroupName
            // = "  " makes NeedJoinOrderInfo null. IsJoinTeam reaches this path when it clears the
            // name.
            set
            {
                _groupName = value;
                RaisePropertyChanged("GroupName");
                if (string.IsNullOrWhiteSpace(_groupName) && NeedJoinOrderInfo != null)
                {
                    NeedJoinOrderInfo = null;
                }
            }
        }

        #endregion

        #region 会员

        /// <summary>
        /// Created empty on first read. SelectTuMale is not kept in sync with this list and can
        /// refer to an item that is no longer in it.
        /// </summary>
        public ObservableCollection<TUMaleModel> MaleObc
        {
            get
            {
                if (_maleObc == null)
                {
                    _maleObc = new ObservableCollection<TUMaleModel>();
                }
                return _maleObc;
            }
            set
            {
                _maleObc = value;
                RaisePropertyChanged("MaleObc");
            }
        }

        /// <summary>
        /// Unlike most models here, this property has no lazy default, so it stays null until it is
        /// assigned.
        /// </summary>
        public TUMaleModel SelectTuMale
        {
            get { return _selectTuMale; }
            set
            {
                _selectTuMale = value;
                RaisePropertyChanged("SelectTuMale");
            }
        }
        #endregion

        #region 选中的客人信息

        /// <summary>
        /// Never returns null. Without a value it creates a new CheckInCustomer and stores it
        /// without raising a notification.
        /// </summary>
        public Model.UserModels.CheckInCustomer SelectedCustomer
        {
            get
            {
                if (_SelectedCustomer == null)
                {
                    _SelectedCustomer = new Model.UserModels.CheckInCustomer();
                }
                return _SelectedCustomer;
            }
            set
            {
                _SelectedCustomer = value;
                this.RaisePropertyChanged("SelectedCustomer");
            }
        }

        #endregion

        #region 客人来源

        /// <summary>
        /// A plain string with no default, so it is null until assigned.
        /// </summary>
        public string GuestSource
        {
            get { return _GuestSource; }
            set { _GuestSource = value; this.RaisePropertyChanged("GuestSource"); }
        }

        #endregion


        #region 入住天数（外部调用）
        /// <summary>
        /// Only DayNum writes this flag in the code shown. It describes the last DayNum assignment.
        /// </summary>
        public bool HasDayNumChanged
        {
            get { return _hasDayNumChanged; }
            set { _hasDayNumChanged = value; this.RaisePropertyChanged("HasDayNumChanged"); }
        }
        // 外部调用 未修改页面双击绑定
        public int DayNum
        {
            get { return _DayNum; }
            set
            {
                // Compared against the old value before the field is overwritten, so the flag
                // describes only the latest assignment. Going from 3 to 5 gives true, and then
                // assigning 5 again gives false.
                HasDayNumChanged = !(_DayNum == value);

                _DayNum = value;
                this.RaisePropertyChanged("DayNum");
            }
        }

        #endregion

        #region 离店时间（外部调用）

        /// <summary>
        /// Nullable, so null means no departure time has been set. Both setters always raise a
        /// notification, even when the value is unchanged.
        /// </summary>
        public DateTime? OutTime
        {
            get { return _OutTime; }
            set { _OutTime = value; this.RaisePropertyChanged("OutTime"); }
        }

        #endregion

        #region DayNum/OutTime/CheckInStandardList/CheckInList 关联属性

        /// <summary>
        /// 0：入住类型，1：预离，2：提前退房，3：延迟退房，4：预订
        /// </summary>
        public int CheckInType
        {
            get { return _CheckInType; }
            // The notification for CheckInType is raised first, then the derived flags, each of
            // which raises its own. Type 2 disables the day count and the date picker, and every
            // other value enables both. Separately, type 4 disables price changes and every other
            // value enables them. For example, 4 gives day and date enabled with price locked,
            // while 2 gives day and date locked with price editable.
            set
            {
                _CheckInType = value;
                this.RaisePropertyChanged("CheckInType");
                if (CheckInType == 2)
                {
                    IsDayEnabled = false;
                    IsDPEnabled = false;

                }
                else if (CheckInType == 1)
                {
                    IsDayEnabled = true;
                    IsDPEnabled = true;
                }
                else
                {
                    IsDayEnabled = true;
                    IsDPEnabled = true;
                }
                if (CheckInType == 4)
                {
                    IsChangePriceEnable = false;
                }
                else
                {
                    IsChangePriceEnable = true;
                }
            }
        }

        /// <summary>
        /// 是否修改房间分配
        /// </summary>
        public bool IsModify
        {
            // A plain flag with an unconditional notification. It has no side effects on other
            // properties.
            get { return _isModify; }
            set { _isModify = value; this.RaisePropertyChanged("IsModify"); }
        }

        /// <summary>
        /// This can be set directly, but the next CheckInType assignment overwrites it.
        /// </summary>
        public bool IsDayEnabled
        {
            get { return _isDayEnabled; }
            set { _isDayEnabled = value; this.RaisePropertyChanged("IsDayEnabled"); }
        }

        /// <summary>
        /// Also overwritten on every CheckInType assignment: false only for type 4.
        /// </summary>
        public bool IsChangePriceEnable
        {
            get { return _isChangePriceEnable; }
            set { _isChangePriceEnable = value; this.RaisePropertyChanged("IsChangePriceEnable"); }
        }

        /// <summary>
        /// Follows IsDayEnabled: false only for CheckInType 2, and overwritten whenever CheckInType
        /// is set.
        /// </summary>
        public bool IsDPEnabled
        {
            get { return _isDPEnabled; }
            set { _isDPEnabled = value; this.RaisePropertyChanged("IsDPEnabled"); }
        }

        /// <summary>
        /// 是否修改左边客人资料信息
        /// </summary>
        public bool IsModifyLeft
        {
            // A plain flag with no side effects. Any logic that depends on it lives in the
            // readers.
            get { return _isModifyLeft; }
            set { _isModifyLeft = value; this.RaisePropertyChanged("IsModifyLeft"); }
        }

        #region 酒店入住标准
        /// <summary>
        /// Created empty on first read. SelectedCheckInStandard is not taken from this list and
        /// defaults to a separate blank instance.
        /// </summary>
        public ObservableCollection<CheckInStandard> CheckInStandardList
        {
            get
            {
                if (_CheckInStandardList == null)
                {
                    _CheckInStandardList = new ObservableCollection<CheckInStandard>();
                }
                return _CheckInStandardList;
            }
            set { _CheckInStandardList = value; this.RaisePropertyChanged("CheckInStandardList"); }
        }
        #region 获取入住标准的包价

        /// <summary>
        /// This static helper follows the same cache pattern as GetCertModelList under the
        /// HStandradList key. On a miss it queries the hotel service with an empty THStandard
        /// filter and caches the result with a lifetime argument of 8 * 60.
        /// </summary>
        private static ObservableCollection<THStandard> GetStandardList()
        {
            ObservableCollection<THStandard> oc = null;
            try
            {
                if (!Model.Common.CacheHelper.IsContains(Model.Common.casheEnum.HStandradList))
                {
                    oc = ServiceConnect.HotelConnect.SearchHStandard(new THStandard() { });
                    Model.Common.CacheHelper.Add(Model.Common.casheEnum.HStandradList, oc, 8 * 60);
                }
                else
                {
                    oc = Model.Common.CacheHelper.Get<ObservableCollection<THStandard>>(Model.Common.casheEnum.HStandradList);
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a failure while querying or caching reaches the caller,
                // and nothing is stored when SearchHStandard throws.
                throw;
            }
            return oc;
        }
        #endregion
        /// <summary>
        /// 当前选中的酒店入住标准
        /// </summary>
        public CheckInStandard SelectedCheckInStandard
        {
            // Never returns null. Without a selection it returns a blank CheckInStandard that is
            // not a member of CheckInStandardList.
            get
            {
                if (_SelectedCheckInStandard == null)
                {
                    _SelectedCheckInStandard = new CheckInStandard();
                }
                return _SelectedCheckInStandard;
            }
            set { _SelectedCheckInStandard = value; this.RaisePropertyChanged("SelectedCheckInStandard"); }
        }
        #endregion

        #region 入住渠道

        public string CheckInChannel
        {
            // A plain string with no default. It is null until assigned.
            get { return _CheckInChannel; }
            set { _CheckInChannel = value; this.RaisePropertyChanged("CheckInChannel"); }
        }

        /// <summary>
        /// 系统应用是否可用阿里传过来的支付宝免押金
        /// 如果控制或酒店都没有开启此设置则是【不使用】狀態
        /// </summary>
        public bool IsUseAliCreditIn
        {
            // Holds the value without evaluating any setting. Whoever assigns it decides whether
            // the feature applies.
            get { return _IsUseAliCreditIn; }
            set { _IsUseAliCreditIn = value; this.RaisePropertyChanged("IsUseAliCreditIn"); }
        }
        #endregion

        #region 杂项选项

        /// <summary>
        /// 是否需要挂账
        /// </summary>
        public bool IsPaytoOther
        {
            // A plain flag with an unconditional notification.
            get { return _IsPaytoOther; }
            set { _IsPaytoOther = value; this.RaisePropertyChanged("IsPaytoOther"); }
        }

        /// <summary>
        /// 本地电话是否收费
        /// </summary>
        public bool IsLocalCallFree
        {
            // A plain flag with an unconditional notification.
            get { return _IsLocalCallFree; }
            set { _IsLocalCallFree = value; this.RaisePropertyChanged("IsLocalCallFree"); }
        }

        /// <summary>
        /// 长话分级列表
        /// </summary>
        public ObservableCollection<CellLevelModel> CallLevelList
        {
            get
            {
                // Built once with codes 0 to 3 in that order. Unlike CustomerType, it sets no
                // default selection, so SelectedCallLevel stays null until assigned.
                if (_CallLevelList == null)
                {
                    _CallLevelList = new ObservableCollection<CellLevelModel>();
                    _CallLevelList.Add(new CellLevelModel { CellCode = 0, CellName = Common.Constants.THJBQN });
                    _CallLevelList.Add(new CellLevelModel { CellCode = 1, CellName = Common.Constants.THJBSN });
                    _CallLevelList.Add(new CellLevelModel { CellCode = 2, CellName = Common.Constants.THJBGN });
                    _CallLevelList.Add(new CellLevelModel { CellCode = 3, CellName = Common.Constants.THJBBD });
                }
                return _CallLevelList;
            }
            set { _CallLevelList = value; this.RaisePropertyChanged("CallLevelList"); }
        }

        /// <summary>
        /// 当前选中的长话分级
        /// </summary>
        public CellLevelModel SelectedCallLevel
        {
            // Not defaulted and not checked against CallLevelList. Null means no level has been
            // picked.
            get { return _SelectedCallLevel; }
            set { _SelectedCallLevel = value; this.RaisePropertyChanged("SelectedCallLevel"); }
        }


        #endregion
        #endregion

        #region 入住房间列表

        public ObservableCollection<CTUCheckIn> CheckInList
        {
            // Created empty on first read. Replacing the collection raises CheckInList, while item
            // changes rely on the collection's own events.
            get
            {
                if (_CheckInList == null)
                {
                    _CheckInList = new ObservableCollection<CTUCheckIn>();
                }
                return _CheckInList;
            }
            set { _CheckInList = value; this.RaisePropertyChanged("CheckInList"); }
        }
        /// <summary>
        /// 当前选中的入住信息
        /// </summary>
        public CTUCheckIn SelectedCheckInItem
        {
            // Returns the field as is, with no lazy default, so it is null until an item is
            // selected.
            get
            {
                return _SelectedCheckInItem;
            }
            set { _SelectedCheckInItem = value; this.RaisePropertyChanged("SelectedCheckInItem"); }
        }

        #endregion

        #region (选房界面)选中的入住信息集合


        public ObservableCollection<CTUCheckIn> SelectCheckInLists
        {
            // Created empty on first read. It is a separate collection from CheckInList, even when
            // both hold the same CTUCheckIn items.
            get
            {
                if (_SelectCheckInLists == null)
                {
                    _SelectCheckInLists = new ObservableCollection<CTUCheckIn>();
                }
                return _SelectCheckInLists;
            }
            set { _SelectCheckInLists = value; this.RaisePropertyChanged("SelectCheckInLists"); }
        }

        #endregion

        #region 已经入住信息来确定换房的名称是否时灰色

        /// <summary>
        /// A plain flag with an unconditional notification.
        /// </summary>
        public bool SelectRoomIsEnable
        {
            get { return _selectRoomIsEnable; }
            set { _selectRoomIsEnable = value; RaisePropertyChanged("SelectRoomIsEnable"); }
        }
        #endregion

        #region 客人同住信息


        public ObservableCollection<TUTogether> TuTogetherItem
        {
            // The null-coalescing assignment creates the collection on the first read and returns
            // the same instance afterwards.
            get { return _tuTogetherItem ?? (_tuTogetherItem = new ObservableCollection<TUTogether>()); }
            set
            {
                _tuTogetherItem = value;
                RaisePropertyChanged("TuTogetherItem");
            }
        }
        #endregion

        #region 预定信息



        /// <summary>
        /// Has no default and can be null. InitBatchCheckIn reads the field and checks it for null
        /// before using its group fields.
        /// </summary>
        public TUReserve ReserveModel
        {
            get { return _ReserveModel; }
            set { _ReserveModel = value; RaisePropertyChanged("ReserveModel"); }
        }
        #endregion

        #region 预定房间的列表


        /// <summary>
        /// Not created lazily, so it stays null until assigned, unlike the other collections here.
        /// </summary>
        public ObservableCollection<TUReserveRoom> ReserveRoomListModel
        {
            get { return _ReserveRoomListModel; }
            set { _ReserveRoomListModel = value; RaisePropertyChanged("ReserveRoomListModel"); }

        }
        #endregion

        #region 入住人员名单


        public ObservableCollection<TUGuest> TuGuestCollection
        {
            // Created on the first read through null-coalescing assignment, and the same instance
            // is returned afterwards.
            get { return _tuGuestCollection ?? (_tuGuestCollection = new ObservableCollection<TUGuest>()); }
            set
            {
                _tuGuestCollection = value;
                RaisePropertyChanged("TuGuestCollection");
            }
        }


        #endregion

        #region 入住界面是否打开成功
        /// <summary>
        /// A plain flag with an unconditional notification.
        /// </summary>
        public bool IsOpenVm
        {
            get { return _isOpenVm; }
            set { _isOpenVm = value; RaisePropertyChanged("IsOpenVm"); }
        }
        #endregion

        #region 客源类型判断

        public ObservableCollection<CustomerType> CustomerType
        {
            // The first read also sets the selection field to the first entry (CustType "4")
            // without raising a SelectCustomerType notification. Until CustomerType has been read
            // once, SelectCustomerType is null. The CustType codes do not follow list positions:
            // index 0 holds "4" and index 1 holds "1".
            get
            {
                if (_customerTypeObc == null)
                {
                    _customerTypeObc = new ObservableCollection<CustomerType>();
                    _customerTypeObc.Add(new CustomerType() { CustType = "4", CustName = Common.Constants.KYSK });
                    _customerTypeObc.Add(new CustomerType() { CustType = "1", CustName = Common.Constants.KYHY });
                    _customerTypeObc.Add(new CustomerType() { CustType = "2", CustName = Common.Constants.KYDW });
                    _customerTypeObc.Add(new CustomerType() { CustType = "3", CustName = Common.Constants.KYZJ });
                    _selecCustomerType = _customerTypeObc[0];
                }

                return _customerTypeObc;
            }
            set { _customerTypeObc = value; RaisePropertyChanged("CustomerType"); }
        }
        /// <summary>
        /// Not validated against the CustomerType list. A value assigned before the list is first
        /// read is overwritten by that first read.
        /// </summary>
        public CustomerType SelectCustomerType
        {
            get { return _selecCustomerType; }
            set { _selecCustomerType = value; RaisePropertyChanged("SelectCustomerType"); }
        }
        #endregion

        #region 房价计划

        public ObservableCollection<string> HousePlanObc
        {
            // Built once with two plan labels from constants. There is no matching selection
            // property in this section.
            get
            {
                if (_housePlanObc == null)
                {
                    _housePlanObc = new ObservableCollection<string>();
                    _housePlanObc.Add(Common.Constants.FJFASK);
                    _housePlanObc.Add(Common.Constants.FJFASGFJ);
                }
                return _housePlanObc;
            }
            set { _housePlanObc = value; RaisePropertyChanged("HousePlanObc"); }
        }
        #endregion

        #region 市场类型

        public ObservableCollection<string> MarketType
        {
            // The first read fills five labels and sets the selection field to the first one
            // without raising a notification. Before that read, SelectMarketType is null.
            get
            {
                if (_marketType == null)
                {
                    _marketType = new ObservableCollection<string>();
                    _marketType.Add(Common.Constants.SK);
                    _marketType.Add(Common.Constants.BRSK);
                    _marketType.Add(Common.Constants.DW);
                    _marketType.Add(Common.Constants.HY);
                    _marketType.Add(Common.Constants.RZSCFL3);
                    _selectMarketType = _marketType[0];
                }
                return _marketType;
            }
            set { _marketType = value; RaisePropertyChanged("MarketType"); }
        }
        /// <summary>
        /// The same rule as SelectCustomerType applies: a value set before MarketType is first read
        /// is replaced by the first entry.
        /// </summary>
        public string SelectMarketType
        {
            get { return _selectMarketType; }
            set { _selectMarketType = value; RaisePropertyChanged("SelectMarketType"); }
        }
        #endregion

        #region 房间列表设置

        public ObservableCollection<CheckInRoomModel> CheckInRoomModelObc
        {
            // Created on the first read through null-coalescing assignment, and the same instance
            // is returned afterwards.
            get { return _checkInRoomModelObc ?? (_checkInRoomModelObc = new ObservableCollection<CheckInRoomModel>()); }
            set { _checkInRoomModelObc = value; this.RaisePropertyChanged("CheckInRoomModelObc"); }
        }

        /// <summary>
        /// 订单详情
        /// </summary>
        public TUOrder TuOrder
        {
            // On first read it creates an order with AccountTo, NeedBreakfast and FreeTalk set to
            // 1. Other fields keep their type defaults. Replacing the order drops these defaults
            // unless the new instance sets them.
            get { return _tuOrder ?? (_tuOrder = new TUOrder { AccountTo = 1, NeedBreakfast = 1, FreeTalk = 1 }); }
            set { _tuOrder = value; this.RaisePropertyChanged("TuOrder"); }
        }

        public bool PriceIsEnable
        {
            // A plain flag with an unconditional notification.
            get { return _priceIsEnable; }
            set { _priceIsEnable = value; RaisePropertyChanged("PriceIsEnable"); }
        }
        #endregion

        #region  自定义床型是否必须勾选 闪结入住时：只能修改入住标准，包价明细，优惠类型 【因业务复杂关系，后续需求变更】

        /// <summary>
        /// 是否是标准价
        /// </summary>
        public bool IsStardand
        {
            // A plain flag with an unconditional notification.
            get { return _isStardand; }
            set { _isStardand = value; RaisePropertyChanged("IsStardand"); }
        }
        #endregion
        #region 外部应用后台入住在界面不显示只在后台保存

        /// <summary>
        /// 后台入住标识
        /// </summary>
        public Visibility CheckInVisibility
        {
            // The backing field is named _isCheckInVisibility but holds a Visibility value, not a
            // bool.
            get { return _isCheckInVisibility; }
            set { _isCheckInVisibility = value; this.RaisePropertyChanged("CheckInVisibility"); }
        }

        /// <summary>
        /// 后台入住标识
        /// </summary>
        public Visibility SelectRoomVisibility
        {
            // Holds a Visibility value and always raises a notification, even when the value is
            // unchanged.
            get { return _SelectRoomVisibility; }
            set { _SelectRoomVisibility = value; this.RaisePropertyChanged("SelectRoomVisibility"); }
        }

        #endregion

        #region 时间()

        /// <summary>
        /// 时间属性
        /// </summary>
        public DateTime TimeStart
        {
            // A non-nullable DateTime, so it reads as default(DateTime) until assigned.
            get { return timestart; }
            set { timestart = value; this.RaisePropertyChanged("TimeStart"); }
        }



        #endregion

        #region 保存时出现Busy事件属性

        public bool IsBusy
        {
            get { return _IsBusy; }
            // Change-guarded: setting the same value again raises no notification, so repeated
            // true assignments do not re-trigger bindings.
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    this.RaisePropertyChanged("IsBusy");
                }
            }
        }

        public string BusyContent
        {
            get { return _BusyContent; }
            // Always raises a notification, even when the text is the same.
            set { _BusyContent = value; this.RaisePropertyChanged("BusyContent"); }

        }

        #endregion

        #region 是否可入住，即是客人预到时当天可入住，如果预到为当天以后日期则不可入住 且入住类型是（预到 和 预订） isCheckin is false；


        public bool IsCheckInEnable
        {
            get
            {
                return this.isCheckInEnable;
            }
            // Change-guarded: only an actual change of the flag notifies bindings.
            set
            {
                if (this.isCheckInEnable != value)
                {
                    this.isCheckInEnable = value;
                    this.RaisePropertyChanged("IsCheckInEnable");
                }
            }
        }

        #endregion

        #region 是否可入住指定房，即是客人预到时当天可入住指定房间

        public bool IsSpecifiedCheckInEnable
        {
            get
            {
                return this.isSpecifiedCheckInEnable;
            }
            // Change-guarded in the same way as IsCheckInEnable.
            set
            {
                if (this.isSpecifiedCheckInEnable != value)
                {
                    this.isSpecifiedCheckInEnable = value;
                    this.RaisePropertyChanged("IsSpecifiedCheckInEnable");
                }
            }
        }
        #endregion

        #region 是否需要早餐


        public bool IsBreakFast
        {
            // A plain flag with an unconditional notification.
            get { return isBreakFast; }
            set
            {
                isBreakFast = value;
                this.RaisePropertyChanged("IsBreakFast");
            }
        }
        #endregion

        #region 保留入住客人信息私密


        public bool KeepGuestInfoSecret
        {
            // A plain flag with an unconditional notification.
            get { return keep_guestInfo_secret; }
            set
            {
                keep_guestInfo_secret = value;
                this.RaisePropertyChanged("KeepGuestInfoSecret");
            }
        }
        #endregion

        #region 入住客人是否显示房价明细保密

        /// <summary>
        /// 入住客人是否显示房价明细
        /// </summary>
        public bool RoompriceSecrecy
        {
            // A plain flag with an unconditional notification.
            get { return roompriceSecrecy; }
            set
            {
                roompriceSecrecy = value;
                this.RaisePropertyChanged("RoompriceSecrecy");
            }
        }

        #endregion

        #region 显示状态2预订


        public Visibility IsShowState2YD
        {
            // Holds a Visibility value with an unconditional notification.
            get { return _isShowState2YD; }
            set { _isShowState2YD = value; this.RaisePropertyChanged("IsShowState2YD"); }
        }


        #endregion

        #region 显示状态2预订后续操作

        //显示状态2预订后续操作
        public string ShowStateTxt { get; set; }


        #endregion

        #region 预约显示
        public Visibility DisplayByBook
        {
            // Change-guarded: assigning the current Visibility again raises no notification.
            get { return _DisplayByBook; }
            set
            {
                if (_DisplayByBook != value)
                {
                    _DisplayByBook = value;
                    RaisePropertyChanged("DisplayByBook");
                }
            }
        }

        #endregion

        #region 离店备注：显示离店备注

        /// <summary>
        /// A plain string with an unconditional notification.
        /// </summary>
        public string BookRemark { get { return _BookRemark; } set { _BookRemark = value; RaisePropertyChanged("BookRemark"); } }

        #endregion  

        private void TestFunc()
        {
        }

        #region 创建入住出现页面消失问题

        /// <summary>
        /// A plain flag with an unconditional notification.
        /// </summary>
        public bool CSVis
        {
            get { return csvis; }
            set { csvis = value; RaisePropertyChanged("CSVis"); }
        }

        #endregion

        #region IsJoinTeam 是否加入团队

        public bool IsJoinTeam
        {
            get { return _isjointeam; }
            // Every assignment, true or false, clears a non-empty GroupName. Through the GroupName
            // setter this also clears NeedJoinOrderInfo. For example, with GroupName "A", setting
            // IsJoinTeam = true leaves GroupName "" and NeedJoinOrderInfo null. Set IsJoinTeam
            // before GroupName, or the name is erased.
            set
            {
                _isjointeam = value;
                RaisePropertyChanged("IsJoinTeam");
                if (!string.IsNullOrEmpty(this.GroupName))
                {
                    GroupName = string.Empty;
                }
            }
        }
        #endregion

        #region IsShowTeam2Batch 是否显示批量操作
        public Visibility IsShowTeam2Batch
        {
            get { return _IsShowTeam2Batch; }
            // Change-guarded: repeated assignments of the same Visibility raise nothing.
            // InitBatchCheckIn is the writer shown here.
            set
            {
                if (_IsShowTeam2Batch != value)
                {
                    _IsShowTeam2Batch = value;
                    RaisePropertyChanged("IsShowTeam2Batch");
                }
            }
        }
        #endregion

        #region IsShowBatchCheckIn 是否显示预留预定指定分房


        public Visibility IsShowBatchCheckIn
        {
            get { return _isShowBatchCheckIn; }
            // Change-guarded in the same way as IsShowTeam2Batch.
            set { if (_isShowBatchCheckIn != value) { _isShowBatchCheckIn = value; RaisePropertyChanged("IsShowBatchCheckIn"); } }
        }

        #endregion

        #region 是否是批量操作

        /// <summary>
        /// 根据当前酒店的VersionType判断是否是批量
        /// </summary>
        /// <returns>true：是批量，false：不是批量</returns>
        public bool IsBatchBookingOrCheckIn()
        {
            // Each call reads the current user, casts it to THUser and passes the VersionType of
            // the first hotel to the hotel service, which returns the answer. The cast throws if
            // the user is not a THUser, and HHotels must have at least one entry.
            return ServiceConnect.HotelConnect.IsBatchBookingOrCheckIn(((THUser)Common.User.GetUser()).HHotels[0].VersionType);
        }

        #endregion

        public string ExistThisTeam(string relaCode)
        {
            // Looks up teams by the current user's hotel code and the given relaCode, then returns
            // the MaleCode of the first match, or an empty string when there is none.
            var teamNo = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { Hotelcode = ((THUser)Common.User.GetUser()).HotelCode, RelaCode = relaCode }).FirstOrDefault();
            if (teamNo != null) return teamNo.MaleCode;
            return string.Empty;
        }
        #region 初始化批量操作是否显示

        /// <summary>
        /// 初始化批量操作是否显示
        /// </summary>
        /// <param name="selectIndex"></param>
        private void InitBatchCheckIn(int selectIndex)
        {
            #region 遗留问题

            // Nothing changes unless the hotel supports batch operations. The later
            // IsBatchBookingOrCheckIn calls in this method query the service again.
            if (!IsBatchBookingOrCheckIn()) return;

            // Reservation-based check-in: index 0 hides both batch panels. Any other index shows
            // the team batch panel and hides batch check-in.
            if (IsDestineCheckIn)
            {
                if (selectIndex == 0)
                {
                    this.IsShowBatchCheckIn = Visibility.Collapsed;
                    this.IsShowTeam2Batch = Visibility.Collapsed;
                }
                else
                {
                    this.IsShowTeam2Batch = IsBatchBookingOrCheckIn() ? Visibility.Visible : Visibility.Collapsed;
                    this.IsShowBatchCheckIn = Visibility.Collapsed;
                    // Joins the team only when the reservation has a group name, a main related
                    // number and a related number, all non-empty. Setting IsJoinTeam also clears
                    // any non-empty GroupName.
                    if (this._ReserveModel != null && !string.IsNullOrEmpty(this._ReserveModel.Groupname) && !string.IsNullOrEmpty(this._ReserveModel.MainRelatedNo) && !string.IsNullOrEmpty(this._ReserveModel.RelatedNo))
                    {
                        this.IsJoinTeam = true;
                    }
                }
            }
            else
            {
                // Walk-in check-in: index 0 shows batch check-in and hides the team batch panel,
                // and any other index does the reverse. For example, when batch is supported,
                // selectIndex 2 gives IsShowTeam2Batch Visible and IsShowBatchCheckIn Collapsed.
                if (selectIndex == 0)
                {
                    this.IsShowBatchCheckIn = IsBatchBookingOrCheckIn() ? Visibility.Visible : Visibility.Collapsed;
                    this.IsShowTeam2Batch = Visibility.Collapsed;
                }
                else
                {
                    this.IsShowTeam2Batch = IsBatchBookingOrCheckIn() ? Visibility.Visible : Visibility.Collapsed;
                    this.IsShowBatchCheckIn = Visibility.Collapsed;
                }
            }
            #endregion
        }

        #endregion

        #region 选择入住房间
        /// <summary>
        /// 入住房间描述显示
        /// </summary>

        public string LivingContent
        {
            get { return _LivingContent; }
            set
            {
                // Change-guarded: the same text assigned again raises no notification.
                if (_LivingContent != value)
                {
                    _LivingContent = value;
                    RaisePropertyChanged("LivingContent");
                }
            }
        }

        public DelegateCommand<object> SelectLivingRoomsCommand
        {
            // Each read creates a new DelegateCommand around ExecSelectLivingRoomsCommand with no
            // can-execute delegate, so two reads return different command instances.
            get { return new DelegateCommand<object>(this.ExecSelectLivingRoomsCommand); }
        }

        #endregion
    }
}
