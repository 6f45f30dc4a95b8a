/*
 * Takes payment for an order by cheque or by a custom settlement method, with an optional
 * round-off amount, and can settle the bill. The constructor stores the accounts set and the order
 * lists. Init then sets receivable and actual receipt to the balance Ye, selects cheque mode and
 * loads the custom methods, and GetMLLimits reads the user's round-off limit. Both commands run
 * CheckData, and BuildAccounts then turns the entered values into one or two account rows.
 * Collecting saves only those rows, while checkout also requires Receivable to equal ActualReceipt
 * and sends the order with its lists.
 */
using ALMERO.Common;
using ALMERO.FrontManage.Model;
using ALMERO.SvcModel;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class OtherCollectionVM : BaseViewModel
    {
        /// <summary>
        /// Optional callback raised when the service rejects a checkout as unbalanced. It is
        /// invoked with ?., so leaving it unset is allowed.
        /// </summary>
        public delegate void RefreshDeleagte();

        public RefreshDeleagte RefreshHandle;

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
        /// 最大抹零额度
        /// </summary>
        public int limits;

        #region  构造函数
        public OtherCollectionVM(OrderAccountsSet accountSet, List<YUOrderDishes> OrderDishesList, List<OrderSurcharge> OrderSurchargeList, List<YUOperation> OperationList)
        {
            // OrderAccountsInfo must be set before Init runs, because Init reads its Ye balance.
            OrderAccountsInfo = accountSet;
            OrderDishes = OrderDishesList;
            OrderSurcharge = OrderSurchargeList;
            Operation = OperationList;
            Init();
            // This runs after Init, so the round-off limit is loaded once the amounts are set. No
            // user row or a null MaxMaleAmount leaves the limit at 0.
            GetMLLimits();
        }
        #endregion

        #region 构造方法
        public void Init()
        {
            // Actual receipt starts equal to the receivable, so an unchanged form already passes
            // the balance check at checkout.
            Receivable = OrderAccountsInfo.Ye;
            ActualReceipt = Receivable;
            // Cheque mode is the default. BuildAccounts tests ZPChecked first, so cheque mode wins
            // if both mode flags are true.
            ZPChecked = true;
            // The old collection is emptied before the list from the service replaces it.
            SettlementList.Clear();
            HSettlement hsettlement = new HSettlement();
            // The parent code is wrapped in single quotes before it is passed to the search.
            hsettlement.ParentCode = "'" + Constants.JS_ZDY + "'";
            hsettlement.HotelCode = User.GetSiteCode().SiteCode;
            SettlementList = ServiceConnect.HotelConnect.SearchHSettlement(hsettlement);
            // When no methods come back, SelectSettlementItem stays unset. Its getter then returns
            // a new empty HSettlement, whose null Code is what CheckData reports in custom mode.
            if (SettlementList.Count > 0)
            {
                SelectSettlementItem = SettlementList[0];
            }
        }
        #endregion

        /// <summary>
        /// Queries login users by the current user id and keeps the MaxMaleAmount of the first row
        /// found.
        /// </summary>
        private void GetMLLimits()
        {
            var loginUser = ServiceConnect.UserConnect.SearchLoginUserForList(new UserLoginModel()
            {
                UserId = User.GetUser().UserId
            });
            limits = loginUser?.FirstOrDefault()?.MaxMaleAmount ?? 0;
        }

        //验证数据
        private bool CheckData()
        {
            //自定义
            if (ZDYChecked && SelectSettlementItem.Code == null)
            {
                NotificationShow.ShowWarningBox("选择方式为空！");
                return false;
            }

            // This check and the next one reject both null and 0; negative amounts are not
            // rejected here.
            if (Receivable == 0 || Receivable == null)
            {
                NotificationShow.ShowWarningBox("应收为0！");
                return false;
            }

            if (ActualReceipt == 0 || ActualReceipt == null)
            {
                NotificationShow.ShowWarningBox("请收款！");
                return false;
            }

            //权限
            if (MLCheck && RemoveOddment == 0)
            {
                // Reached only when round-off is ticked and RemoveOddment is exactly 0. A null
                // RemoveOddment compares unequal to 0, so it passes this check.
                NotificationShow.ShowWarningBox("该用户最大抹零额度不足！");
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
            string chequeNo = "";
            // Cheque mode takes priority over custom mode. If neither flag is set, the codes stay
            // empty strings and the receipt row is still built with them.
            if (ZPChecked)
            {
                businessType = Constants.JS_ZP;
                paymentMethod = Constants.ZFFS_QT;
                // The detail text embeds the cheque number, and chequeNo is copied into both rows,
                // including the round-off row. In custom mode it stays empty.
                businessDetail = "支票号:" + ChequeNo;
                chequeNo = ChequeNo;
            }
            else if (ZDYChecked)
            {
                paymentMethod = Constants.ZFFS_QT;
                // In custom mode the selected method's Code becomes the business type, and its
                // Name begins the detail text.
                businessType = SelectSettlementItem.Code;
                businessDetail = SelectSettlementItem.Name + "收款";
            }
            List<YUAccounts> yuAccounts = new List<YUAccounts>();
            //抹零
            if (RemoveOddment > 0)
            {
                // A round-off row is added only for a positive amount; null or 0 adds nothing. For
                // example, RemoveOddment 3 with ActualReceipt 97 gives two rows, 3 and then 97,
                // with the round-off row first.
                var yrAccountsML = new YUAccounts
                {
                    OrderNo = OrderAccountsInfo.UOrder.OrderNo,
                    BusinessType = Constants.JS_SK_ML,
                    BusinessDetail = "抹零",
                    PaymentMethod = Constants.ZFFS_ML,
                    Money = RemoveOddment,
                    AccAttr = 1,
                    ChequeNo = chequeNo,
                    CheckoutState = 1,
                    Creater = User.GetUser().UserId,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    BatchNumber = OrderAccountsInfo.UOrder.BatchNumber
                };
                yuAccounts.Add(yrAccountsML);
            }
            //实收
            var yrAccountsSS = new YUAccounts { OrderNo = OrderAccountsInfo.UOrder.OrderNo, BusinessType = businessType, BusinessDetail = businessDetail, PaymentMethod = paymentMethod, Money = ActualReceipt, AccAttr = 1, ChequeNo = chequeNo, CheckoutState = 1, Remark = Remark, Creater = User.GetUser().UserId, SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetUser().HotelCode, BatchNumber = OrderAccountsInfo.UOrder.BatchNumber };
            // The receipt row is always added last, so the list holds one row, or two when
            // round-off applies.
            yuAccounts.Add(yrAccountsSS);
            return yuAccounts;
        }

        #region 集合属性

        private bool _zpChecked;
        public bool ZPChecked
        {
            get { return _zpChecked; }
            set
            {
                _zpChecked = value;
                RaisePropertyChanged("ZPChecked");
            }
        }

        private bool _zdyChecked;
        public bool ZDYChecked
        {
            get { return _zdyChecked; }
            set
            {
                _zdyChecked = value;
                RaisePropertyChanged("ZDYChecked");
            }
        }

        private string _chequeNo;
        public string ChequeNo
        {
            get { return _chequeNo; }
            set
            {
                _chequeNo = value;
                RaisePropertyChanged("ChequeNo");
            }
        }

        private bool _MLCheck;
        public bool MLCheck
        {
            get { return _MLCheck; }
            set
            {
                _MLCheck = value;
                RaisePropertyChanged("MLCheck");
            }
        }

        private int? _removeOddment;
        /// <summary>
        /// 抹零
        /// </summary>
        public int? RemoveOddment
        {
            get { return _removeOddment; }
            set
            {
                _removeOddment = value;
                RaisePropertyChanged("RemoveOddment");
            }
        }

        private int? _receivable;
        /// <summary>
        /// 应收
        /// </summary>
        public int? Receivable
        {
            get { return _receivable; }
            set
            {
                _receivable = value;
                RaisePropertyChanged("Receivable");
            }
        }

        private int? _actualReceipt;
        /// <summary>
        /// 实收
        /// </summary>
        public int? ActualReceipt
        {
            get { return _actualReceipt; }
            set
            {
                _actualReceipt = value;
                RaisePropertyChanged("ActualReceipt");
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

        private ObservableCollection<HSettlement> _settlementList;
        /// <summary>
        /// 自定义结算
        /// </summary>
        public ObservableCollection<HSettlement> SettlementList
        {
            // If the search returns null, the setter stores null and the next read creates an
            // empty collection. The Count check in Init then sees 0.
            get { return _settlementList ?? (_settlementList = new ObservableCollection<HSettlement>()); }
            set
            {
                _settlementList = value;
                RaisePropertyChanged("SettlementList");
            }
        }
        private HSettlement _selectSettlementItem;
        public HSettlement SelectSettlementItem
        {
            // Never null on read: an unset selection yields a new empty HSettlement, which is
            // stored and reused.
            get { return _selectSettlementItem ?? (_selectSettlementItem = new HSettlement()); }
            set
            {
                _selectSettlementItem = value;
                RaisePropertyChanged("SelectSettlementItem");
            }
        }

        private OrderAccountsSet _orderAccountsInfo;
        public OrderAccountsSet OrderAccountsInfo
        {
            get
            {
                // Lazily creates an empty set, so a read returns an instance even if none was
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
                // Created on first read and reused after that.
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
                // Collecting saves only the built rows. Success is judged by the reply containing
                // the success text, and any other reply is shown as an error with the dialog left
                // open.
                string r = ServiceConnect.FrontConnect.SaveAccounts(BuildAccounts(),false);
                if (r.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(r);
                    //其他onClose
                    Messenger.Default.Send("CloseOther");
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
                // RemoveOddment is not part of this comparison. With Receivable 100, checkout
                // needs an ActualReceipt of exactly 100, and any round-off row is saved alongside
                // it.
                if (Receivable != ActualReceipt)
                {
                    NotificationShow.ShowWarningBox("账务未平,不能结账！");
                    return;
                }
                List<YUAccounts> yuAccounts = BuildAccounts();
                YUOrder yuorder = new YUOrder();
                // The new YUOrder is replaced by the order from OrderAccountsInfo. The checkout
                // creator, modifier, consumption total and discounts are written onto it before
                // saving.
                yuorder = OrderAccountsInfo.UOrder;
                yuorder.CheckoutCreater = User.GetUser().UserId;
                yuorder.Modifier = User.GetUser().UserId;
                yuorder.ConsumeMoney = OrderAccountsInfo.SumConsume;
                yuorder.Discounts = OrderAccountsInfo.Discounts;
                string r = ServiceConnect.FrontConnect.SaveCheckOut(yuorder,OrderDishes,yuAccounts,OrderSurcharge,Operation, OrderAccountsInfo.SumConsume,false);
                if (r.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(r);
                    // Flags the accounts set as checked out, so its holder can see the outcome
                    // after the dialog closes.
                    OrderAccountsInfo.IsCheckOut = true;
                    //账单onClose
                    Messenger.Default.Send("CloseOther");
                }
                else
                {
                    // An unbalanced reply from the service raises RefreshHandle before the error
                    // is shown; other failures only show the error.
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
