/*
 * Drives a dialog that sets forward room prices in bulk for members, contract units or
 * intermediaries, chosen by the constructor's flag. Construction first builds one editable price
 * row per room type fetched from the room service, then loads every target of the chosen kind into
 * AllList and sets the kind's caption texts. The commands keep SelectedRoomTypeListView and the
 * three-state IsAllChecked in step with the row checkboxes, and switch between all targets and a
 * hand-picked PartList filled from a customer-picker dialog. SaveHandle2 picks the target list,
 * validates dates, weekdays and price values, rebuilds Weeklist and sends everything to the hotel
 * service in one call.
 */
using Common.CommonView;
using Common.Event;
using Common.ViewModelBase;
using CustomerManagement.ChildWindow;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Microsoft.Practices.Prism.Commands;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CustomerManagement.ViewModel
{
    public class UnitBatchPriceSettingVM : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Target kind from the constructor, 1, 2 or 3 as its doc comment lists; Init picks the
        /// service and captions from it, and ExecSelectEventTarget maps it to EventTargetType.
        /// </summary>
        int Flag;
        /// <summary>
        /// Kind word set by Init and joined into AllName, PartName, LabelName, SelectButtonContent
        /// and the empty-selection message; it stays null for a flag outside 1 to 3.
        /// </summary>
        public string Type;
        /// <summary>
        /// Weekday names passed to the save call; IsInsertDate() clears and refills it from the
        /// seven checkboxes just before saving.
        /// </summary>
        List<string> _weeklist;
        public List<string> Weeklist
        {
            get
            {
                return _weeklist ?? (_weeklist = new List<string>());
            }
            set
            {
                _weeklist = value;
                RaisePropertyChanged(() => Weeklist);
            }
        }
        /// <summary>
        /// Room-type rows the user has ticked; SelectAll adds the very instances held in
        /// RoomTypeListView, so a row's setting type and value edits are seen here too. The save
        /// call sends this list.
        /// </summary>
        private ObservableCollection<ForwardPriceSetting> _SelectedRoomTypeListView;
        public ObservableCollection<ForwardPriceSetting> SelectedRoomTypeListView
        {
            get
            {
                return _SelectedRoomTypeListView ?? (_SelectedRoomTypeListView = new ObservableCollection<ForwardPriceSetting>());
            }
            set
            {
                _SelectedRoomTypeListView = value;
                RaisePropertyChanged(() => SelectedRoomTypeListView);
            }
        }
        /// <summary>
        /// Room types returned by the room service for class code 1; InitCommon builds one price
        /// row for each.
        /// </summary>
        private List<TRRoomType> _RoomTypeList;
        public List<TRRoomType> RoomTypeList
        {
            get
            {
                return _RoomTypeList ?? (_RoomTypeList = new List<TRRoomType>());
            }
            set
            {
                _RoomTypeList = value;
                RaisePropertyChanged(() => RoomTypeList);
            }
        }
        /// <summary>
        /// One editable price row per room type, each starting unchecked with value 0 and the
        /// fixed-price setting type.
        /// </summary>
        private ObservableCollection<ForwardPriceSetting> _RoomTypeListView;
        public ObservableCollection<ForwardPriceSetting> RoomTypeListView
        {
            get
            {
                return _RoomTypeListView ?? (_RoomTypeListView = new ObservableCollection<ForwardPriceSetting>());
            }
            set
            {
                _RoomTypeListView = value;
                RaisePropertyChanged(() => RoomTypeListView);
            }
        }
        /// <summary>
        /// Defaults to the moment the view model is built; InitCommon separately sets TimeEndA.
        /// </summary>
        DateTime? _TimeStartA = DateTime.Now;
        public DateTime? TimeStartA
        {
            get
            {
                return _TimeStartA;
            }
            set
            {
                _TimeStartA = value;
                RaisePropertyChanged(() => TimeStartA);
            }
        }
        DateTime? _TimeEndA;
        public DateTime? TimeEndA
        {
            get
            {
                return _TimeEndA;
            }
            set
            {
                _TimeEndA = value;
                RaisePropertyChanged(() => TimeEndA);
            }
        }
        DateTime? _TimeStartB = DateTime.Now;
        public DateTime? TimeStartB
        {
            get
            {
                return _TimeStartB;
            }
            set
            {
                _TimeStartB = value;
                RaisePropertyChanged(() => TimeStartB);
            }
        }
        DateTime? _TimeEndB;
        public DateTime? TimeEndB
        {
            get
            {
                return _TimeEndB;
            }
            set
            {
                _TimeEndB = value;
                RaisePropertyChanged(() => TimeEndB);
            }
        }
        /// <summary>
        /// Effective date range of the price setting; ValidateData passes only when both are set
        /// and start is not after end, which is what lets SaveHandle2 cast them to DateTime.
        /// </summary>
        DateTime? _EventStartTime;
        public DateTime? EventStartTime
        {
            get
            {
                return _EventStartTime;
            }
            set
            {
                _EventStartTime = value;
                RaisePropertyChanged(() => EventStartTime);
            }
        }
        DateTime? _EventEndTime;
        public DateTime? EventEndTime
        {
            get
            {
                return _EventEndTime;
            }
            set
            {
                _EventEndTime = value;
                RaisePropertyChanged(() => EventEndTime);
            }
        }
        /// <summary>
        /// 1 means every target in AllList, any other value means the hand-picked PartList;
        /// ExecSelectUnit only merges picks when it is 2. Init starts it at 1.
        /// </summary>
        int _EventTarget;
        public int EventTarget
        {
            get
            {
                return _EventTarget;
            }
            set
            {
                _EventTarget = value;
                RaisePropertyChanged(() => EventTarget);
            }
        }
        /// <summary>
        /// Customer-kind code handed to the picker dialog: 4, 5 or 6 in all-targets mode and 1, 2
        /// or 3 in picking mode, for flags 1, 2 and 3 in turn.
        /// </summary>
        int _EventTargetType;
        public int EventTargetType
        {
            get
            {
                return _EventTargetType;
            }
            set
            {
                _EventTargetType = value;
                RaisePropertyChanged(() => EventTargetType);
            }
        }
        /// <summary>
        /// Starts collapsed and becomes visible only when ExecSelectEventTarget switches to picking
        /// targets.
        /// </summary>
        Visibility _SelectedUnitVisibility = Visibility.Collapsed;

        public Visibility SelectedUnitVisibility
        {
            get
            {
                return _SelectedUnitVisibility;
            }
            set
            {
                _SelectedUnitVisibility = value;
                RaisePropertyChanged(() => SelectedUnitVisibility);
            }
        }

        /// <summary>
        /// Every target of the chosen kind as a code and name pair, filled once by Init.
        /// </summary>
        ObservableCollection<THForwardPrcieModel> _allList = new ObservableCollection<THForwardPrcieModel>();

        public ObservableCollection<THForwardPrcieModel> AllList
        {
            get
            {
                return _allList;
            }
            set
            {
                _allList = value;
                RaisePropertyChanged(() => AllList);
            }
        }
        /// <summary>
        /// Targets picked through the dialog; emptied each time picking mode is chosen, and
        /// ExecSelectUnit never adds a code already present.
        /// </summary>
        ObservableCollection<THForwardPrcieModel> _PartList = new ObservableCollection<THForwardPrcieModel>();
        public ObservableCollection<THForwardPrcieModel> PartList
        {
            get
            {
                return _PartList;
            }
            set
            {
                _PartList = value;
                RaisePropertyChanged(() => PartList);
            }
        }
        /// <summary>
        /// After SaveHandle2 runs this refers to AllList or PartList itself, not a copy;
        /// ValidateData rejects it when empty.
        /// </summary>
        ObservableCollection<THForwardPrcieModel> _SaveList = new ObservableCollection<THForwardPrcieModel>();
        public ObservableCollection<THForwardPrcieModel> SaveList
        {
            get
            {
                return _SaveList;
            }
            set
            {
                _SaveList = value;
                RaisePropertyChanged(() => SaveList);
            }
        }
        /// <summary>
        /// Weekday checkboxes; IsInsertDate(string) reads them by day name and IsInsertDate() turns
        /// them into Weeklist.
        /// </summary>
        bool _Sunday;

        public bool Sunday
        {
            get
            {
                return _Sunday;
            }
            set
            {
                _Sunday = value;
                RaisePropertyChanged(() => Sunday);
            }
        }

        bool _Monday;

        public bool Monday
        {
            get
            {
                return _Monday;
            }
            set
            {
                _Monday = value;
                RaisePropertyChanged(() => Monday);
            }
        }

        bool _Tuesday;

        public bool Tuesday
        {
            get
            {
                return _Tuesday;
            }
            set
            {
                _Tuesday = value;
                RaisePropertyChanged(() => Tuesday);
            }
        }

        bool _Wednesday;

        public bool Wednesday
        {
            get
            {
                return _Wednesday;
            }
            set
            {
                _Wednesday = value;
                RaisePropertyChanged(() => Wednesday);
            }
        }

        bool _Thursday;

        public bool Thursday
        {
            get
            {
                return _Thursday;
            }
            set
            {
                _Thursday = value;
                RaisePropertyChanged(() => Thursday);
            }
        }

        bool _Friday;

        public bool Friday
        {
            get
            {
                return _Friday;
            }
            set
            {
                _Friday = value;
                RaisePropertyChanged(() => Friday);
            }
        }

        bool _Saturday;

        public bool Saturday
        {
            get
            {
                return _Saturday;
            }
            set
            {
                _Saturday = value;
                RaisePropertyChanged(() => Saturday);
            }
        }
        /// <summary>
        /// Caption texts built from Type at the end of Init.
        /// </summary>
        string _AllName;
        public string AllName
        {
            get
            {
                return _AllName;
            }
            set
            {
                _AllName = value;
                RaisePropertyChanged(() => AllName);
            }
        }
        string _PartName;
        public string PartName
        {
            get
            {
                return _PartName;
            }
            set
            {
                _PartName = value;
                RaisePropertyChanged(() => PartName);
            }
        }
        string _LabelName;
        public string LabelName
        {
            get
            {
                return _LabelName;
            }
            set
            {
                _LabelName = value;
                RaisePropertyChanged(() => LabelName);
            }
        }
        string _SelectButtonContent;
        public string SelectButtonContent
        {
            get
            {
                return _SelectButtonContent;
            }
            set
            {
                _SelectButtonContent = value;
                RaisePropertyChanged(() => SelectButtonContent);
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="flag">
        /// 1：会员
        /// 2：单位
        /// 3：中介
        /// </param>
        public UnitBatchPriceSettingVM(int flag)
        {
            // Flag must be set before Init, because Init switches on it to choose which targets to
            // load.
            Flag = flag;
            Init();
        }
        /// <summary>
        /// 初始化通用信息
        /// </summary>
        public void InitCommon()
        {
            //取房型列表
            RoomTypeList = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType() { ClassCode = 1 }).ToList();

            // With no room types there is nothing to price, so the user is told and a close
            // message is sent through the messenger, delivered only to recipients of type
            // UnitBatchPriceSetting.
            if (RoomTypeList.Count == 0)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "房型未设置，请先创建房型" });
              
                Messenger.Default.Send<string, UnitBatchPriceSetting>("CloseUnitBatchPriceSetting");
                return;
            }
            // Default end of range A: add six months, snap to the first of that month, step back
            // one day. Any day in month 3 gives month 9 day 1, then the last day of month 8.
            DateTime dt = DateTime.Now;
            dt = dt.AddMonths(6);
            dt = Convert.ToDateTime(dt.ToString("yyyy-MM-01"));
            TimeEndA = dt.AddDays(-1);

            // Every row gets the same five setting types: fixed price, discount rate, raise by a
            // fixed amount, lower by a fixed amount, and restore base price, with fixed price
            // preselected and the value editable.
            foreach (var item in RoomTypeList)
            {
                ForwardPriceSetting f = new ForwardPriceSetting()
                {
                    Trrommtype = new ForwardPriceSetting.RoomType()
                    {
                        RoomTypeCode = item.RoomTypeCode,
                        RoomTypeTitle = item.RoomTypeTitle,
                    },
                    IsChecked = false,
                    SettingValue = 0,
                    SettingTypeList = new List<string>()
                    {
                        "一口价",
                        "折扣率",
                        "上浮固定值",
                        "下浮固定值",
                        "恢复基础价"
                    },
                    SelectedSettingType = "一口价",
                    SettingValueIsEnable = true//一口价/折扣率/上浮/下浮 true  恢复基础价 false
                };

                RoomTypeListView.Add(f);
            }
        }
        /// <summary>
        /// 初始化信息
        /// </summary>
        public void Init()
        {
            // Room rows are built before the target kind, then the switch loads every member type,
            // contract unit or intermediary as a code and name pair into AllList.
            InitCommon();
            switch (Flag)
            {
                // Member types come from the member-type service; codes map from TypeCode and
                // names from TypeName.
                case 1:
                    var MemberList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());

                    if (MemberList.Count == 0)
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "会员类型未设置，请先创建会员类型" });

                        // The member kind closes through a MemberBatchPriceSetting-typed message
                        // and case 3 through MediBatchPriceSetting, so only recipients of that
                        // type receive it.
                        Messenger.Default.Send<string, MemberBatchPriceSetting>("CloseMemberBatchPriceSetting");
                        return;
                    }
                    foreach (var item in MemberList)
                    {
                        AllList.Add(new THForwardPrcieModel()
                        {
                            Code = item.TypeCode,
                            Name = item.TypeName
                        });
                    }
                    // All-targets mode is the starting state, paired with the member all-targets
                    // code 4; cases 2 and 3 use 5 and 6 the same way, matching
                    // ExecSelectEventTarget.
                    EventTarget = 1;
                    EventTargetType = 4;
                    Type = "会员";
                    break;
                case 2:
                    var UnitList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit());

                    if (UnitList.Count == 0)
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "单位未设置，请先创建单位" });
                       
                        Messenger.Default.Send<string, UnitBatchPriceSetting>("CloseUnitBatchPriceSetting");
                        return;
                    }
                    foreach (var item in UnitList)
                    {
                        AllList.Add(new THForwardPrcieModel()
                        {
                            Code = item.ArchivesNo,
                            Name = item.Name
                        });
                    }
                    EventTarget = 1;
                    EventTargetType = 5;
                    Type = "单位";
                    break;
                case 3:
                    var MedyList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMedi(new TUMedi());

                    if (MedyList.Count == 0)
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "中介未设置，请先创建中介" });
                        
                        Messenger.Default.Send<string, MediBatchPriceSetting>("CloseMediBatchPriceSetting");
                        return;
                    }
                    foreach (var item in MedyList)
                    {
                        AllList.Add(new THForwardPrcieModel()
                        {
                            Code = item.MediCode,
                            Name = item.MediName
                        });
                    }
                    EventTarget = 1;
                    EventTargetType = 6;
                    Type = "中介";
                    break;
                default:
                    break;
            }
            // Captions read all, specified, type and select joined with the kind word; for a flag
            // outside 1 to 3 Type is null and only the fixed parts remain.
            AllName = "全部" + Type;
            PartName = "指定" + Type;
            LabelName = Type + "类型：";
            SelectButtonContent = "选择" + Type;
        }
        /// <summary>
        /// 保存监听
        /// </summary>
        public void SaveHandle2()
        {
            // flagg goes to the save call as true in all-targets mode and false in picking mode.
            bool flagg;
            // SaveList is assigned before ValidateData because its empty check reads SaveList.
            if (EventTarget == 1)
            {
                SaveList = AllList;
                flagg = true;
            }
            else
            {
                SaveList = PartList;
                flagg = false;
            }
            if (ValidateData())
            {
                // Weeklist is rebuilt only after validation, from the checkboxes as they are at
                // that moment, so each save sends the current ticks.
                IsInsertDate();
                // The casts hold because ValidateData returned true only with both dates set. The
                // service gets targets, room rows, weekday names, the range, the target kind and
                // flagg in one call, and its bool result picks the message.
                if (ServiceConnect.HotelConnect.SaveBatchForwardPrice(SaveList.ToArray(), SelectedRoomTypeListView.ToArray(), Weeklist.ToArray(), (DateTime)EventStartTime, (DateTime)EventEndTime, Flag, flagg))
                {
                    // Messages go through Application.Current.Dispatcher.Invoke, which runs them
                    // on the UI thread and waits; on success the unit dialog is also asked to
                    // close.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "设置成功" });
                       
                        Messenger.Default.Send<string, UnitBatchPriceSetting>("CloseUnitBatchPriceSetting");
                        return;
                    }));
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "设置失败" });
                        return;
                    }));
                }
            }
        }
        /// <summary>
        /// 判断所选日期是否有效
        /// </summary>
        /// <param name="dayofweek"></param>
        /// <returns></returns>
        public bool IsInsertDate(string dayofweek)
        {
            // Maps a DayOfWeek name to its checkbox: "Saturday" returns true only when Saturday is
            // ticked, and any other string, including different casing, returns false.
            bool Addflag = false;
            switch (dayofweek)
            {
                case "Monday":
                    if (Monday == true)
                    {
                        Addflag = true;
                    }
                    break;
                case "Tuesday":
                    if (Tuesday == true)
                    {
                        Addflag = true;
                    }
                    break;
                case "Wednesday":
                    if (Wednesday == true)
                    {
                        Addflag = true;
                    }
                    break;
                case "Thursday":
                    if (Thursday == true)
                    {
                        Addflag = true;
                    }
                    break;
                case "Friday":
                    if (Friday == true)
                    {
                        Addflag = true;
                    }
                    break;
                case "Saturday":
                    if (Saturday == true)
                    {
                        Addflag = true;
                    }
                    break;
                case "Sunday":
                    if (Sunday == true)
                    {
                        Addflag = true;
                    }
                    break;
                default:
                    break;
            }
            return Addflag;
        }
        /// <summary>
        /// 将日期添加到weeklist里
        /// </summary>
        public void IsInsertDate()
        {
            // Clearing first keeps repeated saves from piling up names. Names come out Monday to
            // Sunday in fixed order, as DayOfWeek.ToString gives them, so they match the strings
            // IsInsertDate(string) accepts.
            Weeklist.Clear();
            if (Monday == true)
            {
                Weeklist.Add(DayOfWeek.Monday.ToString());
            }
            if (Tuesday == true)
            {
                Weeklist.Add(DayOfWeek.Tuesday.ToString());
            }
            if (Wednesday == true)
            {
                Weeklist.Add(DayOfWeek.Wednesday.ToString());
            }
            if (Thursday == true)
            {
                Weeklist.Add(DayOfWeek.Thursday.ToString());
            }
            if (Friday == true)
            {
                Weeklist.Add(DayOfWeek.Friday.ToString());
            }
            if (Saturday == true)
            {
                Weeklist.Add(DayOfWeek.Saturday.ToString());
            }
            if (Sunday == true)
            {
                Weeklist.Add(DayOfWeek.Sunday.ToString());
            }
        }

        /// <summary>
        /// 是否有星期在起始日期和结束日期之间
        /// </summary>
        /// <returns></returns>
        public bool IsDayInDate()
        {
            // Walks day by day from start to end inclusive and stops at the first day whose
            // weekday is ticked. A range from a Tuesday to the next Thursday with only Sunday
            // ticked covers three days, none a Sunday, so it returns false. Both dates must be
            // set; each step keeps the start's time of day, so the end day counts only when its
            // time of day is not earlier.
            bool MatchFlag = false;
            for (DateTime dt = (DateTime)EventStartTime; dt <= EventEndTime; dt = dt.AddDays(1))
            {
                DayOfWeek weekday = dt.DayOfWeek;
                if (IsInsertDate(weekday.ToString()) == true)
                {
                    MatchFlag = true;
                    break;
                }
            }
            return MatchFlag;
        }
        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        public bool ValidateData()
        {
            //判断起始日期和结束日期是否为空
            if (EventStartTime == null)
            {
                // Checks run in order; the first failure shows its message on the UI thread and
                // returns false, so later checks never run.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "起始日期不能为空" });
                    return;
                }));
                return false;
            }
            if (EventEndTime == null)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "结束日期不能为空" });
                    return;
                }));
                return false;
            }
            //判断起始日期是否大于结束日期
            if (EventStartTime > EventEndTime)
            {
                // Reached only when start is later than end; equal dates pass on to the weekday
                // check.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "起始日期不能大于结束日期" });
                    return;
                }));
                return false;
            }
            //判断所选择星期是否在起始日期和结束日期范围内
            if (!IsDayInDate())
            {
                // Reached when no ticked weekday falls inside the range, as in the
                // Tuesday-to-Thursday example with only Sunday ticked.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "有效星期不在设置的日期范围内" });
                    return;
                }));
                return false;
            }
            //判断所选择的星期
            if (!Sunday && !Monday && !Tuesday && !Wednesday && !Thursday && !Friday && !Saturday)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "请选择至少一个有效星期" });
                    return;
                }));
                return false;
            }
            //判断是否选择了对象
            if (SaveList.Count == 0)
            {
                // In all-targets mode this counts AllList, in picking mode PartList, because
                // SaveHandle2 assigned one of them to SaveList.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "请选择至少一个" + Type });
                    return;
                }));
                return false;
            }
            //判断是否选择了房型
            if (SelectedRoomTypeListView.Count == 0)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "请至少选择一个房型" });
                    return;
                }));
                return false;
            }

            // Each ticked row is checked in turn and the first bad one stops validation. Every
            // type but restore base price needs a value above 0; a discount rate must also lie
            // strictly between 0 and 1, so 0.85 passes while 1 or 1.2 fail.
            foreach (var item in SelectedRoomTypeListView)
            {
                if (item.SelectedSettingType != "恢复基础价" && item.SettingValue <= 0)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "设置值必须大于0" });
                        return;
                    }));
                    return false;
                }
                if (item.SelectedSettingType == "折扣率")
                {
                    if (item.SettingValue <= 0 || item.SettingValue >= 1)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "折扣率只能为0-1之间" });
                            return;
                        }));
                        return false;
                    }
                }

            }
            return true;
        }
        #region 命令

        /// <summary>
        /// Each read builds a new command object, and its can-execute handler always returns true.
        /// </summary>
        public DelegateCommand<object> SelectAllCommand
        {
            get { return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll); }
        }

        private void ExecSelectAll(object o)
        {
            // A null parameter counts as unticking; a non-null parameter that is not a bool throws
            // on the cast.
            var isSelected = o == null ? false : (bool)o;

            SelectAll(isSelected);
        }
        private void SelectAll(bool isSelected)
        {
            // Ticks or unticks every row first, then mirrors that into the selected list: ticking
            // adds only rows not already there, so none appear twice, and unticking removes every
            // row.
            foreach (var item in RoomTypeListView)
            {
                item.IsChecked = isSelected;
            }
            if (isSelected)
            {
                IsAllChecked = true;
                foreach (var item in RoomTypeListView)
                {
                    if (!SelectedRoomTypeListView.Contains(item))
                    {
                        SelectedRoomTypeListView.Add(item);
                    }
                }
            }
            else
            {
                IsAllChecked = false;
                foreach (var item in RoomTypeListView)
                {
                    SelectedRoomTypeListView.Remove(item);
                }
            }
        }

        private bool CanExecSelectAll(object o)
        {
            return true;
        }
        public DelegateCommand<object> SelectItemCommand
        {
            get { return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem); }
        }

        private void ExecSelectItem(object o)
        {
            // The row's own IsChecked decides between adding and removing, so it must already
            // reflect the click when the command runs; a null or non-row parameter leaves t null
            // and the read throws.
            var t = o as ForwardPriceSetting;
            if (t.IsChecked)
            {
                SelectedRoomTypeListView.Add(t);
            }
            else
            {
                SelectedRoomTypeListView.Remove(t);
            }


            // Header state: false when no row is selected, true when the count equals all rows,
            // null otherwise; 3 of 5 rows ticked gives null.
            if (SelectedRoomTypeListView.Count == 0)
            {
                IsAllChecked = false;
            }
            else if (SelectedRoomTypeListView.Count == RoomTypeListView.Count)
            {
                IsAllChecked = true;
            }
            else
            {
                IsAllChecked = null;
            }
        }

        private bool CanExecSelectItem(object o)
        {
            return true;
        }
        /// <summary>
        /// 选择类型
        /// </summary>
        public DelegateCommand SelectEventTargetCommand
        {
            get { return new DelegateCommand(ExecSelectEventTarget, CanExecSelectEventTarget); }
        }

        private void ExecSelectEventTarget()
        {
            // EventTarget 1 picks the kind's all-targets code 4, 5 or 6 and hides the picker; any
            // other value picks 1, 2 or 3, empties PartList so earlier picks are dropped, and
            // shows the picker.
            if (EventTarget == 1)
            {
                switch (Flag)
                {
                    case 1:
                        EventTargetType = 4;
                        break;
                    case 2:
                        EventTargetType = 5;
                        break;
                    case 3:
                        EventTargetType = 6;
                        break;
                    default:
                        break;
                }
                SelectedUnitVisibility = Visibility.Collapsed;
            }
            else
            {
                switch (Flag)
                {
                    case 1:
                        EventTargetType = 1;
                        break;
                    case 2:
                        EventTargetType = 2;
                        break;
                    case 3:
                        EventTargetType = 3;
                        break;
                    default:
                        break;
                }
                PartList.Clear();
                SelectedUnitVisibility = Visibility.Visible;
            }
        }

        private bool CanExecSelectEventTarget()
        {
            return true;
        }
        /// <summary>
        /// 在PartList里删除
        /// </summary>
        public DelegateCommand<object> CloseUnitCommand
        {
            get { return new DelegateCommand<object>(ExecCloseUnit, CanExecCloseUnit); }
        }

        private void ExecCloseUnit(object oo)
        {
            // The parameter is the target code as text; when no entry matches, g is null and
            // Remove finds nothing, so the list is unchanged. A null parameter throws on ToString.
            string Code = oo.ToString();

            var g = PartList.FirstOrDefault(x=>x.Code == Code);
            PartList.Remove(g);
        }

        private bool CanExecCloseUnit(object oo)
        {
            return true;
        }
        public DelegateCommand SelectUnitCommand
        {
            get { return new DelegateCommand(ExecSelectUnit, CanExecSelectUnit); }
        }

        private void ExecSelectUnit()
        {
            // Opens the customer picker modally for the current EventTargetType with multiple
            // selection, owned by the main window, so the merge below runs only after it closes.
            SelectCustomer sc = new SelectCustomer(new GuestState()
            {
                State = EventTargetType,

                SelectionMode = SelectionMode.Multiple,
                StateList = { EventTargetType }
            });
            sc.flag = false;
            sc.Owner = Application.Current.MainWindow;
            sc.ShowDialog();

            if (sc != null)
            {
                // Picks are merged only when EventTarget is 2; each code already in PartList is
                // skipped so repeated picks never duplicate a target, and a null _Customer adds
                // nothing.
                if (EventTarget == 2)//指定单位
                {

                    if (sc._Customer != null)
                    {
                        foreach (var item in sc._Customer)
                        {
                            var k = PartList.FirstOrDefault(x => x.Code == item.CustomerCode);
                            if (k == null)
                            {
                                PartList.Add(new THForwardPrcieModel()
                                {
                                    Code = item.CustomerCode,
                                    Name = item.CustormerName,
                                });
                            }
                        }
                    }
                }
            }
        }

        private bool CanExecSelectUnit()
        {
            return true;
        }
        #endregion
        /// <summary>
        /// Three-state value for the select-all box: true, false, or null when only some rows are
        /// ticked; SelectAll and ExecSelectItem keep it in step.
        /// </summary>
        bool? _IsAllChecked = false;
        public bool? IsAllChecked
        {
            get
            {
                return _IsAllChecked;
            }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged(() => IsAllChecked);
            }
        }
    }
}
