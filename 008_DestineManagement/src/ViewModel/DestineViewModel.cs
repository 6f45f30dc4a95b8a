/*
 * Backs a room-booking screen with two forms: a fast booking held in _FastuReserve and
 * _UReserveRoomList, and a standard booking held in _uReserve and _StandardDestineRoomList. The
 * constructors set up one of three starting states: an existing booking to edit, a blank new
 * booking, or a new booking for one chosen room. They attach the change handlers last, and those
 * handlers keep arrival, nights and departure consistent and clear room picks when arrival moves.
 * The customer type and the one active rate flag rebuild the check-in standard and house-plan
 * lists and reprice rows through the price helpers. Saving validates the form, then SaveDestine
 * checks for duplicates and overlaps and writes the header before its room rows.
 */
using Common;
using Common.Command;
using Common.Event;
using Model;
using Model.RoomModels;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Common.ViewModelBase;

namespace DestineManagement.ViewModel
{
    /// <summary>
    /// Several members serve both forms. ChangedCust, GetNormalPrice, SelectCustomer and the
    /// _uReserve dates are also reached from the fast form's handler and from MakeCardHandle, so a
    /// change on one form can move values the other form shows. The three rate flags, the customer
    /// type, CheckInStandardObc and HousePlanObc together decide which price helper runs for a row.
    /// </summary>
    public class DestineViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// 是否添加（true:添加，false:修改）
        /// </summary>
        private bool isAddFlag = false;
        /// <summary>
        /// Backing field for MakeCardCommand, created on its first read.
        /// </summary>
        private RelayCommand _makeCommand;

        /// <summary>
        /// Re-entrancy guard for _uReserve_PropertyChanged. When the handler reacts to a Daynum
        /// edit, it sets the flag and then writes OutTime. The OutTime notification that follows
        /// finds the flag set, clears it and stops, so the two fields do not keep rewriting each
        /// other. An OutTime edit that writes Daynum works the same way in reverse.
        /// </summary>
        private bool _isEditDay = false;

