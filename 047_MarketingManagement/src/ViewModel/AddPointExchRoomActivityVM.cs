/*
 * Backs a dialog that creates or edits an event where guests exchange points for a room type. Both
 * constructors run Init, which loads the room types of class 1. The edit constructor then copies a
 * stored event into the bound properties and unpacks its seven-bit weekday mask into day flags.
 * ExecSave validates the input and writes the properties back onto EventMain. It then rebuilds the
 * target and exchange-room lists, checks that the name is unique within the user's hotel, and
 * saves through the hotel service. On success, and on cancel, a messenger message closes the view,
 * while isEdit and isSave steer how and whether a save proceeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MarketingManagement.ChildWindow;
using Common.ViewModelBase;
using Common.Event;
using MarketingManagement.MarketingModel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Server.Models.Room;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Common;
using System.Windows.Controls;
using System.Windows;
using MarketingManagement.View;
using Microsoft.Practices.Prism.Commands;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Messaging;
using Common.CommonView;
using log4net;

namespace MarketingManagement.ViewModel
{
    public class AddPointExchRoomActivityVM : BaseViewModel
    {
        /// <summary>
        /// Written only by the catch block in ExecSave, which logs any exception thrown while
        /// searching or saving.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(AddPointExchRoomActivityVM));
        #region Private member
        /// <summary>
        /// The entity that gets saved. In edit mode it is replaced by the stored event, so a save
        /// updates that object's existing child rows and keeps its EventCode.
        /// </summary>
        private THEventMain _EventMain = new THEventMain();
        /// <summary>
        /// 是否是编辑
        /// </summary>
        private bool isEdit;
        /// <summary>
        /// 是否允许保存
        /// </summary>
        private bool isSave = true;
        /// <summary>
        /// 兑换房型列表
        /// </summary>
        private ObservableCollection<TRRoomType> _ExchRoomTypeList = new ObservableCollection<TRRoomType>();
        /// <summary>
        /// 选择的兑换房型
        /// </summary>
        private TRRoomType _SelectedExchRoomType;
        /// <summary>
        /// 活动名称
        /// </summary>
        private string _EventName;
        /// <summary>
        /// Is开启
        /// </summary>
        private bool _IsEventEnable = true;
        /// <summary>
        /// 选择的客户列表
        /// </summary>
        private ObservableCollection<MarketingCustomerModel> _CustomerList = new ObservableCollection<MarketingCustomerModel>();
        /// <summary>
        /// 活动商户类型
        /// </summary>
        private int _EventTarget;
        /// <summary>
        /// 需要积分
        /// </summary>
        private int _NeedPoints;
        /// <summary>
        /// 入住开始时间
        /// </summary>
        DateTime? _TimeStart = DateTime.Now;
        /// <summary>
        /// 活动开始时间
        /// </summary>
        private DateTime? _EventStartTime;
        /// <summary>
        /// 活动结束时间
        /// </summary>
        private DateTime? _EventEndTime;
        /// <summary>
        /// 星期日
        /// </summary>
        private bool _Sunday;
        /// <summary>
        /// 星期一
        /// </summary>
        private bool _Monday;
        /// <summary>
        /// 星期二
        /// </summary>
        private bool _Tuesday;
        /// <summary>
        /// 星期三
        /// </summary>
        private bool _Wednesday;
        /// <summary>
        /// 星期四
        /// </summary>
        private bool _Thursday;
        /// <summary>
        /// 星期五
        /// </summary>
        private bool _Friday;
        /// <summary>
        /// 星期六
        /// </summary>
        private bool _Saturday;
        /// <summary>
        /// 选择会员类型
        /// </summary>
        private Visibility _SelectedCustomVisibility = Visibility.Collapsed;
        #endregion

        #region Public propert

        public THEventMain EventMain
        {
            get { return _EventMain; }
            set { _EventMain = value; RaisePropertyChanged("EventMain"); }
        }

        public ObservableCollection<TRRoomType> ExchRoomTypeList
        {
            get { return _ExchRoomTypeList; }
            set { _ExchRoomTypeList = value; RaisePropertyChanged("ExchRoomTypeList"); }
        }

        public TRRoomType SelectedExchRoomType
        {
            get { return _SelectedExchRoomType; }
            set { _SelectedExchRoomType = value; RaisePropertyChanged("SelectedExchRoomType"); }
        }

        public string EventName
        {
            get { return _EventName; }
            set { _EventName = value; RaisePropertyChanged("EventName"); }
        }

        public bool IsEventEnable
        {
            get { return _IsEventEnable; }
            set { _IsEventEnable = value; RaisePropertyChanged("IsEventEnable"); }
        }

        public ObservableCollection<MarketingCustomerModel> CustomerList
        {
            get { return _CustomerList; }
            set { _CustomerList = value; RaisePropertyChanged("CustomerList"); }
        }

        /// <summary>
        /// Holds the target type. Init sets it to 4, and ExecSave stores type 4 as a single row
        /// with a null TargetCode, while any other type gets one row per entry in CustomerList.
        /// </summary>
        public int EventTarget
        {
            get { return _EventTarget; }
            set { _EventTarget = value; RaisePropertyChanged("EventTarget"); }
        }

        /// <summary>
        /// DataVerify rejects zero and negative values, so a saved exchange row always needs at
        /// least 1 point.
        /// </summary>
        public int NeedPoints
        {
            get { return _NeedPoints; }
            set { _NeedPoints = value; RaisePropertyChanged("NeedPoints"); }
        }

        public DateTime? TimeStart
        {
            get { return _TimeStart; }
            set { _TimeStart = value; RaisePropertyChanged("TimeStart"); }
        }

        /// <summary>
        /// DataVerify does not check either date, so a null start or end is copied to StartDate or
        /// EndDate as is.
        /// </summary>
        public DateTime? EventStartTime
        {
            get { return _EventStartTime; }
            set { _EventStartTime = value; RaisePropertyChanged("EventStartTime"); }
        }

        public DateTime? EventEndTime
        {
            get { return _EventEndTime; }
            set { _EventEndTime = value; RaisePropertyChanged("EventEndTime"); }
        }

        /// <summary>
        /// The seven day flags map to bits of ValidDays, with Monday on bit 7 down to Sunday on bit
        /// 1, both when loading and when saving.
        /// </summary>
        public bool Sunday
        {
            get { return _Sunday; }
            set { _Sunday = value; RaisePropertyChanged("Sunday"); }
        }

        public bool Monday
        {
            get { return _Monday; }
            set { _Monday = value; RaisePropertyChanged("Monday"); }
        }

        public bool Tuesday
        {
            get { return _Tuesday; }
            set { _Tuesday = value; RaisePropertyChanged("Tuesday"); }
        }

        public bool Wednesday
        {
            get { return _Wednesday; }
            set { _Wednesday = value; RaisePropertyChanged("Wednesday"); }
        }

        public bool Thursday
        {
            get { return _Thursday; }
            set { _Thursday = value; RaisePropertyChanged("Thursday"); }
        }

        public bool Friday
        {
            get { return _Friday; }
            set { _Friday = value; RaisePropertyChanged("Friday"); }
        }

        public bool Saturday
        {
            get { return _Saturday; }
            set { _Saturday = value; RaisePropertyChanged("Saturday"); }
        }

        /// <summary>
        /// Shows the customer picker whenever EventTarget is not 4. Set by Init, InitEventMain and
        /// ExecSelectEventTarget.
        /// </summary>
        public Visibility SelectedCustomVisibility
        {
            get { return _SelectedCustomVisibility; }
            set { _SelectedCustomVisibility = value; RaisePropertyChanged("SelectedCustomVisibility"); }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public AddPointExchRoomActivityVM()
        {
            // Init fills the room type list and sets the defaults for a new event.
            Init();
        }

        /// <summary>
        /// 构造函数编辑
        /// </summary>
        /// <param name="_eventMain"></param>
        public AddPointExchRoomActivityVM(CTHEventMain _eventMain)
        {
            // Init must run first because InitEventMain looks up the stored room type in
            // ExchRoomTypeList, which Init fills.
            Init();
            // Only the wrapper's EventMain is read.
            InitEventMain(_eventMain.EventMain);
            // Set after Init, because Init resets isEdit to false. Swapping these two lines would
            // make an edit save as a new event.
            isEdit = true;
        }



        /// <summary>
        /// 编辑活动的初始化
        /// </summary>
        private void InitEventMain(THEventMain _eventMain)
        {
            // Keeps the loaded entity itself, so ExecSave can reuse its target rows and its first
            // exchange row.
            EventMain = _eventMain;
            EventName = EventMain.EventName;
            // Reads only the first exchange row. The stored event must have at least one, or the
            // index throws.
            var roomType = ExchRoomTypeList.FirstOrDefault(x => x.RoomTypeCode == EventMain.THEventPointExchRoom[0].RoomTypeCode);
            // On a missing room type the method stops here. Points, targets, dates, enable flag
            // and days keep their Init defaults, yet isEdit still becomes true.
            if (roomType == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "不存在活动中指定的房型" });
                return;
            }
            SelectedExchRoomType = roomType;
            // NeedPoints must have a value in the stored row, otherwise .Value throws.
            NeedPoints = EventMain.THEventPointExchRoom[0].NeedPoints.Value;
            // The type of the first target row stands for all rows, since ExecSave writes one type
            // for every row.
            EventTarget = (int)EventMain.THEventTarget[0].TargetType.Value;
            if (EventTarget == 1)
            {
                // Member types are fetched only to show names. If a target code no longer matches a
                // member type, the code itself is shown as the name.
                var memberTypes = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
                SelectedCustomVisibility = Visibility.Visible;
                foreach (var item in EventMain.THEventTarget)
                {
                    var memberType = memberTypes.FirstOrDefault(x => x.TypeCode == item.TargetCode);
                    var customerName = memberType != null ? memberType.TypeName : item.TargetCode;
                    // Each row keeps its stored Id, so ExecSave can tell kept rows (Id set) from
                    // rows added in this session (no Id).
                    CustomerList.Add(new MarketingCustomerModel
                    {
                        Id = item.Id,
                        CustomerType = item.TargetType.Value.ToString(),
                        CustomerCode = item.TargetCode,
                        CustormerName = customerName,
                    });
                }
            }
            else
            {
                SelectedCustomVisibility = Visibility.Collapsed;
            }

            EventStartTime = EventMain.StartDate;
            EventEndTime = EventMain.EndDate;

            // Only a stored 1 enables the event. Null or any other number shows it as disabled,
            // mirroring the 1/0 written by ExecSave.
            IsEventEnable = (EventMain.IsEnable.HasValue && EventMain.IsEnable == (short)1) ? true : false;
            AssignValidDays(EventMain.ValidDays);
        }

        /// <summary>
        /// 生成有效星期
        /// </summary>
        private void AssignValidDays(short? days)
        {
            // A missing mask counts as 0, so all seven day flags end up false.
            if (!days.HasValue)
            {
                days = 0;
            }

            // Seven days fit in 0 to 127. The message does not stop the method, so the flags are
            // still read from bits 1 to 7.
            if (days < (short)0 || days > (short)(127))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = " 有效星期数超出范围" });

            }
            // Example: days 68 is binary 1000100, which sets bit 7 (Monday) and bit 3 (Friday), so
            // only those two flags become true.
            Monday = IsOne(days.Value, 7);
            Tuesday = IsOne(days.Value, 6);
            Wednesday = IsOne(days.Value, 5);
            Thursday = IsOne(days.Value, 4);
            Friday = IsOne(days.Value, 3);
            Saturday = IsOne(days.Value, 2);
            Sunday = IsOne(days.Value, 1);

        }

        /// <summary>
        /// 判断指定编码某位是否为1
        /// </summary>
        /// <param name="flags"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private bool IsOne(int flags, int pos)
        {
            // Bit pos counts from 1 at the least significant end. With flags 81 (1010001), pos
            // 7 and pos 1 return true and pos 2 returns false.
            return ((flags >> (pos - 1)) & 1) == 1;
        }

        /// <summary>
        /// Resets the state for a new event: enabled, target type 4 and customer picker hidden.
        /// </summary>
        private void Init()
        {
            isEdit = false;
            IsEventEnable = true;
            EventTarget = 4;
            SelectedCustomVisibility = Visibility.Collapsed;
            // A null result leaves the list empty instead of throwing.
            var exchRoomType = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { ClassCode = (short)1 });
            if (exchRoomType != null)
            {
                foreach (var item in exchRoomType)
                {
                    ExchRoomTypeList.Add(item);
                }
            }

            // Preselects the first room type for a new event. With an empty list the selection
            // stays null, and DataVerify then blocks the save.
            if (ExchRoomTypeList.Count > 0)
            {
                SelectedExchRoomType = ExchRoomTypeList[0];

            }
        }
        #endregion

        #region Command

        /// <summary>
        /// Each read builds a new command. The command parameter is the customer code of the row to
        /// remove.
        /// </summary>
        public DelegateCommand<object> CloseCustomerCommand
        {
            get { return new DelegateCommand<object>(ExecCloseCustomer, CanExecCloseCustomer); }
        }
        /// <summary>
        /// Removes the first row whose code matches. If none matches, Remove is handed null and the
        /// list stays unchanged.
        /// </summary>
        private void ExecCloseCustomer(object oo)
        {
            // The parameter must not be null, or ToString throws.
            var customCode = oo.ToString();
            MarketingCustomerModel selectCustomModel = CustomerList.FirstOrDefault(x => x.CustomerCode == customCode);
            CustomerList.Remove(selectCustomModel);
        }
        private bool CanExecCloseCustomer(object oo)
        {
            return true;
        }


        public DelegateCommand SelectEventTargetCommand
        {
            get { return new DelegateCommand(ExecSelectEventTarget, CanExecSelectEventTarget); }
        }
        /// <summary>
        /// Only toggles the picker. CustomerList is not cleared, so customers picked earlier come
        /// back if the type changes away from 4 again.
        /// </summary>
        private void ExecSelectEventTarget()
        {
            if (EventTarget == 4)
            {
                SelectedCustomVisibility = Visibility.Collapsed;
                return;
            }
            SelectedCustomVisibility = Visibility.Visible;
        }
        private bool CanExecSelectEventTarget()
        {
            return true;
        }


        public DelegateCommand SaveCommand
        {
            get { return new DelegateCommand(ExecSave, CanExecSave); }
        }
        /// <summary>
        /// The order is guard, validate, copy fields, rebuild the child lists, check for
        /// duplicates, save.
        /// </summary>
        private void ExecSave()
        {
            // isSave is set to false only after a successful save. After that, further clicks on
            // this instance do nothing.
            if (!isSave)
            {
                return;
            }

            // DataVerify runs every check before returning, so the user sees all failures in one
            // pass.
            if (!DataVerify())
            {
                return;
            }
            EventMain.EventName = EventName;
            // Every event saved here gets type "1".
            EventMain.EventType = 1.ToString();
            EventMain.StartDate = EventStartTime;
            EventMain.EndDate = EventEndTime;
            // Written as 1 or 0, which InitEventMain reads back.
            EventMain.IsEnable = (IsEventEnable) ? (short)1 : (short)0;
            // Example: Monday and Friday checked gives "1000100", which is 68.
            EventMain.ValidDays = ComputeValidDays(Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday);
            if (!isEdit)
            {
                // For a new event, any existing event with this name in the user's hotel blocks
                // the save before the child lists are built.
                var hadPreEventMainList = ServiceConnect.HotelConnect.SearchTHEventMain(new THEventMain { EventName = EventName, HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
                if (hadPreEventMainList.FirstOrDefault() != null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "活动:" + EventName + ",已存在！" });
                    return;
                }

                List<THEventTarget> ListTHEventTarget = new List<THEventTarget>();
                // Target type 4 becomes one row with a null code. CustomerList is ignored.
                if (EventTarget == 4)
                {
                    ListTHEventTarget.Add(new THEventTarget
                    {
                        TargetType = (short)EventTarget,
                        TargetCode = null

                    });
                }
                else
                {
                    // An empty CustomerList leaves no target rows, and the count check inside the
                    // try block then stops the save.
                    foreach (var item in CustomerList)
                    {
                        ListTHEventTarget.Add(new THEventTarget
                        {
                            TargetType = (short)EventTarget,
                            TargetCode = item.CustomerCode,

                        });
                    }
                }
                EventMain.THEventTarget = ListTHEventTarget;


                // A new event gets exactly one exchange row, with CheckInType 1.
                List<THEventPointExchRoom> ListTHEventPointExchRoom = new List<THEventPointExchRoom>();
                ListTHEventPointExchRoom.Add(new THEventPointExchRoom
                {
                    NeedPoints = NeedPoints,
                    RoomTypeCode = SelectedExchRoomType.RoomTypeCode,
                    CheckInType = 1
                });
                EventMain.THEventPointExchRoom = ListTHEventPointExchRoom;
            }
            else
            {
                //编辑

                //保存活动客户
                List<THEventTarget> ListTHEventTarget = new List<THEventTarget>();
                if (EventTarget == 4)
                {
                    // Reuses the stored type-4 row, keeping its Id, when the event already
                    // targeted type 4. Otherwise it adds a fresh row. The stored list must not be
                    // empty.
                    if (EventMain.THEventTarget[0].TargetType == 4)
                    {
                        ListTHEventTarget.Add(EventMain.THEventTarget[0]);//已有的全部会员
                    }
                    else
                    {
                        ListTHEventTarget.Add(new THEventTarget
                        {
                            TargetType = (short)EventTarget,
                            TargetCode = null
                        });
                    }
                }
                else
                {
                    // Customers removed in the dialog are simply left out of the new list, while
                    // kept ones reuse their loaded entity.
                    foreach (var item in CustomerList)
                    {
                        // Rows without an Id were added through SelectCustomer in this session.
                        if (!item.Id.HasValue)//添加的活动客户
                        {
                            ListTHEventTarget.Add(new THEventTarget
                            {
                                TargetType = (short)EventTarget,
                                TargetCode = item.CustomerCode
                            });
                        }
                        else
                        {
                            ListTHEventTarget.Add(EventMain.THEventTarget.FirstOrDefault(x => x.Id == item.Id));//继续保留的原有的客户
                        }
                    }
                }

                EventMain.THEventTarget = ListTHEventTarget;

                //保存活动兑换房型
                List<THEventPointExchRoom> ListTHEventPointExchRoom = new List<THEventPointExchRoom>();
                // Edit mode updates the first stored exchange row in place, so its CheckInType and
                // other stored fields are kept.
                THEventPointExchRoom tHEventPointExchRoom = EventMain.THEventPointExchRoom[0];
                tHEventPointExchRoom.NeedPoints = NeedPoints;
                tHEventPointExchRoom.RoomTypeCode = SelectedExchRoomType.RoomTypeCode;
                ListTHEventPointExchRoom.Add(tHEventPointExchRoom);
                EventMain.THEventPointExchRoom = ListTHEventPointExchRoom;
            }



            try
            {
                // A save needs at least one target row and one exchange row.
                if (EventMain.THEventTarget.Count() == 0 || EventMain.THEventPointExchRoom.Count() == 0)
                {
                    //活动对象或兑换房型的数量不能小于1个
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = " 活动对象或选择的房型数量不能小于1" });
                    return;
                }

                // Runs in both modes. An event with the same name blocks the save unless it has
                // this event's EventCode, so an edit can keep its own name.
                var EventMainDb = ServiceConnect.HotelConnect.SearchTHEventMain(new THEventMain { EventName = EventName, HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
                if (EventMainDb.FirstOrDefault() != null && EventMainDb.FirstOrDefault().EventCode != EventMain.EventCode)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "活动:" + EventName + ",已存在！" });
                    return;
                }


                // The service reports success as a boolean. A false result shows a failure message
                // and leaves isSave true, so the user can retry.
                if (ServiceConnect.HotelConnect.SaveTHEventMainByEventPoint(EventMain))
                {
                    var message = isEdit ? "修改成功" : "保存成功";
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = message });
                    // Blocks later saves on this instance. The message that follows goes to
                    // recipients of type AddPointExchRoomActivity to close the view.
                    isSave = false;
                    //关闭新增页面
                    Messenger.Default.Send<string, AddPointExchRoomActivity>("CloseAddPointExchRoomActivity");

                }
                else
                {
                    var message = isEdit ? "修改失败" : "保存失败";
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = message });
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception. isSave stays true, so the save can be retried.
                log.Error(ex.Message, ex);
                var message = isEdit ? "修改异常" : "保存异常";
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = message });
            }
        }

        /// <summary>
        /// Builds a seven-character binary string with Monday first and parses it in base 2. The
        /// largest value, 1111111, is 127 and fits in a byte. Example: Tuesday, Saturday and Sunday
        /// give "0100011", which is 35.
        /// </summary>
        private short? ComputeValidDays(bool Monday, bool Tuesday, bool Wednesday, bool Thursday, bool Friday, bool Saturday, bool Sunday)
        {
            return Convert.ToByte(StrWeek(Monday) + StrWeek(Tuesday) + StrWeek(Wednesday) + StrWeek(Thursday)
                                + StrWeek(Friday) + StrWeek(Saturday) + StrWeek(Sunday), 2);
        }

        /// <summary>
        /// Turns one day flag into its binary digit for ComputeValidDays.
        /// </summary>
        private string StrWeek(bool week)
        {
            if (!week)
            {
                return "0";
            }
            else
            {
                return "1";
            }
        }




        /// <summary>
        /// Each failing check shows its own message and clears result, with no early return. Dates
        /// and the customer list are not checked here, and empty targets are caught later in
        /// ExecSave.
        /// </summary>
        private bool DataVerify()
        {
            bool result = true;

            if (string.IsNullOrWhiteSpace(EventName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "活动名称不能为空" });
                result = false;
            }

            if (SelectedExchRoomType == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "兑换房型不能为空" });
                result = false;
            }

            // Zero and negative points are both rejected.
            if (NeedPoints <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "所需积分不能为0" });
                result = false;
            }

            // At least one day must be set, so a validated mask is never 0.
            if (!Sunday && !Monday && !Tuesday
                && !Wednesday && !Thursday && !Friday && !Saturday)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "至少选择一个有效星期" });
                result = false;
            }

            return result;

        }

        /// <summary>
        /// Always true, so repeated saves are stopped only by the isSave flag inside ExecSave.
        /// </summary>
        private bool CanExecSave()
        {
            return true;
        }


        public DelegateCommand CancelCommand
        {
            get { return new DelegateCommand(ExecCancel, CanExecCancel); }
        }
        /// <summary>
        /// Closes without saving. EventMain is written only in ExecSave, so a loaded event is left
        /// unchanged.
        /// </summary>
        private void ExecCancel()
        {
            //关闭直接新增页面
            Messenger.Default.Send<string, AddPointExchRoomActivity>("CloseAddPointExchRoomActivity");
        }
        private bool CanExecCancel()
        {
            return true;
        }

        public DelegateCommand SelectCustomerCommand
        {
            get { return new DelegateCommand(ExecSelectCustomer, CanExecSelectCustomer); }
        }
        /// <summary>
        /// Opens the customer picker as a modal dialog for the current target type, with multiple
        /// selection allowed. Its results are kept only when EventTarget is 1.
        /// </summary>
        private void ExecSelectCustomer()
        {
            // The same target type goes into both State and StateList.
            Model.UserModels.GuestState state = new Model.UserModels.GuestState { State = EventTarget, SelectionMode = SelectionMode.Extended };
            state.StateList.Add(EventTarget);
            SelectCustomer window = new SelectCustomer(state);
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            if (window != null && EventTarget == 1 && window._Customer != null)
            {
                foreach (var item in window._Customer)
                {
                    // Codes already in the list are skipped, so picking the same customer twice
                    // adds one row. New rows carry no Id, so ExecSave creates new target rows for
                    // them.
                    if (CustomerList.FirstOrDefault(x => x.CustomerCode == item.CustomerCode) == null)
                    {
                        CustomerList.Add(new MarketingCustomerModel
                        {
                            CustomerCode = item.CustomerCode,
                            CustormerName = item.CustormerName,
                            CustomerType = CustomerTypeEnum.会员类型.ToString()
                        });
                    }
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
