/*
 * Records one free-of-charge or voucher payment against an order, and can also settle the whole
 * bill with it. The constructor keeps the settle type, the order's accounts set and the dish,
 * surcharge and operation lists. Both commands validate DiscountedMoney through CheckData, and
 * BuildAccounts then turns it into one account row. Collecting saves that row alone, while
 * checkout also needs the amount to equal the balance Ye and sends the order, the lists and the
 * row together. On success the close message is broadcast, and an unbalanced reply from the
 * service raises RefreshHandle.
 */
using ALMERO.Common;
using ALMERO.FrontManage.Model;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 免单/代金券VM
    /// </summary>
    public class DiscountedWayVM : BaseViewModel
    {
        public delegate void RefreshDeleagte();

        /// <summary>
        /// Optional callback raised when the service rejects a checkout as unbalanced. It is
        /// invoked with ?., so leaving it unset is allowed.
        /// </summary>
        public RefreshDeleagte RefreshHandle;

        #region 构造函数
        /// <summary>
        /// 订单菜品
        /// </summary>
        List<YUOrderDishes> OrderDishes = new List<YUOrderDishes>();

        /// <summary>
        /// 订单附加项
        /// </summary>
        List<OrderSurcharge> OrderSurcharge = new List<OrderSurcharge>();

        /// <summary>
        /// 订单操作日志
        /// </summary>
        List<YUOperation> Operation = new List<YUOperation>();

        /// <summary>
        /// Selects the account row's codes in BuildAccounts; only the values free and voucher are
        /// recognised there.
        /// </summary>
        public string SettleType;

        public DiscountedWayVM(string type, OrderAccountsSet accountSet, List<YUOrderDishes> OrderDishesList, List<OrderSurcharge> OrderSurchargeList, List<YUOperation> OperationList)
        {
            SettleType = type;
            OrderAccountsInfo = accountSet;
            OrderDishes = OrderDishesList;
            OrderSurcharge = OrderSurchargeList;
            Operation = OperationList;
            // The displayed balance starts as the order's outstanding balance Ye.
            AfterDiscounted = OrderAccountsInfo.Ye;
        }
        #endregion

        //验证数据
        private bool CheckData()
        {
            // For a nullable int, null <= 0 evaluates to false, so the == null test is what
            // catches an empty field. Zero and negative amounts are rejected as well.
            if (DiscountedMoney <= 0 || DiscountedMoney == null)
            {
                NotificationShow.ShowWarningBox("金额为0！");
                return false;
            }
            return true;
        }

        //整理账务数据
        private List<YUAccounts> BuildAccounts()
        {
            string businessType = "";
            string paymentMethod = "";
            string businessDetail = "";
            // Any other SettleType leaves all three codes as empty strings, and the row is still
            // built with them.
            if (SettleType == "free")
            {
                businessType = Constants.JS_MD;
                paymentMethod = Constants.ZFFS_MD;
                businessDetail = "免单";
            }
            else if (SettleType == "voucher")
            {
                businessType = Constants.JS_DJQ;
                paymentMethod = Constants.ZFFS_DJQ;
                businessDetail = "代金券";
            }

            List<YUAccounts> yuAccounts = new List<YUAccounts>();
            // AccAttr and CheckoutState are fixed at 1. The order and batch numbers come from the
            // order in OrderAccountsInfo, and the user, site and hotel codes come from the current
            // login.
            var yrAccounts = new YUAccounts { OrderNo = OrderAccountsInfo.UOrder.OrderNo, BusinessType = businessType, BusinessDetail = businessDetail, PaymentMethod = paymentMethod, Money = DiscountedMoney, AccAttr = 1, CheckoutState = 1, Remark = Remark, Creater = User.GetUser().UserId, SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetUser().HotelCode, BatchNumber = OrderAccountsInfo.UOrder.BatchNumber };
            yuAccounts.Add(yrAccounts);
            return yuAccounts;
        }

        #region 集合属性
        private int? _discountedMoney;
        /// <summary>
        /// 金额
        /// </summary>
        public int? DiscountedMoney
        {
            get { return _discountedMoney; }
            set
            {
                _discountedMoney = value;
                RaisePropertyChanged("DiscountedMoney");
            }
        }

        private int? _afterDiscounted;
        /// <summary>
        /// 余额
        /// </summary>
        public int? AfterDiscounted
        {
            get { return _afterDiscounted; }
            set
            {
                _afterDiscounted = value;
                RaisePropertyChanged("AfterDiscounted");
            }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        private OrderAccountsSet _orderAccountsInfo;
        public OrderAccountsSet OrderAccountsInfo
        {
            get
            {
                // Lazily creates an empty set, so a read returns an instance even before one is
                // assigned.
                if (_orderAccountsInfo == null)
                {
                    _orderAccountsInfo = new OrderAccountsSet();
                }
                return _orderAccountsInfo;
            }
            set
            {
                _orderAccountsInfo = value;
                RaisePropertyChanged("OrderAccountsInfo");
            }
        }
        #endregion

        #region 收款命令
        public RelayCommand _CollectionComm;
        public ICommand CollectionComm
        {
            get
            {
                // The command is created on first read and reused after that.
                return _CollectionComm
                    ?? (_CollectionComm = new RelayCommand(para =>
                    {
                        CollectionMethod();
                    }));
            }
        }

        /// <summary>
        /// 收款
        /// </summary>
        private void CollectionMethod()
        {
            try
            {
                if (!CheckData())
                {
                    return;
                }
                // Success is judged by the reply containing the success text. Any other reply is
                // shown as an error and the dialog stays open.
                string r = ServiceConnect.FrontConnect.SaveAccounts(BuildAccounts(),false);
                if (r.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(r);
                    Messenger.Default.Send("CloseDiscountedWay");
                }
                else
                {
                    NotificationShow.ShowErrorBox(r);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 账单结账
        public RelayCommand _CheckOutComm;
        public ICommand CheckOutComm
        {
            get
            {
                return _CheckOutComm
                    ?? (_CheckOutComm = new RelayCommand(para =>
                    {
                        CheckOutMethod();
                    }));
            }
        }

        /// <summary>
        /// 账单结账
        /// </summary>
        private void CheckOutMethod()
        {
            try
            {
                if (!CheckData())
                {
                    return;
                }
                // Checkout needs an exact match. With Ye of 120, an amount of 100 stops here,
                // while 120 goes on to save.
                if (DiscountedMoney != OrderAccountsInfo.Ye)
                {
                    NotificationShow.ShowWarningBox("账务未平,不能结账！");
                    return;
                }
                List<YUAccounts> yuAccounts = BuildAccounts();
                YUOrder yuorder = new YUOrder();
                // The freshly created YUOrder is replaced by the order from OrderAccountsInfo. The
                // checkout user, modifier, consumption total and discounts are written onto that
                // order before saving.
                yuorder = OrderAccountsInfo.UOrder;
                yuorder.CheckoutCreater = User.GetUser().UserId;
                yuorder.Modifier = User.GetUser().UserId;
                yuorder.ConsumeMoney = OrderAccountsInfo.SumConsume;
                yuorder.Discounts = OrderAccountsInfo.Discounts;
                string r = ServiceConnect.FrontConnect.SaveCheckOut(yuorder, OrderDishes, yuAccounts, OrderSurcharge, Operation, OrderAccountsInfo.SumConsume,false);
                if (r.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(r);
                    // Marks the accounts set as checked out, so the caller holding it can see the
                    // result after the dialog closes.
                    OrderAccountsInfo.IsCheckOut = true;
                    Messenger.Default.Send("CloseDiscountedWay");
                }
                else
                {
                    // The service can still report the accounts as unbalanced after the local
                    // check passes. In that case RefreshHandle is raised before the error message
                    // is shown.
                    if (r.Contains("账务未平，不能结账"))
                    {
                        RefreshHandle?.Invoke();
                    }
                    NotificationShow.ShowErrorBox(r);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion
    }
}