        /// <summary>
        /// Opens an existing booking, and the order of steps matters. The customer is rebuilt
        /// before the rate flag is set, because the flag setters read SelectCustomer.CustomerType.
        /// The flag setter fills CheckInStandardObc before the saved standard is looked up in it.
        /// The change handlers are attached at the end, so none of these loading assignments
        /// trigger the date syncing or the customer reset.
        /// </summary>
        public DestineViewModel(DestineManagementBusModel _destinebusmodel)
        {
            // Empties both row lists; the standard list is then replaced by the bus model's
            // collection a few lines later.
            InitializeDestineView();
            _uReserve = _destinebusmodel._Reserve;
            ObservableCollection<THUser> husers;
            if (!String.IsNullOrWhiteSpace(_uReserve.Salesman))
            {
                // The saved salesman id is resolved to a user record; when no user matches, ThUser
                // keeps its initial empty instance.
                husers = ServiceConnect.WareHouseConnect.SearchHUser(new THUser {UserId = _uReserve.Salesman });
                if (husers.Count > 0)
                {
                    ThUser = husers[0];
                }
            }
            // The salesman list getter preselects its first entry on first read, so it is built
            // before the saved salesman is selected.
            ObservableCollection<string> salesmen = _SalesManList;
            // The saved value is assigned as it is, so it may be null or a value that is not among
            // the list entries.
            _SelectSalesManItem = _uReserve.Salesman;
            // The bus model's collection object itself becomes the standard row list, so row edits
            // made through this view model land in the caller's collection.
            _StandardDestineRoomList = _destinebusmodel._ReserveRoomList;
            // A blank market type falls back to the first list entry. A saved value that is not
            // among the five entries leaves SelectMarketType null through FirstOrDefault.
            if (String.IsNullOrWhiteSpace(_uReserve.MarketType))
            {
                SelectMarketType = MarketTypeList.First();
            }
            else
            {
                SelectMarketType = MarketTypeList.FirstOrDefault(x => x == _uReserve.MarketType);
            }
            //客户类型
            SelectCustomer = new CheckInCustomer();
            if (!String.IsNullOrWhiteSpace(_uReserve.MenberNo))
            {
                SelectCustomer.CustomerType = "1";//会员方房价
                SelectCustomer.CustomerCode = _uReserve.MenberNo;
                MemberClient member = null;
                // Only members with MemberState 1 are matched. With no match the customer keeps
                // type "1" and the code, but gets no name, member type or standard code.
                if (ServiceConnect.UserConnect.QueryUMember(new TUMember { AccNo = _uReserve.MenberNo, MemberState = 1 }).Count() > 0)
                {
                    member = ServiceConnect.UserConnect.QueryUMember(new TUMember { AccNo = _uReserve.MenberNo, MemberState = 1 }).First();
                    var memtype = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.MemberType }).FirstOrDefault();
                    string bracket=string.Empty;
                    // Display name worked example: member name N, type name T and card number C
                    // give "N(TC)". Without a usable type name the result is "N(C)".
                    if (memtype != null && !string.IsNullOrWhiteSpace(memtype.TypeName))
                    {
                        bracket = "(" + memtype.TypeName + member.CardNo + ")";
                    }
                    else
                    {
                        bracket = "(" + member.CardNo + ")";
                    }
                    SelectCustomer.CustormerName = member.Name + bracket;
                    SelectCustomer.MemberType = member.MemberType;
                    // StandardCode is the member type's check-in standard, or null when the member
                    // type is not found.
                    SelectCustomer.StandardCode = memtype == null ? null : memtype.CheckinStandard;
                }
            } 
            else if (!String.IsNullOrWhiteSpace(_uReserve.UnitAccNo))
            {
                SelectCustomer.CustomerType = "2";//单位方房价
                SelectCustomer.CustomerCode = _uReserve.UnitAccNo;
                // First() needs at least one unit with this archive number and throws
                // InvalidOperationException otherwise; the medi lookup below has the same
                // requirement.
                var unit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = _uReserve.UnitAccNo }).First();
                SelectCustomer.CustormerName = unit.Name;
                SelectCustomer.StandardCode = unit.Standard;
            }
            else if (!String.IsNullOrWhiteSpace(_uReserve.MediCode))
            {
                SelectCustomer.CustomerType = "3";//中介方房价
                SelectCustomer.CustomerCode = _uReserve.MediCode;
                var medi = ServiceConnect.UserConnect.SearchUMedi(new TUMedi { MediCode = _uReserve.MediCode }).First();
                SelectCustomer.CustormerName = medi.MediName;
                SelectCustomer.StandardCode = medi.Standard;
            }
            else
            {
                SelectCustomer.CustomerType = "4";
                // Walk-in customers take their member type and standard from the member type
                // flagged SystemDefault "0"; First() requires one to exist.
                var membertype = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { SystemDefault = "0" }).First();
                SelectCustomer.MemberType = membertype.TypeCode;
                SelectCustomer.StandardCode = membertype.CheckinStandard;
            }
            //可用房价
            switch (_uReserve.StandardType)
            {
                case "1":
                    NormalStandard = true;
                    break;
                case "2":
                    HourStandard = true;
                    break;
                case "3":
                    PreferentialStandard = true;
                    break;
            }
            //入住标准
            SelectCheckInStandard = CheckInStandardObc.FirstOrDefault(ck => ck.StandardCode == _uReserve.Standard);
            // Order type "6" disables credit check-in and adding rooms. In the row loop below it
            // also locks each row's amount while leaving the price editable.
            if (_uReserve.OrderType=="6")
            {
                IsCreditCheckIn = false;
                IsAddRoom = false;
            }
            foreach (ResserveRoomModel item in _StandardDestineRoomList)
            {
                // A row's standard is looked up by its UnitAccNo because SaveDestine stores the
                // selected standard code in that field.
                item._SelectStandard = CheckInStandardObc.FirstOrDefault(o => o.StandardCode == item._ReserveRoom.UnitAccNo);
                item._SelectrRoomType = item._rRoomTypeList.FirstOrDefault(rt => rt.RoomTypeCode == item._ReserveRoom.RoomtypeCode);
                // Rows whose state is "2" or "3" lose both remove options.
                if (item._ReserveRoom.State == "2" || item._ReserveRoom.State == "3")
                {
                    item.IsRemove = false;
                    item.IsRoomNoRemove = false;
                }
                if (_uReserve.OrderType=="6")
                {
                    item.IsAmount = false;
                    item.IsChangedPrice = true;
                }
                else
                {
                    // Outside order type "6", only rows on the hand-price plan FJFASGFJ get an
                    // editable price.
                    if (item._SelectHousePlan==Constants.FJFASGFJ)
                    {
                        item.IsChangedPrice = true;
                    }
                } 
            }
            // Handlers are attached to the instances current at this point; replacing _uReserve
            // later through its setter does not move this subscription.
            _uReserve.PropertyChanged += _uReserve_PropertyChanged;
            SelectCustomer.PropertyChanged += SelectCustomer_PropertyChanged;
        }
        /// <summary>
        /// Starts a blank booking for both forms. Each form gets its own ResserveRoomModel wrapper,
        /// but both wrappers hold the same TUReserveRoom. A room code or price set on one form's
        /// row is therefore seen on the other's.
        /// </summary>
        public DestineViewModel()
        {
            InitializeDestineView();
            _FastuReserve.InTime = DateTime.Now.Date;
            _FastuReserve.Daynum = 1;
            // Fast booking defaults: arrival today at midnight, one night, and the room held until
            // 23:59 of the arrival day.
            _FastuReserve.KeepTime = _FastuReserve.InTime.Value.AddHours(23).AddMinutes(59);
            TUReserveRoom rRoom = new TUReserveRoom();
            rRoom.Amount = 1;
            _UReserveRoomList.Add(new ResserveRoomModel { _ReserveRoom = rRoom, _SelectHousePlan = Constants.FJFASK });//快速预订只实现一个
            isAddFlag = true;
            
            _uReserve.InTime = DateTime.Now.Date;
            _uReserve.Daynum = 1;
            // Departure is arrival plus Daynum days at midnight: with Daynum 1 and arrival on the
            // 10th it is the 11th at 00:00. The NormalStandard assignment below may replace it,
            // via GetSkStandard, with the standard's out time or 12:00.
            _uReserve.OutTime = _uReserve.InTime.Value.AddDays(Convert.ToDouble(_uReserve.Daynum)).Date;
            _uReserve.KeepTime = _uReserve.InTime.Value.AddHours(23).AddMinutes(59);
            _StandardDestineRoomList.Add(new ResserveRoomModel { _ReserveRoom = rRoom, _SelectHousePlan = Constants.FJFASK });
            // Runs the NormalStandard setter with no customer type yet. The setter takes the
            // walk-in branch and loads the default standard through GetSkStandard.
            NormalStandard = true;
            _uReserve.PropertyChanged += _uReserve_PropertyChanged;
            _FastuReserve.PropertyChanged += _FastuReserve_PropertyChanged;
            SelectCustomer.PropertyChanged += SelectCustomer_PropertyChanged;
        }
        /// <summary>
        /// Starts a new booking for one room chosen from a room-state view. It does not call
        /// InitializeDestineView, because the lazily created lists start empty here. The single row
        /// model is added to both lists, so both forms share the same row object.
        /// </summary>
        public DestineViewModel(RoomMinStateModel _minmodel)
        {
            _FastuReserve.InTime = DateTime.Now.Date;
            _FastuReserve.Daynum = 1;
            _FastuReserve.KeepTime = _FastuReserve.InTime.Value.AddHours(23).AddMinutes(59);
            TUReserveRoom rRoom = new TUReserveRoom();
            rRoom.Amount = 1;
            rRoom.RoomtypeCode = _minmodel._room_type_code;
            rRoom.RoomCode = _minmodel._room_code;
            // All room types are loaded with an empty filter so the row's type picker offers every
            // type. The row's type is then matched by code in the loop below.
            TRRoomType[] types = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            ObservableCollection<TRRoomType> rtypes = new ObservableCollection<TRRoomType>();
            rtypes.Clear();
            foreach (TRRoomType type in types)
            {
                rtypes.Add(type);
            }
            ResserveRoomModel remodel = new ResserveRoomModel
            {
                _ReserveRoom = rRoom,
                _SelectHousePlan = Constants.FJFASK,
                _RoomNumber = _minmodel._room_no,
                _RoomTypeTitle = _minmodel._room_type_title,
                _rRoomTypeList = rtypes
            };
            _UReserveRoomList.Add(remodel);
            // The new row becomes the selected fast-booking row.
            _SelectReserveRoomItem = remodel;
            isAddFlag = true;
            _uReserve.InTime = DateTime.Now.Date;
            _uReserve.Daynum = 1;
            _uReserve.OutTime = _uReserve.InTime.Value.AddDays(Convert.ToDouble(_uReserve.Daynum)).Date;
            _uReserve.KeepTime = _uReserve.InTime.Value.AddHours(23).AddMinutes(59);
            _StandardDestineRoomList.Add(remodel);
            foreach (ResserveRoomModel item in _StandardDestineRoomList)
            {
                // FirstOrDefault leaves _SelectrRoomType null when the room's type code is not
                // among the loaded types.
                item._SelectrRoomType = item._rRoomTypeList.Where(rt => rt.RoomTypeCode == item._ReserveRoom.RoomtypeCode).FirstOrDefault();
            }
            NormalStandard = true;
            _uReserve.PropertyChanged += _uReserve_PropertyChanged;
            _FastuReserve.PropertyChanged += _FastuReserve_PropertyChanged;
            SelectCustomer.PropertyChanged += SelectCustomer_PropertyChanged;
        }
        /// <summary>
        /// 快速预订界面
        /// </summary>
        public void InitializeDestineView()
        {
            ResserveRoomModel  fastdestinemodel = new ResserveRoomModel();
            _UReserveRoomList.Clear();
            _StandardDestineRoomList.Clear();
        }
        /// <summary>
        /// 快速预定
        /// </summary>
        private bool _isfastvisibility;

        public bool _IsFastVisibility
        {
            get { return _isfastvisibility; }
            set { _isfastvisibility = value; RaisePropertyChanged("_IsFastVisibility"); }
        }

        /// <summary>
        /// Lazily creates one RelayCommand that ignores its parameter and calls MakeCardHandle.
        /// </summary>
        public ICommand MakeCardCommand
        {
            get
            {
                if (_makeCommand == null)
                {
                    _makeCommand = new RelayCommand(param => this.MakeCardHandle());
                }
                return _makeCommand;
            }
        }

        /// <summary>
        /// Opens the door-lock card dialog once per row. The standard rows are used when the fast
        /// list is empty and the standard list is not; otherwise the fast rows are used. A row
        /// without a room number shows a message and ends the method, after the dialogs for earlier
        /// rows have already been shown.
        /// </summary>
        public void MakeCardHandle()
        {

            if (_StandardDestineRoomList.Count != 0 && _UReserveRoomList.Count == 0)
            {
                foreach (ResserveRoomModel destinemodel in _StandardDestineRoomList)
                {
                    DoorLockModel rdoorlockmodel = new DoorLockModel();
                    // The room is fetched by the row's room code and the first result is used, so
                    // the returned array must not be empty.
                    TRRoom[] roommode = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { RoomCode = destinemodel._ReserveRoom.RoomCode });
                    rdoorlockmodel.TrRoom = roommode[0];
                    if (destinemodel._RoomNumber != null)
                    {
                        // Due check-out is check-in plus the number of nights, using the fast
                        // form's Daynum whenever it is set. For example, _in_time on the 10th at
                        // 14:00 with Daynum 2 gives the 12th at 14:00.
                        if(_FastuReserve.Daynum!=null){
                        rdoorlockmodel.DueCheckOutTime = destinemodel._in_time.Value.AddDays(Convert.ToInt32(_FastuReserve.Daynum));}
                        else{
                        rdoorlockmodel.DueCheckOutTime = destinemodel._in_time.Value.AddDays(Convert.ToInt32(_uReserve.Daynum));}
                        rdoorlockmodel.CheckInTime = destinemodel._in_time;
                        DoorLockProcess.ShowDoorLockUI(rdoorlockmodel, (int)CardFunctionalType.CheckInMake);
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择房间,再制卡！" });
                        return;
                    }
                }
            }
            else
            {
                foreach (ResserveRoomModel destinemodel in _UReserveRoomList)
                {
                    DoorLockModel rdoorlockmodel = new DoorLockModel();
                    TRRoom[] roommode = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { RoomCode = destinemodel._ReserveRoom.RoomCode });
                    rdoorlockmodel.TrRoom = roommode[0];
                    if (destinemodel._RoomNumber != null)
                    {
                        if (_FastuReserve.Daynum != null)
                    {
                        // In this branch the base date is _uReserve.InTime rather than the row's
                        // own check-in time, while CheckInTime below still comes from the row.
                        rdoorlockmodel.DueCheckOutTime = _uReserve.InTime.Value.AddDays(Convert.ToInt32(_FastuReserve.Daynum));
                    }
                    else
                    {
                        rdoorlockmodel.DueCheckOutTime = _uReserve.InTime.Value.AddDays(Convert.ToInt32(_uReserve.Daynum));
                    }
                        rdoorlockmodel.CheckInTime = destinemodel._in_time; 
                        DoorLockProcess.ShowDoorLockUI(rdoorlockmodel, (int)CardFunctionalType.CheckInMake);
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择房间,再制卡！" });
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the standard form's nights, departure and arrival consistent. Each branch that
        /// writes another _uReserve field sets _isEditDay first, so the notification that write
        /// causes is absorbed instead of recomputed.
        /// </summary>
        private void _uReserve_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Daynum":
                    if (_isEditDay)
                    {
                        _isEditDay = false;
                    }
                    else
                    {
                        _isEditDay = true;
                        if (_uReserve.OutTime != null)
                        {
                            // Keeps the departure's clock time and moves its date to arrival plus
                            // Daynum. Arrival on the 10th, Daynum 3 and a departure on the 11th at
                            // 12:00 give the 13th at 12:00. Date and time are joined as
                            // culture-formatted strings and read back with DateTime.Parse.
                            string outtime = _uReserve.OutTime.Value.ToShortTimeString();
                            string intime = _uReserve.InTime.Value.AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
                            _uReserve.OutTime = DateTime.Parse(intime + " " + outtime);
                        }
                    }
                    break;
                case "OutTime":
                    if (_isEditDay)
                    {
                        _isEditDay = false;
                    }
                    else
                    {
                        _isEditDay = true;
                        // Nights are the difference between calendar dates, with a same-day
                        // departure counted as one: arrival on the 10th at 14:00 and departure on
                        // the 12th at 12:00 give 2. A departure before arrival yields a negative
                        // count, which is assigned as it is.
                        int num = Convert.ToDateTime(_uReserve.OutTime.Value.Date).Subtract(_uReserve.InTime.Value.Date).Days;
                        if (num == 0) num = 1;
                        // When the count already equals Daynum, the guard is cleared before the
                        // assignment. This keeps it from staying set if assigning an unchanged
                        // value raises no notification.
                        if (num == _uReserve.Daynum) _isEditDay = false;
                        _uReserve.Daynum = num;
                    }
                    break;
                case "InTime":
                    // Moves KeepTime onto the new arrival date while keeping its clock time: a
                    // hold time of 18:00 and a new arrival on the 12th give the 12th at 18:00. A
                    // null KeepTime becomes midnight of the arrival date.
                    _uReserve.KeepTime = _uReserve.InTime.GetValueOrDefault().Date.AddHours(_uReserve.KeepTime.GetValueOrDefault().Hour).AddMinutes(_uReserve.KeepTime.GetValueOrDefault().Minute).AddSeconds(_uReserve.KeepTime.GetValueOrDefault().Second);
                    // ChangedCust re-applies the customer's standard and prices and may rewrite
                    // OutTime. That notification passes through the OutTime branch before control
                    // returns here.
                    ChangedCust();

                    if (_isEditDay)
                    {
                        _isEditDay = false;
                    }
                    else
                    {
                        _isEditDay = true;
                        // Rooms picked for the old dates are cleared from every standard row that
                        // has one, so they must be picked again. The guard is set around the loop
                        // and cleared afterwards.
                        if (_StandardDestineRoomList.Count > 0)
                        {
                            foreach (ResserveRoomModel item in _StandardDestineRoomList)
                            {
                                if (item._ReserveRoom.RoomCode != null)
                                {
                                    item._ReserveRoom.RoomCode = null;
                                    item._RoomNumber = null;
                                }
                            }
                        }
                        _isEditDay = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Saves the fast form as a new booking. The checks run in the order name, mobile, nights,
        /// hold time, arrival; the first failure shows its message and returns false. The header is
        /// a new TUReserve built from the fast fields, so _uReserve is not written here.
        /// </summary>
        public bool FastSave()
        {
            ObservableCollection<TUMemberType> memberobc;
            TUReserve reseremodel;
            bool isSave;
            if (string.IsNullOrWhiteSpace(_FastuReserve.Name))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "名称不能为空" });
                return false;
            }
            if (string.IsNullOrWhiteSpace(_FastuReserve.Mobile))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "联系电话不能为空" });
                return false;
            }
            if (_FastuReserve.Daynum == null || _FastuReserve.Daynum < 1)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "天数不能小于零" });
                return false;
            }
            if (_FastuReserve.KeepTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保留时间不能为空" });
                return false;
            }
            // Arrival may be today or later; a past date is rejected.
            if (_FastuReserve.InTime == null || _FastuReserve.InTime.Value.Date < DateTime.Now.Date)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预抵时间不能为空或小于当天" });
                return false;
            }
            // The default member type supplies the check-in standard; when the collection is not
            // null, First() requires it to contain an entry.
            memberobc = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { SystemDefault = "0" });
            // Worked values: arrival on the 10th at 15:00 with Daynum 2 stores InTime as the 10th
            // at 00:00 and OutTime as the 12th at 00:00. This header gets StandardType "1" and
            // State "0" and a fresh order number keyed by Constants.YD.
            reseremodel = new TUReserve
            {
                OrderNo = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.YD),
                Name = _FastuReserve.Name,
                Mobile = _FastuReserve.Mobile,
                StandardType = "1",
                Standard = memberobc != null ? memberobc.First().CheckinStandard : null,
                InTime = _FastuReserve.InTime.Value.Date,
                OutTime = _FastuReserve.InTime.Value.Date.AddDays(Convert.ToInt32(_FastuReserve.Daynum)),
                State = "0",
                Daynum = _FastuReserve.Daynum,
                KeepTime = _FastuReserve.KeepTime,
                Remark = _FastuReserve.Remark
            };
            isSave = false;
            // The fast rows and their delete list go through the same SaveDestine path as the
            // standard form.
            isSave = SaveDestine(reseremodel, _UReserveRoomList, _DeleteUReserveRoomList);
            if (isSave)
            {
                // After a successful save, each fast row's room code is passed to
                // RefreshRoomStateEx.
                foreach (var item in _UReserveRoomList)
                {
                    Common.MessageEx.RefreshRoomStateEx(item._ReserveRoom.RoomCode);
                }
            }
            return isSave;
        }
        /// <summary>
        /// Removes a fast row but keeps at least one, and ignores a row with no reservation record.
        /// A row already saved (non-null Id) is queued in _DeleteUReserveRoomList so SaveDestine
        /// deletes it on the server; an unsaved row is simply dropped.
        /// </summary>
        public void DeleteRoom(ResserveRoomModel delObj)
        {
            if (_UReserveRoomList.Count == 1)
            {
                return;
            }
            if (delObj._ReserveRoom == null)
            {
                return;
            }
            if (delObj._ReserveRoom.Id != null)
            {
                _UReserveRoomList.Remove(delObj);
                _DeleteUReserveRoomList.Add(delObj);
            }
            else
            {
                _UReserveRoomList.Remove(delObj);
            }
        }

        /// <summary>
        /// 常规预订
        /// </summary>
        public bool StandardDestineSave()
        {
            // reseremodel is the same object as _uReserve. The state, rate type, customer codes
            // and order number written below therefore stay on _uReserve even if SaveDestine later
            // returns false.
            TUReserve reseremodel;
            // Same checks as FastSave, except that arrival is checked before the hold time.
            if (string.IsNullOrWhiteSpace(_uReserve.Name))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "名称不能为空" });
                return false;
            }
            if (string.IsNullOrWhiteSpace(_uReserve.Mobile))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "联系电话不能为空" });
                return false;
            }
            if (_uReserve.Daynum == null || _uReserve.Daynum < 1)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "天数不能小于零" });
                return false;
            }
            if (_uReserve.InTime == null || _uReserve.InTime.Value.Date < DateTime.Now.Date)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预抵时间不能为空或小于当天" });
                return false;
            }
            if (_uReserve.KeepTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "保留时间不能为空" });
                return false;
            }
            //选中的项
            reseremodel = _uReserve;
            //预订中
            reseremodel.State = "0";
            //选择了常规房价
            if (NormalStandard)
            {
                reseremodel.StandardType = "1";
            }
            else if (HourStandard)
            {
                reseremodel.StandardType = "2";
            }
            else if (PreferentialStandard)
            {
                reseremodel.StandardType = "3";
            }
            // Only the code matching the customer type is kept and the other two are set to "", so
            // the booking names a single customer source; type "4" clears all three. A null
            // CustomerType leaves the stored codes untouched.
            if (SelectCustomer.CustomerType != null)
            {
                if (SelectCustomer.CustomerType.Equals("1"))
                {
                    reseremodel.MenberNo = SelectCustomer.CustomerCode;
                    reseremodel.UnitAccNo = "";
                    reseremodel.MediCode = "";
                }
                else if (SelectCustomer.CustomerType.Equals("2"))
                {
                    reseremodel.UnitAccNo = SelectCustomer.CustomerCode;
                    reseremodel.MenberNo = "";
                    reseremodel.MediCode = "";
                }
                else if (SelectCustomer.CustomerType.Equals("3"))
                {
                    reseremodel.MediCode = SelectCustomer.CustomerCode;
                    reseremodel.MenberNo = "";
                    reseremodel.UnitAccNo = "";
                }
                else
                {
                    reseremodel.MenberNo = "";
                    reseremodel.UnitAccNo = "";
                    reseremodel.MediCode = "";
                }
            }
            reseremodel.Salesman = _SelectSalesManItem;
            reseremodel.MarketType = SelectMarketType;
            // Isgroup is 1 when a group name is entered and 0 otherwise.
            reseremodel.Isgroup = !string.IsNullOrWhiteSpace(reseremodel.Groupname) ? Convert.ToInt16(1) : Convert.ToInt16(0);
            // The first loaded standard is the fallback when nothing is selected; reading index 0
            // requires CheckInStandardObc to hold at least one entry.
            reseremodel.Standard = CheckInStandardObc[0].StandardCode;
            if(SelectCheckInStandard!=null)
            {
                reseremodel.Standard = SelectCheckInStandard.StandardCode;
            }
            // A booking without an Id draws a fresh order number; an existing one keeps its own.
            if (reseremodel.Id == null)
            {
                reseremodel.OrderNo = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.YD);
            }
            else
            {
                reseremodel.OrderNo = _uReserve.OrderNo;
            }
            return SaveDestine(reseremodel, _StandardDestineRoomList, _DeleteStandardDestineRoomList);

        }
        /// <summary>
        /// 常规预定中删除房间
        /// </summary>
        /// <param name="standarDelObj"></param>
        public void DeleteStandarRoom(ResserveRoomModel standarDelObj)
        {
            if (_StandardDestineRoomList.Count == 1)
            {
                return;
            }
            if (standarDelObj._ReserveRoom == null)
            {
                return;
            }
            if (standarDelObj._ReserveRoom.Id != null)
            {
                _StandardDestineRoomList.Remove(standarDelObj);
                _DeleteStandardDestineRoomList.Add(standarDelObj);
            }
            else
            {
                _StandardDestineRoomList.Remove(standarDelObj);
            }

        }
        /// <summary>
        /// Shared save path for both forms. It rejects duplicate unassigned rows and room overlaps,
        /// writes the header, deletes queued rows, then writes each open row. Because the header is
        /// written first, a row failure afterwards leaves the header saved while the method returns
        /// false.
        /// </summary>
        public bool SaveDestine(TUReserve model, ObservableCollection<ResserveRoomModel> _distineroomlist, ObservableCollection<ResserveRoomModel> _deleteroomlist)
        {

            // With more than one row, two rows that have no room code and the same room type are
            // rejected. Two blank rows of type A fail, while a blank row and an assigned row of
            // type A pass. Every row needs a non-null _SelectrRoomType here.
            if (_distineroomlist.Count > 1)
            {
                foreach (ResserveRoomModel item in _distineroomlist)
                {
                    if (_distineroomlist.Where(x => string.IsNullOrWhiteSpace(x._ReserveRoom.RoomCode) && x._SelectrRoomType.RoomTypeCode == item._SelectrRoomType.RoomTypeCode).ToList().Count > 1)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "存在相同记录，请检查" });
                        return false;
                    }
                }
            }
            // The overlap check runs before any write, so a conflict leaves the server unchanged.
            if (CheckReserveExists(model, _distineroomlist))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该时段预订中的房间已被预订，请检查" });
                return false;
            }
            var rResult = ServiceConnect.UserConnect.UpdateorAddUReserve(model);
            if (!Constants.SUCCESS.Equals(rResult))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "预订保存失败" });
                return false;
            }
            string isnotroom = string.Empty;
            if (_deleteroomlist.Count > 0)
            {
                // Deleting stops at the first call that does not return Constants.SUCCESS; the
                // remaining queued rows are not attempted.
                foreach (ResserveRoomModel delob in _deleteroomlist)
                {

                    if (ServiceConnect.UserConnect.DeleteUReserveRoom(delob._ReserveRoom) != Constants.SUCCESS)
                    {
                        break;
                    }
                }
            }
            if (_distineroomlist.Count > 0)
            {
                // All rooms are fetched once, and typed room numbers are matched against that
                // array locally.
                TRRoom[] _trrooms = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom());
                foreach (ResserveRoomModel item in _distineroomlist)
                {
                    // Only rows in state "0" or with no state are written; rows in any other state
                    // keep their stored values.
                    if (item._ReserveRoom.State == "0" || item._ReserveRoom.State == null)
                    {
                        if (item._ReserveRoom.Id == null)
                        {
                            // New rows get their own serial number keyed by Constants.YDPF;
                            // MainOrderNo below links them to the header's order number.
                            item._ReserveRoom.OrderNo = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.YDPF);
                        }
                        // Each written row stores the view model's current check-in standard code
                        // in UnitAccNo, and the edit constructor reads it back from there.
                        item._ReserveRoom.UnitAccNo = _selectCheckInStandard.StandardCode;
                        item._ReserveRoom.Price = item._ReserveRoom.Price;
                        item._ReserveRoom.RoomtypeCode = item._SelectrRoomType.RoomTypeCode;
                        // IsHandPrice is 1 when the row's plan text equals "手工房价", and 0
                        // otherwise.
                        item._ReserveRoom.IsHandPrice = item._SelectHousePlan.Equals("手工房价") ? 1 : 0;
                        // A typed room number that matches no room is recorded for the failure
                        // message and its row is skipped. A blank number saves the row with an
                        // empty room code.
                        TRRoom matchroom = _trrooms.FirstOrDefault(r => r.RoomNo == item._RoomNumber);
                        if (!string.IsNullOrWhiteSpace(item._RoomNumber) && matchroom == null)
                        {
                            isnotroom += item._RoomNumber + "、";
                            continue;
                        }
                        item._ReserveRoom.RoomCode = !string.IsNullOrWhiteSpace(item._RoomNumber) ? matchroom.RoomCode : string.Empty;
                        // A row tied to a specific room has its Amount reduced to 1 when it is
                        // larger.
                        if (!string.IsNullOrWhiteSpace(item._ReserveRoom.RoomCode))
                        {
                            if (item._ReserveRoom.Amount > 1)
                            {
                                item._ReserveRoom.Amount = 1;
                            }
                        }
                        item._ReserveRoom.State = "0";
                        item._ReserveRoom.MainOrderNo = model.OrderNo;


                        if (!ServiceConnect.UserConnect.UpdateorAddUReserveRoom(item._ReserveRoom).Equals(Constants.SUCCESS))
                        {
                            isnotroom += item._RoomNumber + "、";
                        }
                    }
                }
            }
            else
            {
                // The empty-list check comes after the header has been written.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请至少选择一种房型" });
                return false;
            }
            if (!string.IsNullOrWhiteSpace(isnotroom))
            {
                // Failed room numbers are joined with "、" and the trailing separator is removed:
                // "101、102、" becomes "101、102" before the message text is appended.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = isnotroom.Remove(isnotroom.Length - 1, 1) + "以上房间排房失败！" });
                return false;
            }
            return true;



        }
        /// <summary>
        /// Looks for open bookings that already hold one of the listed rooms on any night of the
        /// stay. It queries once per night from InTime: with Daynum 3 and arrival on the 10th it
        /// queries the 10th, 11th and 12th. It then fetches the open rows of each booking found. A
        /// missing Daynum means no queries and a result of false.
        /// </summary>
        private bool CheckReserveExists(TUReserve model, ObservableCollection<ResserveRoomModel> _distineroomlist)
        {
            bool isExists = false;
            int datecount = model.Daynum.GetValueOrDefault();
            DateTime start = model.InTime.GetValueOrDefault();
            for (int i = 0; i < datecount; i++)
            {
                ObservableCollection<TUReserve> reservemodels = ServiceConnect.UserConnect.SearchUReserve(new TUReserve { InTime1 = start.AddDays(i), State = "0" });
                if (reservemodels.Count > 0)
                {
                    foreach (TUReserve item in reservemodels)
                    {
                        ObservableCollection<ResserveRoomModel> reserveroommodels = ServiceConnect.UserConnect.SearchUReserveRoom(new TUReserveRoom { MainOrderNo = item.OrderNo, State = "0" });
                        if (reserveroommodels.Count > 0)
                        { 
                            foreach (ResserveRoomModel rrm in reserveroommodels)
                            {
                                // A match counts only when the two rows' OrderNo values differ, so
                                // a saved row is not reported against itself. New rows receive
                                // their OrderNo in SaveDestine only after this check. The loops
                                // keep running after a hit.
                                if (!string.IsNullOrWhiteSpace(rrm._ReserveRoom.RoomCode) && _distineroomlist.Where(x => x._ReserveRoom.RoomCode == rrm._ReserveRoom.RoomCode && x._ReserveRoom.OrderNo != rrm._ReserveRoom.OrderNo).ToList().Count>0)
                                {
                                    isExists = true;
                                }
                            }
                        }
                    }
                }
            }
            return isExists;
        }
        /// <summary>
        /// Reprices one row from the active rate type. A row on the hand-price plan keeps its
        /// price; otherwise the row's standard is set to the current selection before pricing.
        /// </summary>
        public void PriceChanged(ResserveRoomModel item)
        {
            if (item == null)
            {
                return;
            }
            if (item._SelectHousePlan==Constants.FJFASGFJ)
            {
                return;
            }
            item._SelectStandard = SelectCheckInStandard;
            if (NormalStandard)
            {
                item._ReserveRoom.Price = GetNormalPrice(item._SelectrRoomType.RoomTypeCode);
            }
            else if (HourStandard)
            {
                item._ReserveRoom.Price = GetHourPrice(item._SelectrRoomType.RoomTypeCode);
            }
            else if (PreferentialStandard)
            {
                item._ReserveRoom.Price = GetSpecialPrice(item._SelectrRoomType.RoomTypeCode);
            }
        }

        /// <summary>
        /// When the picked room type no longer equals the row's stored type code, the room number
        /// is cleared and the amount and remove options are enabled again.
        /// </summary>
        public void roomNoChanged(ResserveRoomModel item)
        {
            if (item == null)
            {
                return;
            }
            if (item._ReserveRoom.RoomtypeCode != item._SelectrRoomType.RoomTypeCode)
            {
                item._RoomNumber = null;
                item.IsAmount = true;
                item.IsRemove = true;
                item.IsRoomNoRemove = true;
            }
        }
        /// <summary>
        /// Reprices a fast row only when it is on plan FJFASK and has a room type. The price comes
        /// from GetNormalPrice, which follows the current SelectCustomer.
        /// </summary>
        public void FastPriceChanged(ResserveRoomModel item)
        {
            if (item == null)
            {
                return;
            }
            if (item._SelectHousePlan != Constants.FJFASK)
            {
                return;
            }
            var hz = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { SystemDefault = "0" });
            if (item._SelectrRoomType == null)
            {
                return;
            }
            item._ReserveRoom.Price = GetNormalPrice(item._SelectrRoomType.RoomTypeCode);

        }
        /// <summary>
        /// Handles changes on the fast form. A Daynum of 0 is reset to 1, which raises one more
        /// Daynum notification that then finds 1 and does nothing. An arrival change clears picked
        /// rooms and moves the hold time to the new date at the same clock time. It then calls
        /// ChangedCust, which also updates the standard form's state.
        /// </summary>
        private void _FastuReserve_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Daynum"))
            {
                if (_FastuReserve.Daynum == 0)
                {
                    _FastuReserve.Daynum = 1;
                }
            }
            if (e.PropertyName.Equals("InTime"))
            {
                if (_UReserveRoomList.Count > 0)
                {
                    foreach (ResserveRoomModel item in _UReserveRoomList)
                    {
                        if (item._ReserveRoom.RoomCode != null)
                        {
                            item._ReserveRoom.RoomCode = null;
                            item._RoomNumber = null;
                        }
                    }
                }
                _FastuReserve.KeepTime = _FastuReserve.InTime.GetValueOrDefault().Date.AddHours(_FastuReserve.KeepTime.GetValueOrDefault().Hour).AddMinutes(_FastuReserve.KeepTime.GetValueOrDefault().Minute).AddSeconds(_FastuReserve.KeepTime.GetValueOrDefault().Second);
                ChangedCust();
            }
        }
        //快速预订属性
        private TUReserve _fastureserve;
        /// <summary>
        /// 用户信息实体
        /// </summary>
        public TUReserve _FastuReserve
        {
            get
            {
                if (_fastureserve == null)
                {
                    _fastureserve = new TUReserve();
                }
                return _fastureserve;
            }
            set
            {
                _fastureserve = value;
                RaisePropertyChanged("_FastuReserve");
            }
        }
        private ObservableCollection<ResserveRoomModel> _ureserveroomlist;
        /// <summary>
        /// 房间集合
        /// </summary>
        public ObservableCollection<ResserveRoomModel> _UReserveRoomList
        {
            get
            {
                if (_ureserveroomlist == null)
                {
                    _ureserveroomlist = new ObservableCollection<ResserveRoomModel>();
                }
                return _ureserveroomlist;
            }
            set
            {
                _ureserveroomlist = value;
                RaisePropertyChanged("_UReserveRoomList");
            }
        }
        private ResserveRoomModel _selectreserveroomitem;
        /// <summary>
        /// 快速预订选中的房间
        /// </summary>
        public ResserveRoomModel _SelectReserveRoomItem
        {
            get { return _selectreserveroomitem; }
            set { _selectreserveroomitem = value; RaisePropertyChanged("_SelectReserveRoomItem"); }
        }
        private ObservableCollection<ResserveRoomModel> _deleteUReserveRoomList = new ObservableCollection<ResserveRoomModel>();
        /// <summary>
        /// 删除的房间集合
        /// </summary>
        public ObservableCollection<ResserveRoomModel> _DeleteUReserveRoomList
        {
            get { return _deleteUReserveRoomList; }
            set { _deleteUReserveRoomList = value; RaisePropertyChanged("_DeleteUReserveRoomList"); }
        }
        //------------------------------------------------------------------------------------------
        private bool _isStardand;

        /// <summary>
        /// Each rate setter sets this to true when its own flag is turned on.
        /// </summary>
        public bool IsStardand
        {
            get { return _isStardand; }
            set { _isStardand = value; RaisePropertyChanged("IsStardand"); }
        }
        private bool _normalStandard = true;
        /// <summary>
        /// 常规预订里面的常规房价
        /// </summary>
        public bool NormalStandard
        {
            // Turning this on clears the other two flags by writing their backing fields, which
            // skips their setters and sends no notification for them. Turning it off only raises
            // the notification.
            get { return _normalStandard; }
            set
            {
                _normalStandard = value;
                RaisePropertyChanged("NormalStandard");
                if (NormalStandard)
                {
                    IsStardand = true;
                    _preferentialStandard = false;
                    _hourStandard = false;
                    // CustomerType is ordered "4", "1", "2", "3", so index 1 is the member entry,
                    // index 2 the unit entry and index 3 the medi entry. Each branch rebuilds
                    // HousePlanObc with a customer-specific plan at index 0 and FJFASGFJ at index
                    // 1, then loads that customer's standard.
                    switch (SelectCustomer.CustomerType)
                    {
                        case "1":
                            SelectCustomerType = CustomerType[1];

                            HousePlanObc.Clear();
                            HousePlanObc.Add(Constants.FJFAHY);
                            HousePlanObc.Add(Constants.FJFASGFJ);
                            GetMemberStandard();
                            break;
                        case "2":
                            SelectCustomerType = CustomerType[2];
                            HousePlanObc.Clear();
                            HousePlanObc.Add(Constants.FJFADW);
                            HousePlanObc.Add(Constants.FJFASGFJ);
                            GetUnitStandard();
                            break;
                        case "3":
                            SelectCustomerType = CustomerType[3];
                            HousePlanObc.Clear();
                            HousePlanObc.Add(Constants.FJFAZJ);
                            HousePlanObc.Add(Constants.FJFASGFJ);
                            GetMediStandard();
                            break;
                        default:
                            HousePlanObc.Clear();
                            HousePlanObc.Add(Constants.FJFASK);
                            HousePlanObc.Add(Constants.FJFASGFJ);
                            GetSkStandard();
                            break;
                    }
                    // Every row receives the same HousePlanObc instance. A row with IsHandPrice 1
                    // selects index 1 (FJFASGFJ), and any other row selects index 0.
                    foreach (var item in _StandardDestineRoomList)
                    {
                        item.HousePlanObc = HousePlanObc;
                        if (item._ReserveRoom.IsHandPrice != 1)
                        {
                            item._SelectHousePlan = item.HousePlanObc[0];
                        }
                        else
                        {
                            item._SelectHousePlan = item.HousePlanObc[1];
                        }
                    }
                }
            }
        }
        private bool _preferentialStandard;
        /// <summary>
        /// 常规预订里面的优惠房价
        /// </summary>
        public bool PreferentialStandard
        {
            get { return _preferentialStandard; }
            set
            {
                // Turning this on loads special-room plans with LimitLogo "1" as check-in
                // standards and selects the first. In a new booking it also sets the departure.
                // The other flags' backing fields are cleared without notification.
                _preferentialStandard = value;
                RaisePropertyChanged("PreferentialStandard");
                if (PreferentialStandard)
                {
                    IsStardand = true;
                    _normalStandard = false;
                    _hourStandard = false;
                    CheckInStandardObc.Clear();
                    TRSpecialRoom rsr = new TRSpecialRoom();
                    rsr.LimitLogo = "1";
                    foreach (TRSpecialRoom item in ServiceConnect.RoomConnect.SearchRSpecialRoom(rsr))
                    {
                        CheckInStandard rts = new CheckInStandard()
                        {
                            StandardCode = item.PlanCode,
                            StandardName = item.Planname,
                            OutTime = item.OutTime
                        };
                        CheckInStandardObc.Add(rts);
                    }

                    if (CheckInStandardObc.Count >= 1)
                    {
                        // Selecting the first plan runs the SelectCheckInStandard setter, which
                        // already writes OutTime; in a new booking the block below then overwrites
                        // that value.
                        SelectCheckInStandard = CheckInStandardObc[0];
                        if (isAddFlag)
                        {
                            DateTime? outtdate=CheckInStandardObc[0].OutTime;
                            DateTime intdate = _uReserve.InTime.Value;
                            string timetext = string.Empty;
                            string dttext = string.Empty;
                            if(outtdate!=null)
                            {
                                // The time string is parsed with no date, so Convert.ToDateTime
                                // places it on today's date. Say today is the 10th and the plan's
                                // out time is 12:00. An arrival on the 10th at 00:00 is earlier,
                                // so departure is the 10th at 12:00; an arrival on the 11th is
                                // later, so departure is the 12th at 12:00.
                                timetext = outtdate.Value.ToShortTimeString();
                            
                            if (DateTime.Compare(intdate,Convert.ToDateTime(timetext))==1)
                            {
                                dttext = intdate.AddDays(1).ToShortDateString();
                            }
                            else
                            {
                                dttext = intdate.ToShortDateString();
                            }
                            }
                            if (outtdate != null)
                            {
                                string outdt = outtdate.Value.ToString("HH:mm");
                                _uReserve.OutTime = DateTime.Parse(dttext + " " + outdt);
                            }
                            else
                            {
                                // A plan with no out time departs at 12:00 after Daynum nights.
                                dttext = intdate.AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
                                _uReserve.OutTime = DateTime.Parse(dttext + " 12:00");
                            }
                        }
                    }
                    // Special rates offer FJFATS and FJFASGFJ. Rows not hand-priced are repriced
                    // from the special table and set to FJFATS.
                    HousePlanObc.Clear();
                    HousePlanObc.Add(Constants.FJFATS);
                    HousePlanObc.Add(Constants.FJFASGFJ);
                    foreach (var item in _StandardDestineRoomList)
                    {
                        item.HousePlanObc = HousePlanObc;
                        if (item._ReserveRoom.IsHandPrice!=1)
                        {
                            item._ReserveRoom.Price = GetSpecialPrice(item._SelectrRoomType.RoomTypeCode);
                            item._SelectHousePlan = item.HousePlanObc[0];
                        }
                        else
                        {
                            item._SelectHousePlan = item.HousePlanObc[1];
                        }
                    }
                }
            }
        }
        private bool _hourStandard;
        /// <summary>
        /// 常规预订里面的钟点房价
        /// </summary>
        public bool HourStandard
        {
            get { return _hourStandard; }
            set
            {
                // Turning this on loads hour plans with LimitLogo "1", with their lengths in
                // hours, and selects the first. In a new booking it also sets the departure from
                // the arrival. The other flags' backing fields are cleared without notification.
                _hourStandard = value;
                RaisePropertyChanged("HourStandard");
                if (HourStandard)
                {
                    IsStardand = true;
                    _normalStandard = false;
                    _preferentialStandard = false;
                    CheckInStandardObc.Clear();
                    TRHourRoom thr = new TRHourRoom();
                    thr.LimitLogo = "1";
                    foreach (TRHourRoom item in ServiceConnect.RoomConnect.SearchRHourRoom(thr))
                    {
                        CheckInStandard cik = new CheckInStandard()
                        {
                            StandardCode = item.ZCode,
                            StandardName = item.ZName,
                            TimeLength = item.TimeLength
                        };
                        CheckInStandardObc.Add(cik);
                    }

                    if (CheckInStandardObc.Count >= 1)
                    {
                        SelectCheckInStandard = CheckInStandardObc[0];
                        if (isAddFlag)
                        {
                            // Departure is arrival plus the plan's hours, or three hours when the
                            // length is not positive: arrival at 14:00 with a 4-hour plan gives
                            // 18:00.
                            if (SelectCheckInStandard.TimeLength > 0)
                            {
                                _uReserve.OutTime = _uReserve.InTime.Value.AddHours(Convert.ToDouble(SelectCheckInStandard.TimeLength));
                            }
                            else
                            {
                                _uReserve.OutTime = _uReserve.InTime.Value.AddHours(3);
                            }
                        }
                    }
                    // Hourly rates offer FJFAZD and FJFASGFJ. Rows not hand-priced are repriced
                    // from the hour table and set to FJFAZD.
                    HousePlanObc.Clear();
                    HousePlanObc.Add(Constants.FJFAZD);
                    HousePlanObc.Add(Constants.FJFASGFJ);
                    foreach (var item in _StandardDestineRoomList)
                    {
                        item.HousePlanObc = HousePlanObc;
                        if (item._ReserveRoom.IsHandPrice != 1)
                        {
                            item._ReserveRoom.Price = GetHourPrice(item._SelectrRoomType.RoomTypeCode);
                            item._SelectHousePlan = item.HousePlanObc[0];
                        }
                        else
                        {
                            item._SelectHousePlan = item.HousePlanObc[1];
                        }
                    }
                }
            }
        }
        private CustomerType _selecCustomerType;
        /// <summary>
        /// 当前的客户类型
        /// </summary>
        public CustomerType SelectCustomerType
        {
            get { return _selecCustomerType; }
            set { _selecCustomerType = value; RaisePropertyChanged("SelectCustomerType"); }
        }
        private ObservableCollection<CustomerType> _customerTypeObc;
        /// <summary>
        /// 客户类型集合
        /// </summary>
        public ObservableCollection<CustomerType> CustomerType
        {
            // Built on first read in the fixed order "4", "1", "2", "3", which the indexes used in
            // NormalStandard, SelectCustomer_PropertyChanged and ChangedCust depend on. The first
            // read also presets the selection to the "4" entry through the backing field, without
            // a notification.
            get
            {
                if (_customerTypeObc == null)
                {
                    _customerTypeObc = new ObservableCollection<Model.UserModels.CustomerType>();
                    _customerTypeObc.Add(new CustomerType() { CustType = "4", CustName = Constants.KYSK });
                    _customerTypeObc.Add(new CustomerType() { CustType = "1", CustName = Constants.KYHY });
                    _customerTypeObc.Add(new CustomerType() { CustType = "2", CustName = Constants.KYDW });
                    _customerTypeObc.Add(new CustomerType() { CustType = "3", CustName = Constants.KYZJ });
                    _selecCustomerType = _customerTypeObc[0];
                }
                return _customerTypeObc;
            }
            set
            {
                _customerTypeObc = value;
                RaisePropertyChanged("CustomerType");
            }
        }
        /// <summary>
        /// 确认客户是否更换(客户类型更改，客户名称更新）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectCustomer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to CustormerName. When the name is cleared, the booking falls back to a
            // walk-in customer. Every row gets the plans FJFASK and FJFASGFJ, and the customer
            // codes, type and salesman are emptied. GetSkStandard then reloads the default
            // standard and ThUser is set to null.
            if (e.PropertyName == "CustormerName")
            {
                if (string.IsNullOrWhiteSpace(SelectCustomer.CustormerName))
                {
                    SelectCustomerType = CustomerType[0];
                    HousePlanObc.Clear();
                    HousePlanObc.Add(Constants.FJFASK);
                    HousePlanObc.Add(Constants.FJFASGFJ);
                    if (_StandardDestineRoomList.Count>0)
                    {
                        foreach (var item in _StandardDestineRoomList)
                    {
                        item.HousePlanObc = HousePlanObc;
                        if (item._ReserveRoom.IsHandPrice != 1)
                        {
                            item._SelectHousePlan = item.HousePlanObc[0];
                        }
                        else
                        {
                            item._SelectHousePlan = item.HousePlanObc[1];
                        }
                    }
                    }
                    SelectCustomer.CustomerCode = string.Empty;
                    // An empty CustomerType sends the CustomerType switches in GetNormalPrice,
                    // NormalStandard and ChangedCust to their default branch.
                    SelectCustomer.CustomerType = string.Empty;
                    SelectCustomer.CustormerOther = string.Empty;
                    SelectCustomer.MemberType = string.Empty;
                    _SelectSalesManItem=string.Empty;
                    GetSkStandard();
                    ThUser = null;
                }
            }
        }

        /// <summary>
        /// Applies the current customer type. It selects the matching CustomerType and market entry
        /// and rebuilds plans and standard only under normal rates. It also copies the customer's
        /// salesman into ThUser and _SelectSalesManItem. Each call also attaches
        /// SelectCustomer_PropertyChanged to the current customer.
        /// </summary>
        public void ChangedCust()
        {
            SelectCustomer.PropertyChanged += SelectCustomer_PropertyChanged;
            switch (SelectCustomer.CustomerType)
            {
                case "1":
                    SelectCustomerType = CustomerType[1];
                    // MarketTypeList is ordered SK, BRSK, DW, HY, RZSCFL3, so index 3 is HY for
                    // members. Units below use index 2 (DW) and medi customers index 4 (RZSCFL3).
                    SelectMarketType = MarketTypeList[3];
                    if (NormalStandard)
                    {
                        HousePlanObc.Clear();
                        HousePlanObc.Add(Constants.FJFAHY);
                        HousePlanObc.Add(Constants.FJFASGFJ);
                        GetMemberStandard();
                    }
                    var members = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = SelectCustomer.CustomerCode });
                    if (members.Count > 0)
                    {
                        // For members, a blank salesman clears ThUser and the selection, while a
                        // salesman id with no matching user leaves both unchanged.
                        if (!string.IsNullOrWhiteSpace(members[0].Salesman))
                        {
                            var husers = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = members[0].Salesman });
                            if (husers.Count > 0)
                            {
                                ThUser = husers[0];
                                _SelectSalesManItem = ThUser.UserId;
                            }
                        }
                        else
                        {
                            ThUser = null;
                            _SelectSalesManItem = string.Empty;
                        }
                    }
                    break;
                case "2":
                    SelectCustomerType = CustomerType[2];
                    SelectMarketType = MarketTypeList[2];
                    if (NormalStandard)
                    {
                        HousePlanObc.Clear();
                        HousePlanObc.Add(Constants.FJFADW);
                        HousePlanObc.Add(Constants.FJFASGFJ);
                        GetUnitStandard();
                    }
                    var units = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit { ArchivesNo = SelectCustomer.CustomerCode });
                    if (units.Count > 0)
                    {
                        // For units and medi customers it is the other way round: an id with no
                        // matching user clears ThUser and the selection, while a blank id leaves
                        // both unchanged.
                        if (!string.IsNullOrWhiteSpace(units[0].UserId))
                        {
                            var husers = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = units[0].UserId });
                            if (husers.Count > 0)
                            {
                                ThUser = husers[0];
                                _SelectSalesManItem = ThUser.UserId;
                            }
                            else
                            {
                                ThUser = null;
                                _SelectSalesManItem = string.Empty;
                            }
                        }
                    }
                    break;
                case "3":
                    SelectCustomerType = CustomerType[3];
                    SelectMarketType = MarketTypeList[4];
                    if (NormalStandard)
                    {
                        HousePlanObc.Clear();
                        HousePlanObc.Add(Constants.FJFAZJ);
                        HousePlanObc.Add(Constants.FJFASGFJ);
                        GetMediStandard();
                    }
                    var medies = ServiceConnect.UserConnect.SearchUMedi(new TUMedi { MediCode = SelectCustomer.CustomerCode });
                    if (medies.Count > 0)
                    {
                        if (!string.IsNullOrWhiteSpace(medies[0].UserId))
                        {
                            var husers = ServiceConnect.WareHouseConnect.SearchHUser(new THUser { UserId = medies[0].UserId });
                            if (husers.Count > 0)
                            {
                                ThUser = husers[0];
                                _SelectSalesManItem = ThUser.UserId;
                            }
                            else
                            {
                                ThUser = null;
                                _SelectSalesManItem = string.Empty;
                            }
                        }
                    }
                    break;
                default:
                    if (NormalStandard)
                    {
                        HousePlanObc.Clear();
                        HousePlanObc.Add(Constants.FJFASK);
                        HousePlanObc.Add(Constants.FJFASGFJ);
                        GetSkStandard();
                    }
                    break;
            }
            // Row plans are reassigned only under normal rates, the same condition under which the
            // branches above rebuilt HousePlanObc.
            if (NormalStandard)
            {
                foreach (var item in _StandardDestineRoomList)
                    {
                        item.HousePlanObc = HousePlanObc;
                        if (item._ReserveRoom.IsHandPrice != 1)
                        {
                            item._SelectHousePlan = item.HousePlanObc[0];
                        }
                        else
                        {
                            item._SelectHousePlan = item.HousePlanObc[1];
                        }
                    }
            }
        }
        /// <summary>
        /// 选择入住标准
        /// </summary>
        private CheckInStandard _selectCheckInStandard = new CheckInStandard();
        public CheckInStandard SelectCheckInStandard
        {
            get { return _selectCheckInStandard; }
            // Setting a standard moves the departure for hourly and special rates, and reprices
            // rows not marked hand-priced by the active rate type. It does not check isAddFlag, so
            // it also runs while a saved booking is being loaded.
            set
            {
                _selectCheckInStandard = value;
                RaisePropertyChanged("SelectCheckInStandard");
                if (SelectCheckInStandard != null)
                {
                    if (HourStandard)
                    {
                        if (SelectCheckInStandard.TimeLength > 0)
                        {
                            _uReserve.OutTime = _uReserve.InTime.Value.AddHours(Convert.ToDouble(SelectCheckInStandard.TimeLength));
                        }
                        else
                        {
                            // A plan without a positive length adds three hours to the current
                            // OutTime rather than to the arrival.
                            _uReserve.OutTime = _uReserve.OutTime.Value.AddHours(3);
                        }
                    }
                    else if (PreferentialStandard)
                    {
                        DateTime intdate =_uReserve.InTime.Value;
                        DateTime? outtdate = SelectCheckInStandard.OutTime;
                        string timetext = string.Empty;
                        string dttext = string.Empty;
                        if(outtdate!=null)
                        {
                            timetext = outtdate.Value.ToShortTimeString();
                        
                        // As in the PreferentialStandard setter, the plan time is placed on
                        // today's date. A later arrival departs Daynum days after arrival and an
                        // earlier one on the arrival date, both at the plan's HH:mm. With Daynum
                        // 2, a 12:00 plan and today the 10th, an arrival on the 11th gives the
                        // 13th at 12:00.
                        if (DateTime.Compare(intdate,Convert.ToDateTime(timetext))==1)
                        {
                            dttext = intdate.AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
                        }
                        else
                        {
                            dttext = intdate.ToShortDateString();
                        }
                        string outdt = outtdate.Value.ToString("HH:mm");
                        _uReserve.OutTime = DateTime.Parse(dttext + " " + outdt);
                        }
                        else
                        {
                            // Without a plan out time, the departure is arrival plus Daynum days
                            // at 12:00.
                            dttext = intdate.AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
                            _uReserve.OutTime = DateTime.Parse(dttext + " 12:00");
                        }
                    }
                    foreach (ResserveRoomModel item in _StandardDestineRoomList)
                    {
                        item._SelectStandard = SelectCheckInStandard;
                        if (NormalStandard)
                        {
                            if (item._ReserveRoom.IsHandPrice != 1)
                            {
                                // Under normal rates, a row with no room type shows a message and
                                // ends the setter; rows after it are not repriced.
                                if (item._SelectrRoomType==null)
                                {
                                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "当前没设置房型请设置房型"});
                                    return;
                                }
                                item._ReserveRoom.Price = GetNormalPrice(item._SelectrRoomType.RoomTypeCode);
                            }
                        }
                        else if (HourStandard)
                        {
                            if (item._ReserveRoom.IsHandPrice != 1)
                            {
                                item._ReserveRoom.Price = GetHourPrice(item._SelectrRoomType.RoomTypeCode);
                            }
                        }
                        else if (PreferentialStandard)
                        {
                            if (item._ReserveRoom.IsHandPrice != 1)
                            {
                                item._ReserveRoom.Price = GetSpecialPrice(item._SelectrRoomType.RoomTypeCode);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Price of a room type under the selected hour plan, falling back to the type's HoursPrice
        /// and then to 0. The room type code goes into the query's RoomCode field, and
        /// SelectCheckInStandard must not be null.
        /// </summary>
        private decimal? GetHourPrice(string roomtypecode)
        {
            TRHourRoomPrice[] kj = ServiceConnect.RoomConnect.SearchRHourRoomPrice(new TRHourRoomPrice { ZCode = SelectCheckInStandard.StandardCode, RoomCode = roomtypecode });
            if (kj.Any())
            {
                return kj.First().Price;
            }
            else
            {
                TRRoomType[] jg;
                jg = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomtypecode });
                if (jg.Any())
                {
                    return jg[0].HoursPrice;
                }
            }
            return 0;
        }
        /// <summary>
        /// Price under the selected special plan (FullPrice), falling back to the room type's
        /// MarketPrice and then to 0; SelectCheckInStandard must not be null.
        /// </summary>
        private decimal? GetSpecialPrice(string roomtypecode)
        {
            TRSpecialRoomPrice[] zj = ServiceConnect.RoomConnect.SearchRSpecialRoomPrice(new TRSpecialRoomPrice { PlanCode = SelectCheckInStandard.StandardCode, RoomCode = roomtypecode });
            if (zj.Any())
            {
                return zj[0].FullPrice;
            }
            else
            {
                TRRoomType[] jg;
                jg = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomtypecode });
                if (jg.Any())
                {
                    return jg[0].MarketPrice;
                }
            }
            return 0;
        }
        /// <summary>
        /// Price for the current customer under normal rates. Each customer type first looks for a
        /// customer-specific price, then uses one of the room type's list prices. Members get the
        /// discount price or MembersPrice, units the protocol price or AgreementPrice, and medi
        /// customers the rake-back RoomPrice or MediationPrice. Anyone else gets the default member
        /// type's discount price or IndividualPrice.
        /// </summary>
        public decimal? GetNormalPrice(string roomtypecode)
        {
            // Starts at 0, which is returned when no lookup finds a record; a found record whose
            // price is null returns null.
            decimal? price = new decimal();
            switch (SelectCustomer.CustomerType)
            {
                case "1":
                    // A MemberType that matches no member type leaves the price at 0, with no
                    // room-type fallback; the default branch likewise returns 0 when no default
                    // member type exists.
                    if (ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = SelectCustomer.MemberType }).Count > 0)
                    {
                        var ys = ServiceConnect.UserConnect.QueryURoomPrice(new TURoomPrice { TypeCode = SelectCustomer.MemberType, RoomtypeCode = roomtypecode });
                        if (ys.Any())
                        {
                            price = ys[0].DiscountPrice;
                        }
                        else
                        {
                            var hx = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomtypecode });
                            if (hx.Any())
                            {
                                price = hx[0].MembersPrice;
                            }
                        }
                    }
                    break;
                case "2":
                    // Example: a unit with no protocol price for the type, whose room type has an
                    // AgreementPrice of 300, is priced 300.
                    var dwzj = ServiceConnect.UserConnect.SearchUProtocolPrice(new TUProtocolPrice { ArchivesNo = SelectCustomer.CustomerCode, RoomTypeCode = roomtypecode });
                    if (dwzj.Any())
                    {
                        price = dwzj[0].Price;
                    }
                    else
                    {
                        var dx = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomtypecode });
                        if (dx.Any())
                        {
                            price = dx[0].AgreementPrice;
                        }
                    }
                    break;
                case "3":
                    var jjf = ServiceConnect.UserConnect.SearchUMedRakeBack(new TUMedRakeBack { MediCode = SelectCustomer.CustomerCode, RoomTypeCode = roomtypecode });
                    if (jjf.Any())
                    {
                        price = jjf[0].RoomPrice;
                    }
                    else
                    {
                        var dx = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomtypecode });
                        if (dx.Any())
                        {
                            price = dx[0].MediationPrice;
                        }
                    }
                    break;
                default:
                    var type = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { SystemDefault = "0" });
                    if (type.Count > 0)
                    {
                        var ys = ServiceConnect.UserConnect.QueryURoomPrice(new TURoomPrice { TypeCode = type[0].TypeCode, RoomtypeCode = roomtypecode});
                        if (ys.Any())
                        {
                            price = ys[0].DiscountPrice;
                        }
                        else
                        {
                            var ddx = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType { RoomTypeCode = roomtypecode });
                            if (ddx.Any())
                            {
                                price = ddx[0].IndividualPrice;
                            }
                        }
                    }
                    break;
            }
            return price;
        }
        private ObservableCollection<CheckInStandard> _checkInStandardObc;

        public ObservableCollection<CheckInStandard> CheckInStandardObc
        {
            // Created on first read, then cleared and refilled in place by the rate setters and
            // the standard helpers, so bindings keep the same collection. Several callers read
            // index 0 and need it non-empty.
            get { return _checkInStandardObc ?? (_checkInStandardObc = new ObservableCollection<Model.UserModels.CheckInStandard>()); }
            set { _checkInStandardObc = value; RaisePropertyChanged("CheckInStandardObc"); }
        }
        //常规预定属性
        private TUReserve _ureserve;
        /// <summary>
        /// 用户信息实体
        /// </summary>
        public TUReserve _uReserve
        {
            get
            {
                if (_ureserve == null)
                {
                    _ureserve = new TUReserve();
                }
                return _ureserve;
            }
            // Replacing the instance turns a Daynum of 0 into 1 before notifying; the
            // constructors' change handler stays attached to the earlier instance.
            set
            {
                _ureserve = value;
                if (_ureserve.Daynum == 0)
                {
                    _ureserve.Daynum = 1;
                }
                RaisePropertyChanged("_uReserve");
            }
        }
        private ObservableCollection<ResserveRoomModel> _standarddestineroomlist;
        /// <summary>
        /// 常规预定房间集合
        /// </summary>
        public ObservableCollection<ResserveRoomModel> _StandardDestineRoomList
        {
            // Rows of the standard form; the edit constructor replaces this with the bus model's
            // collection.
            get
            {
                if (_standarddestineroomlist == null)
                {
                    _standarddestineroomlist = new ObservableCollection<ResserveRoomModel>();
                }
                return _standarddestineroomlist;
            }
            set
            {
                _standarddestineroomlist = value;
                RaisePropertyChanged("_StandardDestineRoomList");
            }
        }
        private ObservableCollection<ResserveRoomModel> _deleteStandardDestineRoomList =
            new ObservableCollection<ResserveRoomModel>();
        /// <summary>
        /// 常规预订删除的房间集合
        /// </summary>
        public ObservableCollection<ResserveRoomModel> _DeleteStandardDestineRoomList
        {
            get { return _deleteStandardDestineRoomList; }
            set { _deleteStandardDestineRoomList = value; RaisePropertyChanged("_DeleteStandardDestineRoomList"); }
        }
        private ResserveRoomModel _selectstandardestineitem;
        /// <summary>
        /// 常规预订选中的行
        /// </summary>
        public ResserveRoomModel _SelectStandardDestineItem
        {
            get { return _selectstandardestineitem; }
            set { _selectstandardestineitem = value; RaisePropertyChanged("_SelectStandardDestineItem"); }
        }
        private ObservableCollection<string> _marketTypelist;
        /// <summary>
        /// 市场类型
        /// </summary>
        public ObservableCollection<string> MarketTypeList
        {
            // Built on first read in the order SK, BRSK, DW, HY, RZSCFL3, which ChangedCust
            // indexes into. The first read also presets the selection to SK through the backing
            // field without a notification.
            get
            {
                if (_marketTypelist == null)
                {
                    _marketTypelist = new ObservableCollection<string>();
                    _marketTypelist.Add(Constants.SK);
                    _marketTypelist.Add(Constants.BRSK);
                    _marketTypelist.Add(Constants.DW);
                    _marketTypelist.Add(Constants.HY);
                    _marketTypelist.Add(Constants.RZSCFL3);
                    _selectMarketType = _marketTypelist[0];
                }
                return _marketTypelist;
            }
            set
            {
                _marketTypelist = value;
                RaisePropertyChanged("MarketTypeList");
            }
        }
        private string _selectMarketType;
        /// <summary>
        /// 选择的市场类型
        /// </summary>
        public string SelectMarketType
        {
            get { return _selectMarketType; }
            set { _selectMarketType = value; RaisePropertyChanged("SelectMarketType"); }
        }
        private CheckInCustomer _selectCustomer;
        /// <summary>
        /// 常规预订客户
        /// </summary>
        public CheckInCustomer SelectCustomer
        {
            // Created on first read when no customer has been assigned.
            get { return _selectCustomer ?? (_selectCustomer = new CheckInCustomer()); }
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("SelectCustomer");
            }
        }


        private ObservableCollection<string> _salesmanlist;
        /// <summary>
        /// 绑定的营业员
        /// </summary>
        public ObservableCollection<string> _SalesManList
        {
            // Built on first read with three fixed entries; the first is preselected through the
            // backing field without a notification.
            get
            {
                if (_salesmanlist == null)
                {
                    _salesmanlist = new ObservableCollection<string>();
                    _salesmanlist.Add("张三");
                    _salesmanlist.Add("李四");
                    _salesmanlist.Add("王五");
                    _selectsalesmanitem = _salesmanlist[0];

                }
                return _salesmanlist;
            }
            set { _salesmanlist = value; RaisePropertyChanged("_salesmanlist"); }
        }

        private string _selectsalesmanitem;
        /// <summary>
        /// 选择营业员
        /// </summary>
        public string _SelectSalesManItem
        {
            get { return _selectsalesmanitem; }
            set { _selectsalesmanitem = value; RaisePropertyChanged("_SelectSalesManItem"); }
        }
        /// <summary>
        /// 营业员对应的User对象
        /// </summary>
        private THUser _thUser=new THUser();
        /// <summary>
        /// User record for the selected salesman. It starts as an empty THUser, is filled by
        /// salesman lookups and is set to null when the customer is cleared.
        /// </summary>
        public THUser ThUser
        {
            get { return _thUser; }
            set { _thUser = value; RaisePropertyChanged("ThUser"); }
        }

        /// <summary>
        /// Walk-in handling. Under special or hourly rates it only reprices rows. Under normal
        /// rates it sets market SK, loads and selects the default member type's standard, gives it
        /// to the first row, sets the departure and reprices the rows.
        /// </summary>
        private void GetSkStandard()
        {
            if (PreferentialStandard)
            {
                foreach (var item in _StandardDestineRoomList)
                {
                    if (item._ReserveRoom.IsHandPrice != 1)
                    {
                        item._ReserveRoom.Price = GetSpecialPrice(item._SelectrRoomType.RoomTypeCode);
                    }
                }
            }
            else if (HourStandard)
            {
                foreach (var item in _StandardDestineRoomList)
                {
                    if (item._ReserveRoom.IsHandPrice != 1)
                    {
                        item._ReserveRoom.Price = GetHourPrice(item._SelectrRoomType.RoomTypeCode);
                    }
                }
            }
            else
            {
                string intime = string.Empty;
                string timetext = string.Empty;
                SelectMarketType = Constants.SK;
                // The departure date is arrival plus Daynum, at the standard's out time or 12:00:
                // arrival on the 10th, Daynum 2 and an out time of 13:00 give the 12th at 13:00.
                intime = _uReserve.InTime.Value.AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
                timetext = " 12:00";
                ObservableCollection<TUMemberType> membertype = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { SystemDefault = "0" });
                if (membertype.Count > 0)
                {
                    CheckInStandardObc.Clear();
                    var sa = ServiceConnect.HotelConnect.SearchHStandard(new THStandard { StandardCode = membertype[0].CheckinStandard });
                    foreach (THStandard item in sa)
                    {
                        CheckInStandard cs = new CheckInStandard()
                        {
                            StandardCode = item.StandardCode,
                            StandardName = item.StandardName,
                            OutTime = item.OutTime
                        };
                        CheckInStandardObc.Add(cs);
                    }
                    if (CheckInStandardObc.Count > 0)
                    {
                        SelectCheckInStandard = CheckInStandardObc[0];
                        if (_StandardDestineRoomList.Any())
                        {
                            _StandardDestineRoomList[0]._SelectStandard = SelectCheckInStandard;
                        }
                        // sa[0] is the record the first list entry was built from.
                        if (sa[0].OutTime != null)
                        {
                            string dt = sa[0].OutTime.Value.ToShortTimeString();
                            _uReserve.OutTime = DateTime.Parse(intime + " " + dt);
                        }
                        else
                        {
                            _uReserve.OutTime = DateTime.Parse(intime + timetext);
                        }
                    }
                }
                else
                {
                    // Without a default member type, the departure falls back to 12:00 and the
                    // standard list is left as it was.
                    _uReserve.OutTime = DateTime.Parse(intime + timetext);
                }
                foreach (var item in _StandardDestineRoomList)
                {
                    if (item._ReserveRoom.IsHandPrice != 1)
                    {
                        if (item._SelectrRoomType==null)
                        {
                            // The first non-hand-priced row without a room type ends the method;
                            // later rows keep their old price.
                            return;
                        }
                        item._ReserveRoom.Price = GetNormalPrice(item._SelectrRoomType.RoomTypeCode);
                    }
                }
            }
        }
        /// <summary>
        /// Member handling. If the member type is not found, only the departure is reset to 12:00
        /// after Daynum nights. Under special or hourly rates it only reprices. Under normal rates
        /// it sets market HY, loads the member type's standard, gives it to the first row, sets the
        /// departure and reprices.
        /// </summary>
        private void GetMemberStandard()
        {
            string dttext = _uReserve.InTime.Value.AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
            var memberss = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = SelectCustomer.MemberType });
            if (memberss.Count > 0)
            {
                if (PreferentialStandard)
                {
                    foreach (var item in _StandardDestineRoomList)
                    {
                        if (item._ReserveRoom.IsHandPrice !=1)
                        {
                            item._ReserveRoom.Price = GetSpecialPrice(item._SelectrRoomType.RoomTypeCode);
                        }
                    }
                }
                else if (HourStandard)
                {
                    foreach (var item in _StandardDestineRoomList)
                    {
                        if (item._ReserveRoom.IsHandPrice != 1)
                        {
                            item._ReserveRoom.Price = GetHourPrice(item._SelectrRoomType.RoomTypeCode);
                        }
                    }
                }
                else
                {
                    CheckInStandardObc.Clear();
                    SelectMarketType = Constants.HY;
                    var sa = ServiceConnect.HotelConnect.SearchHStandard(new THStandard { StandardCode = memberss[0].CheckinStandard });
                    foreach (THStandard item in sa)
                    {
                        CheckInStandard cs = new CheckInStandard()
                        {
                            StandardCode = item.StandardCode,
                            StandardName = item.StandardName,
                            OutTime = item.OutTime
                        };
                        CheckInStandardObc.Add(cs);
                    }
                    if (CheckInStandardObc.Any())
                    {
                        SelectCheckInStandard = CheckInStandardObc[0];
                        // Writing to index 0 requires at least one standard row; GetUnitStandard
                        // and GetMediStandard have the same requirement.
                        _StandardDestineRoomList[0]._SelectStandard = SelectCheckInStandard;
                        DateTime? dttime=CheckInStandardObc[0].OutTime;
                        if (dttime!=null)
                        {
                            string timetext = dttime.Value.ToString("HH:mm");
                             _uReserve.OutTime = DateTime.Parse(dttext + " " + timetext);
                        }
                        else
                        {
                             _uReserve.OutTime = DateTime.Parse(dttext + " 12:00");
                        }
                       
                    }
                    else
                    {
                        _uReserve.OutTime = DateTime.Parse(dttext + " 12:00");
                    }
                    foreach (var item in _StandardDestineRoomList)
                    {
                        if (item._ReserveRoom.IsHandPrice != 1)
                        {
                            item._ReserveRoom.Price = GetNormalPrice(item._SelectrRoomType.RoomTypeCode);
                        }
                    }
                }
            }
            else
            {
                _uReserve.OutTime = DateTime.Parse(dttext + " 12:00");
            }
        }
        /// <summary>
        /// Unit handling. Unlike the member helper, it loads the standard named by
        /// SelectCustomer.StandardCode and sets market DW and the departure whatever rate is
        /// active. It then reprices rows by that rate.
        /// </summary>
        private void GetUnitStandard()
        {
            var dwzj = ServiceConnect.UserConnect.SearchUProtocolPrice(new TUProtocolPrice { ArchivesNo = SelectCustomer.CustomerCode });
            var sa = ServiceConnect.HotelConnect.SearchHStandard(new THStandard { StandardCode = SelectCustomer.StandardCode});
            CheckInStandardObc.Clear();
            SelectMarketType = Constants.DW;
            foreach (THStandard item in sa)
            {
                CheckInStandard cs = new CheckInStandard()
                {
                    StandardCode = item.StandardCode,
                    StandardName = item.StandardName,
                    OutTime = item.OutTime
                };
                CheckInStandardObc.Add(cs);
            }
            if (CheckInStandardObc.Count >= 1)
            {
                SelectCheckInStandard = CheckInStandardObc[0];
                _StandardDestineRoomList[0]._SelectStandard = SelectCheckInStandard;
                string dttext = _uReserve.InTime.Value.AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
                if (CheckInStandardObc[0].OutTime != null)
                {
                    string dt = CheckInStandardObc[0].OutTime.Value.ToString("HH:mm");
                    _uReserve.OutTime = DateTime.Parse(dttext + " " + dt);
                }
                else
                {
                    _uReserve.OutTime = DateTime.Parse(dttext + " 12:00");
                }
            }
            if (PreferentialStandard)
            {
                foreach (var item in _StandardDestineRoomList)
                {
                    if (item._ReserveRoom.IsHandPrice!=1)
                    {
                        item._ReserveRoom.Price = GetSpecialPrice(item._SelectrRoomType.RoomTypeCode);
                    }
                }
            }
            else if (HourStandard)
            {
                foreach (var item in _StandardDestineRoomList)
                {
                    if (item._ReserveRoom.IsHandPrice !=1)
                    {
                        item._ReserveRoom.Price = GetHourPrice(item._SelectrRoomType.RoomTypeCode);
                    }
                }
            }
            else
            {
                foreach (var item in _StandardDestineRoomList)
                {
                    if (item._ReserveRoom.IsHandPrice!=1)
                    {
                        item._ReserveRoom.Price = GetNormalPrice(item._SelectrRoomType.RoomTypeCode);
                    }
                }
            }

        }
        /// <summary>
        /// Medi handling, like GetUnitStandard but with market RZSCFL3, and the departure is
        /// rewritten only in a new booking.
        /// </summary>
        private void GetMediStandard()
        {
            var sa = ServiceConnect.HotelConnect.SearchHStandard(new THStandard { StandardCode = SelectCustomer.StandardCode});
            CheckInStandardObc.Clear();
            SelectMarketType = Constants.RZSCFL3;
            foreach (THStandard item in sa)
            {
                CheckInStandard cs = new CheckInStandard()
                {
                    StandardCode = item.StandardCode,
                    StandardName = item.StandardName,
                    OutTime = item.OutTime
                };
                CheckInStandardObc.Add(cs);
            }
            if (CheckInStandardObc.Count >= 1)
            {
                SelectCheckInStandard = CheckInStandardObc[0];
                _StandardDestineRoomList[0]._SelectStandard = SelectCheckInStandard;
                string dttext = _uReserve.InTime.Value.AddDays(Convert.ToDouble(_uReserve.Daynum)).ToShortDateString();
                if (isAddFlag)
                {
                    if (CheckInStandardObc[0].OutTime != null)
                    {
                        string dt = CheckInStandardObc[0].OutTime.Value.ToString("HH:mm");
                        _uReserve.OutTime = DateTime.Parse(dttext + " " + dt);
                    }
                    else
                    {
                        _uReserve.OutTime = DateTime.Parse(dttext + " 12:00");
                    }
                }
            }
            if (PreferentialStandard)
            {
                foreach (var item in _StandardDestineRoomList)
                {
                    if (item._ReserveRoom.IsHandPrice!=1)
                    {
                        item._ReserveRoom.Price = GetSpecialPrice(item._SelectrRoomType.RoomTypeCode);
                    }
                }
            }
            else if (HourStandard)
            {
                foreach (var item in _StandardDestineRoomList)
                {
                    if (item._ReserveRoom.IsHandPrice != 1)
                    {
                        item._ReserveRoom.Price = GetHourPrice(item._SelectrRoomType.RoomTypeCode);
                    }
                }
            }
            else
            {
                foreach (var item in _StandardDestineRoomList)
                {
                    if (item._ReserveRoom.IsHandPrice != 1)
                    {
                        item._ReserveRoom.Price = GetNormalPrice(item._SelectrRoomType.RoomTypeCode);
                    }
                }
            }
        }
        private ObservableCollection<string> _housePlanObc;
        /// <summary>
        /// 房价方案集合
        /// </summary>
        public ObservableCollection<string> HousePlanObc
        {
            // Starts with FJFASK and FJFASGFJ. One instance is handed to every row and refilled in
            // place, so clearing it changes every row's choices at once. Each builder keeps
            // FJFASGFJ at index 1, which the index-based row selection depends on.
            get
            {
                if (_housePlanObc == null)
                {
                    _housePlanObc = new ObservableCollection<string>();
                    _housePlanObc.Add(Constants.FJFASK);
                    _housePlanObc.Add(Constants.FJFASGFJ);
                }
                return _housePlanObc;
            }
            set
            {
                _housePlanObc = value;
                RaisePropertyChanged("HousePlanObc");
            }
        }
        private bool _isCreditCheckIn = true;
        /// <summary>
        /// True by default; the edit constructor sets it false for order type "6".
        /// </summary>
        public bool IsCreditCheckIn
        {
            get { return _isCreditCheckIn; }
            set { _isCreditCheckIn = value; RaisePropertyChanged("IsCreditCheckIn"); }
        }
        private bool _isAddRoom = true;
        /// <summary>
        /// True by default; the edit constructor sets it false for order type "6".
        /// </summary>
        public bool IsAddRoom
        {
            get { return _isAddRoom; }
            set { _isAddRoom = value; RaisePropertyChanged("IsAddRoom"); }
        }

    }
}
