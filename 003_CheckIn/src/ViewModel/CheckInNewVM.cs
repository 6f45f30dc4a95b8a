/*
 * Backs the hotel check-in screen. Each constructor starts a BackgroundWorker whose work hands one
 * initializer (CommonInit, InitWithRoom or InitWithDestine) back to the UI thread through the
 * dispatcher, and each completion handler detaches itself and rethrows any error. ResetBind merges
 * a guest into MainGuest, whether read from a certificate, picked from the system or read from a
 * member card, applies member pricing through AllReset, then loads order history and puts
 * MainGuest on the first check-in row. Stay length is kept in step with the departure time both
 * ways: ResetDayNum derives DayNum from OutTime, while ResetOutTimeByDayNum and ResetOuttime
 * derive OutTime from DayNum. All three start from the selected check-in standard's OutTime and,
 * for some check-in types, compare against lcCheckInTime. GetGuestInofobyPolice fills guest and
 * companion data for a room from the configured security interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ViewModelBase;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using Common;
using MELREVIO.Server.Models.Hotel;
using Model.Common;
using Model.UserModels;
using System.Windows;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Media.Imaging;
using Common.CommBusiness;
using Microsoft.Practices.Prism.Commands;
using Telerik.Windows.Controls;
using Customization.FSDL.Imp;
using System.Security;
using System.Timers;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using Common.Event;
using System.Data;
using log4net;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.Hotel;
using Telerik.Windows.Controls.GridView;
using MELREVIO.Server.NewModel.Member;
using Microsoft.Practices.Prism;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Data;
using GuestInformation;
using Customization.RoomPriceCode;
namespace CheckIn.ViewModel
{
    public partial class CheckInNewVM : BaseViewModel
    {
        /// <summary>
        /// One logger shared by every instance, named after this type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(CheckInNewVM));
        public int isshowSearchTextBoxchange = 1;
        private CommEventMain commEventMain = new CommEventMain();
        /// <summary>
        /// Read from local configuration when each instance is created, so a later change to the
        /// setting does not reach a view model that is already open.
        /// </summary>
        private string _dllName = LocalConfigProperties.GetLocalSettingIdReaderType();            //读证卡设备
        private string _memberdll = LocalConfigProperties.GetLocalSettingMemberReaderType();      //读会员卡设备
        public int acrossFlag = 1;          //1：表示不是跨店入住
        /// <summary>
        /// Appended to today's date text and passed to DateTime.Parse in ResetDayNum,
        /// ResetOutTimeByDayNum and ResetOuttime, so by then it must hold a time of day that
        /// DateTime.Parse accepts.
        /// </summary>
        private string lcCheckInTime = string.Empty;
        /// <summary>
        /// 启动线程
        /// </summary>
        private System.Threading.Thread configThread;
        private System.Timers.Timer _idReaderTimer;//读身份证
        private System.Timers.Timer _memberReaderTimer;//读会员卡
        private string activityCode;

        /// <summary>
        /// 是否自动识读
        /// </summary>
        private bool _isAuto = true;

        private int reserverday;

        private bool isThirdReserver;

        public string SalesmanId;

        private string _Salesman;

        public int CreditInNetSignFlag;

        public bool IsDestineCheckIn;

        private bool _canFree;

        private int _SelectedCheckInIndex;

        private Visibility _AliCreditInVisibility;

        private TUGuest _MainGuest;

        private System.Windows.Media.Imaging.BitmapImage idImage;

        #region 页面属性
        private Visibility _IsAutoReader = Visibility.Collapsed;

        /// <summary>
        /// Holds the time the instance was created, not the time it is read.
        /// </summary>
        private DateTime? tempdate = DateTime.Now;

        #region 是否能使用通讯定房
        private Visibility _isCheckInVisibility = Visibility.Collapsed;
        #endregion


        /// <summary>
        /// 钥匙控制器开关类型 1：锁自动开锁开启，2：主锁开锁开启，3:三排插卡房间开启
        /// </summary>
        private string lockIsActived = LocalConfigProperties.GetLocalSettingLockerIsActived();
        /// <summary>
        /// 会员钥匙控制器开关类型 1：锁自动开锁开启，2：主锁开锁开启，3:三排插卡房间开启
        /// </summary>
        private string lockmember = LocalConfigProperties.GetLocalSettingIsReaderMember();

        /// <summary>
        /// 能否继续添加新的入住，根据当前有没有添加过入住实体为标准
        /// </summary>
        private bool _isEnable = true;

        /// <summary>
        /// 表示消消载费为最低档不能再次换档
        /// </summary>
        private Visibility _ConsumptionMoreVis = Visibility.Collapsed;

        /// <summary>
        /// 性别
        /// </summary>
        private SexModel _SelectedSex = new SexModel();

        /// <summary>
        /// 默认入住天数
        /// </summary>
        private int _DayNum = 1;

        /// <summary>
        /// 可不可添加房开关
        /// </summary>
        private bool _isModify = true;

        private bool _isDayEnabled = true;

        private bool _isChangePriceEnable = true;

        private bool _isDPEnabled = true;

        private bool _isModifyLeft = true;

        private System.Windows.Visibility _SelectRoomVisibility;

        //继续消费修改枕率
        private bool _IsPaytoOther = true;

        //本地免费电话
        private bool _IsLocalCallFree = true;

        /// <summary>
        /// The reservation and its room lines start as empty objects rather than null.
        /// </summary>
        private TUReserve _ReserveModel = new TUReserve();
        private ObservableCollection<TUReserveRoom> _ReserveRoomListModel = new ObservableCollection<TUReserveRoom>();

        /// <summary>
        /// One day after the moment of construction.
        /// </summary>
        private DateTime timestart = DateTime.Now.AddDays(1);

        //空闲房客选择
        private bool _selectRoomIsEnable = true;

        private bool isCheckInEnable = true;

        private bool isSpecifiedCheckInEnable = true;

        private Visibility _isShowState2YD = Visibility.Collapsed;

        private Visibility _DisplayByBook = Visibility.Collapsed;

        private Visibility _IsShowTeam2Batch = Visibility.Collapsed;

        private Visibility _isShowBatchCheckIn = Visibility.Collapsed;

        private string _LivingContent = "";

        #endregion

        #region 界面操作接口

        private ObservableCollection<TUGuest> _tuGuestCollection;
        /// <summary>
        /// ResetBind sets IsOpenVm back to false at its end.
        /// </summary>
        private bool _isOpenVm = false;

        private ObservableCollection<CustomerType> _customerTypeObc;

        private CustomerType _selecCustomerType;
        private ObservableCollection<string> _housePlanObc;

        /// <summary>
        /// 市场类型
        /// </summary>
        private ObservableCollection<string> _marketType;
        private string _selectMarketType;

        private ObservableCollection<CheckInRoomModel> _checkInRoomModelObc;

        /// <summary>
        /// 预订单
        /// </summary>
        private TUOrder _tuOrder;

        private bool _priceIsEnable;

        private bool _isStardand;

        #region 界面属性

        /// <summary>
        /// 入住类型 1：散客入住，2：团队入住
        /// </summary>
        private int _CheckInType;

        /// <summary>
        /// 入住标准
        /// </summary>
        private ObservableCollection<CheckInStandard> _CheckInStandardList;

        // 入住标准
        private CheckInStandard _SelectedCheckInStandard;

        /// <summary>
        /// 入住渠道
        /// </summary>
        private string _CheckInChannel;

        private bool _IsUseAliCreditIn = false;

        private ObservableCollection<CellLevelModel> _CallLevelList;

        private CellLevelModel _SelectedCallLevel;

        #endregion

        #region 界面功能

        // 入住
        private ObservableCollection<CTUCheckIn> _CheckInList;

        private CTUCheckIn _SelectedCheckInItem;

        // 入住单
        private ObservableCollection<CTUCheckIn> _SelectCheckInLists;

        #endregion

        /// <summary>
        /// 同住客人
        /// </summary>
        private ObservableCollection<TUTogether> _tuTogetherItem;

        #endregion

        #region 界面功能

        /// <summary>
        /// 性别
        /// </summary>
        private List<SexModel> _SexList;

        /// <summary>
        /// 证件类型
        /// </summary>
        private ObservableCollection<CertModel> _CertTypeList;

        private CertModel _SelectedCertType;

        private string _ConsumptionRecordStr;


        /// <summary>
        /// 黑名单
        /// </summary>
        private ObservableCollection<THUser> _UserList;

        private THUser _SelectedBlackUser;

        /// <summary>
        /// 民族
        /// </summary>
        private ObservableCollection<NationInfo> _NationList;

        private NationInfo _SelectedNation;

        /// <summary>
        /// 预订人
        /// </summary>
        private THUser _SelectThUser;

        /// <summary>
        /// 预订人
        /// </summary>
        private ObservableCollection<THUser> _ReUserList;

        //委托人
        private string _groupName;

        private ObservableCollection<TUMaleModel> _maleObc;
        private TUMaleModel _selectTuMale;

        /// <summary>
        ///入住项目
        /// </summary>
        private CheckInCustomer _SelectedCustomer;

        /// <summary>
        /// 客人来源
        /// </summary>
        private string _GuestSource;

        private bool _hasDayNumChanged = false;

        private DateTime? _OutTime;

        //--客人信息编辑相关属性
        private System.Windows.Media.Imaging.BitmapImage bitimage;

        private bool isBreakFast;

        private bool keep_guestInfo_secret = false;
        private bool roompriceSecrecy = false;

        /// <summary>
        /// 备注
        /// </summary>
        private string _BookRemark;

        /// <summary>
        /// 云端房态时间
        /// </summary>
        bool csvis = new StorageTimeFuntion().CheckGlobalSetting();

        private bool _IsBusy;

        private string _BusyContent;

        private bool _isjointeam;

        private RoomPriceCodeModel _roomPriceCode;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public CheckInNewVM(int checkType)
        {
            // checkType 1 opens the room-management tab (index 0) and 2 the reservation tab (index
            // 1); any other value leaves SelectedCheckInIndex at its default.
            if (checkType == 1)//预分房入住
            {
                SelectedCheckInIndex = 0;//客房管理入住
            }
            else if (checkType == 2)//预订分入住
            {
                SelectedCheckInIndex = 1;//预订管理入住
            }
            // CommonInit does not run inside the constructor; the caller gets the object back
            // first, and initialization happens once the UI dispatcher runs the queued call.
            BackgroundWorker bgWorker3 = new BackgroundWorker();
            bgWorker3.DoWork += OnBackgroundWorker3DoWork;
            bgWorker3.RunWorkerCompleted += OnBackgroundWorker3RunWorkerCompleted;
            bgWorker3.RunWorkerAsync();
        }

        /// <summary>
        /// Unhooks both handlers so the worker holds no reference back to this view model, then
        /// surfaces any failure from DoWork.
        /// </summary>
        private void OnBackgroundWorker3RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).DoWork -= OnBackgroundWorker3DoWork;
            ((BackgroundWorker)sender).RunWorkerCompleted -= OnBackgroundWorker3RunWorkerCompleted;
            if (e.Error != null)
            {
                // Dispatcher.Invoke passes an exception thrown by the delegate back to the worker
                // thread, so a failure inside CommonInit arrives here and is rethrown on the
                // thread that raised RunWorkerCompleted.
                throw e.Error;
            }
        }

        /// <summary>
        /// The worker only waits while Dispatcher.Invoke runs CommonInit on the UI thread, so
        /// CommonInit never runs on the worker thread.
        /// </summary>
        private void OnBackgroundWorker3DoWork(object sender, DoWorkEventArgs e)
        {
            // 需要在 UI 线程上运行的操作
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // 初始化
                CommonInit();
            }));
        }

        /// <summary>
        /// 构造函数外部房
        /// </summary>
        public CheckInNewVM(CheckInRoomModel chenkInRoom)
        {
            // The room travels as the worker argument; OnBackgroundWorkerDoWork casts it back with
            // as, so a null room reaches InitWithRoom as null.
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += OnBackgroundWorkerDoWork;
            bgWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            bgWorker.RunWorkerAsync(chenkInRoom);
        }
        /// <summary>
        /// 构造函数外部房
        /// </summary>
        public CheckInNewVM(CheckInRoomModel chenkInRoom, int type)
        {
            // Same start-up as the single-argument room constructor; the int argument is not read
            // here.
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += OnBackgroundWorkerDoWork;
            bgWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
            bgWorker.RunWorkerAsync(chenkInRoom);
            // These run right after the worker starts. If the constructor runs on the UI thread,
            // they finish before InitWithRoom, which has to wait for that thread. CheckInType 2
            // also makes ResetOuttime force DayNum to 1 and take the standard's OutTime as is.
            IsEnable = false;
            CanFree = false;
            CheckInType = 2;
            IsModify = false;
        }
        /// <summary>
        /// Unhooks both handlers and rethrows any exception raised by InitWithRoom inside DoWork.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).DoWork -= OnBackgroundWorkerDoWork;
            ((BackgroundWorker)sender).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            if (e.Error != null)
            {
                throw e.Error;
            }
        }

        /// <summary>
        /// 外部房构造方法
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // An argument of any other type becomes null through the as-cast.
            var chenkInRoom = e.Argument as CheckInRoomModel;
            // 需要在 UI 线程上运行的操作
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                InitWithRoom(chenkInRoom);
            }));
        }

        /// <summary>
        /// constructor internal room
        /// </summary>
        public CheckInNewVM(DestineManagementBusModel model)
        {
            // Passes the reservation model as the worker argument; OnBackgroundWorker2DoWork casts
            // it back with as.
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += OnBackgroundWorker2DoWork;
            bgWorker.RunWorkerCompleted += OnBackgroundWorker2RunWorkerCompleted;
            bgWorker.RunWorkerAsync(model);        
        }

        /// <summary>
        /// Unhooks both handlers and rethrows any exception raised by InitWithDestine.
        /// </summary>
        private void OnBackgroundWorker2RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).DoWork -= OnBackgroundWorker2DoWork;
            ((BackgroundWorker)sender).RunWorkerCompleted -= OnBackgroundWorker2RunWorkerCompleted;
            if (e.Error != null)
            {
                throw e.Error;
            }
        }

        /// <summary>
        /// Set to true only in OnBackgroundWorker2DoWork, which marks a view model built from a
        /// reservation.
        /// </summary>
        private bool isDestine;

        private void OnBackgroundWorker2DoWork(object sender, DoWorkEventArgs e)
        {
            //预订房
            DestineManagementBusModel model = e.Argument as DestineManagementBusModel;
            // 需要在 UI 线程上运行的操作
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                //预分房标记
                isDestine = true;

                // isDestine is set on the UI thread just before this call, so it is already true
                // while InitWithDestine runs.
                InitWithDestine(model);
            }));
        }

        #region IReaderData 成员

        /// <summary>
        /// type -1 matches a certificate read against stored guests, 0 takes a guest picked from
        /// the system, and 1 applies a member card. The default of 5 matches no case, so only the
        /// shared tail at the end runs for it.
        /// </summary>
        public void ResetBind(TUGuest tugest, int type = 5)
        {
            // A FirstValue of "1" on this constant means a valid member found in cases -1 and 0
            // must swipe a member card instead; case 1 does not check it. With no constant row,
            // hySwitch stays blank and counts as off.
            var hotelSysConstantList = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "HY_HYKRZKZ" });
            string hySwitch = "";
            if (hotelSysConstantList.Count > 0)
            {
                hySwitch = hotelSysConstantList.First().FirstValue;
            }
            MemberClient memberClient = null;
            switch (type)
            {
                case -1:    //证件。需要需要查找系统库是否存在。
                    // Both name and certificate number are needed; if either is null, this case
                    // changes nothing and only the tail runs.
                    if (tugest.Name != null && tugest.CertNo != null)
                    {
                        // The first stored guest matching both name and certificate number is
                        // used.
                        TUGuest entity = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUGuest(new TUGuest()
                                {
                                    Name = tugest.Name,
                                    CertNo = tugest.CertNo
                                }).FirstOrDefault();
                        if (entity != null)
                        {
                            // The stored record becomes MainGuest, so later writes to entity and
                            // to MainGuest land on the same object. Address, name and certificate
                            // number from the read overwrite the stored values.
                            entity.Address = tugest.Address;
                            entity.Name = tugest.Name;
                            entity.CertNo = tugest.CertNo;
                            tugest.ArchivesNo = entity.ArchivesNo;
                            MainGuest = entity;
                            // The mobile number flows both ways: a stored number is copied into
                            // the incoming guest; otherwise the number that came with the read is
                            // kept on MainGuest.
                            if (!string.IsNullOrWhiteSpace(entity.Mobile))
                            {
                                tugest.Mobile = entity.Mobile;
                            }
                            else
                            {
                                MainGuest.Mobile = tugest.Mobile;
                            }
                            // Photo and picture always come from the read, replacing stored ones.
                            MainGuest.Photo = tugest.Photo;
                            MainGuest.Picture = tugest.Picture;
                            if (string.IsNullOrWhiteSpace(entity.Address))
                            {
                                MainGuest.Address = tugest.Address;
                            }
                            if (entity.Birthday == null)
                            {
                                MainGuest.Birthday = tugest.Birthday;
                            }
                            // The stored sex is used only when the read guest has none, and a
                            // stored null or 0 becomes 1 first. Example: read Sex null, stored 0,
                            // so MainGuest.Sex becomes 1.
                            if (tugest.Sex == null)
                            {
                                if (entity.Sex == null || entity.Sex == 0)
                                {
                                    entity.Sex = 1;
                                }
                                MainGuest.Sex = entity.Sex;
                            }
                            // Only members in the valid state count here.
                            memberClient = MELREVIO.Client.Services.ServiceConnect.UserConnect.QueryUMember(new TUMember
                            {
                                ArchivesNo = entity.ArchivesNo,
                                MemberState = (short)MemberState.有效
                            }).FirstOrDefault();
                            if (memberClient != null)
                            {
                                // With the swipe switch on, the guest is cleared and the method
                                // returns before the history lookup and row update at its end.
                                if (hySwitch == "1")
                                {
                                    MessageBox.Show("会员入住需要刷卡才能入住，如不需要刷卡请联系管理员！", "温馨提示",
                                      MessageBoxButton.OK, MessageBoxImage.Hand);
                                    ExecCleanMainGuestCommand();
                                    return;
                                }
                                else
                                {
                                    // Member details fill the customer only when no customer name
                                    // is set yet, so a customer chosen earlier is kept. The name
                                    // reads member name/type name/card number, for example
                                    // A/Gold/123.
                                    if (string.IsNullOrWhiteSpace(SelectedCustomer.CustormerName))   //客人类型为空
                                    {
                                        TUMemberType mt = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType()).FirstOrDefault(x => x.TypeCode == memberClient.MemberType);
                                        SelectedCustomer.CustormerName = memberClient.Name + "/" + mt.TypeName + "/" +
                                                                         memberClient.CardNo;
                                        SelectedCustomer.MemberType = memberClient.MemberType;
                                        SelectedCustomer.CustomerType = "1";
                                        SelectedCustomer.CustomerCode = memberClient.AccNo;
                                        SelectedCustomer.TypeCode = memberClient.MemberType;
                                    }
                                }
                                // Runs for every valid member while the switch is off, even if the
                                // customer was already set, so room prices and the standard are
                                // recomputed.
                                AllReset();
                            }
                        }
                        else
                        {
                            // No stored match: the read guest becomes MainGuest with ArchivesNo
                            // cleared, so the tail clears ConsumptionRecordStr instead of loading
                            // history.
                            MainGuest = tugest;
                            MainGuest.ArchivesNo = null;
                        }
                    }
                    break;
                case 0:     //读卡
                    // A guest picked from the system already has an Id, which is parsed as long to
                    // load the stored image.
                    MainGuest = tugest;
                    GetMainGuestImageBySystem(long.Parse(tugest.Id.ToString()));
                    memberClient = MELREVIO.Client.Services.ServiceConnect.UserConnect.QueryUMember(new TUMember
                    {
                        ArchivesNo = tugest.ArchivesNo,
                        MemberState = (short)MemberState.有效
                    }).FirstOrDefault();
                    if (memberClient != null)
                    {
                        if (hySwitch == "1")
                        {
                            MessageBox.Show("会员入住需要刷卡才能入住，如不需要刷卡请联系管理员！", "温馨提示",
                              MessageBoxButton.OK, MessageBoxImage.Hand);
                            ExecCleanMainGuestCommand();
                            return;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(SelectedCustomer.CustormerName))
                            {
                                TUMemberType mt = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType()).FirstOrDefault(x => x.TypeCode == memberClient.MemberType);
                                SelectedCustomer.CustormerName = memberClient.Name + "/" + mt.TypeName + "/" + memberClient.CardNo;
                                SelectedCustomer.MemberType = memberClient.MemberType;
                                SelectedCustomer.CustomerType = "1";
                                SelectedCustomer.CustomerCode = memberClient.AccNo;
                                SelectedCustomer.TypeCode = memberClient.MemberType;
                                // The salesman is set from the member's salesman id when a staff
                                // user with that id exists and cleared when none is found. It
                                // stays unchanged when the member has no salesman.
                                if (!string.IsNullOrEmpty(memberClient.Salesman))
                                {
                                    ObservableCollection<THUser> queryHUser = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = memberClient.Salesman });
                                    if (queryHUser.Count > 0)
                                    {
                                        this.Salesman = queryHUser[0].Name;
                                        this.SalesmanId = memberClient.Salesman;
                                    }
                                    else
                                    {
                                        this.Salesman = null;
                                    }
                                }

                            }
                            else
                            {
                                // When a customer name is already set, the salesman is cleared
                                // instead of looked up.
                                this.Salesman = null;
                            }
                            AllReset();
                        }
                    }
                    break;
                case 1://会员卡
                    // The card's guest replaces MainGuest only when MainGuest has neither a name
                    // nor a certificate number, so a guest already entered keeps their identity
                    // and only gains member pricing.
                    if (string.IsNullOrEmpty(MainGuest.Name) && string.IsNullOrEmpty(MainGuest.CertNo))
                    {
                        MainGuest = tugest;
                    }
                    if (MainGuest.Id != null)
                    {
                        GetMainGuestImageBySystem(long.Parse(MainGuest.Id.ToString()));
                    }
                    // Unlike cases -1 and 0, there is no member-state filter here; the first
                    // member with this archive number is used, and the customer fields are
                    // overwritten whether or not a customer was set.
                    memberClient = MELREVIO.Client.Services.ServiceConnect.UserConnect.QueryUMember(new TUMember
                    {
                        ArchivesNo = tugest.ArchivesNo
                    }).FirstOrDefault();
                    TUMemberType mt1 = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType()).FirstOrDefault(x => x.TypeCode == memberClient.MemberType);
                    SelectedCustomer.CustormerName = memberClient.Name + "/" + mt1.TypeName + "/" + memberClient.CardNo;
                    SelectedCustomer.MemberType = memberClient.MemberType;
                    SelectedCustomer.CustomerType = "1";
                    SelectedCustomer.TypeCode = memberClient.MemberType;
                    AllReset();
                    break;
            }
            // Shared tail for every path that did not return early: history comes from the archive
            // number, otherwise the consumption record is emptied.
            if (!string.IsNullOrWhiteSpace(MainGuest.ArchivesNo))
            {
                this.GetGuestHistoryOrder(MainGuest.ArchivesNo);
            }
            else
            {
                this.ConsumptionRecordStr = "";
            }
            IsOpenVm = false;
            // Only the first check-in row receives MainGuest; other rows keep their guests.
            if (this.CheckInList.Count > 0)
            {
                this.CheckInList[0].TuGest = MainGuest;
            }
        }
        #endregion

        /// <summary>
        /// 所有记录重置
        /// </summary>
        private void AllReset()
        {
            // Row prices are recomputed first, each with ResetRoomPrice(item, false), and then the
            // price code, check-in standard, departure time and guest source are reset in that
            // order.
            foreach (var item in CheckInList)
            {
                ResetRoomPrice(item, false);
            }
            InitRoomPirceCode();
            ResetCheckinStand();
            ResetOuttime();
            ResetGuestSouce();
        }
        /// <summary>
        /// 重设置离店时间
        /// </summary>
        private void ResetDayNum()
        {
            // Without an OutTime on the selected standard, DayNum and prices are left as they are.
            // OutTime itself must have a value here, since its Value is read.
            if (SelectedCheckInStandard.OutTime != null)
            {
                var time = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetDateTime();
                // The early branch applies only to check-in type 1 with OutRoomModel "1" when
                // server time is still before today's lcCheckInTime; such a stay counts one extra
                // day.
                if (CheckInType == 1 && "1".Equals(SelectedCheckInStandard.OutRoomModel) && time < DateTime.Parse(time.ToShortDateString() + " " + this.lcCheckInTime))
                {
                    // Example: standard OutTime on the 10th, OutTime on the 12th, so 2 + 1 = 3,
                    // and this branch sets DayNum to 4.
                    int tempNum = (OutTime.Value.Date - SelectedCheckInStandard.OutTime.Value.Date).Days + 1;
                    if (tempNum == 0)
                    {
                        DayNum = 1;
                    }
                    else
                    {
                        DayNum = tempNum + 1;
                    }
                }
                else
                {
                    // Example: standard on the 10th and OutTime on the 12th gives 3 days. OutTime
                    // on the 9th gives -1 + 1 = 0, which becomes 1, so DayNum never drops to 0
                    // from a departure one day early.
                    int tempNum = (OutTime.Value.Date - SelectedCheckInStandard.OutTime.Value.Date).Days + 1;
                    if (tempNum == 0)
                    {
                        DayNum = 1;
                    }
                    else
                    {
                        DayNum = tempNum;
                    }
                }
                //计算价格
                foreach (var item in CheckInList)
                {
                    ResetRoomPrice(item, false);
                }
            }
        }

        /// <summary>
        /// 根据入住要求，通过入住天数，重设置离店时间
        /// </summary>
        private void ResetOutTimeByDayNum()
        {
            // Inverse of ResetDayNum: feeding the result back through ResetDayNum under the same
            // conditions returns the same DayNum. Without a standard OutTime, nothing changes.
            if (SelectedCheckInStandard.OutTime != null)
            {
                DateTime dtNow = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetDateTime();
                if (CheckInType == 1 && "1".Equals(SelectedCheckInStandard.OutRoomModel) && dtNow < DateTime.Parse(dtNow.ToShortDateString() + " " + this.lcCheckInTime))
                {
                    // Example: DayNum 3 and standard OutTime at 12:00 on the 10th give 12:00 on
                    // the 11th here, and 12:00 on the 12th in the other branch.
                    OutTime = SelectedCheckInStandard.OutTime.Value.AddDays(-1).AddDays(DayNum - 1);
                }
                else
                {
                    OutTime = SelectedCheckInStandard.OutTime.Value.AddDays(DayNum - 1);
                }
                //计算价格
                foreach (var item in CheckInList)
                {
                    // Every row is repriced after OutTime moves.
                    ResetRoomPrice(item, false);
                }
            }
        }
        /// <summary>
        /// 重设置离店时间
        /// </summary>
        private void ResetOuttime()
        {
            // 离店时间 : 选中入住标准对应的离店时间 + 入住天数(天)
            if (SelectedCheckInStandard.OutTime != null)
            {
                // The early-check-in test uses server time, unlike the fallback below. Unlike
                // ResetOutTimeByDayNum, type 4 also takes this branch.
                DateTime dtNow = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetDateTime();
                if ((CheckInType == 1 || CheckInType == 4) && "1".Equals(SelectedCheckInStandard.OutRoomModel) && dtNow < DateTime.Parse(dtNow.ToShortDateString() + " " + this.lcCheckInTime))
                {
                    OutTime = SelectedCheckInStandard.OutTime.Value.AddDays(-1).AddDays(DayNum - 1);
                    // If the early result is already past local DateTime.Now, the extra day is
                    // dropped. Example: DayNum 1 and standard 12:00 on the 10th give 12:00 on the
                    // 9th; if that has passed, OutTime becomes 12:00 on the 10th.
                    if (OutTime < DateTime.Now)
                    {
                        OutTime = SelectedCheckInStandard.OutTime.Value.AddDays(DayNum - 1);
                    }
                }
                else if (CheckInType == 2)
                {
                    // Check-in type 2 always resets the stay to one day, ending at the standard's
                    // OutTime.
                    DayNum = 1;
                    OutTime = SelectedCheckInStandard.OutTime;
                }
                else
                {
                    OutTime = SelectedCheckInStandard.OutTime.Value.AddDays(DayNum - 1);
                }
            }
            else
            {
                // With no standard OutTime, departure is local now plus DayNum days, keeping the
                // current time of day.
                OutTime = DateTime.Now.AddDays(DayNum);
            }
        }

        /// <summary>
        /// 主客人资料为空时，绑定主客人资料
        /// </summary>
        private void ResetGuest0ByMainGuest()
        {
            // Does nothing when there are no rows. With a selection, the first selected row always
            // gets MainGuest. Otherwise the first row is replaced only when its Name differs from
            // MainGuest's Name or its CarNo differs from MainGuest's CertNo.
            if (this.CheckInList.Any())
            {
                if (SelectCheckInLists.Count > 0)
                {
                    this.SelectCheckInLists[0].TuGest = this.MainGuest;
                }
                else if (this.CheckInList[0].TuGest.Name != this.MainGuest.Name || this.CheckInList[0].TuGest.CarNo != this.MainGuest.CertNo)
                {
                    this.CheckInList[0].TuGest = this.MainGuest;
                }
            }

        }
        /// <summary>
        /// roomno is sent to the security interface, and i picks the CheckInList row whose guest
        /// and companions are overwritten.
        /// </summary>
        private void GetGuestInofobyPolice(string roomno, int i)
        {
            try
            {
                Security s = ReadPoliceAccess.getSecurity();
                // If the interface is switched off in the security settings, nothing is read.
                if (!s.IsCheck)
                {
                    return;
                }
                // The first two named interface types return one comma-separated line for the
                // room; an empty result changes nothing.
                if (s.SelectSecurityType == "达因公安接口" || s.SelectSecurityType == "达因公安接口(具体时间)")
                {
                    string se = ReadPoliceFileShare.GetGuestByRoomId(roomno);
                    if (se != "")
                    {
                        // Fields are taken by position: 0 to Name, 1 parsed as Int16 to Sex, 3 to
                        // CertNo, 4 parsed to Birthday, 5 to Address, 6 to Regions. Position 2 is
                        // not read, and CertType is always set to "0".
                        string[] info = se.Split(',');

                        // MainGuest is filled only when it has no name yet, while row i's guest is
                        // always overwritten.
                        if (MainGuest.Name == null)
                        {
                            MainGuest.Name = info[0].ToString();
                            MainGuest.Sex = Int16.Parse(info[1].ToString());
                            MainGuest.CertType = "0";
                            MainGuest.CertNo = info[3].ToString();
                            MainGuest.Birthday = DateTime.Parse(info[4].ToString());
                            MainGuest.Address = info[5].ToString();
                            MainGuest.Regions = info[6].ToString();
                        }
                        CheckInList[i].TuGest.Name = info[0].ToString();
                        CheckInList[i].TuGest.Sex = Int16.Parse(info[1].ToString());
                        CheckInList[i].TuGest.CertType = "0";
                        CheckInList[i].TuGest.CertNo = info[3].ToString();
                        CheckInList[i].TuGest.Birthday = DateTime.Parse(info[4].ToString());
                        CheckInList[i].TuGest.Address = info[5].ToString();
                        CheckInList[i].TuGest.Regions = info[6].ToString();
                    }
                }
                else if (s.SelectSecurityType == "浙江金铖接口")  //获取同住客人信息
                {
                    // Each table row is one person: row 0 feeds the main guest and row i's guest,
                    // and later rows become companions. The same column names are read for every
                    // row.
                    DataTable guest = ReadPoliceAccess.GetGuestInfo(roomno, s).Tables[0];
                    if (guest.Rows.Count > 0)
                    {
                        for (int j = 0; j < guest.Rows.Count; j++)
                        {
                            if (j == 0)
                            {
                                if (MainGuest.Name == null)
                                {
                                    MainGuest.Name = guest.Rows[0]["xm"].ToString();
                                    MainGuest.Sex = Convert.ToInt16(guest.Rows[0]["xb"].ToString());
                                    MainGuest.CertType = "0";
                                    MainGuest.CertNo = guest.Rows[0]["sfzh"].ToString();
                                    MainGuest.Birthday = Convert.ToDateTime(guest.Rows[0]["csrq"].ToString());
                                    MainGuest.Address = guest.Rows[0]["zz"].ToString();
                                }
                            }
                            else
                            {

                                // Companion row j replaces slot j of Tutogethers, so slot 0 is
                                // never written and the collection must already have at least as
                                // many slots as the table has rows.
                                CheckInList[i].Tutogethers[j] = new TUGuest();
                                CheckInList[i].Tutogethers[j].Name = guest.Rows[j]["xm"].ToString();
                                CheckInList[i].Tutogethers[j].Sex = Convert.ToInt16(guest.Rows[j]["xb"].ToString());
                                CheckInList[i].Tutogethers[j].CertType = "0";
                                CheckInList[i].Tutogethers[j].CertNo = guest.Rows[j]["sfzh"].ToString();
                                CheckInList[i].Tutogethers[j].Birthday = Convert.ToDateTime(guest.Rows[j]["csrq"].ToString());
                                CheckInList[i].Tutogethers[j].Address = guest.Rows[j]["zz"].ToString();
                            }
                        }

                        CheckInList[i].TuGest.Name = guest.Rows[0]["xm"].ToString();
                        CheckInList[i].TuGest.Sex = Convert.ToInt16(guest.Rows[0]["xb"].ToString());
                        CheckInList[i].TuGest.CertType = "0";
                        CheckInList[i].TuGest.CertNo = guest.Rows[0]["sfzh"].ToString();
                        CheckInList[i].TuGest.Birthday = Convert.ToDateTime(guest.Rows[0]["csrq"].ToString());
                        CheckInList[i].TuGest.Address = guest.Rows[0]["zz"].ToString();
                    }
                }

            }
            catch (Exception)
            {
                // Any failure, such as too few comma fields, a value that won't parse or a missing
                // column, ends in this single message. Values written before the failure stay in
                // place.
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "公安系统异常！若无法恢复，可先【关闭此功能】" });
            }
        }
    }
}
