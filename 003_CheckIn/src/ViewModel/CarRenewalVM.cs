/*
 * View model for the dialog that renews a car's parking registration: it loads the hotel's parking
 * lots, optionally pre-fills from an existing record, validates the new expiry time and fee, and
 * writes everything into ParkingManagement before saving through the user service. Saving takes
 * one of three routes chosen by GuestType, AutoEntryAccount and ParkingType: posting the fee
 * straight to the guest's open order, collecting it through a TemporaryWindow payment dialog, or
 * saving the record alone. A successful save re-reads the record's Id to print a parking ticket.
 * The dialog is closed by sending "CloseCarRenewal" to CarRenewal through the MvvmLight messenger.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using ALMERO.SvcModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Server.NewModel.User;
using log4net;
using Model;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using Reception.AccountsProcessView;
using CheckIn.ChildWindow;
using CommonPrint = PrintDocument.CommonPrintNew;
namespace CheckIn.ViewModel
{
    public class CarRenewalVM : BaseViewModel
    {
        ILog log = LogManager.GetLogger(typeof(CarRegistrationVM));

        private bool isSave = true;

        //续费车位
        private TUParkingManagement _parkingManagement = new TUParkingManagement();
        /// <summary>
        /// The record that Save fills and sends to the service; its Id is set after a successful
        /// save so the ticket can be printed.
        /// </summary>
        public TUParkingManagement ParkingManagement
        {
            get { return _parkingManagement; }

            set
            {
                _parkingManagement = value;
                this.RaisePropertyChanged("ParkingManagement");
            }
        }

        #region 属性

        public ICommand ConfirmCommand
        {
            get
            {
                // The command is created on first read and the same instance is returned
                // afterwards.
                return _confirmCommand ??
                       (_confirmCommand = new RelayCommand(param =>
                       {
                           _ConfirmCom();
                       }));
            }
        }

        private RelayCommand _confirmCommand;

        private void _ConfirmCom()
        {
            Save();
        }

        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ??
                       (_cancelCommand = new RelayCommand(param =>
                       {
                           _CancelCom();
                       }));
            }
        }

        private RelayCommand _cancelCommand;

        private void _CancelCom()
        {
            // Only closes the dialog; nothing entered is saved.
            Messenger.Default.Send<string, CarRenewal>("CloseCarRenewal");
        }

        private string _CarNo;

        public string CarNo
        {
            get { return _CarNo; }
            set
            {
                _CarNo = value;
                this.RaisePropertyChanged("CarNo");
            }
        }

        private ObservableCollection<TWParkingLots> _ParkingLotList;

        public ObservableCollection<TWParkingLots> ParkingLotList
        {
            // Never returns null: an empty collection is created on first read, so
            // InitParkingManagement can search it even before the service list is assigned.
            get { return _ParkingLotList ?? (_ParkingLotList = new ObservableCollection<TWParkingLots>()); }
            set
            {
                _ParkingLotList = value;
                this.RaisePropertyChanged("ParkingLotList");
            }
        }

        int? _GuestType;

        public int? GuestType
        {
            get { return _GuestType; }
            set
            {
                _GuestType = value;
                this.RaisePropertyChanged("GuestType");
            }
        }

        string _RoomNo;

        public string RoomNo
        {
            get { return _RoomNo; }
            set
            {
                _RoomNo = value;
                this.RaisePropertyChanged("RoomNo");
            }
        }

        string _OrderNo;

        public string OrderNo
        {
            get { return _OrderNo; }
            set
            {
                _OrderNo = value;
                this.RaisePropertyChanged("OrderNo");
            }
        }

        string _Name;

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        string _TelNo;

        public string TelNo
        {
            get { return _TelNo; }
            set
            {
                _TelNo = value;
                this.RaisePropertyChanged("TelNo");
            }
        }

        DateTime? _PointTime;

        public DateTime? PointTime
        {
            get { return _PointTime; }
            set
            {
                _PointTime = value;
                this.RaisePropertyChanged("PointTime");
            }
        }

        decimal? _ParkingRate;

        public decimal? ParkingRate
        {
            get { return _ParkingRate; }
            set
            {
                _ParkingRate = value;
                this.RaisePropertyChanged("ParkingRate");
            }
        }

        int? _AutoEntryAccount;

        /// <summary>
        /// 1 selects the automatic posting route in Save for in-house guests on ParkingType 1; 0
        /// sends them through the payment dialog instead.
        /// </summary>
        public int? AutoEntryAccount
        {
            get { return _AutoEntryAccount; }
            set
            {
                _AutoEntryAccount = value;
                this.RaisePropertyChanged("AutoEntryAccount");
            }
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
            set
            {
                _parkingList = value;
                this.RaisePropertyChanged("ParkingList");
            }
        }

        DateTime? _RenewTime;

        /// <summary>
        /// The new expiry time being bought; Save stores it as ParkingManagement.PointTime, and
        /// DataVerify requires it to be later than the current PointTime.
        /// </summary>
        public DateTime? RenewTime
        {
            get { return _RenewTime; }
            set
            {
                _RenewTime = value;
                this.RaisePropertyChanged("RenewTime");
            }
        }
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Sets the defaults GuestType 0, ParkingType 0 and AutoEntryAccount 1, then loads the
            // parking lots for the current user's hotel so that a lot can be matched or chosen.
            string hotelCode = ((THUser)User.GetUser()).HotelCode;
            //默认住客
            GuestType = 0;
            ParkingType = 0;
            AutoEntryAccount = 1;
            ParkingLotList =
                ServiceConnect.UserConnect.SearchTWParkingLots(new TWParkingLots() { HotelCode = hotelCode });
        }

        public CarRenewalVM()
        {
            Init();
        }

        /// <summary>
        /// Init runs first so ParkingLotList is filled before InitParkingManagement looks up the
        /// record's lot in it.
        /// </summary>
        public CarRenewalVM(CarParkingManagement ParkingManagement)
        {
            Init();
            InitParkingManagement(ParkingManagement);
        }

        private void InitParkingManagement(CarParkingManagement ParkingManagement)
        {
            CarNo = ParkingManagement.CarNo;
            // If no loaded lot has a matching SpaceCode, SelectSpace stays null and Save falls
            // back to finding or creating a lot by the ParkingLot title.
            SelectSpace = ParkingLotList.FirstOrDefault(x => x.SpaceCode == ParkingManagement.ParkingLot);
            GuestType = ParkingManagement.GuestType;
            RoomNo = ParkingManagement.RoomNo;
            TelNo = ParkingManagement.TelNo;
            // The existing expiry becomes the lower bound that DataVerify checks RenewTime
            // against; ParkingRate and RenewTime are not copied, so the user has to enter them.
            PointTime = ParkingManagement.PointTime;
            AutoEntryAccount = ParkingManagement.AutoEntryAccount;
            OrderNo = ParkingManagement.OrderNo;
            Name = ParkingManagement.Name;
            ParkingNo = ParkingManagement.ParkingNo;
            ParkingType = ParkingManagement.ParkingType;
            ArchivesNo = ParkingManagement.ArchivesNo;
            RoomCode = ParkingManagement.RoomCode;
        }


        TWParkingLots _SelectSpace;

        public TWParkingLots SelectSpace
        {
            get { return _SelectSpace; }
            set
            {
                _SelectSpace = value;
                this.RaisePropertyChanged("SelectSpace");
            }
        }

        LivingGuest _selectGuest;
        public LivingGuest SelectGuest
        {
            // Never returns null; an empty LivingGuest is created on first read, which is why the
            // null check in ChangedGuest always passes.
            get { return _selectGuest ?? (_selectGuest = new LivingGuest()); }
            set
            {
                _selectGuest = value;
                this.RaisePropertyChanged("SelectGuest");
            }
        }


        string _ParkingLot;

        /// <summary>
        /// Free-text lot title, used by Save only when no lot is selected.
        /// </summary>
        public string ParkingLot
        {
            get { return _ParkingLot; }
            set
            {
                _ParkingLot = value;
                this.RaisePropertyChanged("ParkingLot");
            }
        }

        string _archivesNo;

        public string ArchivesNo
        {
            get { return _archivesNo; }
            set
            {
                _archivesNo = value;
                this.RaisePropertyChanged("ArchivesNo");
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Validation shows its own message, so a failed check just returns without touching
            // the record.
            if (!DataVerify())
            {
                return;
            }
            if (SelectSpace == null)
            {
                // With no lot selected, the typed title is searched within the current hotel; an
                // existing match is reused and otherwise a new lot is created.
                TWParkingLots newTWParkingLots = new TWParkingLots() { SpaceTitle = ParkingLot, HotelCode = ((THUser)User.GetUser()).HotelCode };
                ObservableCollection<TWParkingLots> theList = ServiceConnect.UserConnect.SearchTWParkingLots(newTWParkingLots);
                if (theList.Count <= 0)
                {
                    // A new lot gets its SpaceCode from the warehouse serial-number service before
                    // being saved, and that code is what ParkingManagement stores.
                    newTWParkingLots.SpaceCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.TCC);
                    if (ServiceConnect.UserConnect.SaveTWParkingLots(newTWParkingLots))
                    {
                        ParkingManagement.ParkingLot = newTWParkingLots.SpaceCode;
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "新停车场保存异常！" });
                        // If the new lot cannot be saved, the renewal is abandoned and the dialog
                        // stays open.
                        return;
                    }
                }
                else
                {
                    TWParkingLots oldTWParkingLots = theList.FirstOrDefault();
                    ParkingManagement.ParkingLot = oldTWParkingLots.SpaceCode;
                }
            }
            else
            {
                ParkingManagement.ParkingLot = SelectSpace.SpaceCode;
            }
            string hotelcode = ((THUser)User.GetUser()).HotelCode;
            ParkingManagement.HotelCode = hotelcode;
            ParkingManagement.Operator = ((THUser)User.GetUser()).UserId;
            // NowDateTime is taken when the view model is created and is not refreshed here, so
            // UpdateTime and RegisterTime hold the dialog's opening time.
            ParkingManagement.UpdateTime = NowDateTime;
            ParkingManagement.ParkingRate = ParkingRate;
            ParkingManagement.ParkingNo = ParkingNo;
            ParkingManagement.Name = Name;
            ParkingManagement.RegisterTime = NowDateTime;
            ParkingManagement.GuestType = GuestType;
            ParkingManagement.ParkingType = ParkingType;
            ParkingManagement.AutoEntryAccount = AutoEntryAccount;
            ParkingManagement.CarNo = CarNo;
            ParkingManagement.TelNo = TelNo;
            // The renewal time replaces the stored expiry time.
            ParkingManagement.PointTime = RenewTime;
            ParkingManagement.OrderNo = OrderNo;
            // Room, room code and archives number are written only for GuestType 0; for other
            // guest types the record keeps whatever those fields already held.
            if (GuestType == 0)
            {
                ParkingManagement.RoomNo = RoomNo;
                ParkingManagement.RoomCode = RoomCode;
                ParkingManagement.ArchivesNo = ArchivesNo;
            }
            // The message shown at the end; leaving it empty keeps the dialog open with no
            // message.
            var str = string.Empty;

            try
            {
                var up = false;
                var isIn = false;
                // In-house guest, automatic posting and ParkingType 1: the fee is posted to the
                // guest's order in the same service call that saves the record, but only while the
                // order can still be found.
                if (GuestType == 0 && AutoEntryAccount == 1 && ParkingType == 1)
                {
                    // 营业款，在可以自动入账的时候，需要判断该订单是否已经结账
                    var isOp = ServiceConnect.UserConnect.SearchUOrder(new TUOrder() { OrderNo = OrderNo, Hotelcode = hotelcode }).Count > 0;
                    if (isOp)
                    {
                        //自动入账
                        if (ServiceConnect.UserConnect.SaveParkingManagementByAutoInAccount(ParkingManagement, SaveAutoInAccount()))
                        {
                            str = "续费成功";
                            up = true;
                        }
                        else
                        {
                            str = "添加续费账务失败";
                        }
                    }
                    else
                    {
                        str = "房间已经退房";
                    }
                }
                else if ((GuestType == 0 && AutoEntryAccount == 0 && ParkingType == 1) ||
                        (GuestType == 1 && ParkingType == 1))
                {
                    SaveNoneAutoInAccount(ParkingManagement, ref isIn);
                    if (isIn)
                    {
                        str = "续费成功";
                        up = true;
                    }
                    else
                    {
                        // A cancelled or failed payment leaves the message empty, so the dialog
                        // stays open for another try.
                        str = "";
                    }
                }
                else
                {
                    // Every other combination, such as ParkingType 0, saves the record with no
                    // account entry.
                    if (ServiceConnect.UserConnect.SaveParkingManagement(ParkingManagement))
                    {
                        str = "续费成功";
                        up = true;
                    }
                    else
                    {
                        str = "";
                    }
                }
                if (up)
                {
                    #region 打印停车票
                    // The saved record is read back by ParkingNo to get its Id, which the ticket
                    // data source needs.
                    Id = ServiceConnect.UserConnect.SearchParkingManagement(new TUParkingManagement() { ParkingNo = ParkingManagement.ParkingNo }).FirstOrDefault().Id;
                    ParkingManagement.Id = Id;
                    if (Id != null)
                    {
                        CommonPrint.Print(ServiceConnect.HotelConnect.GetParkingTicketDataSource(ParkingManagement.Id.Value.ToString(), ((THUser)User.GetUser()).HotelCode, ParkingManagement.OrderNo, 1));
                    }
                    #endregion
                }
                // Only a non-empty message closes the dialog, so the checked-out and
                // failed-account messages also close it, while the empty-message outcomes above
                // keep it open.
                if (!string.IsNullOrEmpty(str))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = str });
                    Messenger.Default.Send<string, CarRenewal>("CloseCarRenewal");
                }

            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
                // Any exception in the save or print steps is logged and reported, and the dialog
                // stays open.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "续费异常" });
            }
        }



        /// <summary>
        /// 数据校验
        /// </summary>
        private bool DataVerify()
        {
            // Checks run in order and stop at the first failure, so only one message appears per
            // attempt.
            bool ishave = true;
            if (RenewTime == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "续费时间不能为空" });
                ishave = false;
            }
            else if (ParkingRate == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "停车费不能为空" });
                ishave = false;
            }
            else if (RenewTime != null && PointTime != null && (DateTime)RenewTime <= (DateTime)PointTime)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "续费时间不能小于等于上一次到点时间" });
                ishave = false;
            }
            else
            {
                // A zero fee is rejected only for ParkingType 1; other parking types may renew for
                // nothing.
                if (ParkingType == 1)
                {
                    if (ParkingRate.Value == (decimal)0.00)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "停车费不能为0" });
                        ishave = false;
                    }
                }

            }
            return ishave;
        }


        private string _RoomCode;

        public string RoomCode
        {
            get { return _RoomCode; }
            set
            {
                _RoomCode = value;
                this.RaisePropertyChanged("RoomCode");
            }
        }


        private DateTime nowdatetime = DateTime.Now;

        /// <summary>
        /// Set once when the view model is created; it is the start of the period in the account
        /// text and the timestamp for the saved record and account entries.
        /// </summary>
        public DateTime NowDateTime
        {
            get { return nowdatetime; }
            set
            {
                nowdatetime = value;
                this.RaisePropertyChanged("NowDateTime");
            }
        }

        /// <summary>
        /// 选择杂客切换数据源
        /// </summary>
        public void ChangedGuest()
        {
            // Copies the chosen guest's room, phone, order, name and archives number into the
            // form; RoomCode is not taken from the guest.
            if (SelectGuest != null)
            {
                RoomNo = SelectGuest.RoomNo;
                TelNo = SelectGuest.TelNo;
                OrderNo = SelectGuest.OrderNo;
                Name = SelectGuest.Name;
                ArchivesNo = SelectGuest.ArchivesNo;
            }
        }

        /// <summary>
        /// Builds the account entry passed with the record on the automatic posting route, charging
        /// ParkingRate to the current order and shift. RenewTime.Value relies on DataVerify having
        /// rejected a null RenewTime.
        /// </summary>
        public THAccounts SaveAutoInAccount()
        {
            THAccounts accounts = new THAccounts()
            {
                No = OrderNo,
                Name = Name,
                RoomCode = RoomCode,
                RoomNo = RoomNo,
                Money = ParkingRate,
                ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo(),
                ArchivesNo = ArchivesNo,
                Creater = ((THUser)User.GetUser()).UserId,
                BusinessDetail = NowDateTime.ToString("yy/MM/dd HH:mm:ss") + "-" + RenewTime.Value.ToString("yy/MM/dd HH:mm:ss") + "停车费(续费)",
                BusinessType = Constants.YYXM_SR_XF_QT,
                ConsumeTime = this.NowDateTime,
                Num = 1,
                CreateTime = this.NowDateTime,
            };
            return accounts;
        }
        /// <summary>
        /// Builds a single fee line and an order summary, shows the TemporaryWindow payment dialog
        /// modally, copies its success flag into operation and returns the order number the dialog
        /// left in orr; Save reads only the flag.
        /// </summary>
        public string SaveNoneAutoInAccount(TUParkingManagement pm, ref bool operation)
        {
            // The quantity is fixed at one, so Money is the rate rounded to two places; a null
            // rate gives 0, and decimal rounding goes to even, so 2.125 becomes 2.12.
            const int num = 1;
            var shifeNo = ServiceConnect.HotelConnect.SearchHShiftNo();
            var accounts = new ObservableCollection<Accounts>();
            var hotelCode = ((THUser)User.GetUser()).HotelCode;
            accounts.Insert(0, new Accounts()
            {
                Price = pm.ParkingRate,
                Num = 1,
                No = pm.OrderNo,
                GoodCode = hotelCode + "000002",
                GoodTitle = "停车费",
                BusinessDetail = "停车费(续费)",
                BusinessType = Constants.YYXM_SR_XF_QT,
                ClassNo = shifeNo,
                Money = Math.Round((pm.ParkingRate * num) ?? 0, 2),
                PaymentMethod = hotelCode + "000002",
                Creater = ((THUser)User.GetUser()).UserId,
                BusinessName = "其他商品消费",
                PayName = "停车费",
                UserName = ((THUser)User.GetUser()).Name,
                WarehouseCode = hotelCode + "000001"
            });

            AccountsOrder accountsd = new AccountsOrder();
            // Null totals are turned into zeros so the balance below can be worked out.
            if (accountsd.Zsk == null)
                accountsd.Zsk = 0;
            if (accountsd.Zxf == null)
                accountsd.Zxf = 0;
            accountsd.Zxf = accounts[0].Money;
            // Balance is received minus consumed minus Totalys; with received 0 and Totalys 0 or
            // null, a 12.35 fee gives -12.35.
            accountsd.Ye = Math.Round((accountsd.Zsk ?? 0) - (accountsd.Zxf ?? 0) - (accountsd.Totalys ?? 0), 2);

            var orr = new OrderRelaModel();
            // The dialog receives a copy from Exchange rather than pm itself.
            var tempacc = new TemporaryWindow(ref orr, accounts, accountsd, Exchange(pm));
            tempacc.ShowDialog();
            operation = tempacc.operation;
            return orr.OrderNo;
        }

        /// <summary>
        /// Builds a new instance that takes the listed values from pm; any property not listed here
        /// keeps the new instance's default.
        /// </summary>
        public static TUParkingManagement Exchange(TUParkingManagement pm)
        {
            return new TUParkingManagement()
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

        private string _ParkingNo;

        public string ParkingNo
        {
            get { return _ParkingNo; }
            set
            {
                _ParkingNo = value;
                this.RaisePropertyChanged("ParkingNo");
            }
        }

        private int? _ParkingType;

        public int? ParkingType
        {
            get { return _ParkingType; }
            set
            {
                _ParkingType = value;
                this.RaisePropertyChanged("ParkingType");
            }
        }

        private long? _Id;

        /// <summary>
        /// Holds the Id read back after a successful save; when it is null no ticket is printed.
        /// </summary>
        public long? Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                this.RaisePropertyChanged("Id");
            }
        }


    }
}
