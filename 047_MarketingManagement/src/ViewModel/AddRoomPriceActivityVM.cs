/*
 * Backs a WPF form that creates or edits a room-price promotion: an event header, its target
 * audience, the weekdays it applies on and a price rule per room type. Init loads all room types
 * from the room service into ExchRoomTypeList. In edit mode InitEventMain then lays a stored
 * THEventMain over those rows, the customer list and the weekday flags. The bound properties hold
 * the form state until SaveCommand runs ExecSave, which validates with DataVerify, writes the
 * state back into EventMain (reusing stored child rows when editing) and sends it to the hotel
 * service. A successful save and Cancel both close the window through a messenger message.
 */
namespace MarketingManagement.ViewModel
{
    #region 引用命名空间
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using GalaSoft.MvvmLight.Messaging;
    using MELREVIO.Server.NewModel.Hotel;
    using MELREVIO.Server.NewModel.Sms;
    using MELREVIO.Server.Models.Room;
    using System.Windows;
    using MELREVIO.Server.Models.User;
    using MELREVIO.Client.Services;
    using System.Windows.Controls;
    using Model.UserModels;
    using Telerik.Windows.Controls;
    using MarketingManagement.MarketingModel;
    using Microsoft.Practices.Prism.Commands;
    using MarketingManagement.ChildWindow;
    using Common.ViewModelBase;
    using Common.Event;
    using Common.CommonView;
    using log4net;
    #endregion

