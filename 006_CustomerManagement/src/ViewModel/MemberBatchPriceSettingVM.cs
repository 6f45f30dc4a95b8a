/*
 * Backs a batch member-pricing window that writes one forward-price record for each chosen member
 * type, each selected room type and each matching date. The constructor loads member types and
 * room types and turns the room types into checkable rows. Commands keep SelectedRoomTypeListView
 * and the tri-state IsAllChecked in step with the row checkboxes. They also switch between all
 * member types (EventTarget 4) and a hand-picked PartMembertypelist. SaveHandle picks the member
 * list first, then calls ValidateDate, works out each price and sends every record in one batch
 * call.
 */
using Common.CommonView;
using Common.Event;
using Common.ViewModelBase;
using CustomerManagement.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.HotelModels;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonService = MELREVIO.Client.Services.ServiceConnect.UserConnect;
using RoomtypeService = MELREVIO.Client.Services.ServiceConnect.RoomConnect;


namespace CustomerManagement.ViewModel {
    public class MemberBatchPriceSettingVM : BaseViewModel {
        /// <summary>
        /// Every member type loaded from the user service in init; SaveHandle saves with this list
        /// when EventTarget is 4.
        /// </summary>
        private ObservableCollection<TUMemberType> _Membertypelist;
        public ObservableCollection<TUMemberType> Membertypelist {
            get { return _Membertypelist ?? (_Membertypelist = new ObservableCollection<TUMemberType>()); }
            set { _Membertypelist = value; RaisePropertyChanged("Membertypelist"); }
        }

        /// <summary>
        /// Member types picked one by one through the SelectCustomer dialog; SaveHandle saves with
        /// this list when EventTarget is not 4.
        /// </summary>
        private ObservableCollection<TUMemberType> _PartMembertypelist;
        public ObservableCollection<TUMemberType> PartMembertypelist {
            get { return _PartMembertypelist ?? (_PartMembertypelist = new ObservableCollection<TUMemberType>()); }
            set { _PartMembertypelist = value; RaisePropertyChanged("PartMembertypelist"); }
        }

        /// <summary>
        /// The list SaveHandle loops over; it is set to one of the two lists above before
        /// ValidateDate checks it for being empty.
        /// </summary>
        private ObservableCollection<TUMemberType> _SaveMembertypelist;
        public ObservableCollection<TUMemberType> SaveMembertypelist {
            get { return _SaveMembertypelist ?? (_SaveMembertypelist = new ObservableCollection<TUMemberType>()); }
            set { _SaveMembertypelist = value; RaisePropertyChanged("SaveMembertypelist"); }
        }

        /// <summary>
        /// Full room-type records from the room service; SaveHandle reads IndividualPrice and
        /// MembersPrice from here when a room type has no member-specific price.
        /// </summary>
        private List<TRRoomType> _RoomTypeList;
        public List<TRRoomType> RoomTypeList {
            get { return _RoomTypeList ?? (_RoomTypeList = new List<TRRoomType>()); }
            set { _RoomTypeList = value; RaisePropertyChanged("RoomTypeList"); }
        }

        /// <summary>
        /// One checkable row per room type, built by ModelChange, each holding only the code and
        /// title plus the row's setting type and value.
        /// </summary>
        private ObservableCollection<PriceSettingModel> _RoomTypeListView;
        public ObservableCollection<PriceSettingModel> RoomTypeListView {
            get { return _RoomTypeListView ?? (_RoomTypeListView = new ObservableCollection<PriceSettingModel>()); }
            set { _RoomTypeListView = value; RaisePropertyChanged("RoomTypeListView"); }
        }

        /// <summary>
        /// Rows the user has ticked, in tick order; only these rows are priced and saved.
        /// </summary>
        private ObservableCollection<PriceSettingModel> _SelectedRoomTypeListView;
        public ObservableCollection<PriceSettingModel> SelectedRoomTypeListView {
            get { return _SelectedRoomTypeListView ?? (_SelectedRoomTypeListView = new ObservableCollection<PriceSettingModel>()); }
            set { _SelectedRoomTypeListView = value; RaisePropertyChanged("SelectedRoomTypeListView"); }
        }

