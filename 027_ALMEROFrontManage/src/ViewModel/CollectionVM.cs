/*
 * Backs the cash or bank-card payment dialog of pre-settlement. The constructor takes the order's
 * account set, dishes, surcharges and operation records, sets receivable and actual receipt to the
 * outstanding balance, and loads the user's write-off limit. The collect command validates input
 * with CheckData and saves only the account lines from BuildAccounts. The check-out command also
 * requires actual receipt minus change to equal the receivable, then sends order, dishes,
 * accounts, surcharges and operations to SaveCheckOut. Both treat a reply containing "成功" as
 * success and broadcast "CloseCollection"; a check-out reply reporting unbalanced accounts also
 * fires RefreshHandle.
 */
using ALMERO.Common;
using ALMERO.FrontManage.Model;
using ALMERO.Services;
using ALMERO.SvcModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 预结算-收款页面 ViewModle类
    /// </summary>
    public class CollectionVM : BaseViewModel
    {

        #region Fields
        /// <summary>
        /// Passed through unchanged to SaveCheckOut; the constructor replaces these initial empty
        /// lists with the caller's lists.
        /// </summary>
        private List<YUOrderDishes> OrderDishes = new List<YUOrderDishes>();
        private List<OrderSurcharge> OrderSurcharge = new List<OrderSurcharge>();
        private List<YUOperation> Operation = new List<YUOperation>();
        /// <summary>
        /// Backing fields for the command properties, created on the first read of the property and
        /// reused afterwards.
        /// </summary>
        public RelayCommand _CollectionComm;
        public RelayCommand _CheckOutComm;
        private int? _removeOddment;
        private int? _receivable;
        private int? _actualReceipt;
        private bool _MLCheck;
        private int? _change;
        private string _remark;
        private OrderAccountsSet _orderAccountsInfo;
        /// <summary>
        /// Write-off limit of the logged-in user, filled once by GetMLLimits during construction.
        /// </summary>
        public int limits;
        /// <summary>
        /// Chooses the business type and payment method in BuildAccounts; any value other than
        /// "cash" or "bank_card" leaves those fields as empty strings.
        /// </summary>
        public string SettleType;
        public delegate void RefreshDeleagte();
        /// <summary>
        /// Optional callback set by the owner; invoked only when the server rejects check-out as
        /// unbalanced, so the owner can reload its data.
        /// </summary>
        public RefreshDeleagte RefreshHandle;
        #endregion

        /// <summary>
        /// 预结算页面构造函数
        /// </summary>
        public CollectionVM(string type, OrderAccountsSet accountSet, List<YUOrderDishes> OrderDishesList, List<OrderSurcharge> OrderSurchargeList, List<YUOperation> OperationList)
        {
            this.SettleType = type;
            this.OrderAccountsInfo = accountSet;
            this.OrderDishes = OrderDishesList;
            this.OrderSurcharge = OrderSurchargeList;
            this.Operation = OperationList;
            // Both amounts start at the order's outstanding balance Ye, so an untouched dialog is
            // already balanced: Ye 120 gives receivable 120 and actual receipt 120, and with
            // change 0, 120 - 0 = 120.
            Receivable = OrderAccountsInfo.Ye;
            ActualReceipt = Receivable;
            // 找零从 0 起：否则未改金额就结账时 实收-找零 为空，被当作账务未平，收款也记成空金额
            Change = 0;
            // Loaded once per instance; a change to the user's limit is seen only by a newly
            // created view model.
            GetMLLimits();
        }

        /// <summary>
        /// 初始化用户抹零额度
        /// </summary>
        private void GetMLLimits()
        {
            // Only the first matching login record is used. An empty result or a null
            // MaxMaleAmount leaves the limit at 0.
            ObservableCollection<UserLoginModel> ModelList = ServiceConnect.UserConnect.SearchLoginUserForList(new UserLoginModel() { UserId = User.GetUser().UserId });
            limits = ModelList?.FirstOrDefault()?.MaxMaleAmount ?? 0;
        }

        #region Command
        /// <summary>
        /// 收款按钮Commands
        /// </summary>
        public ICommand CollectionComm
        {
            get
            {
                if (_CollectionComm == null)
                {
                    _CollectionComm = new RelayCommand(
                        para => CollectionMethod()
                        );
                }
                return _CollectionComm;
            }
        }

        /// <summary>
        /// Records a payment without closing the order: only the write-off and payment lines are
        /// saved and no balance check is made, so an amount below the receivable is accepted.
        /// </summary>
        private void CollectionMethod()
        {
            try
            {
                if (!CheckData())
                {
                    return;
                }
                var Msg = ServiceConnect.FrontConnect.SaveAccounts(BuildAccounts());
                // Success is detected only by the reply text containing "成功"; any other reply is
                // shown as an error and the dialog stays open.
                if (Msg.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(Msg);
                    // Subscribers registered for the string message "CloseCollection" react to
                    // this; nothing here closes the view directly.
                    Messenger.Default.Send<string>("CloseCollection");
                }
                else
                {
                    NotificationShow.ShowErrorBox(Msg);
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so exceptions from the service calls reach whoever executed
                // the command.
                throw;
            }
        }

        /// <summary>
        /// 结账方法Commands
        /// </summary>
        public ICommand CheckOutComm
        {
            get
            {
                if (_CheckOutComm == null)
                {
                    _CheckOutComm = new RelayCommand(
                        para => CheckOutMethod()
                        );
                }
                return _CheckOutComm;
            }
        }
        private void CheckOutMethod()
        {
            try
            {
                if (!CheckData())
                {
                    return;
                }

                // Lifted nullable arithmetic: if either value is null the result is null, and no
                // non-null receivable matches it. Receivable 95 with actual receipt 100 and change
                // 5 gives 95 and passes; change 0 gives 100 and blocks check-out.
                var sumHappen = ActualReceipt - Change;
                if (Receivable != sumHappen)
                {
                    NotificationShow.ShowWarningBox("账务未平,不能结账！");
                    return;
                }

                // The same lines the collect command would save are built here and sent along with
                // the check-out.
                List<YUAccounts> Accounts = BuildAccounts();

                YUOrder ordersModel = new YUOrder();
                // Works on the order held by the account set, stamping the checkout user,
                // modifier, consumption total and discount before sending it.
                ordersModel = OrderAccountsInfo.UOrder;
                ordersModel.CheckoutCreater = User.GetUser().UserId;
                ordersModel.Modifier = User.GetUser().UserId;
                ordersModel.ConsumeMoney = OrderAccountsInfo.SumConsume;
                ordersModel.Discounts = OrderAccountsInfo.Discounts;

                string Msg = ServiceConnect.FrontConnect.SaveCheckOut(ordersModel, OrderDishes, Accounts, OrderSurcharge, Operation, OrderAccountsInfo.SumConsume);
                if (Msg.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(Msg);
                    // Sets the flag on the account set object that was passed in, so the caller
                    // holding it can read the checked-out state.
                    OrderAccountsInfo.IsCheckOut = true;
                    Messenger.Default.Send<string>("CloseCollection");
                }
                else
                {
                    // Only this specific server message triggers RefreshHandle, letting the owner
                    // reload the balance before the error is shown.
                    if (Msg.Contains("账务未平，不能结账"))
                    {
                        RefreshHandle?.Invoke();
                    }
                    NotificationShow.ShowErrorBox(Msg);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion

        #region Properties

        /// <summary>
        /// 抹零金额
        /// </summary>
        public int? RemoveOddment
        {
            get { return _removeOddment; }
            set { _removeOddment = value; RaisePropertyChanged("RemoveOddment"); }
        }

        /// <summary>
        /// 应收
        /// </summary>
        public int? Receivable
        {
            get { return _receivable; }
            set { _receivable = value; RaisePropertyChanged("Receivable"); }
        }

        /// <summary>
        /// 实收
        /// </summary>
        public int? ActualReceipt
        {
            get { return _actualReceipt; }
            set { _actualReceipt = value; RaisePropertyChanged("ActualReceipt"); }
        }

        /// <summary>
        /// 抹零权限控制
        /// </summary>
        public bool MLCheck
        {
            get { return _MLCheck; }
            set { _MLCheck = value; RaisePropertyChanged("MLCheck"); }
        }


        /// <summary>
        /// 找零
        /// </summary>
        public int? Change
        {
            get { return _change; }
            set { _change = value; RaisePropertyChanged("Change"); }
        }


        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// 订单对象
        /// </summary>
        public OrderAccountsSet OrderAccountsInfo
        {
            // Creates an empty account set on first read if none was assigned, so readers never
            // get null; this lazy creation raises no change notification.
            get
            {
                if (_orderAccountsInfo == null)
                {
                    _orderAccountsInfo = new OrderAccountsSet();
                }
                return _orderAccountsInfo;
            }
            set { _orderAccountsInfo = value; RaisePropertyChanged("OrderAccountsInfo"); }
        }
        #endregion

        #region LocalMethod

        /// <summary>
        /// 数据验证方法
        /// </summary>
        private bool CheckData()
        {
            //判断抹零金额
            if (RemoveOddment != OrderAccountsInfo.Ye)
            {
                // These checks run only when the write-off differs from the balance Ye; a
                // write-off equal to the whole balance, such as Ye 8 with write-off 8, skips them
                // and passes. A null write-off with a non-null Ye counts as different, so the
                // checks run.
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
                // With MLCheck set, a write-off of exactly 0 is rejected; a null write-off is not
                // equal to 0 and passes this step.
                if (MLCheck)
                {
                    if (RemoveOddment == 0)
                    {
                        NotificationShow.ShowWarningBox("该用户最大抹零额度不足！");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 创建账务信息集合方法
        /// </summary>
        private List<YUAccounts> BuildAccounts()
        {
            string BusinessType = "", PaymentMethod = "", BusinessDetail = "";
            // Ordinal string comparison; other settle types keep the empty strings on the payment
            // line.
            if (SettleType == "cash")
            {
                BusinessType = Constants.JS_SK_XJ;
                PaymentMethod = Constants.ZFFS_XJ;
                BusinessDetail = "现金收款";
            }
            else if (SettleType == "bank_card")
            {
                BusinessType = Constants.JS_SK_YHK;
                PaymentMethod = Constants.ZFFS_YHK;
                BusinessDetail = "银行卡收款";
            }
            List<YUAccounts> YUAccounts = new List<YUAccounts>();

            // A null or zero write-off adds no write-off line, because a lifted comparison with
            // null is false.
            if (RemoveOddment > 0)
            {
                YUAccounts YUAccount = new YUAccounts()
                {
                    OrderNo = OrderAccountsInfo.UOrder.OrderNo,
                    BusinessType = Constants.JS_SK_ML,
                    BusinessDetail = "抹零",
                    PaymentMethod = Constants.ZFFS_ML,
                    Money = RemoveOddment,
                    AccAttr = 1,
                    CheckoutState = 1,
                    Creater = User.GetUser().UserId,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    BatchNumber = OrderAccountsInfo.UOrder.BatchNumber,
                };
                YUAccounts.Add(YUAccount);
            }
            // The payment line records the money kept rather than the money handed over: actual
            // receipt 100 with change 5 stores 95. A null change makes Money null.
            if (ActualReceipt > 0)
            {
                YUAccounts YUAccountTwo = new YUAccounts()
                {
                    OrderNo = OrderAccountsInfo.UOrder.OrderNo,
                    BusinessType = BusinessType,
                    BusinessDetail = BusinessDetail,
                    PaymentMethod = PaymentMethod,
                    Money = ActualReceipt - Change,
                    AccAttr = 1,
                    CheckoutState = 1,
                    Remark = Remark,
                    Creater = User.GetUser().UserId,
                    SiteCode = User.GetSiteCode().SiteCode,
                    HotelCode = User.GetUser().HotelCode,
                    BatchNumber = OrderAccountsInfo.UOrder.BatchNumber,
                };
                YUAccounts.Add(YUAccountTwo);
            }
            // Holds zero, one or two lines, write-off first and payment second.
            return YUAccounts;
        }
        #endregion
    }
}