    public class AddRoomPriceActivityVM : BaseViewModel
    {
        /// <summary>
        /// Logger used only by the exception handler in ExecSave.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(AddPointExchRoomActivityVM));
#region 绑定属性
        /// <summary>
        /// 对象
        /// </summary>
        private THEventMain _EventMain = new THEventMain();
        /// <summary>
        /// Entity that ExecSave fills and sends to the hotel service. It is a fresh instance for a
        /// new event; in edit mode it is replaced by the stored entity, so that entity's own keys
        /// and child rows go back with it.
        /// </summary>
        public THEventMain EventMain 
        {
            get { return _EventMain; }
            set 
            {
                _EventMain = value;
                this.RaisePropertyChanged("EventMain"); 
            }
        }
        /// <summary>
        /// 是否为编辑
        /// </summary>
        private bool isEdit = false;
        /// <summary>
        /// 活动名称
        /// </summary>
        private string _EventName;
        public string EventName
        {
            get { return _EventName; }
            set
            {
                _EventName = value;
                this.RaisePropertyChanged("EventName");
            }
        }
        /// <summary>
        /// 选定客户列表
        /// </summary>
        private ObservableCollection<MarketingCustomerModel> _CustomerList =new ObservableCollection<MarketingCustomerModel>();
        /// <summary>
        /// Customers chosen for targets 1 to 3. Each one becomes a target row on save, and when
        /// editing it is matched to stored rows by CustomerCode. ExecSelectCustomer keeps duplicate
        /// codes out of the list.
        /// </summary>
        public ObservableCollection<MarketingCustomerModel> CustomerList
        {
            get { return _CustomerList; }
            set
            {
                _CustomerList = value;
                this.RaisePropertyChanged("CustomerList");
            }
        }
        /// <summary>
        /// 活动对象
        /// </summary>
        private int _EventTarget;
        /// <summary>
        /// Target code. Targets 4 to 8 are saved as a single target row with a null TargetCode.
        /// Every other value takes the per-customer branch of ExecSave. Only 1, 2 and 3 get names
        /// looked up, as member types, protocol units and media, when an event is loaded.
        /// </summary>
        public int EventTarget
        {
            get { return _EventTarget; }
            set
            {
                _EventTarget = value;
                this.RaisePropertyChanged("EventTarget");
            }
        }
        /// <summary>
        /// 是否显示选择活动对象
        /// </summary>
        private Visibility _SelectedCustomVisibility = Visibility.Collapsed;
        /// <summary>
        /// Visible only for targets 1 to 3; set by ExecSelectEventTarget and InitEventMain.
        /// </summary>
        public Visibility SelectedCustomVisibility
        {
            get { return _SelectedCustomVisibility; }
            set
            {
                _SelectedCustomVisibility = value;
                this.RaisePropertyChanged("SelectedCustomVisibility");
            }
        }
        /// <summary>
        /// 是否全选
        /// </summary>
        bool IsAllChecked = false;
        private int checkintype = 1;
        /// <summary>
        /// Copied into CheckInType on each newly created room price row. Rows reused in edit mode
        /// keep their stored value.
        /// </summary>
        public int Checkintype
        {
            get { return checkintype; }
            set
            {
                checkintype = value;
                this.RaisePropertyChanged("Checkintype");
            }
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _IsEventEnable = true;
        /// <summary>
        /// Saved as IsEnable 1 or 0. On load it is true only when the stored IsEnable is exactly 1.
        /// </summary>
        public bool IsEventEnable
        {
            get { return _IsEventEnable; }
            set
            {
                _IsEventEnable = value;
                this.RaisePropertyChanged("IsEventEnable");
            }
        }
        /// <summary>
        /// 保存按钮是否能点击
        /// </summary>
        private bool _IsBtnSaveEnable = true;
        /// <summary>
        /// Cleared at the start of ExecSave so the bound button is disabled while a save runs.
        /// Every failure path sets it back; a successful save leaves it off while the window
        /// closes.
        /// </summary>
        public bool IsBtnSaveEnable
        {
            get { return _IsBtnSaveEnable; }
            set
            {
                _IsBtnSaveEnable = value;
                this.RaisePropertyChanged("IsBtnSaveEnable");
            }
        }
         /// <summary>
        /// 时间
        /// </summary>
        private DateTime? _TimeStart = System.DateTime.Now;
        public DateTime? TimeStart
        {
            get { return _TimeStart; }
            set
            {
                _TimeStart = value;
                this.RaisePropertyChanged("TimeStart");
            }
        }
        /// <summary>
        /// 活动开始时间
        /// </summary>
        private DateTime? _EventStartTime;
        /// <summary>
        /// Copied straight into StartDate and EndDate by ExecSave; DataVerify does not check either
        /// date.
        /// </summary>
        public DateTime? EventStartTime
        {
            get { return _EventStartTime; }
            set
            {
                _EventStartTime = value;
                this.RaisePropertyChanged("EventStartTime");
            }
        }
        /// <summary>
        /// 活动结束时间
        /// </summary>
        private DateTime? _EventEndTime;
        public DateTime? EventEndTime
        {
            get { return _EventEndTime; }
            set
            {
                _EventEndTime = value;
                this.RaisePropertyChanged("EventEndTime");
            }
        }

        /// <summary>
        /// 星期日
        /// </summary>
        private bool _Sunday ;
        /// <summary>
        /// The seven day flags map to the bits of ValidDays: Monday is the highest of seven bits
        /// (64) and Sunday the lowest (1). AssignValidDays reads them and ComputeValidDays writes
        /// them.
        /// </summary>
        public bool Sunday
        {
            get { return _Sunday; }
            set
            {
                _Sunday = value;
                this.RaisePropertyChanged("Sunday");
            }
        }
        /// <summary>
        /// 星期一
        /// </summary>
        private bool _Monday ;
        public bool Monday
        {
            get { return _Monday; }
            set
            {
                _Monday = value; this.RaisePropertyChanged("Monday");
            }
        }
        /// <summary>
        /// 星期二
        /// </summary>
        private bool _Tuesday ;
        public bool Tuesday
        {
            get { return _Tuesday; }
            set
            {
                _Tuesday = value;
                this.RaisePropertyChanged("Tuesday");
            }
        }
        /// <summary>
        /// 星期三
        /// </summary>
        private bool _Wednesday;
        public bool Wednesday
        {
            get { return _Wednesday; }
            set
            {
                _Wednesday = value;
                this.RaisePropertyChanged("Wednesday");
            }
        }
        /// <summary>
        /// 星期四
        /// </summary>
        private bool _Thursday ;
        public bool Thursday
        {
            get { return _Thursday; }
            set
            {
                _Thursday = value;
                this.RaisePropertyChanged("Thursday");
            }
        }
        /// <summary>
        /// 星期五
        /// </summary>
        private bool _Friday;
        public bool Friday
        {
            get { return _Friday; }
            set
            {
                _Friday = value;
                this.RaisePropertyChanged("Friday");
            }
        }
        /// <summary>
        /// 星期六
        /// </summary>
        private bool _Saturday;
        public bool Saturday
        {
            get { return _Saturday; }
            set
            {
                _Saturday = value;
                this.RaisePropertyChanged("Saturday");
            }
        }
        /// <summary>
        /// 房型列表
        /// </summary>
        private ObservableCollection<RoomType> _ExchRoomTypeList = new ObservableCollection<RoomType>();
        /// <summary>
        /// One row per room type from the room service. Each row carries its check state, chosen
        /// pricing pattern and value, plus, in edit mode, the stored price row it came from.
        /// </summary>
        public ObservableCollection<RoomType> ExchRoomTypeList
        {
            get { return _ExchRoomTypeList; }
            set
            {
                _ExchRoomTypeList = value;
                this.RaisePropertyChanged("ExchRoomTypeList");
            }
        }
#endregion


#region 构造函数

        /// <summary>
        /// Init runs after the assignments here and sets EventTarget to 4, so a new event starts
        /// with target 4, not 7.
        /// </summary>
        public AddRoomPriceActivityVM()
        {
            EventTarget = 7;
            Checkintype = 1;
            SelectedCustomVisibility = Visibility.Collapsed;
            Init();
        }

        /// <summary>
        /// Init must run first so that InitEventMain can find the room type rows to check and fill;
        /// otherwise no stored room price would match a row. Only the argument's EventMain is used.
        /// </summary>
        public AddRoomPriceActivityVM(CTHEventMain _eventMain)
        {
            Init();
            //编辑操作
            InitEventMain(_eventMain.EventMain);
            
        }

        /// <summary>
        /// Resets to insert mode and builds ExchRoomTypeList from a room type search with an empty
        /// filter object. Every row gets the same four pricing patterns with ids 1 to 4, pattern 1
        /// preselected and value 0. If the service returns null the list stays empty, and
        /// DataVerify then refuses to save.
        /// </summary>
        private void Init()
        {
            isEdit = false;
            this.IsEventEnable = true;
            EventTarget = 4;
            SelectedCustomVisibility = Visibility.Collapsed;
            TRRoomType[] rtlist = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            if (rtlist != null)
            {
                foreach (var roomtype in rtlist)
                {
                    RoomType roomtypeexch = new RoomType();
                    roomtypeexch.Trroomtype = roomtype;
                    //创建默认下拉值
                    roomtypeexch.EventPatternList.Add(new event_pattern {Event_pattern_id=1,Event_pattern_name="一口价" });
                    roomtypeexch.EventPatternList.Add(new event_pattern { Event_pattern_id = 2, Event_pattern_name = "折扣率" });
                    roomtypeexch.EventPatternList.Add(new event_pattern { Event_pattern_id = 3, Event_pattern_name = "上浮固定" });
                    roomtypeexch.EventPatternList.Add(new event_pattern { Event_pattern_id = 4, Event_pattern_name = "下浮固定" });
                    roomtypeexch.SelectEventPattern = roomtypeexch.EventPatternList[0];
                    roomtypeexch.ValuePrice = 0;
                    ExchRoomTypeList.Add(roomtypeexch);
                }
            }
        }

        /// <summary>
        /// 编辑时，例如数据库查询对象做转换
        /// </summary>
        /// <param name="_eventMain"></param>
        private void InitEventMain(THEventMain _eventMain)
        {
            // With isEdit set, ExecSave updates and reuses the stored child rows instead of
            // building only new ones.
            isEdit = true;
            EventMain = _eventMain;
            EventName = EventMain.EventName;
            // The target type is read from the first stored target row, so the stored event must
            // have at least one. The rows ExecSave writes for an event all share one TargetType.
            EventTarget = EventMain.THEventTarget[0].TargetType.Value;
            //基础信息
            if (EventTarget == 1)
            {
                // Each customer branch fetches the whole list for its category and resolves
                // display names by matching the stored TargetCode.
                var customerTypes = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
                SelectedCustomVisibility = Visibility.Visible;
                foreach (THEventTarget THTarget in EventMain.THEventTarget)
                {
                    // A stored TargetCode that is no longer in the member type list leaves the
                    // name empty.
                    var customerName = customerTypes.Where(x => x.TypeCode == THTarget.TargetCode).Select(x => x.TypeName).FirstOrDefault();
                    CustomerList.Add(new MarketingCustomerModel() { Id = THTarget.Id,CustomerType = THTarget.TargetType.Value.ToString(), CustomerCode = THTarget.TargetCode,CustormerName= customerName });
                }
            }
            else if (EventTarget == 2)
            {
                var customerTypes = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit());
                SelectedCustomVisibility = Visibility.Visible;
                foreach (THEventTarget THTarget in EventMain.THEventTarget)
                {
                    // As above, a code matching no protocol unit's ArchivesNo leaves the name empty.
                    var customerName = customerTypes.Where(x => x.ArchivesNo == THTarget.TargetCode).Select(x => x.Name).FirstOrDefault();
                    CustomerList.Add(new MarketingCustomerModel() { Id = THTarget.Id, CustomerType = THTarget.TargetType.Value.ToString(), CustomerCode = THTarget.TargetCode,CustormerName= customerName });
                }
            }
            else if (EventTarget == 3)
            {
                var customerTypes = ServiceConnect.UserConnect.SearchUMedi(new TUMedi());
                SelectedCustomVisibility = Visibility.Visible;
                foreach (THEventTarget THTarget in EventMain.THEventTarget)
                {
                    // As above, a code matching no MediCode leaves the name empty.
                    var customerName = customerTypes.Where(x => x.MediCode == THTarget.TargetCode).Select(x => x.MediName).FirstOrDefault();
                    CustomerList.Add(new MarketingCustomerModel() { Id = THTarget.Id, CustomerType = THTarget.TargetType.Value.ToString(), CustomerCode = THTarget.TargetCode,CustormerName= customerName });
                }
            }
            else
            {
                SelectedCustomVisibility = Visibility.Collapsed;
            }
            EventStartTime = EventMain.StartDate;
            EventEndTime = EventMain.EndDate;
            IsEventEnable = EventMain.IsEnable != null && EventMain.IsEnable == 1 ? true : false;
            //activity relative
            foreach (var THRoomType in _eventMain.THEventRoomPrice)
            {
                //组装成ExchRoomTypeList
                ExchRoomTypeList.ToList().ForEach(x =>
                {
                    // ToList iterates a copy of the rows. Each stored price is matched to its room
                    // type by RoomTypeCode, and the matched row keeps the stored entity so
                    // ExecSave can update it in place. A stored price whose room type is no longer
                    // returned matches no row and is left out of the next save.
                    if (x.Trroomtype.RoomTypeCode == THRoomType.RoomTypeCode)
                    {
                        x.THEventRoomPrice = THRoomType;
                        x.IsCheck = true;
                        // A stored pattern id outside 1 to 4 leaves SelectEventPattern null. The
                        // stored Value must not be null, because its .Value is read.
                        x.SelectEventPattern = x.EventPatternList.FirstOrDefault(y => y.Event_pattern_id == THRoomType.EventPattern);
                        x.ValuePrice = THRoomType.Value.Value;
                    }
                });
            }
            AssignValidDays(EventMain.ValidDays);
        }