        private PriceSettingModel _ClickedRoomTypeListView;
        public PriceSettingModel ClickedRoomTypeListView {
            get { return _ClickedRoomTypeListView ?? (_ClickedRoomTypeListView = new PriceSettingModel()); }
            set { _ClickedRoomTypeListView = value; RaisePropertyChanged("ClickedRoomTypeListView"); }
        }

        /// <summary>
        /// The A and B range start fields default to the moment the view model is created; the save
        /// path reads only EventStartTime and EventEndTime.
        /// </summary>
        private DateTime? _TimeStartA = DateTime.Now;
        public DateTime? TimeStartA {
            get { return _TimeStartA; }
            set { _TimeStartA = value; RaisePropertyChanged("TimeStartA"); }
        }

        private DateTime? _TimeEndA;
        public DateTime? TimeEndA {
            get { return _TimeEndA; }
            set { _TimeEndA = value; RaisePropertyChanged("TimeEndA"); }
        }

        private DateTime? _TimeStartB = DateTime.Now;
        public DateTime? TimeStartB {
            get { return _TimeStartB; }
            set { _TimeStartB = value; RaisePropertyChanged("TimeStartB"); }
        }

        private DateTime? _TimeEndB;
        public DateTime? TimeEndB {
            get { return _TimeEndB; }
            set { _TimeEndB = value; RaisePropertyChanged("TimeEndB"); }
        }

        /// <summary>
        /// Inclusive date range walked day by day in SaveHandle; ValidateDate requires both ends
        /// and start no later than end.
        /// </summary>
        private DateTime? _EventStartTime;
        public DateTime? EventStartTime {
            get { return _EventStartTime; }
            set { _EventStartTime = value; RaisePropertyChanged("EventStartTime"); }
        }

        private DateTime? _EventEndTime;
        public DateTime? EventEndTime {
            get { return _EventEndTime; }
            set { _EventEndTime = value; RaisePropertyChanged("EventEndTime"); }
        }

        /// <summary>
        /// Weekday filters read by IsInsertDate; at least one must be set or ValidateDate refuses
        /// to save.
        /// </summary>
        private bool _Sunday;
        public bool Sunday {
            get { return _Sunday; }
            set { _Sunday = value; RaisePropertyChanged("Sunday"); }
        }

        private bool _Monday;
        public bool Monday {
            get { return _Monday; }
            set { _Monday = value; RaisePropertyChanged("Monday"); }
        }

        private bool _Tuesday;
        public bool Tuesday {
            get { return _Tuesday; }
            set { _Tuesday = value; RaisePropertyChanged("Tuesday"); }
        }

        private bool _Wednesday;
        public bool Wednesday {
            get { return _Wednesday; }
            set { _Wednesday = value; RaisePropertyChanged("Wednesday"); }
        }

        private bool _Thursday;
        public bool Thursday {
            get { return _Thursday; }
            set { _Thursday = value; RaisePropertyChanged("Thursday"); }
        }

        private bool _Friday;
        public bool Friday {
            get { return _Friday; }
            set { _Friday = value; RaisePropertyChanged("Friday"); }
        }

        private bool _Saturday;
        public bool Saturday {
            get { return _Saturday; }
            set { _Saturday = value; RaisePropertyChanged("Saturday"); }
        }

        /// <summary>
        /// Member type with an extra check flag; the flag's setter raises no property change, so a
        /// change made in code is not pushed to bindings.
        /// </summary>
        public class CMemberTypeList : TUMemberType {
            private bool _IsChecked;
            public bool IsChecked {
                get { return _IsChecked; }
                set { _IsChecked = value; }
            }
        }

        /// <summary>
        /// Each read of this property builds a new command instance around ExecSelectAll.
        /// </summary>
        public DelegateCommand<object> SelectAllCommand {
            get {
                return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll);
            }
        }

        /// <summary>
        /// The command parameter is the header checkbox state; a null parameter counts as
        /// unchecked, and anything else is cast to bool.
        /// </summary>
        private void ExecSelectAll(object o) {
            this.SelectAll(o == null ? false : (bool)o);
        }

