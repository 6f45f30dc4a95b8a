/*
 * Lets a receptionist post a no-show room charge against an order. Five flags (IsFull, IsHalf,
 * IsHour, IsDiscount, IsExtra) behave like radio buttons: setting one to true clears the others,
 * rewrites the order's PayDeposit from its Price and resets Minimum. OkClick checks the fee, reads
 * the current shift number, builds an account entry and looks up its business name. It then either
 * adds the charge to the order totals and to the shared account list, or saves the entry through
 * the hotel service.
 */
using System;
using System.Linq;
using System.Windows;

using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Model;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using log4net;
using Common.Event;
using Common;
using System.Collections.ObjectModel;

namespace Reception.ViewModel
{
    /// <summary>
    /// 收入noshow房费类
    /// </summary>
    public class NoShowRoomChargeVM:BaseViewModel
    {
        #region 字段属性
        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; RaisePropertyChanged("Remark"); }
        }
        private string _ReservePerson;

        public string ReservePerson
        {
            get { return _ReservePerson; }
            set { _ReservePerson = value; RaisePropertyChanged("ReservePerson"); }
        }
        private decimal _NoShowRoomFee;

        public decimal NoShowRoomFee
        {
            get { return _NoShowRoomFee; }
            set { _NoShowRoomFee = value; RaisePropertyChanged("NoShowRoomFee"); }
        }
        /// <summary>
        /// Reset to 0 by every mode except IsDiscount, which sets it to Double.MinValue.
        /// </summary>
        private double _Minimum;

        public double Minimum
        {
            get { return _Minimum; }
            set { _Minimum = value; RaisePropertyChanged("Minimum"); }
        }
        /// <summary>
        /// The getter creates an empty order when none is set, so code that reads it before
        /// assignment never sees null.
        /// </summary>
        private AccountsOrder _accountsOrders;

        public AccountsOrder AccountsOrders
        {
            get
            {
                if (_accountsOrders == null)
                {
                    _accountsOrders = new Model.UserModels.AccountsOrder();
                }
                return _accountsOrders;
            }
            set { _accountsOrders = value; RaisePropertyChanged("AccountsOrders"); }
        }
        private bool _isFull;

        public bool IsFull
        {
            get { return _isFull; }
            // Only the true branch acts. Setting the other flags to false here just raises their
            // change notifications, so the setters do not bounce back and forth.
            set { _isFull = value; RaisePropertyChanged("IsFull");
            if (IsFull)
            {
                AccountsOrders.PayDeposit = AccountsOrders.Price;
                IsHalf = false; IsHour = false; IsDiscount = false; IsExtra = false;
                Minimum = 0;
            }
            }
        }


        private bool _isHalf;

        public bool IsHalf
        {
            get { return _isHalf; }
            set
            {
                // Divisor for the half-price deposit.
                int i = 2;
                _isHalf = value; RaisePropertyChanged("IsHalf");
                if (IsHalf)
                {
                    // For example, a Price of 300 gives a PayDeposit of 150.
                    AccountsOrders.PayDeposit = AccountsOrders.Price / i;
                    IsFull = false; IsHour = false; IsDiscount = false; IsExtra = false;
                    Minimum = 0;
                }
            }
        }
        private bool _isHour;

        public bool IsHour
        {
            get { return _isHour; }
            set
            {
                _isHour = value; RaisePropertyChanged("IsHour");
                if (IsHour)
                {
                    AccountsOrders.PayDeposit = AccountsOrders.Price;
                    IsFull = false; IsHalf = false;  IsDiscount = false; IsExtra = false;
                    Minimum = 0;
                }
            }
        }
        private bool _isDiscount;

        public bool IsDiscount
        {
            get { return _isDiscount; }
            set
            {
                _isDiscount = value; RaisePropertyChanged("IsDiscount");
                if (IsDiscount)
                {
                    AccountsOrders.PayDeposit = AccountsOrders.Price;
                    IsFull = false; IsHalf = false; IsHour = false; IsExtra = false;
                    // Discount is the only mode that moves Minimum off 0.
                    Minimum = Double.MinValue;
                }
            }
        }
        private bool _isExtra;

        public bool IsExtra
        {
            get { return _isExtra; }
            set
            {
                _isExtra = value; RaisePropertyChanged("IsExtra");
                if (IsExtra)
                {
                    AccountsOrders.PayDeposit = AccountsOrders.Price;
                    IsFull = false; IsHalf = false; IsHour = false; IsDiscount = false;
                    Minimum = 0;
                }
            }
        }
        private ObservableCollection<Accounts> _addAccounts;

        public ObservableCollection<Accounts> AddAccountsList
        {
            // Lazily created, so Insert in OkClick has a collection even when none was passed in.
            get { if (_addAccounts == null) { _addAccounts = new ObservableCollection<Accounts>(); } return _addAccounts; }
            set { _addAccounts = value; RaisePropertyChanged("AddAccountsList"); }
        }
        #endregion
        #region 构造方法
        /// <param name="accountsorder">订单信息</param>
        /// <param name="accountslist">全账账目</param>       
        public NoShowRoomChargeVM(AccountsOrder accountsorder,ObservableCollection<Accounts> accountslist)
        {
            // The caller's collection object is kept, so entries that OkClick inserts appear in
            // the caller's list as well.
            AddAccountsList = accountslist;
            AccountsOrders = accountsorder;
            ReservePerson = AccountsOrders.Uname;
            // This runs after AccountsOrders is assigned, so the default full-price deposit is
            // taken from the passed order's Price rather than from a lazily created empty order.
            IsFull = true;
        }
        #endregion
        #region 业务方法
        private ILog log = LogManager.GetLogger(typeof(NoShowRoomChargeVM));
        /// <summary>
        /// 确认方法
        /// </summary>
        /// <returns>操作是否进行，true：继续后续操作，false：不继续后续操作</returns>
        public bool OkClick(string flag)
        {
            // Zero and negative fees are rejected before any service call is made.
            if (NoShowRoomFee <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "房费不能等于0" });
                return false;
            }
            //查询当前班次号
            string classno = ServiceConnect.HotelConnect.SearchHShiftNo();
            //插入全局账
            THAccounts a = new THAccounts()
            {
                No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                Name = AccountsOrders.Name,
                RoomCode = AccountsOrders.RoomCode,
                RoomNo = AccountsOrders.RoomNo,
                Money = NoShowRoomFee,
                ClassNo = classno,
                ArchivesNo = AccountsOrders.ArchivesNo,//档案编号
                Creater = ((THUser)Common.User.GetUser()).UserId,
                Remark = Remark,
                Num = 1
            };

            // This code is also the key for the settlement lookup that supplies the business name.
            a.BusinessType = "YW-SR-FF-NOSHOW";
            a.BusinessDetail = "NoShow房费";
            a.RoomNightNo = 1;
            //业务类型名称
            THSettlement tse = ServiceConnect.HotelConnect.SearchHSettlement(new MELREVIO.Server.Models.Hotel.THSettlement() { Code = a.BusinessType }).FirstOrDefault();
            string businessName = "";
            // The name is read from the first matching settlement record and is copied into the
            // local list entry.
            businessName = tse.Name;

            // The flag "1" updates only the in-memory order and list. Any other value saves the
            // entry immediately through the service.
            if (flag.Equals("1"))
            {
                // Null totals are set to 0 first so that adding the fee cannot leave Zxf null.
                AccountsOrders.Zsk = AccountsOrders.Zsk ?? 0;
                AccountsOrders.Zxf = AccountsOrders.Zxf ?? 0;
                AccountsOrders.Zxf += NoShowRoomFee;
                // Ye is Zsk minus Zxf minus Totalys, rounded to two places. For example, with Zsk
                // 1000, Zxf 200 before the fee, a fee of 100 and Totalys 300, Zxf becomes 300 and
                // Ye becomes 1000 - 300 - 300 = 400.
                AccountsOrders.Ye = Math.Round((AccountsOrders.Zsk ?? 0) - (AccountsOrders.Zxf ?? 0) - (AccountsOrders.Totalys ?? 0), 2);
                //加入全账账目明细
                AddAccountsList.Insert(0,new Model.HotelModels.Accounts()
                {
                    No = AccountsOrders.OrderNo ?? AccountsOrders.RelaCode,
                    Name = AccountsOrders.Name,
                    RoomNo = AccountsOrders.RoomNo,
                    Money = NoShowRoomFee,
                    ClassNo = classno,
                    Remark = Remark,
                    Creater = ((THUser)Common.User.GetUser()).UserId,
                    BusinessType = a.BusinessType,
                    BusinessDetail = a.BusinessDetail,
                    //业务类型名称
                    BusinessName = businessName,
                    
                    RoomCode = AccountsOrders.RoomCode,
                    //档案编号
                    ArchivesNo = AccountsOrders.ArchivesNo,
                    Num = 1

                });
                // Set only on a successful path; every failure returns false and leaves it
                // unchanged.
                AccountsOrders.IsVerifyPassword = true;
                return true;
            }
            else
            {
                try {
                    // A false result from the service shows a failure message and returns false.
                    // An exception is logged and its message is shown instead.
                    if (!ServiceConnect.HotelConnect.SaveHAccounts(a))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存失败" });
                        return false;
                    }

                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存成功" });
                    AccountsOrders.IsVerifyPassword = true;
                    return true;
                }
                #region 异常处理
                catch (Exception e)
                {
                    log.Error(e.Message, e);
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = e.Message });
                    return false;
                }
                #endregion
            }
        }
        #endregion
    }
}
