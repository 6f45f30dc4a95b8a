/*
 * Sets up a window for batch forward pricing per mediator. It loads the mediators and room types,
 * lets the user pick room types, weekdays, a date range and either every mediator or a hand-picked
 * subset, and builds one price record per mediator, room type and matching day. init runs first
 * and fills RoomTypeList and RoomTypeListView. The select-all and select-item commands keep
 * SelectedRoomTypeListView and IsAllChecked in step. SaveHandle then fixes SaveMediList, checks
 * the inputs through ValidateDate, works out each price and sends the whole batch to the hotel
 * service in one call.
 */
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// Bound view model for the batch price window; its state lives in the bound properties below
    /// and changes only through the commands and SaveHandle.
    /// </summary>
    public class MediBatchPriceSettingVM : BaseViewModel
    {
        /// <summary>
        /// Full room type records from the service; SaveHandle reads the mediation base price from
        /// here, because the view rows only carry code and title.
        /// </summary>
        private List<TRRoomType> _RoomTypeList;
        private ObservableCollection<PriceSettingModel> _RoomTypeListView;
        /// <summary>
        /// Subset of the RoomTypeListView rows that are ticked; SaveHandle and ValidateDate work
        /// only on these rows.
        /// </summary>
        private ObservableCollection<PriceSettingModel> _SelectedRoomTypeListView;
        private PriceSettingModel _ClickedRoomTypeListView;

        /// <summary>
        /// Defaults to the moment the view model is built; init sets the matching end value, and
        /// the save path never reads either one.
        /// </summary>
        private DateTime? _TimeStartA= DateTime.Now;
        private DateTime? _TimeEndA;
        private DateTime? _TimeStartB= DateTime.Now;
        private DateTime? _TimeEndB;
        private DateTime? _EventStartTime;
        private DateTime? _EventEndTime;
        /// <summary>
        /// Mediator scope: 6 means every mediator in MediList; any other value means the
        /// hand-picked PartMediList.
        /// </summary>
        private int _EventTarget;
        private System.Windows.Visibility _SelectedMediVisibility = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// Mediators loaded in init; used as the save set when EventTarget is 6.
        /// </summary>
        private ObservableCollection<TUMedi> _MediList = new ObservableCollection<TUMedi>();
        /// <summary>
        /// Mediators the user picked by hand; ExecSelectEventTarget empties it when it switches to
        /// the partial scope.
        /// </summary>
        private ObservableCollection<TUMedi> _PartMediList = new ObservableCollection<TUMedi>();
        /// <summary>
        /// Set at the start of SaveHandle to either MediList or PartMediList (the same collection
        /// object, not a copy), and then read by ValidateDate.
        /// </summary>
        private ObservableCollection<TUMedi> _SaveMediList = new ObservableCollection<TUMedi>();

        private bool _Sunday;
        private bool _Monday;
        private bool _Tuesday;
        private bool _Wednesday;
        private bool _Thursday;
        private bool _Friday;
        private bool _Saturday;
        /// <summary>
        /// Three-state header checkbox: true for all rows, false for none, null for some.
        /// </summary>
        private bool? _IsAllChecked = false;
        public MediBatchPriceSettingVM()
        {
            init();
        }

        public void init()
        {
            // An empty result means there is nothing to price, so the window asks to be closed
            // instead of loading room types.
            MediList = ServiceConnect.UserConnect.SearchUMedi(new TUMedi());
            if (MediList.Count == 0)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "中介未设置，请先创建中介" });
                // Sent with the child window type as the token, so only a recipient registered for
                // that type gets the close request.
                Messenger.Default.Send<string, CustomerManagement.ChildWindow.MediBatchPriceSetting>("CloseMediBatchPriceSetting");
            }
            else
            {
                //获取酒店所有房型数据
                RoomTypeList = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType()).ToList();
                // Without room types there are no rows to select, so the window closes here too.
                if (RoomTypeList.Count == 0)
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "房型未设置，请先创建房型" });
                    Messenger.Default.Send<string, CustomerManagement.ChildWindow.MediBatchPriceSetting>("CloseMediBatchPriceSetting");
                }
                else
                {
                    // Starts in all-mediators scope, which matches the Collapsed default of
                    // SelectedMediVisibility.
                    EventTarget = 6;
                    var dt = DateTime.Now;
                    dt = dt.AddMonths(6);
                    // Rounds down to the first day of the month six months ahead; subtracting a
                    // day then gives the last day of the fifth month after the current one. If
                    // today is in month M, TimeEndA is the last day of M+5.
                    dt = Convert.ToDateTime(dt.ToString("yyyy-MM-01"));
                    TimeEndA = dt.AddDays(-1);
                    // Runs only after RoomTypeList is filled, because it builds one view row per
                    // room type.
                    ModelChange();
                }
            }
        }

        /// <summary>
        /// Appends one selectable row per loaded room type and does not clear RoomTypeListView
        /// first, so a second call would add duplicate rows.
        /// </summary>
        public void ModelChange()
        {
            foreach (var item in RoomTypeList)
            {
                // Only code and title are copied; prices are looked up again by code in
                // RoomTypeList during save.
                PriceSettingModel priceSettingmodel = new PriceSettingModel
                {
                    Trrommtype = new TRRoomType
                    {
                        RoomTypeCode = item.RoomTypeCode,
                        RoomTypeTitle = item.RoomTypeTitle
                    },
                };
                RoomTypeListView.Add(priceSettingmodel);
            }
        }

        /// <summary>
        /// Returns true only when the service reports that the batch was saved. Every failure shows
        /// a message first. A price of zero or less stops the whole save before anything is sent,
        /// so no partial batch is written.
        /// </summary>
        public bool SaveHandle()
        {
            var res = false;
            bool IsAll = false;
            // Must come before ValidateDate, which checks that SaveMediList is not empty.
            if (6 == EventTarget)
            {
                SaveMediList = MediList;
                IsAll = true;
            }
            else
            {
                SaveMediList = PartMediList;
            }
            // On a failed check res stays false and the method returns without calling any
            // service.
            if (ValidateDate())
            {
                string hotelcode = Common.User.GetHotel().HotelCode;


                List<THForwardPriceMedi> ForwardPriceMedi = new List<THForwardPriceMedi>();
                string UserId = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).UserId;
                DateTime LastModeTime = System.DateTime.Now;
                // Rebate prices and existing forward prices are each fetched once for the hotel
                // and then filtered in memory inside the loops.
                ObservableCollection<TUMedRakeBack> SearchRakeBack = ServiceConnect.UserConnect.SearchUMedRakeBack(new TUMedRakeBack { HotelCode = hotelcode });
                // Existing rows are used only to reuse their Id, so a day that already has a price
                // gets that row's Id instead of a blank one.
                THForwardPriceMedi[] forward_medi = ServiceConnect.HotelConnect.SelectTHForwardPriceMedi(new THForwardPriceMedi { HotelCode = hotelcode });
                foreach (var item in SaveMediList)
                {
                    foreach (var sitem in SelectedRoomTypeListView)
                    {
                        // Runs once per mediator and selected room type. The result is the same
                        // for every day in the range.
                        decimal? SettingValue = 0;
                        // Fixed price: the entered value is used as the price directly.
                        if (sitem.SelectedSettingType == "一口价")
                        {
                            SettingValue = sitem.SettingValue;
                        }
                        else if (sitem.SelectedSettingType == "恢复基础价")
                        {
                            // Restore base price: a null price. A lifted comparison with null is
                            // false, so the check below lets it through and every record for it is
                            // saved with a null Price.
                            SettingValue = null;
                        }
                        else
                        {
                            // Relative modes start from the mediator's rebate price for this room
                            // type. If there is none, they fall back to the room type's mediation
                            // price.
                            var rakebackList = SearchRakeBack.Where(p => p.RoomTypeCode == sitem.Trrommtype.RoomTypeCode && p.MediCode == item.MediCode).ToList();
                            if (rakebackList.Count > 0)
                            {
                                SettingValue = rakebackList.FirstOrDefault().RoomPrice;
                            }
                            else
                            {
                                //获取基础价
                                var trrommtypelist = RoomTypeList.Where(p => p.RoomTypeCode == sitem.Trrommtype.RoomTypeCode && p.HotelCode == hotelcode).ToList();
                                // The fallback also requires the room type's HotelCode to match
                                // the current hotel. If no room type matches, this room type is
                                // skipped for this mediator.
                                if (trrommtypelist.Count > 0)
                                {
                                    SettingValue = trrommtypelist.FirstOrDefault().MediationPrice;
                                }
                                else
                                {
                                    // Skips to the next selected room type, so no records are
                                    // built for this pair.
                                    continue;
                                }
                            }
                            string c = sitem.SelectedSettingType;
                            // Example with a base of 200: discount rate 0.8 gives 160, raise by 20
                            // gives 220, lower by 250 gives -50, which the check below rejects. An
                            // unknown mode gives null.
                            switch (c)
                            {
                                case "折扣率":
                                    SettingValue = SettingValue * sitem.SettingValue;
                                    break;
                                case "上浮固定值":
                                    SettingValue = SettingValue + sitem.SettingValue;
                                    break;
                                case "下浮固定值":
                                    SettingValue = SettingValue - sitem.SettingValue;
                                    break;
                                default:
                                    SettingValue = null;
                                    break;
                            }
                        }
                        // Stops the whole save at the first pair whose price is not positive.
                        // Records built so far are dropped because nothing has been sent yet.
                        if (SettingValue <= 0)
                        {
                            Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "房型：" + sitem.Trrommtype.RoomTypeTitle + ",设置方式：" + sitem.SelectedSettingType + " " + sitem.SettingValue + "计算后的价格小于等于0，请重新设置" });
                            return false;
                        }
                        var temptime = EventStartTime;
                        // Walks every calendar day from start to end inclusive. ValidateDate has
                        // already ensured both ends are set and that start is not after end.
                        for (; temptime <= EventEndTime; temptime = temptime.Value.AddDays(1))
                        {
                            if (IsInsertDate(temptime.Value.DayOfWeek.ToString()))
                            {
                                THForwardPriceMedi model_forwardPriceMedi = new THForwardPriceMedi();

                                // Matches on room type, mediator and exact Date value, so a stored
                                // date carrying a time part would not match the day being written.
                                THForwardPriceMedi forwardPriceMedi = forward_medi.Where(p => p.RoomTypeCode == sitem.Trrommtype.RoomTypeCode && p.Date == temptime && p.MediCode == item.MediCode).FirstOrDefault();
                                if (forwardPriceMedi != null)
                                {
                                    model_forwardPriceMedi.Id = forwardPriceMedi.Id;
                                }
                                //设置参数
                                model_forwardPriceMedi.MediCode = item.MediCode;
                                model_forwardPriceMedi.MediName = item.MediName;
                                model_forwardPriceMedi.BatchSetMode = sitem.SelectedSettingType;
                                model_forwardPriceMedi.BatchSetValue = sitem.SettingValue;
                                model_forwardPriceMedi.RoomTypeCode = sitem.Trrommtype.RoomTypeCode;
                                model_forwardPriceMedi.RoomTypeName = sitem.Trrommtype.RoomTypeTitle;
                                model_forwardPriceMedi.Price = SettingValue;
                                model_forwardPriceMedi.Date = temptime;
                                model_forwardPriceMedi.LastModPerson = UserId;
                                model_forwardPriceMedi.LastModTime = LastModeTime;
                                model_forwardPriceMedi.HotelCode = hotelcode;
                                // DayOfWeek numbering: Sunday is 0 and Saturday is 6.
                                model_forwardPriceMedi.Week = Convert.ToInt16(temptime.Value.DayOfWeek);
                                ForwardPriceMedi.Add(model_forwardPriceMedi);
                            }
                        }
                    }
                }
                if (ForwardPriceMedi.Count > 0)
                {
                    // The whole batch goes in one call; IsAll is true only in all-mediators scope.
                    if (ServiceConnect.HotelConnect.SaveOrUpdateForwardPriceMediBatch(ForwardPriceMedi.ToArray(), IsAll))
                    {
                        res = true;
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "设置成功" });
                    }
                    else
                    {
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "设置失败" });
                    }
                }
                else
                {
                    // Reached when the ticked weekdays never fall inside the range, e.g. only
                    // Monday ticked for a range from Tuesday to Thursday. Also reached when every
                    // pair was skipped.
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "有效星期不在设置的日期范围内" });
                }

            }
            return res;
        }

        /// <summary>
        /// 判断当前日期的星期几是否存在，存在则返回True，否则返回False
        /// </summary>
        /// <returns></returns>
        public bool IsInsertDate(string dayofweek)
        {

            // Receives the English enum name from DayOfWeek.ToString() and returns true only if
            // that day's checkbox is ticked; any other string returns false.
            var res = false;
            switch (dayofweek)
            {

                case "Monday":
                    if (Monday)
                    {
                        res = true;
                    }
                    break;
                case "Tuesday":
                    if (Tuesday)
                    {
                        res = true;
                    }
                    break;
                case "Wednesday":
                    if (Wednesday)
                    {
                        res = true;
                    }
                    break;
                case "Thursday":
                    if (Thursday)
                    {
                        res = true;
                    }
                    break;
                case "Friday":
                    if (Friday)
                    {
                        res = true;
                    }
                    break;
                case "Saturday":
                    if (Saturday)
                    {
                        res = true;
                    }
                    break;
                case "Sunday":
                    if (Sunday)
                    {
                        res = true;
                    }
                    break;
                default:
                    break;

            }

            return res;
        }

        /// <summary>
        /// 设置前数据校验
        /// </summary>
        /// <returns></returns>
        public bool ValidateDate()
        {
            // Checks run in a fixed order and stop at the first failure, so the user sees one
            // message at a time.
            if (EventStartTime == null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "起始日期不能为空" });
                return false;
            }
            if (EventEndTime == null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "结束日期不能为空" });
                return false;
            }
            // Both values are known to be non-null here, so this is a plain date comparison.
            if (EventStartTime > EventEndTime)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "起始日期不能大于结束日期" });
                return false;
            }
            if (!Sunday && !Monday && !Tuesday && !Wednesday && !Thursday && !Friday && !Saturday)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "请选择至少一个有效星期" });
                return false;
            }
            // Depends on SaveHandle having set SaveMediList first; in partial scope this fails
            // when no mediator was picked.
            if (SaveMediList.Count == 0)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "请选择至少一个中介" });
                return false;
            }
            if (SelectedRoomTypeListView.Count == 0)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "请至少选择一个房型" });
                return false;
            }
            foreach (var item in SelectedRoomTypeListView)
            {
                // Every mode except restore base price needs a positive value; a null value
                // compares as false and passes this check.
                if (item.SelectedSettingType != "恢复基础价" && item.SettingValue <= 0)
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "设置值必须大于0" });
                    return false;
                }

                //判断折扣率是否在0-1之间
                if (item.SelectedSettingType == "折扣率")
                {
                    // Discount must be strictly between 0 and 1, so neither 0 nor 1 is accepted.
                    if (item.SettingValue <= 0 || item.SettingValue >= 1)
                    {
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "折扣率只能为0-1之间" });
                        return false;
                    }
                }

            }
            return true;
        }

        #region 绑定属性
        /// <summary>
        /// Lazy getter: reading the property never returns null and creates an empty list on first
        /// access.
        /// </summary>
        public List<TRRoomType> RoomTypeList
        {
            // Creating the list here does not raise a change notification; only the setter does.
            get { return _RoomTypeList ?? (_RoomTypeList = new List<TRRoomType>()); }
            set
            {
                _RoomTypeList = value;
                RaisePropertyChanged("RoomTypeList");
            }
        }
        public ObservableCollection<PriceSettingModel> RoomTypeListView
        {
            get { return _RoomTypeListView ?? (_RoomTypeListView = new ObservableCollection<PriceSettingModel>()); }
            set
            {
                _RoomTypeListView = value;
                RaisePropertyChanged("RoomTypeListView");
            }
        }

        public ObservableCollection<PriceSettingModel> SelectedRoomTypeListView
        {
            get { return _SelectedRoomTypeListView ?? (_SelectedRoomTypeListView = new ObservableCollection<PriceSettingModel>()); }
            set
            {
                _SelectedRoomTypeListView = value;
                RaisePropertyChanged("SelectedRoomTypeListView");
            }
        }

        public PriceSettingModel ClickedRoomTypeListView
        {
            get { return _ClickedRoomTypeListView ?? (_ClickedRoomTypeListView = new PriceSettingModel()); }
            set
            {
                _ClickedRoomTypeListView = value;
                RaisePropertyChanged("ClickedRoomTypeListView");
            }
        }
        public DateTime? TimeStartA
        {
            get { return _TimeStartA; }
            set
            {
                _TimeStartA = value;
                RaisePropertyChanged("TimeStartA");
            }
        }

        public DateTime? TimeEndA
        {
            get { return _TimeEndA; }
            set
            {
                _TimeEndA = value;
                RaisePropertyChanged("TimeEndA");
            }
        }

        public DateTime? TimeStartB
        {
            get { return _TimeStartB; }
            set
            {
                _TimeStartB = value;
                RaisePropertyChanged("TimeStartB");
            }
        }

        public DateTime? TimeEndB
        {
            get { return _TimeEndB; }
            set
            {
                _TimeEndB = value;
                RaisePropertyChanged("TimeEndB");
            }
        }

        public DateTime? EventStartTime
        {
            get { return _EventStartTime; }
            set
            {
                _EventStartTime = value;
                RaisePropertyChanged("EventStartTime");
            }
        }

        public DateTime? EventEndTime
        {
            get { return _EventEndTime; }
            set
            {
                _EventEndTime = value;
                RaisePropertyChanged("EventEndTime");
            }
        }

        public int EventTarget
        {
            get { return _EventTarget; }
            set
            {
                _EventTarget = value;
                RaisePropertyChanged("EventTarget");
            }
        }
        public System.Windows.Visibility SelectedMediVisibility
        {
            get { return _SelectedMediVisibility; }
            set
            {
                _SelectedMediVisibility = value;
                RaisePropertyChanged("SelectedMediVisibility");
            }
        }
        /// <summary>
        /// Replaced wholesale by init with the collection returned by the service.
        /// </summary>
        public ObservableCollection<TUMedi> MediList
        {
            get { return _MediList; }
            set
            {
                _MediList = value;
                RaisePropertyChanged("MediList");
            }
        }

        public ObservableCollection<TUMedi> PartMediList
        {
            get { return _PartMediList; }
            set
            {
                _PartMediList = value;
                RaisePropertyChanged("PartMediList");
            }
        }

        /// <summary>
        /// Holds a reference to one of the two mediator collections; SaveHandle reassigns it on
        /// every save.
        /// </summary>
        public ObservableCollection<TUMedi> SaveMediList
        {
            get { return _SaveMediList; }
            set
            {
                _SaveMediList = value;
                RaisePropertyChanged("SaveMediList");
            }
        }


        public bool Sunday
        {
            get { return _Sunday; }
            set
            {
                _Sunday = value;
                RaisePropertyChanged("Sunday");
            }
        }
        public bool Monday
        {
            get { return _Monday; }
            set
            {
                _Monday = value;
                RaisePropertyChanged("Monday");
            }
        }
        public bool Tuesday
        {
            get { return _Tuesday; }
            set
            {
                _Tuesday = value;
                RaisePropertyChanged("Tuesday");
            }
        }

        public bool Wednesday
        {
            get { return _Wednesday; }
            set
            {
                _Wednesday = value;
                RaisePropertyChanged("Wednesday");
            }
        }

        public  bool Thursday
        {
            get { return _Thursday; }
            set
            {
                _Thursday = value;
                RaisePropertyChanged("Thursday");
            }
        }
        public bool Friday
        {
            get { return _Friday; }
            set
            {
                _Friday = value;
                RaisePropertyChanged("Friday");
            }
        }

        public bool Saturday
        {
            get { return _Saturday; }
            set
            {
                _Saturday = value;
                RaisePropertyChanged("Saturday");
            }
        }

        /// <summary>
        /// Each read of the property builds a new command instance; the execute check always allows
        /// it.
        /// </summary>
        public DelegateCommand<object> SelectAllCommand
        {
            get { return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll); }
        }

        private void ExecSelectAll(object o)
        {
            //全选或取消全选  
            bool isSelected = o == null ? false : (bool)o;
            // A null parameter is treated as clear-all; any other value must be a bool, otherwise
            // the cast throws.
            SelectAll(isSelected);
        }
        /// <summary>
        /// Sets IsChecked on every row, then adds or removes all rows in SelectedRoomTypeListView
        /// so it matches.
        /// </summary>
        private void SelectAll(bool isSelected)
        {
            //选定或取消选定列表的所有项   
            foreach (var item in RoomTypeListView)
            {
                item.IsChecked = isSelected;
            }
            if (isSelected)
            {
                IsAllChecked = true;
                foreach (var item in RoomTypeListView)
                {
                    // Contains guards against rows that were already selected one by one.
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
                    // Removing a row that is not in the list has no effect.
                    SelectedRoomTypeListView.Remove(item);
                }
            }
        }
        private bool CanExecSelectAll(object o)
        {
            return true;
        }

        //单项选择
        public DelegateCommand<object> SelectItemCommand
        {
            get { return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem); }
        }
        /// <summary>
        /// Reads the row's IsChecked as already changed by the view, then adds or removes that row
        /// and works out the header state from the counts.
        /// </summary>
        private void ExecSelectItem(object o)
        {
            //选定或取消选定某一项   
            PriceSettingModel obj = o as PriceSettingModel;
            // Assumes the parameter is a PriceSettingModel; any other value makes obj null and
            // this line throws.
            if (obj.IsChecked)
            {
                SelectedRoomTypeListView.Add(obj);
            }
            else
            {
                SelectedRoomTypeListView.Remove(obj);
            }
            //如果选项全为空  
            if (SelectedRoomTypeListView.Count == 0)
            {
                IsAllChecked = false;
            }
            //如果选项全部选中  
            else if (SelectedRoomTypeListView.Count == RoomTypeListView.Count)
            {
                IsAllChecked = true;
            }
            //选项既不全空,也不全部选中时  
            else
            {
                // Some but not all rows selected leaves the header checkbox in its third state.
                IsAllChecked = null;
            }
        }
        private bool CanExecSelectItem(object o)
        {
            return true;
        }

        /// <summary>
        /// 选择评级目标
        /// </summary>
        public DelegateCommand SelectEventTargetCommand
        {
            get { return new DelegateCommand(ExecSelectEventTarget, CanExecSelectEventTarget); }
        }

        /// <summary>
        /// Switches the mediator scope; the hand-picked list shows only outside the all-mediators
        /// scope.
        /// </summary>
        private void ExecSelectEventTarget()
        {
            if (6 == EventTarget)
            {
                SelectedMediVisibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // Each switch into the partial scope starts from an empty pick list.
                PartMediList.Clear();
                SelectedMediVisibility = System.Windows.Visibility.Visible;
            }
        }
        private bool CanExecSelectEventTarget()
        {
            return true;
        }
        public DelegateCommand<object> CloseMediCommand
        {
            get { return new DelegateCommand<object>(ExecCloseMedi, CanExecCloseMedi); }
        }

        /// <summary>
        /// Removes the picked mediator whose code equals the parameter's text.
        /// </summary>
        private void ExecCloseMedi(object oo)
        {
            // A null parameter throws here.
            string mediCode = oo.ToString();
            var model = PartMediList.Where(x => x.MediCode == mediCode).FirstOrDefault();
            PartMediList.Remove(model);
        }
        private bool CanExecCloseMedi(object oo)
        {
            return true;
        }

        public DelegateCommand SelectMediCommand
        {
            get { return new DelegateCommand(ExecSelectMedi, CanExecSelectMedi); }
        }

        private void ExecSelectMedi()
        {
            // Opens a modal picker in multi-select mode, filtered by the current EventTarget.
            Common.CommonView.SelectCustomer selectMedi = new Common.CommonView.SelectCustomer(new Model.UserModels.GuestState { State = EventTarget, SelectionMode = System.Windows.Controls.SelectionMode.Multiple, StateList = { EventTarget } });
            selectMedi.Owner = System.Windows.Application.Current.MainWindow;
            selectMedi.ShowDialog();
            // Picked customers are added only when EventTarget is 3; with any other value the
            // picker's result is ignored.
            if (selectMedi != null && 3 == EventTarget)
            {
                if (selectMedi._Customer != null)
                {
                    foreach (Model.UserModels.CheckInCustomer item in selectMedi._Customer)
                    {
                        // Skips codes that are already in the list, so picking the same mediator
                        // twice adds it once.
                        if (PartMediList.Where(x => x.MediCode == item.CustomerCode).FirstOrDefault() == null)
                        {
                            PartMediList.Add(new TUMedi
                            {
                                MediCode = item.CustomerCode,
                                MediName = item.CustormerName,
                            });
                        }
                    }
                }
            }
        }
        private bool CanExecSelectMedi()
        {
            return true;
        }

        /// <summary>
        /// 全选状态  
        /// </summary>
        public bool? IsAllChecked
        {
            // Set by SelectAll and ExecSelectItem; the setter raises the change notification that
            // refreshes the header checkbox.
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }
        #endregion


        /// <summary>
        /// A mediator with a checked flag; its setter raises no change notification.
        /// </summary>
        public class CMeditypelist : TUMedi
        {
            /// <summary>
            /// 选择
            /// </summary>
            private bool _IsChecked;
            public bool IsChecked
            {
                get { return _IsChecked; }
                set { _IsChecked = value; }
            }
        }
    }
}
