/*
 * Drives the car registration dialog. It holds the form fields for a guest's car, loads the
 * hotel's parking lots, checks the entry, saves it through the service connection and prints a
 * parking ticket. The parameterless constructor starts a new registration. The other constructor
 * copies an existing record into the fields and turns on edit mode, in which every save goes to
 * UpdateParkingManagement. Save runs DataVerify, resolves or creates the parking lot, copies the
 * fields into ParkingManagement, then picks one of three save paths from GuestType,
 * AutoEntryAccount and ParkingType. Closing is signalled with a Messenger message sent to
 * CarRegistration recipients.
 */
using Common.Command;
using GalaSoft.MvvmLight.Messaging;
using Model.HotelModels;
using Model.UserModels;
using Common.ViewModelBase;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using CheckIn.ChildWindow;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services.ServiceConnect;
using PrintDocument;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Common;
using Common.Event;
using MELREVIO.Server.NewModel.User;
using Reception.AccountsProcessView;
using Model;
using log4net;
using System.Text.RegularExpressions;

namespace CheckIn.ViewModel
{
    /// <summary>
    /// 车辆登记
    /// </summary>
    public class CarRegistrationVM:BaseViewModel
    {
        /// <summary>
        /// True only when the object was built from an existing record. It decides whether Save
        /// updates or inserts, skips the past-time check in DataVerify, and controls whether the
        /// new Id is looked up after saving.
        /// </summary>
        public bool isEdit;
        private bool isRenew;
        private bool isSave = true;
        ILog log = LogManager.GetLogger(typeof(CarRegistrationVM));
        #region Cmd
        private RelayCommand _confirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                // The command is created on first read and cached, so bindings always get the same
                // instance. It ignores its parameter and has no CanExecute guard.
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(param =>
                {
                    _ConfirmCom();
                }));
            }
        }
        private void _ConfirmCom()
        {
            // Save does its own checking and shows its own messages, so the confirm command only
            // forwards to it.
            Save();
        }

        private RelayCommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(param =>
                {
                    _CancelCom();
                }));
            }
        }
        private void _CancelCom()
        {
            // The generic Send with a target type delivers the string only to registered
            // recipients of type CarRegistration. Save sends the same message to close the dialog
            // after a result is shown.
            Messenger.Default.Send<string, CarRegistration>("CloseCarRegistration");
        }
        #endregion

        /// <summary>
        /// This is the record that Save fills and sends to the server. A new instance is created
        /// with the view model and reused for the whole dialog, so fields set by an earlier Save
        /// stay on it.
        /// </summary>
        TUParkingManagement _parkingManagement = new TUParkingManagement();
        /// <summary>
        /// 初始化参数
        /// </summary>
        private void Init()
        {
            // The cast assumes the current user is a THUser. The hotel code limits the parking-lot
            // query to this hotel.
            string hotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            // These are the defaults for a new registration: guest type 0, parking type 0 and
            // automatic account entry 1. In DataVerify, guest type 0 requires a room and order
            // number. The edit constructor overwrites these values afterwards.
            GuestType = 0;
            ParkingType = 0;
            AutoEntryAccount = 1;
            // The list is replaced from the server on every Init. The edit constructor depends on
            // it being loaded before it searches for the matching lot.
            ParkingLotList = ServiceConnect.UserConnect.SearchTWParkingLots(new MELREVIO.Server.NewModel.User.TWParkingLots { HotelCode = hotelCode });
        }

        #region 属性
        public TUParkingManagement ParkingManagement { get { return _parkingManagement; } set { _parkingManagement = value; this.RaisePropertyChanged("ParkingManagement"); } }
        string _CarNo;

        public string CarNo
        {
            get { return _CarNo; }
            set { _CarNo = value; this.RaisePropertyChanged("CarNo"); }
        }
        ObservableCollection<TWParkingLots> _ParkingLotList;

        public ObservableCollection<TWParkingLots> ParkingLotList
        {
            // The getter never returns null. An empty collection is created on first read if the
            // server list has not been assigned.
            get { return _ParkingLotList ?? (_ParkingLotList = new ObservableCollection<TWParkingLots>()); }
            set { _ParkingLotList = value; this.RaisePropertyChanged("ParkingLotList"); }
        }
        int? _GuestType;

        public int? GuestType
        {
            get { return _GuestType; }
            set { _GuestType = value; this.RaisePropertyChanged("GuestType"); }
        }
        string _RoomNo;

        public string RoomNo
        {
            get { return _RoomNo; }
            set { _RoomNo = value; this.RaisePropertyChanged("RoomNo"); }
        }
        string _RoomCode;
        public string RoomCode
        {
            get { return _RoomCode; }
            set { _RoomCode = value; this.RaisePropertyChanged("RoomCode"); }
        }
        string _OrderNo;

        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; this.RaisePropertyChanged("OrderNo"); }
        }
        string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; this.RaisePropertyChanged("Name"); }
        }
        string _TelNo;

        public string TelNo
        {
            get { return _TelNo; }
            set { _TelNo = value; this.RaisePropertyChanged("TelNo"); }
        }
        int? _ParkingType;

        public int? ParkingType
        {
            get { return _ParkingType; }
            set { _ParkingType = value; this.RaisePropertyChanged("ParkingType"); }
        }
        DateTime? _PointTime;

        public DateTime? PointTime
        {
            get { return _PointTime; }
            set { _PointTime = value; this.RaisePropertyChanged("PointTime"); }
        }
        string _archivesNo;

        public string ArchivesNo
        {
            get { return _archivesNo; }
            set { _archivesNo = value; this.RaisePropertyChanged("ArchivesNo"); }
        }
        decimal? _ParkingRate;

        public decimal? ParkingRate
        {
            get { return _ParkingRate; }
            set { _ParkingRate = value; this.RaisePropertyChanged("ParkingRate"); }
        }
        int? _AutoEntryAccount;

        public int? AutoEntryAccount
        {
            get { return _AutoEntryAccount; }
            set { _AutoEntryAccount = value; this.RaisePropertyChanged("AutoEntryAccount"); }
        }

        ObservableCollection<TUParkingManagement> _parkingList;

        public ObservableCollection<TUParkingManagement> ParkingList
        {
            get
            {
                if (_parkingList == null)
                {
                    _parkingList = new ObservableCollection<TUParkingManagement>();
                }
                return _parkingList;
            }
            set { _parkingList = value; this.RaisePropertyChanged("ParkingList"); }
        }
        TWParkingLots _SelectSpace;

        public TWParkingLots SelectSpace
        {
            get { return _SelectSpace; }
            set { _SelectSpace = value; this.RaisePropertyChanged("SelectSpace"); }
        }
        LivingGuest _selectGuest;

        public LivingGuest SelectGuest
        {
            // Reading SelectGuest never yields null, because a blank LivingGuest is created on
            // demand. The null check in ChangedGuest therefore always passes.
            get { return _selectGuest ?? (_selectGuest = new LivingGuest()); }
            set { _selectGuest = value; this.RaisePropertyChanged("SelectGuest"); }
        }
        private string _ParkingLot;

        public string ParkingLot
        {
            get { return _ParkingLot; }
            set { _ParkingLot = value; this.RaisePropertyChanged("ParkingLot"); }
        }
        /// <summary>
        /// This is set once, when the view model is created. Save and SaveAutoInAccount use it as
        /// the register, update and consume time, so those times reflect when the dialog opened,
        /// not when Save ran, unless the property is set again.
        /// </summary>
        DateTime nowdatetime = DateTime.Now;

        public DateTime NowDateTime
        {
            get { return nowdatetime; }
            set { nowdatetime = value; this.RaisePropertyChanged("NowDateTime"); }
        }
        string _ParkingNo;

        public string ParkingNo
        {
            get { return _ParkingNo; }
            set { _ParkingNo = value; this.RaisePropertyChanged("ParkingNo"); }
        }

        bool _IsEnable;
        public bool IsEnable
        {
            get { return _IsEnable; }
            set { _IsEnable = value; this.RaisePropertyChanged("IsEnable"); }
        }

        string _CarNoForEdit;
        /// <summary>
        /// This holds the car number loaded for editing. ValidateCarExsit skips the duplicate check
        /// while CarNo still equals it. For a new registration it stays null, so the check always
        /// runs.
        /// </summary>
        public string CarNoForEdit
        {
            get { return _CarNoForEdit; }
            set { _CarNoForEdit = value; this.RaisePropertyChanged("CarNoForEdit"); }
        }

        long? _Id;
        public long? Id
        {
            get { return _Id; }
            set { _Id = value; this.RaisePropertyChanged("Id"); }
        }
        #endregion

        #region 构造函数
        public CarRegistrationVM()
        {
            // Init runs before isEdit and IsEnable are set. A new registration starts with its
            // controls enabled and no original car number.
            Init();
            isEdit = false;
            IsEnable = true;
        }

        public CarRegistrationVM(Model.UserModels.CarParkingManagement ParkingManagement)
        {
            // The order matters here. Init loads ParkingLotList, and InitParkingManagement then
            // looks up SelectSpace in that list, so swapping the calls would leave SelectSpace
            // null.
            Init();
            isEdit = true;
            IsEnable = false;
            InitParkingManagement(ParkingManagement);
        }

        /// <summary>
        /// 初始化编辑信息
        /// </summary>
        /// <param name="ParkingManagement"></param>
        private void InitParkingManagement(Model.UserModels.CarParkingManagement ParkingManagement)
        {
            CarNo = ParkingManagement.CarNo;
            CarNoForEdit = ParkingManagement.CarNo;
            // This matches the record's stored lot code against SpaceCode. If the lot is no longer
            // in the hotel's list, SelectSpace stays null and Save falls back to the typed
            // ParkingLot title.
            SelectSpace = ParkingLotList.FirstOrDefault(x => x.SpaceCode == ParkingManagement.ParkingLot);

            GuestType = ParkingManagement.GuestType;
            RoomNo = ParkingManagement.RoomNo;
            TelNo = ParkingManagement.TelNo;
            ParkingType = ParkingManagement.ParkingType;
            PointTime = ParkingManagement.PointTime;
            ParkingRate = ParkingManagement.ParkingRate;
            AutoEntryAccount = ParkingManagement.AutoEntryAccount;
            OrderNo = ParkingManagement.OrderNo;
            Name = ParkingManagement.Name;
            ParkingNo = ParkingManagement.ParkingNo;
            // Id is kept so Save can put it on ParkingManagement for the update call. RoomCode and
            // ArchivesNo are not copied from the source record.
            Id = ParkingManagement.Id;
        }
        #endregion

        #region 保存
        public void Save()
        {
            // DataVerify already showed the message for the first failing field, so this only
            // stops the save.
            if (!DataVerify())
            {
                return;
            }
            string hotelCode = ((THUser)Common.User.GetUser()).HotelCode;

            // With no lot selected from the list, the typed ParkingLot text is treated as a lot
            // title. An existing lot with that title in this hotel is reused; otherwise a new lot
            // is created with a serial-number code.
            if (SelectSpace == null)
            {                
                TWParkingLots WLots = new TWParkingLots
                {
                    SpaceTitle = ParkingLot,
                    HotelCode = hotelCode
                };
                var parkinglot = ServiceConnect.UserConnect.SearchTWParkingLots(WLots);
                // The new lot is saved before the parking record. If the record save fails later,
                // the new lot remains.
                if (parkinglot.Count <= 0)
                {
                    // The code for the new lot comes from the serial-number service using the
                    // Constants.TCC key. Each call gives a fresh code.
                    WLots.SpaceCode = ServiceConnect.SerialNoConnect.GetSerialNo(Constants.TCC);
                    if (ServiceConnect.UserConnect.SaveTWParkingLots(WLots) == true)
                    {
                        ParkingManagement.ParkingLot = WLots.SpaceCode;
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "新停车场保存异常！" });
                        return;
                    }
                }
                else
                {
                    // If several lots share the title, only the first one returned is used.
                    MELREVIO.Server.NewModel.User.TWParkingLots tl = parkinglot.FirstOrDefault();
                    ParkingManagement.ParkingLot = tl.SpaceCode;
                }
            }
            else
            {
                ParkingManagement.ParkingLot = SelectSpace.SpaceCode;
            }
            // These fields are copied on every save, whether the record is new or edited.
            ParkingManagement.HotelCode = hotelCode;
            ParkingManagement.Name = Name;
            ParkingManagement.TelNo = TelNo;
            ParkingManagement.Operator = ((THUser)Common.User.GetUser()).UserId;
            ParkingManagement.UpdateTime = NowDateTime;
            ParkingManagement.PointTime = PointTime;
            ParkingManagement.ParkingRate = ParkingRate;
            ParkingManagement.CarNo = CarNo;
            // Registration time, the serial parking number and the type flags are set only for new
            // records. In edit mode only Id is added, so the updated object carries whatever those
            // fields held before.
            if (!isEdit)
            {
                ParkingManagement.RegisterTime = NowDateTime;
                // The parking number is drawn from the serial-number service with the
                // Constants.TCQ key. It is used again after saving to find the new record's Id.
                ParkingManagement.ParkingNo = MELREVIO.Client.Services.ServiceConnect.SerialNoConnect.GetSerialNo(Common.Constants.TCQ);
                ParkingManagement.GuestType = GuestType;
                ParkingManagement.ParkingType = ParkingType;
                ParkingManagement.AutoEntryAccount = AutoEntryAccount;
                // Room, order, room code and archive number are attached only for guest type 0,
                // the type that DataVerify requires room and order numbers for.
                if (GuestType == 0)
                {           
                    ParkingManagement.RoomNo = RoomNo;
                    ParkingManagement.OrderNo = OrderNo;
                    ParkingManagement.RoomCode = RoomCode;
                    ParkingManagement.ArchivesNo = ArchivesNo;
                }
            }
            else
            {
                ParkingManagement.Id = Id;
            }
            // An empty strTemp after the branches means no message and no close. This happens only
            // when the dialog in SaveNoneAutoInAccount reports no operation.
            string strTemp = "";
            try
            {
                bool op = false;bool operation = false;
                // Guest type 0, automatic entry 1 and parking type 1: a new record is saved
                // together with a THAccounts charge built by SaveAutoInAccount, in a single
                // service call.
                if (GuestType == 0 && AutoEntryAccount == 1 && ParkingType == 1)
                {
                    if (isEdit == true)
                    {
                        if (ServiceConnect.UserConnect.UpdateParkingManagement(ParkingManagement) == true)
                        {
                            strTemp = "修改成功";
                            op = true;
                        }
                        else
                        {
                            strTemp = "修改失败";
                        }
                    }
                    else
                    {
                        if (MELREVIO.Client.Services.ServiceConnect.UserConnect.SaveParkingManagementByAutoInAccount(ParkingManagement, SaveAutoInAccount()) == true)
                        {
                            strTemp = "保存成功";
                            op = true;
                        }
                        else
                        {
                            strTemp = "保存失败";
                        }
                    }
                }
                else if (GuestType == 0 && AutoEntryAccount == 0 && ParkingType == 1 || GuestType == 1 && ParkingType == 1)
                {
                    // This branch covers guest type 0 with automatic entry 0, or guest type 1, in
                    // both cases with parking type 1. Because && binds tighter than ||, a guest
                    // type 1 record takes this path whatever AutoEntryAccount holds.
                    if (isEdit)
                    {
                        if (MELREVIO.Client.Services.ServiceConnect.UserConnect.UpdateParkingManagement(ParkingManagement) == true)
                        {
                            strTemp = "修改成功";
                            op = true;
                        }
                        else
                        {
                            strTemp = "修改失败";
                        }
                    }
                    else
                    {
                        // A new record here goes through the TemporaryWindow dialog. Success is
                        // read only from the operation flag that the dialog sets, and the returned
                        // order number is not used.
                        string order = SaveNoneAutoInAccount(ParkingManagement, ref operation);
                        if (operation == true)
                        {
                            strTemp = "保存成功";
                            op = true;
                        }
                        else
                            strTemp = "";
                    }
                }
                else
                {
                    // All other combinations, including parking type 0, save or update the record
                    // with no account entry.
                    if (isEdit)
                    {
                        if (MELREVIO.Client.Services.ServiceConnect.UserConnect.UpdateParkingManagement(ParkingManagement) == true)
                        {
                            strTemp = "修改成功";
                            op = true;
                        }
                        else
                        {
                            strTemp = "修改失败";
                        }
                    }
                    else
                    {
                        if (MELREVIO.Client.Services.ServiceConnect.UserConnect.SaveParkingManagement(ParkingManagement) == true)
                        {
                            strTemp = "保存成功";
                            op = true;
                        }
                        else
                        {
                            strTemp = "保存失败";

                        }
                    }
                }
                // Printing follows only a successful save or update. A failed call still shows its
                // message and closes the dialog.
                if (op)
                {
                    if (!isEdit)
                    {
                        // The new record's Id is not returned by the save calls, so it is looked
                        // up again by the serial parking number. The first match is used.
                        Id = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchParkingManagement(new TUParkingManagement { ParkingNo = ParkingManagement.ParkingNo }).FirstOrDefault().Id;
                        ParkingManagement.Id = Id;
                    }
                    if (Id != null)
                    {
                        // The ticket data is requested by record Id, hotel code and order number,
                        // then printed straight away.
                        ParkingTicketPrintModelS model = ServiceConnect.HotelConnect.GetParkingTicketDataSource(ParkingManagement.Id.ToString(), ((THUser)Common.User.GetUser()).HotelCode, ParkingManagement.OrderNo, 1);
                        CommonPrintNew.Print(model);
                    }
                }
                if (!string.IsNullOrEmpty(strTemp))
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = strTemp });
                    Messenger.Default.Send<string, CarRegistration>("CloseCarRegistration");
                }
            }
            catch (Exception e)
            {
                // Any exception from the service calls, the lookup or printing ends up here. The
                // user sees a generic edit or save error and the dialog closes.
                log.Error(e.Message, e);
                if (isEdit)
                {
                    strTemp = "修改异常";
                }
                else
                {
                    strTemp = "保存异常";
                }
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = strTemp });
                Messenger.Default.Send<string, CarRegistration>("CloseCarRegistration");
            }
        }

        #region 辅助
        /// <summary>
        /// 判断保存时的各种情况
        /// </summary>
        /// <returns></returns>
        private bool DataVerify()
        {
            // Checks run in a fixed order, and the first failure shows its message and returns
            // false. The duplicate check makes a server call, so it runs only after the car number
            // is present and well formed.
            bool result = true;
            if (string.IsNullOrWhiteSpace(CarNo))
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "车牌号不能为空" });
                return false;
            }
            else if (!ValidateCarNo(CarNo))
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "车牌号格式不正确" });
                return false;
            }
            else if (ValidateCarExsit())
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "当前停车场已存在该车牌车辆" });
                return false;
            }
            else if (string.IsNullOrWhiteSpace(ParkingLot))
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "停车场不能为空" });
                return false;
            }
            else if (GuestType == 0 && string.IsNullOrWhiteSpace(RoomNo))
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "房间号不能为空" });
                return false;
            }
            else if (GuestType == 0 && string.IsNullOrWhiteSpace(OrderNo))
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "订单号不能为空" });
                return false;
            }
            else if (string.IsNullOrWhiteSpace(Name))
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "客人姓名不能为空" });
                return false;
            }
            else if (string.IsNullOrWhiteSpace(TelNo))
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "电话号码不能为空" });
                return false;
            }
            else if (!ValidateTelNo(TelNo))
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "电话号码格式不正确" });
                return false;
            }
            else if (PointTime == null)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "到点时间不能为空" });
                return false;
            }
            else if (DateTime.Now > PointTime)
            {
                // In edit mode a past PointTime is accepted. That else-if branch is still the one
                // taken, so the parking-rate checks after it are not reached and the method
                // returns true.
                if (!isEdit)
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "到点时间不能小于当前时间" });
                    return false;
                }
            }
            else if (ParkingType == 1 && PointTime == null)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "到点时间不能为空" });
                return false;
            }
            else if (ParkingType == 1 && ParkingRate == null)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "停车费不能为空" });
                return false;
            }
            else if (ParkingType == 1 && ParkingRate == (decimal)0.00)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "停车费不能为0" });
                return false;
            }
            // True is reached only when every check passes, or through the edit-mode past-time
            // branch.
            return result;
        }

        public THAccounts SaveAutoInAccount()
        {
            // This builds the single charge row for the automatic-entry path. The amount is the
            // whole ParkingRate, with no quantity or duration applied, and the shift number is
            // fetched from the server each time.
            THAccounts account = new THAccounts
            {
                No = OrderNo,
                Name = Name,
                RoomCode = RoomCode,
                RoomNo = RoomNo,
                Money = ParkingRate,
                ClassNo = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHShiftNo(),
                ArchivesNo = ArchivesNo,
                Creater = ((THUser)Common.User.GetUser()).UserId
            };
            // The detail text holds the start and the point time, each in yy/MM/dd HH:mm:ss form,
            // joined by a dash and followed by the fixed label. PointTime is non-null here because
            // DataVerify rejects a null value first.
            account.BusinessDetail = NowDateTime.ToString("yy/MM/dd HH:mm:ss") + "-" + PointTime.Value.ToString("yy/MM/dd HH:mm:ss") + "停车费";
            account.BusinessType = Constants.YYXM_SR_XF_QT;
            account.ConsumeTime = NowDateTime;
            account.Num = 1;
            account.CreateTime = NowDateTime;
            account.Remark = "停车费";
            // The payment method code is the hotel code followed by a fixed suffix.
            // SaveNoneAutoInAccount uses the same value for GoodCode and PaymentMethod.
            account.PaymentMethod = ((THUser)Common.User.GetUser()).HotelCode + "000001";
            return account;
        }

        public string SaveNoneAutoInAccount(TUParkingManagement pm, ref bool operation)
        {
            // num stays 1, so the row's money equals the parking rate. With a rate of 30, Money
            // and Zxf are both 30.
            int num = 1;
            string classno = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHShiftNo();

            ObservableCollection<Model.HotelModels.Accounts> list = new ObservableCollection<Model.HotelModels.Accounts>();
            string hcode = ((THUser)Common.User.GetUser()).HotelCode;
            // The charge row goes into a new list, so it is always at index 0. The order totals
            // below read it from there.
            list.Insert(0, new Model.HotelModels.Accounts
            {
                Num = 1,
                No = pm.OrderNo,
                GoodCode = hcode + "000001",
                GoodTitle = "停车费",
                Money = pm.ParkingRate * num,
                BusinessDetail = "停车费",
                BusinessType = Constants.YYXM_SR_XF_QT,
                ClassNo = classno,
                PaymentMethod = hcode + "000001",
                Creater = ((THUser)Common.User.GetUser()).UserId,
                BusinessName = "其他商品消费",
                PayName = "停车费",
                UserName = ((THUser)Common.User.GetUser()).Name
            });
            // This is a fresh order, so the null checks only give Zsk and Zxf starting values. Zxf
            // is then overwritten with the row's amount.
            AccountsOrder order = new AccountsOrder();
            if (order.Zsk == null)
            {
                order.Zsk = 0;
            }
            if (order.Zxf == null)
            {
                order.Zxf = 0;
            }
            order.Zxf = list[0].Money;
            // The balance is received minus consumed minus Totalys, rounded to two places, with a
            // null Totalys counted as 0. For a new order with a rate of 30, that gives 0 − 30 − 0
            // = −30.
            order.Ye = Math.Round(order.Zsk.Value - order.Zxf.Value - (order.Totalys == null ? 0 : order.Totalys.Value), 2);
            order.RoomNo = pm.RoomNo;
            order.Name = pm.Name;
            OrderRelaModel ordersrela = new OrderRelaModel();
            // The dialog receives the charge list, the order totals and a copy of the parking
            // record from Exchange. It fills ordersrela, which is passed by ref.
            Reception.AccountsProcessView.TemporaryWindow order_temp = new Reception.AccountsProcessView.TemporaryWindow(ref ordersrela, list, order, Exchange(pm));
            order_temp.ShowDialog();
            // ShowDialog blocks until the dialog closes. Its operation flag is then handed back to
            // Save through the ref parameter.
            operation = order_temp.operation;
            return ordersrela.OrderNo;
        }

        /// <summary>
        /// 判断这辆车是否已经在该停车场
        /// </summary>
        /// <returns>已存在，返回true；不存在返回false</returns>
        public bool ValidateCarExsit()
        {
            // An edited record that keeps its car number is not checked against itself. Any other
            // car number, including every new one, is searched for in the hotel.
            if (CarNo == CarNoForEdit)
            {
                return false;
            }
            bool result = false;
            // Only the first record for this hotel and car number is considered. That record's lot
            // is not compared with the chosen lot, so a match in any of the hotel's lots counts.
            TUParkingManagement management = ServiceConnect.UserConnect.SearchParkingManagement(new TUParkingManagement { HotelCode = ((THUser)Common.User.GetUser()).HotelCode, CarNo = CarNo }).FirstOrDefault();
            if (management != null)
            {
                // A record counts as still present while the current time is at or before its
                // PointTime. Once the point time has passed, the car may be registered again.
                if (DateTime.Now <= management.PointTime.Value)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 验证车牌号
        /// </summary>
        /// <param name="carno"></param>
        /// <returns></returns>
        public bool ValidateCarNo(string carno)
        {
            bool result = false;
            // Only strings of exactly seven characters are tested. Any other length returns false
            // without running the pattern.
            if (carno.Length == 7)
            {
                // The first character is one of the listed region characters or A–Z, the second is
                // A–Z, then come four uppercase letters or digits, and the last is a letter, a
                // digit or one of the listed suffix characters. Lowercase letters do not match.
                string regE = @"^[京津沪渝冀豫云辽黑湘皖鲁新苏浙赣鄂桂甘晋蒙陕吉闽贵粤青藏川宁琼使领A-Z]{1}[A-Z]{1}[A-Z0-9]{4}[A-Z0-9挂学警港澳]{1}$";
                result = Regex.IsMatch(carno, regE);
            }
            return result;
        }
        /// <summary>
        /// 验证电话格式
        /// </summary>
        /// <param name="telno"></param>
        /// <returns></returns>
        public bool ValidateTelNo(string telno)
        {
            // An 11-digit number is accepted when it starts with 1 and the second digit is 3, 4,
            // 5, 7 or 8. Spaces, dashes or a leading plus sign make it fail.
            return Regex.IsMatch(telno, @"^1[34578]\d{9}$");
        }
        #endregion
        #endregion
        #region ChangedGuest
        /// <summary>
        /// 选择客户信息后
        /// </summary>
        public void ChangedGuest()
        {
            // The guest's values replace the form fields, including ones already typed. If the
            // blank default guest is in place, those fields become its empty values.
            if (SelectGuest != null)
            {
                RoomNo = SelectGuest.RoomNo;
                TelNo = SelectGuest.TelNo;
                OrderNo = SelectGuest.OrderNo;
                Name = SelectGuest.Name;
                RoomCode = SelectGuest.RoomCode;
                ArchivesNo = SelectGuest.ArchivesNo;
            }
        }
        #endregion

        /// <summary>
        /// This copies each listed field into a new instance, so the payment dialog works on its
        /// own copy, and setting its properties does not touch the original record. Fields not
        /// listed here are left at their defaults in the copy.
        /// </summary>
        public static TUParkingManagement Exchange(TUParkingManagement pm)
        {
            return new TUParkingManagement
            {
                ArchivesNo = pm.ArchivesNo,
                AutoEntryAccount = pm.AutoEntryAccount,
                CarNo = pm.CarNo,
                GuestType = pm.GuestType,
                HotelCode = pm.HotelCode,
                Name = pm.Name,
                Operator = pm.Operator,
                OrderNo = pm.OrderNo,
                ParkingLot = pm.ParkingLot,
                ParkingNo = pm.ParkingNo,
                ParkingRate = pm.ParkingRate,
                ParkingType = pm.ParkingType,
                PointTime = pm.PointTime,
                RegisterTime = pm.RegisterTime,
                RoomCode = pm.RoomCode,
                RoomNo = pm.RoomNo,
                ShifNo = pm.ShifNo,
                SpaceTitle = pm.SpaceTitle,
                TelNo = pm.TelNo,
                UpdateTime = pm.UpdateTime,
                ValidDate1 = pm.ValidDate1,
                ValidDate2 = pm.ValidDate2,
                Id = pm.Id
            };
        }
    }
}