        /// <summary>
        /// 将有效天数赋值
        /// </summary>
        /// <param name="days"></param>
        private void AssignValidDays(short? days)
        {
            // A null ValidDays is treated as 0, which leaves every day unchecked.
            if (days == null)
                days = 0;
            // Values outside 0 to 127 only raise a message; the flags are still assigned from the
            // low seven bits. Example: 65 is binary 1000001, so Monday (bit 7) and Sunday (bit 1)
            // are set.
            if (days < 0 || days > Math.Pow(2, 7) - 1)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = " 有效星期数超出范围" });
            }
            Monday = IsOne(days.Value, 7);
            Tuesday = IsOne(days.Value, 6); 
            Wednesday = IsOne(days.Value, 5); 
            Thursday = IsOne(days.Value, 4); 
            Friday = IsOne(days.Value, 3);
            Saturday = IsOne(days.Value, 2); 
            Sunday = IsOne(days.Value, 1);
        }

        private bool IsOne(int flags, int pos)
        {
            // pos counts from 1 at the lowest bit. For IsOne(68, 3), 68 (1000100) is shifted right
            // by 2 to 10001 and the last bit is 1, so the result is true, which is Friday.
            return ((flags >> (pos - 1)) & (1)) == 1;
        }
#endregion


#region 全选
        public DelegateCommand<object> SelectAllCommand
        {
            get
            {
                // A new command is created on every get, and CanExecSelectAll always allows it.
                return new DelegateCommand<object>(new Action<object>(ExecSelectAll), new Func<object, bool>(CanExecSelectAll));
            }
        }
        private void ExecSelectAll(object o)
        {
            // The command parameter must be a boxed bool; with null or any other type this cast
            // throws.
            bool IsCheck = (bool)o;
            SelectAll(IsCheck);
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="isSelected"></param>
        private void SelectAll(bool isSelected)
        {
            foreach (RoomType roomtype in ExchRoomTypeList)
            {
                // Sets every row, so unselecting also clears rows that were pre-checked from a
                // stored event.
                roomtype.IsCheck = isSelected;
            }
        }
        private bool CanExecSelectAll(object o)
        {
            return true;
        }


#endregion

#region 保存
        /// <summary>
        /// 保存
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand SaveCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(new Action(ExecSave), new Func<bool>(CanExecSave));
            }
        }
        private void ExecSave()
        {
            // Disabled first; each path that returns without closing the window turns it back on.
            IsBtnSaveEnable = false;
            if (!DataVerify())
            {
                IsBtnSaveEnable = true;
                return;
            }
            //活动类型
            EventMain.EventName = EventName;
            // EventType is written as "2" in both insert and edit mode.
            EventMain.EventType = "2";
            EventMain.StartDate = EventStartTime;
            EventMain.EndDate = EventEndTime;
            EventMain.IsEnable = IsEventEnable ? (short)1 : (short)0;
            // ComputeValidDays joins the flags into a binary string, Monday first, and parses it
            // in base 2, the reverse of AssignValidDays. Monday and Friday give 1000100, which is
            // 68.
            EventMain.ValidDays = ComputeValidDays(Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday);
            if (!isEdit)
            {
                //insert
                //对象         
                List<THEventTarget> THTargetList = new List<THEventTarget>();
                // 选择指定客户，则else的情况，写活动客户表THEventTarget
                if (EventTarget == 4 || EventTarget == 5 || EventTarget == 6 || EventTarget == 7 || EventTarget == 8)
                {
                    // Targets 4 to 8 need no customers and store one row with a null code. For any
                    // other target there is one row per chosen customer; an empty CustomerList
                    // leaves THTargetList empty, which the count check before the service call
                    // rejects.
                    THTargetList.Add(new THEventTarget() { TargetType = (short)EventTarget, TargetCode = null });
                }
                else
                {
                    foreach (MarketingCustomerModel cus in CustomerList)
                    {
                        THTargetList.Add(new THEventTarget() { TargetType = (short)EventTarget, TargetCode = cus.CustomerCode });
                    }
                }
                EventMain.THEventTarget = THTargetList;
                //房间
                var ExchRoomPriceList = new List<THEventRoomPrice>();
                // Only checked rows become price rows, and DataVerify has ensured at least one is
                // checked. A checked row with no selected pattern throws when Event_pattern_id is
                // read.
                foreach (RoomType roomtype in ExchRoomTypeList)
                {
                    if (roomtype.IsCheck)
                    {
                        ExchRoomPriceList.Add(new THEventRoomPrice()
                        {
                            RoomTypeCode = roomtype.Trroomtype.RoomTypeCode,
                            EventPattern = roomtype.SelectEventPattern.Event_pattern_id,
                            Value = roomtype.ValuePrice,
                            CheckInType = (short)Checkintype,
                        });
                    }
                }
                EventMain.THEventRoomPrice = ExchRoomPriceList;
            }
            else
            {
                List<THEventTarget> THTargetList = new List<THEventTarget>();
                if (EventTarget == 4 || EventTarget == 5 || EventTarget == 6 || EventTarget == 7 || EventTarget == 8)
                {
                    // When the target type is unchanged the stored first row is kept as is. Any
                    // other stored target rows, such as customers from an earlier target 1 to 3,
                    // are left out of the new list.
                    if (EventMain.THEventTarget[0].TargetType == EventTarget) //如果原来就是该活动对象，则保留原记录
                        THTargetList.Add(EventMain.THEventTarget[0]);
                    else //如果是选择客户，再修改为所有客户，则插入一条记录
                        THTargetList.Add(new THEventTarget() { TargetType = (short)EventTarget, TargetCode = null });

                    EventMain.THEventTarget = THTargetList;
                }
                else
                {
                    // A customer whose code matches a stored target row reuses that row, and a new
                    // code gets a new row. Stored rows whose customer was removed are left out.
                    // Matching is by code only, so a stored row with a different TargetType but
                    // the same code is reused unchanged. An empty list stops the save here, before
                    // the general count check.
                    if (CustomerList.Count > 0)
                    {
                        foreach (MarketingCustomerModel item in CustomerList)
                        {
                            THEventTarget temp = EventMain.THEventTarget.FirstOrDefault(x => x.TargetCode == item.CustomerCode);
                            if (temp == null)
                                THTargetList.Add(new THEventTarget() { TargetType = (short)EventTarget, TargetCode = item.CustomerCode });
                            else
                                THTargetList.Add(temp);
                        }
                        EventMain.THEventTarget = THTargetList;
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择活动客户！" });
                        IsBtnSaveEnable = true;
                        return;
                    }
                }
                var ExchRoomPriceList = new List<THEventRoomPrice>();
                //修改时，房型明细添加行
                foreach (RoomType roomtype in ExchRoomTypeList)
                {
                    if (roomtype.IsCheck)
                    {
                        //如果选中的行在数据库里面
                        if (roomtype.THEventRoomPrice != null)
                        {
                            // Stored rows are updated in place with the new value and pattern but
                            // keep their stored CheckInType. Checked rows with no stored row are
                            // added with the current Checkintype, and unchecked stored rows are
                            // left out of the list.
                            roomtype.THEventRoomPrice.Value = roomtype.ValuePrice;
                            roomtype.THEventRoomPrice.EventPattern = roomtype.SelectEventPattern.Event_pattern_id;
                            ExchRoomPriceList.Add(roomtype.THEventRoomPrice);
                        }
                        else //如果选中的行不是数据库已有的，则插入一条新记录
                        {
                            ExchRoomPriceList.Add(new THEventRoomPrice()
                            {
                                RoomTypeCode = roomtype.Trroomtype.RoomTypeCode,
                                EventPattern = roomtype.SelectEventPattern.Event_pattern_id,
                                Value = roomtype.ValuePrice,
                                CheckInType = (short)Checkintype,
                            });
                        }

                    }
                }
                EventMain.THEventRoomPrice = ExchRoomPriceList;
            }

            try
            {
                // Final check before the service call: a save needs at least one target row and
                // one room price row.
                if (EventMain.THEventTarget.Count() == 0 || EventMain.THEventRoomPrice.Count() == 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = " 请选择活动客户或活动房型" });
                    IsBtnSaveEnable = true;
                    return;
                }
                // A false result re-enables the button and shows a failure message. An exception
                // is logged and reported the same way. Only exceptions thrown inside this try
                // block are caught.
                if (ServiceConnect.HotelConnect.SaveTHEventMainByRoomPice(EventMain) == true)
                {
                    var result = isEdit == false ? "保存成功" : "修改成功";
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
                    // Closes the window by sending a message to recipients of type
                    // AddRoomPriceActivity; the save button stays disabled.
                    Messenger.Default.Send<string, AddRoomPriceActivity>("CloseAddRoomPriceActivity");
                }
                else
                {
                    IsBtnSaveEnable = true;
                    var result = isEdit == false ? "保存失败" : "修改失败";
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
                }
            }
            catch(Exception err)
            {
                IsBtnSaveEnable = true;
                log.Error(err.Message, err);
                var result = isEdit == false ? "保存异常" : "修改异常";
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = result });
            }
        }
        /// <summary>
        /// 拼接有效星期
        /// </summary>
        /// <param name="Monday"></param>
        /// <param name="Tuesday"></param>
        /// <param name="Wednesday"></param>
        /// <param name="Thursday"></param>
        /// <param name="Friday"></param>
        /// <param name="Saturday"></param>
        /// <param name="Sunday"></param>
        /// <returns></returns>
        private short? ComputeValidDays(bool Monday, bool Tuesday, bool Wednesday, bool Thursday, bool Friday, bool Saturday, bool Sunday)
        {
            //0000000  周一    周二   周三  周四  周五   周六  周日
            return Convert.ToByte(StrWeek(Monday) + StrWeek(Tuesday) + StrWeek(Wednesday) + StrWeek(Thursday) + StrWeek(Friday) + StrWeek(Saturday) + StrWeek(Sunday), 2);

        }
        /// <summary>
        /// Turns one flag into the binary digit that ComputeValidDays appends.
        /// </summary>
        private string StrWeek(bool week)
        {
            return week ? "1" : "0";
        }

        /// <summary>
        /// 保存之前验证数据
        /// </summary>
        /// <returns></returns>
        private bool DataVerify()
        {
            // Runs every check rather than stopping at the first, so one save attempt can show
            // several messages. It returns false if any check failed.
            bool flag = true;
            if (string.IsNullOrWhiteSpace(EventName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "活动名称不能为空" });
                flag = false;
            }
            if (!Sunday && !Monday && !Tuesday && !Wednesday && !Thursday && !Friday && !Saturday)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "至少选择一个有效星期" });
                flag = false;
            }
            // The loop stops at the first checked row, so roomTypeNum ends as 0 or 1.
            var roomTypeNum = 0;
            foreach (var RoomType in ExchRoomTypeList)
            {
                if (RoomType.IsCheck)
                {
                    roomTypeNum++;
                    break;
                }
            }
            if (roomTypeNum == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "至少选择一个房型" });
                flag = false;
            }
            foreach(var roomType in ExchRoomTypeList)
            {
                // Only pattern 2 is range-checked, to 0 through 1 inclusive: 0 and 1 pass, 2
                // fails. Patterns 1, 3 and 4 accept any value here. Only the first failing row is
                // reported, and checked rows must have a pattern selected.
                if(roomType.IsCheck==true && roomType.SelectEventPattern.Event_pattern_id == 2) //折扣率
                {
                    if (roomType.ValuePrice < 0 || roomType.ValuePrice > 1)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "折扣率只能为0-1之间" });
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }

        private bool CanExecSave()
        {
            return true;
        }