        /// <summary>
        /// Sets every row's check flag, then adds or removes the rows from the selection so both
        /// stay in step.
        /// </summary>
        private void SelectAll(bool isSelected) {
            foreach (PriceSettingModel item in this.RoomTypeListView) {
                item.IsChecked = isSelected;
            }

            // The Contains check keeps a row from being added twice when some rows were already
            // ticked one by one.
            if (isSelected) {
                IsAllChecked = true;
                foreach (PriceSettingModel item in this.RoomTypeListView) {
                    if (!this.SelectedRoomTypeListView.Contains(item)) {
                        this.SelectedRoomTypeListView.Add(item);
                    }
                }
            }
            else {
                // Unticking removes every visible row, which leaves the selection empty because it
                // only ever holds rows from RoomTypeListView.
                IsAllChecked = false;
                foreach (PriceSettingModel item in this.RoomTypeListView) {
                    this.SelectedRoomTypeListView.Remove(item);
                }
            }
        }

        private bool CanExecSelectAll(object o) {
            return true;
        }


        public DelegateCommand<object> SelectItemCommand {
            get {
                return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem);
            }
        }

        /// <summary>
        /// Runs after a row checkbox has already changed, so IsChecked holds the new state and
        /// decides whether the row joins or leaves the selection.
        /// </summary>
        private void ExecSelectItem(object o) {
            PriceSettingModel item = o as PriceSettingModel;
            if (item.IsChecked) {
                this.SelectedRoomTypeListView.Add(item);
            }
            else {
                this.SelectedRoomTypeListView.Remove(item);
            }

            // Works out the header checkbox state: none selected gives false, all selected gives
            // true, and a partial selection gives null, the indeterminate state. For example, 2 of
            // 5 rows ticked sets null.
            if (this.SelectedRoomTypeListView.Count == 0) {
                this.IsAllChecked = false;
            }
            else if (this.SelectedRoomTypeListView.Count == this.RoomTypeListView.Count) {
                this.IsAllChecked = true;
            }
            else {
                this.IsAllChecked = null;
            }
        }

        private bool CanExecSelectItem(object o) {
            return true;
        }


        public DelegateCommand SelectEventTargetCommand {
            get {
                return new DelegateCommand(ExecSelectEventTarget, CanExecSelectEventTarget);
            }
        }

        /// <summary>
        /// EventTarget 4 hides the member picker, since saving then uses every member type. Any
        /// other target empties the hand-picked list and shows the picker, so picks made under an
        /// earlier target are not carried over.
        /// </summary>
        private void ExecSelectEventTarget() {
            if (this.EventTarget == 4) {
                this.SelectedMemberVisibility = Visibility.Collapsed;
            }
            else {
                this.PartMembertypelist.Clear();
                this.SelectedMemberVisibility = Visibility.Visible;
            }
        }

        private bool CanExecSelectEventTarget() {
            return true;
        }


        public DelegateCommand<object> CloseMemberCommand {
            get {
                return new DelegateCommand<object>(ExecCloseMedi, CanExecCloseMedi);
            }
        }

        /// <summary>
        /// The parameter's string form is taken as a member type code. The first member with that
        /// code is dropped from the picked list, and if none matches nothing is removed.
        /// </summary>
        private void ExecCloseMedi(object oo) {

            var memberCode = oo.ToString();
            var temp = this.PartMembertypelist.FirstOrDefault(x => x.TypeCode == memberCode);
            this.PartMembertypelist.Remove(temp);
        }

        private bool CanExecCloseMedi(object oo) {
            return true;
        }

        public DelegateCommand SelectMemberCommand {
            get {
                return new DelegateCommand(ExecSelectMember, CanExecSelectMedi);
            }
        }

        /// <summary>
        /// Opens the customer picker as a modal dialog owned by the main window, with multiple
        /// selection and the current EventTarget as its state.
        /// </summary>
        private void ExecSelectMember() {
            SelectCustomer dia = new SelectCustomer(new GuestState {
                State = this.EventTarget,
                SelectionMode = SelectionMode.Multiple,
                StateList = { this.EventTarget }
            });
            dia.Owner = Application.Current.MainWindow;
            dia.flag = false;
            dia.ShowDialog();
            if (dia != null) {
                // Returned customers are copied into the picked list only when EventTarget is 1,
                // each turned into a member type whose code is the customer code and whose name is
                // the customer name.
                if (this.EventTarget == 1) {
                    if (dia._Customer != null) {
                        foreach (var item in dia._Customer) {
                            // Skips a customer whose code is already in the list, so picking the
                            // same customer twice leaves one entry.
                            if (this.PartMembertypelist.FirstOrDefault(x => x.TypeCode == item.CustomerCode) == null) {
                                PartMembertypelist.Add(new TUMemberType() {
                                    TypeCode = item.CustomerCode,
                                    TypeName = item.CustormerName,
                                });
                            }
                        }
                    }
                }
            }
        }

        private bool CanExecSelectMedi() {
            return true;
        }


        /// <summary>
        /// Starts collapsed to match the default target of 4 set in init.
        /// </summary>
        private Visibility _SelectedMemberVisibility = Visibility.Collapsed;
        public Visibility SelectedMemberVisibility {
            get { return _SelectedMemberVisibility; }
            set { _SelectedMemberVisibility = value; RaisePropertyChanged("SelectedMemberVisibility"); }
        }

        /// <summary>
        /// Chooses which member list SaveHandle uses: 4 means the full Membertypelist and also sets
        /// the pricing-method flag sent with the batch; 1 lets the picker fill the partial list.
        /// </summary>
        private int _EventTarget;
        public int EventTarget {
            get { return _EventTarget; }
            set { _EventTarget = value; RaisePropertyChanged("EventTarget"); }
        }

        /// <summary>
        /// Three-state header check: true when all rows are selected, false when none are, null
        /// when only some are.
        /// </summary>
        private bool? _IsAllChecked = false;
        public bool? IsAllChecked {
            get {
                return _IsAllChecked;
            }
            set {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }

        /// <summary>
        /// All loading happens here, so every service call in init runs each time the view model is
        /// built.
        /// </summary>
        public MemberBatchPriceSettingVM() {
            this.init();
        }

        /// <summary>
        /// Loads the data the window needs and stops at the first missing prerequisite. It shows a
        /// message and sends a close message to the MemberBatchPriceSetting recipient, and then
        /// returns before any rows are built.
        /// </summary>
        public void init() {
            Membertypelist = CommonService.SearchUMemberType(new TUMemberType());
            if (Membertypelist.Count == 0) {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "会员类型未设置，请先创建会员类型" });
                Messenger.Default.Send<string, MemberBatchPriceSetting>("CloseMemberBatchPriceSetting");
                return;
            }
            // Room types are checked only after member types, so a setup missing both reports only
            // the missing member types.
            RoomTypeList = RoomtypeService.SearchRRoomType(new TRRoomType()).ToList();
            if (RoomTypeList.Count == 0) {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "房型未设置，请先创建房型" });
                Messenger.Default.Send<string, MemberBatchPriceSetting>("CloseMemberBatchPriceSetting");
                return;
            }
            // Defaults to all member types, which fits the collapsed picker set on the visibility
            // field.
            EventTarget = 4;
            // Sets TimeEndA to the last day of the fifth month after now. For example, if now is
            // in month 3, AddMonths(6) lands in month 9, formatting as day 01 gives the first of
            // month 9, and one day less is the last day of month 8. The time of day is also reset
            // to midnight by the string round trip.
            DateTime tempTime = DateTime.Now;
            tempTime = tempTime.AddMonths(6);
            tempTime = Convert.ToDateTime(tempTime.ToString("yyyy-MM-01"));
            TimeEndA = tempTime.AddDays(-1);
            ModelChange();
        }

        /// <summary>
        /// Appends a row for each room type without clearing earlier rows, so it relies on running
        /// once from init.
        /// </summary>
        public void ModelChange() {
            foreach (var item in this.RoomTypeList) {
                var temp = new PriceSettingModel {
                    Trrommtype = new TRRoomType {
                        RoomTypeCode = item.RoomTypeCode,
                        RoomTypeTitle = item.RoomTypeTitle
                    },
                };
                this.RoomTypeListView.Add(temp);
            }
        }

        /// <summary>
        /// Builds and saves the batch and returns true only when the batch service call reports
        /// success; every validation stop, price rejection or failed save returns false.
        /// </summary>
        public bool SaveHandle() {
            bool isSave = false;
            bool pricingMethod = false;
            // The member list must be chosen before ValidateDate runs, because validation checks
            // SaveMembertypelist for being empty.
            if (this.EventTarget == 4) {
                this.SaveMembertypelist = this.Membertypelist;
                pricingMethod = true;
            }
            else {
                this.SaveMembertypelist = this.PartMembertypelist;
            }
            if (this.ValidateDate()) {
                // Loads existing member prices for the current hotel and all forward prices once,
                // then matches against them in memory inside the loops.
                string hotelcode = Common.User.GetHotel().HotelCode;
                var userid = (Common.User.GetUser() as THUser).UserId;
                DateTime nowDate = DateTime.Now;
                var urroomprices = CommonService.QueryURoomPrice(new TURoomPrice() { HotelCode = hotelcode });
                var forwardprices = ServiceConnect.HotelConnect.SelectTHForwardPriceMember(new THForwardPriceMember());
                List<THForwardPriceMember> insertlist = new List<THForwardPriceMember>();
                // Produces member types × selected rooms × matching days records. For example, 3
                // member types, 2 rooms and a week-long range with Monday and Friday ticked give 3
                // × 2 × 2 = 12 records.
                foreach (var item in this.SaveMembertypelist) {

                    foreach (var sitem in this.SelectedRoomTypeListView) {
                        decimal? CurrentPrice;
                        // A "一口价" row saves SettingValue as the price. A "恢复基础价" row saves a null
                        // price. Every other setting type is applied to a looked-up base price.
                        if (sitem.SelectedSettingType == "一口价") {
                            CurrentPrice = sitem.SettingValue;
                        }
                        else if (sitem.SelectedSettingType == "恢复基础价") {
                            CurrentPrice = null;
                        }
                        else {
                            // The base price is the DiscountPrice of the first stored price for
                            // this room type and member type code.
                            var tempprices = urroomprices.Where(p => p.RoomtypeCode == sitem.Trrommtype.RoomTypeCode && p.TypeCode == item.TypeCode).ToList();
                            decimal? currentprice;
                            if (tempprices.Count > 0) {
                                currentprice = tempprices.FirstOrDefault().DiscountPrice;
                            }
                            else {
                                // If no stored price exists, the room type record of this hotel
                                // supplies the base: IndividualPrice for a member type named "散客",
                                // MembersPrice otherwise.
                                var temproomtypes = RoomTypeList.Where(p => p.RoomTypeCode == sitem.Trrommtype.RoomTypeCode && p.HotelCode == hotelcode).ToList();
                                if (temproomtypes.Count <= 0) {
                                    // With no matching room record the row is skipped for this
                                    // member type only, and no dates are written for that pair.
                                    continue;
                                }
                                else {
                                    if (item.TypeName == "散客") {
                                        currentprice = temproomtypes.FirstOrDefault().IndividualPrice;
                                    }
                                    else {
                                        currentprice = temproomtypes.FirstOrDefault().MembersPrice;
                                    }
                                }
                            }
                            // Applies the row setting to the base price. For example, a base of
                            // 200 with "折扣率" 0.8 gives 160, "上浮固定值" 20 gives 220, and "下浮固定值" 250
                            // gives -50. An unknown type gives null.
                            switch (sitem.SelectedSettingType) {
                                case "折扣率":
                                    CurrentPrice = currentprice * sitem.SettingValue;
                                    break;
                                case "上浮固定值":
                                    CurrentPrice = currentprice + sitem.SettingValue;
                                    break;
                                case "下浮固定值":
                                    CurrentPrice = currentprice - sitem.SettingValue;
                                    break;
                                default:
                                    CurrentPrice = null;
                                    break;
                            }
                            // Rejects a non-positive result such as the -50 above and aborts the
                            // whole save before anything is sent. A null price compares false
                            // here, so it passes through.
                            if (CurrentPrice<=0) {
                                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "房型：" + sitem.Trrommtype.RoomTypeTitle + ",设置方式：" + sitem.SelectedSettingType + " " + sitem.SettingValue + "计算后的价格小于等于0，请重新设置" });
                                return false;
                            }
                        }
                        
                        // Walks every day from start to end inclusive, keeping only days whose
                        // weekday flag is ticked.
                        DateTime? temptime = this.EventStartTime;
                        while (temptime <= this.EventEndTime) {
                            if (IsInsertDate(temptime.Value.DayOfWeek.ToString())) {
                                THForwardPriceMember tempinsert = new THForwardPriceMember();
                                // A forward price already stored for the same room type, date and
                                // member type code lends its Id, so the record sent refers to that
                                // stored row; otherwise Id keeps its default.
                                var existing = forwardprices.Where(p => p.RoomTypeCode == sitem.Trrommtype.RoomTypeCode && p.Date == temptime && p.MemberTypeCode == item.TypeCode).FirstOrDefault();
                                if (existing != null) {
                                    tempinsert.Id = existing.Id;
                                }
                                tempinsert.MemberTypeCode = item.TypeCode;
                                tempinsert.MemberTypeName = item.TypeName;
                                tempinsert.BatchSetMode = sitem.SelectedSettingType;
                                tempinsert.BatchSetValue = sitem.SettingValue;
                                tempinsert.RoomTypeCode = sitem.Trrommtype.RoomTypeCode;
                                tempinsert.RoomTypeName = sitem.Trrommtype.RoomTypeTitle;
                                tempinsert.Price = CurrentPrice;
                                tempinsert.Date = temptime;
                                tempinsert.LastModPerson = userid;
                                tempinsert.LastModTime = nowDate;
                                tempinsert.HotelCode = hotelcode;
                                // DayOfWeek converts to 0 for Sunday up to 6 for Saturday.
                                tempinsert.Week = Convert.ToInt16(temptime.Value.DayOfWeek);
                                insertlist.Add(tempinsert);
                            }
                            temptime = temptime.Value.AddDays(1);
                        }
                    }
                }

                // An empty batch means the ticked weekdays never fall inside the date range, such
                // as only Saturday ticked for a Monday to Wednesday range. In that case no service
                // call is made.
                if (insertlist.Count > 0) {
                    if (ServiceConnect.HotelConnect.SaveOrUpdateForwardPriceMemberBatch(insertlist.ToArray(), pricingMethod)) {
                        isSave = true;
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "设置成功" });
                    }
                    else {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "设置失败" });
                    }
                }
                else {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "有效星期不在设置的日期范围内" });
                }
            }
            return isSave;
        }

        /// <summary>
        /// Takes the English DayOfWeek enum name and returns the matching weekday flag; any other
        /// string gives false.
        /// </summary>
        public bool IsInsertDate(string dayofweek) {
            var flag = false;
            switch (dayofweek) {
                case "Monday":
                    if (Monday) {
                        flag = true;
                    }
                    break;
                case "Tuesday":
                    if (Tuesday) {
                        flag = true;
                    }
                    break;
                case "Wednesday":
                    if (Wednesday) {
                        flag = true;
                    }
                    break;
                case "Thursday":
                    if (Thursday) {
                        flag = true;
                    }
                    break;
                case "Friday":
                    if (Friday) {
                        flag = true;
                    }
                    break;
                case "Saturday":
                    if (Saturday) {
                        flag = true;
                    }
                    break;
                case "Sunday":
                    if (Sunday) {
                        flag = true;
                    }
                    break;
                default: break;

            }
            return flag;
        }

        /// <summary>
        /// Checks in a fixed order and stops at the first failure, showing one message and
        /// returning false. SaveMembertypelist must already be set by the caller.
        /// </summary>
        public bool ValidateDate() {
            if (this.EventStartTime == null) {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "起始日期不能为空" });
                return false;
            }
            if (this.EventEndTime == null) {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "结束日期不能为空" });
                return false;
            }

            // Equal start and end dates are allowed and give a one-day range.
            if (this.EventStartTime > this.EventEndTime) {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "起始日期不能大于结束日期" });
                return false;
            }

            if (!this.Sunday && !this.Monday && !this.Tuesday && !this.Wednesday && !this.Thursday && !this.Friday && !this.Saturday) {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择至少一个有效星期" });
                return false;
            }

            if (this.SaveMembertypelist.Count == 0) {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择至少一个会员类型" });
                return false;
            }

            if (this.SelectedRoomTypeListView.Count == 0) {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请至少选择一个房型" });
                return false;
            }

            // Every row except "恢复基础价" needs a value above zero. A "折扣率" row must also be strictly
            // between 0 and 1, so 1 and 0 are both refused and 0.85 passes.
            foreach (var item in this.SelectedRoomTypeListView) {
                if (item.SelectedSettingType != "恢复基础价" && item.SettingValue <= 0) {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "设置值必须大于0" });
                    return false;
                }
                if (item.SelectedSettingType == "折扣率") {
                    if (item.SettingValue <= 0 || item.SettingValue >= 1) {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "折扣率只能为0-1之间" });
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
