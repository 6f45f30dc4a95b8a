/*
 * Posts a room-charge entry for an order, with the business type chosen by five check-box
 * properties. Setting any of IsFull, IsHalf, IsHour, IsDiscount or IsExtra to true clears the
 * other four through their own setters and preloads PayDeposit from the order's Price. For IsHalf
 * the price is halved according to a system constant. The constructor selects IsFull, so the
 * full-day price is the starting amount. OkClick checks and rounds the amount, then builds a
 * THAccounts row with the current shift and room-night count. When flag is "1" it inserts a
 * matching Accounts row into the caller's list and updates the order's running totals; otherwise
 * it saves the row through the hotel service.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using log4net;

using Common;
using Common.ViewModelBase;
using Common.Event;
using MELREVIO.Client.Services.ServiceConnect;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;
using MELREVIO.Server.Models.User;


namespace Reception.ViewModel
{
    /// <summary>
    /// 房费挂账ViewModel类
    /// @category 房费挂账ViewModel类
    /// </summary>
    public class RoomChargeVm : BaseViewModel
    {
        /// <summary>
        /// Backing field for Minimum. The type setters give it 0 for every charge type except
        /// discount, which gets double.MinValue.
        /// </summary>
        double _Minimum;
        AccountsOrder _accountsOrders;
        private bool _isFull; //全日间复选框状态
        private bool _isHalf; //半日间复选框状态
        private bool _isHour; //钟点房 复选框状态
        private bool _isDiscount; //折扣 复选框状态
        private bool _isExtra; //加床费 复选框状态

        /// <summary>
        /// Set in the constructor to the group name when the order has no room number, otherwise to
        /// the guest name. It becomes Name on both the saved row and the list row.
        /// </summary>
        string AccName = string.Empty;
        ObservableCollection<Accounts> _addAccounts;

        private static ILog log = LogManager.GetLogger(typeof(RoomChargeVm));

        #region 构造函数
        /// <summary>
        /// The list and then the order are assigned before IsFull, because the IsFull setter copies
        /// Price from AccountsOrders into PayDeposit. Setting IsFull first would write into a
        /// lazily created empty order that is then replaced.
        /// </summary>
        public RoomChargeVm(AccountsOrder accountsorder, ObservableCollection<Accounts> accountslist)
        {
            this.AddAccountsList = accountslist;            
            this.AccountsOrders = accountsorder;
            this.IsFull = true;

            if (string.IsNullOrEmpty(accountsorder.RoomNo))
            {
                AccName = accountsorder.GroupName;
            }
            else
            {
                AccName = accountsorder.Name;
            }
        }


        #endregion

        #region OK按钮单击事件

        /// <summary>
        /// OK按钮单击事件
        /// </summary>
        /// <returns> 是否保存成功 </returns>
        public bool OkClick(String flag)
        {
            // Discount entries skip this check. For other types, a null amount or one strictly
            // between -0.01 and 0.01 is rejected unless the type is full-day and ZeroFull is on.
            // For example, 0.004 fails for a half-day charge but passes for full-day when ZeroFull
            // is enabled. Amounts of -0.01 or less pass.
            if (!IsDiscount) //如果不是折扣
            {
                if (AccountsOrders.PayDeposit == null || (AccountsOrders.PayDeposit > -0.01M && AccountsOrders.PayDeposit < 0.01M))
                {
                    if (!IsFull || !ServiceConnect.HotelConnect.ChkCustomizedConfig("ZeroFull"))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "房费不能等于0" });
                        return false;
                    }
                }
            }


            // The amount is rounded in place, so the order, the saved row, the list row and the
            // totals below share one value. 88.885 becomes 88.88 under decimal Math.Round's
            // default to-even midpoint rule.
            this.AccountsOrders.PayDeposit = Math.Round((decimal)AccountsOrders.PayDeposit, 2);
            //此处增加设置班次
            string classno = ServiceConnect.HotelConnect.SearchHShiftNo();
            // Money falls back to 0 when PayDeposit is null. BusinessType, BusinessDetail and
            // RoomNightNo are filled by the branch below.
            THAccounts account = new THAccounts()
            {
                No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                Name = AccName,
                Money = AccountsOrders.PayDeposit ?? 0,
                RoomCode = AccountsOrders.RoomCode,
                RoomNo = AccountsOrders.RoomNo,
                ClassNo = classno,
                ArchivesNo = AccountsOrders.ArchivesNo,
                Creater = ((THUser)User.GetUser()).UserId,
                Remark = AccountsOrders.Depositmemo,
                Num = 1,
            };
            // Receives the settlement Name for the chosen business type. It is used only as
            // BusinessName on the list row.
            string retruncode = "";
            string hotelcode = ((THUser)User.GetUser()).HotelCode;
            // The flags are checked in this order and the first true one wins. If none is true,
            // BusinessType, BusinessDetail and RoomNightNo stay unset.
            if (IsFull) //全日租
            {
                account.BusinessType = Constants.YYXM_SR_FF_QRZ;
                account.BusinessDetail = "收入-房费-全日租";
                account.RoomNightNo = ServiceConnect.HotelConnect.GetRoomNight(hotelcode,(short)RoomStateEnum.Full);
                retruncode = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = account.BusinessType }).FirstOrDefault().Name;
            }
            else if (IsHalf) //半日租
            {
                account.BusinessType = Constants.YYXM_SR_FF_BRZ;
                account.BusinessDetail = "收入-房费-半日租";
                // Half-day counts half of the full-day room-night value, so a service result of 1
                // gives 0.5.
                account.RoomNightNo = 0.5f * ServiceConnect.HotelConnect.GetRoomNight(hotelcode, (short)RoomStateEnum.Full);
                retruncode = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = account.BusinessType }).FirstOrDefault().Name;
            }
            else if (IsHour) // 钟点房
            {
                account.BusinessType = Constants.YYXM_SR_FF_ZD;
                account.BusinessDetail = "收入-房费-钟点房";
                account.RoomNightNo = ServiceConnect.HotelConnect.GetRoomNight(hotelcode, (short)RoomStateEnum.Hour);
                retruncode = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = account.BusinessType }).FirstOrDefault().Name;
            }
            else if (IsDiscount) // 折扣
            {
                // Discount needs the TSQX0032 authority. Without it the method returns false after
                // PayDeposit was already rounded, but nothing is saved or added.
                if (!User.VerifyAuthority(Constants.TSQX0032))//修改结算折扣
                {
                    return false;
                }
                account.BusinessType = Constants.YYXM_SR_FF_FFZK;
                account.BusinessDetail = "收入-房费-房租折扣";
                retruncode = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = account.BusinessType }).FirstOrDefault().Name;
            }
            else if (IsExtra) // 加床费
            {
                account.BusinessType = Constants.YYXM_SR_FF_JCF;
                account.BusinessDetail = "收入-房费-加床费";
                retruncode = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { Code = account.BusinessType }).FirstOrDefault().Name;
            }
            // With flag "1" the entry is only recorded locally; no service save happens on this
            // path.
            if (flag.Equals("1")) //账户信息界面添加
            {                
                // Zsk and Zxf are zero-filled first, so the additions and subtraction below do not
                // stay null.
                if (!AccountsOrders.Zsk.HasValue)
                {
                    AccountsOrders.Zsk = 0;
                }
                if (!AccountsOrders.Zxf.HasValue)
                {
                    AccountsOrders.Zxf = 0;
                }
                AccountsOrders.Zxf += AccountsOrders.PayDeposit;
                // Ye is Zsk minus the updated Zxf minus Totalys, rounded to two places. For
                // example, Zsk 500 with Zxf 200 plus a 150 charge and Totalys 0 gives Ye 150.
                AccountsOrders.Ye = Math.Round((AccountsOrders.Zsk ?? 0) - (AccountsOrders.Zxf ?? 0) - (AccountsOrders.Totalys ?? 0), 2);
                // Ff is not zero-filled, so under lifted nullable addition it stays null if it was
                // null.
                AccountsOrders.Ff += AccountsOrders.PayDeposit;
                // Inserted at index 0 so the newest entry comes first. It mirrors the THAccounts
                // row and adds BusinessName.
                AddAccountsList.Insert(0, new Accounts()
                {
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccName,
                    RoomNo = AccountsOrders.RoomNo,
                    Money = AccountsOrders.PayDeposit,
                    ClassNo = classno,
                    Remark = AccountsOrders.Depositmemo,
                    Creater = ((THUser)User.GetUser()).UserId,
                    BusinessType = account.BusinessType,
                    BusinessDetail = account.BusinessDetail,
                    RoomNightNo = account.RoomNightNo,
                    BusinessName = retruncode,
                    RoomCode = AccountsOrders.RoomCode,
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Num = 1,
                });
                AccountsOrders.IsVerifyPassword = true;
                return true;
            }
            try
            {
                // The save returns a bool. Both outcomes show a message, and only success sets
                // IsVerifyPassword.
                if (!ServiceConnect.HotelConnect.SaveHAccounts(account))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存失败" });
                    return false;
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存成功" });
                    AccountsOrders.IsVerifyPassword = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the save are logged and their own message is shown.
                // IsVerifyPassword is left unchanged.
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ex.Message });
                return false;
            }
            #endregion
        }
        #region 声明属性变量

        public double Minimum
        {
            get { return _Minimum; }
            set
            {
                _Minimum = value;
                RaisePropertyChanged("Minimum");
            }
        }
        public AccountsOrder AccountsOrders
        {
            get { if (_accountsOrders == null) { _accountsOrders = new AccountsOrder(); } return _accountsOrders; }
            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");
            }
        }
        /// <summary>
        /// 全日间复选框状态
        /// </summary>
        public bool IsFull
        {
            get
            {
                return _isFull;
            }
            set
            {
                _isFull = value;
                RaisePropertyChanged("IsFull");
                // The setter reacts only to true, so setting false changes nothing else. Clearing
                // the other flags here does not loop back, because their setters also act only on
                // true.
                if (IsFull)
                {
                    AccountsOrders.PayDeposit = AccountsOrders.Price;
                    IsHalf = false;
                    IsHour = false;
                    IsDiscount = false;
                    IsExtra = false;
                    Minimum = 0;
                }
            }
        }

        /// <summary>
        /// 半日间复选框状态
        /// </summary>
        public bool IsHalf
        {
            get
            {
                return _isHalf;
            }
            set
            {
                int _number = 2;
                _isHalf = value;
                RaisePropertyChanged("IsHalf");
                if (IsHalf)
                {
                    // FJQZMS FirstValue picks how the half price is made: 0 divides plainly, 1
                    // rounds half away from zero, 2 takes the ceiling and 3 the floor. For a Price
                    // of 145 these give 72.5, 73, 73 and 72. Any other value leaves PayDeposit
                    // unchanged.
                    switch (ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = Constants.FJQZMS }).FirstOrDefault().FirstValue)
                    {
                        case ("0"):
                            AccountsOrders.PayDeposit = AccountsOrders.Price / _number;
                            break;
                        case ("1"):
                            AccountsOrders.PayDeposit = Math.Round((decimal)AccountsOrders.Price / 2, MidpointRounding.AwayFromZero);
                            break;
                        case ("2"):
                            AccountsOrders.PayDeposit = Math.Ceiling((decimal)AccountsOrders.Price / 2);
                            break;
                        case ("3"):
                            AccountsOrders.PayDeposit = Math.Floor((decimal)AccountsOrders.Price / 2);
                            break;
                    }
                    IsFull = false;
                    IsHour = false;
                    IsDiscount = false;
                    IsExtra = false;
                    Minimum = 0;
                }
            }
        }

        /// <summary>
        /// 钟点房间复选框状态
        /// </summary>
        public bool IsHour
        {
            get
            {
                return _isHour;
            }
            set
            {
                _isHour = value;
                RaisePropertyChanged("IsHour");
                if (IsHour)
                {
                    AccountsOrders.PayDeposit = AccountsOrders.Price;
                    IsFull = false;
                    IsHalf = false;
                    IsDiscount = false;
                    IsExtra = false;
                    Minimum = 0;
                }
            }
        }

        /// <summary>
        /// 折扣复选框状态
        /// </summary>
        public bool IsDiscount
        {
            get
            {
                return _isDiscount;
            }
            set
            {
                _isDiscount = value;
                RaisePropertyChanged("IsDiscount");
                if (IsDiscount)
                {
                    AccountsOrders.PayDeposit = AccountsOrders.Price;
                    IsFull = false;
                    IsHalf = false;
                    IsHour = false;
                    IsExtra = false;
                    // This is the only type that lifts the lower bound, which fits the amount
                    // check in OkClick being skipped for discounts.
                    Minimum = double.MinValue;
                }
            }
        }

        /// <summary>
        /// 加床挂账状态
        /// </summary>
        public bool IsExtra
        {
            get
            {
                return _isExtra;
            }
            set
            {
                _isExtra = value;
                RaisePropertyChanged("IsExtra");
                if (IsExtra)
                {
                    AccountsOrders.PayDeposit = AccountsOrders.Price;
                    IsFull = false;
                    IsHalf = false;
                    IsHour = false;
                    IsDiscount = false;
                    Minimum = 0;
                }
            }
        }
        
        /// <summary>
        /// The getter lazily creates an empty collection. The constructor normally replaces it with
        /// the caller's list, which OkClick then inserts into.
        /// </summary>
        public ObservableCollection<Accounts> AddAccountsList {
            get {
                if (_addAccounts == null)
                {
                    _addAccounts = new ObservableCollection<Accounts>();
                }
                return _addAccounts;
            }
            set {
                _addAccounts = value;
                RaisePropertyChanged("AddAccountsList");
            }
        }
        #endregion
    }
}