#endregion

#region 取消
        public Microsoft.Practices.Prism.Commands.DelegateCommand CancelCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(new Action(ExecCancel), new Func<bool>(CanExecCancel));
            }
        }
        private void ExecCancel()
        {
            // Closes the window the same way a successful save does, without calling the service.
            Messenger.Default.Send<string, AddRoomPriceActivity>("CloseAddRoomPriceActivity");
        }
        private bool CanExecCancel()
        {
            return true;
        }
#endregion

#region 活动客户关闭事件
        public DelegateCommand<object> CloseCommand
        {
            get
            {
                return new DelegateCommand<object>(new Action<object>(ExecCloseCommand), new Func<object, bool>(CanExecCloseCommand));
            }
        }

        private bool CanExecCloseCommand(object obj)
        {
            return true;
        }

        private void ExecCloseCommand(object obj)
        {
            // The parameter is a customer code and must not be null. If no customer has that code,
            // Remove gets null and the list is unchanged.
            string customCode = obj.ToString();
            MarketingCustomerModel cus = CustomerList.FirstOrDefault(x => x.CustomerCode == customCode);
            CustomerList.Remove(cus);
        }
#endregion

#region 选择活动对象
        public Microsoft.Practices.Prism.Commands.DelegateCommand SelectEventTargetCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(new Action(ExecSelectEventTarget), new Func<bool>(CanExecSelectEventTarget));
            }
        }

        private void ExecSelectEventTarget()
        {
            // Choosing target 1, 2 or 3 clears any chosen customers, including those loaded in
            // edit mode. Targets 4 to 8 only hide the list, and ExecSave ignores it for them.
            if (EventTarget == 1 || EventTarget == 2 || EventTarget == 3)
            {
                SelectedCustomVisibility = Visibility.Visible;
                CustomerList.Clear();
            }
            else
            {
                SelectedCustomVisibility = Visibility.Collapsed;
            }
        }

        private bool CanExecSelectEventTarget()
        {
            return true;
        }
#endregion

#region 选择活动客户
        public Microsoft.Practices.Prism.Commands.DelegateCommand SelectCustomerCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(new Action(ExecSelectCustomer), new Func<bool>(CanExecSelectCustomer));
            }
        }

        private void ExecSelectCustomer()
        {
            // The dialog gets the current target code both as State and as the only StateList
            // entry, and allows extended (multiple) selection.
            GuestState guestState = new GuestState();
            guestState.State = EventTarget;
            guestState.SelectionMode = SelectionMode.Extended;
            guestState.StateList.Add(EventTarget);
            SelectCustomer selectCustomer = new SelectCustomer(guestState);
            selectCustomer.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the dialog closes; its _Customer list then holds the picks.
            selectCustomer.ShowDialog();
            if (selectCustomer != null && selectCustomer._Customer != null && selectCustomer._Customer.Count > 0)
            {
                foreach (CheckInCustomer customer in selectCustomer._Customer)
                {
                    // Customers whose code is already in the list are skipped, so picking them
                    // again adds no duplicates. CustomerType is parsed with Enum.Parse as a
                    // CustomerTypeEnum and stored as the parsed value's ToString, which throws if
                    // the string is not a valid member. Rows loaded by InitEventMain hold the
                    // numeric target type instead.
                    var temp = CustomerList.FirstOrDefault(x => x.CustomerCode == customer.CustomerCode);
                    if (temp == null)
                        CustomerList.Add(new MarketingCustomerModel { CustomerCode = customer.CustomerCode, CustormerName = customer.CustormerName, CustomerType = Enum.Parse(typeof(CustomerTypeEnum), customer.CustomerType).ToString() });
                }
            }
        }
        
        private bool CanExecSelectCustomer()
        {
            return true;
        }
#endregion
    }
}
