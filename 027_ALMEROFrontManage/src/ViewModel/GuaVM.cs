/*
 * Settles an order's balance by charging it to a protocol unit's account. The constructor takes
 * the unit number, the order's account set and the dish, surcharge and operation lists. It loads
 * the unit and its unsettled charges, sets the amount due from the account set's Ye and pre-fills
 * the received amount with it, then reads the user's MaxMaleAmount into limits. The collect and
 * check-out commands both run CheckData first and build their rows with BuildAccounts. Collect
 * saves only those rows; check-out also requires received to equal due and saves the rows together
 * with the order and the passed-through lists. On a reply containing "成功", both send the
 * "CloseGua" message.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SV = ALMERO.Services.ServiceConnect;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.FrontManage.Model;
using MELREVIO.Shared;
using System.Windows;
using MELREVIO.CommonWindows.View;
using MELREVIO.CommonWindows.Model;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 挂账页面VM
    /// </summary>
    public class GuaVM : BaseViewModel
    {
        /// <summary>
        /// Signature for RefreshHandle, which the owner assigns. It is invoked only when the server
        /// rejects a check-out as unbalanced, so the owner can reload the order's figures.
        /// </summary>
        public delegate void RefreshDeleagte();

        public RefreshDeleagte RefreshHandle;

        /// <summary>
        /// Filled by GetMLLimits from the current user's login record.
        /// </summary>
        public int limits;

        //格式化单据数据
        List<YUOrderDishes> OrderDishes = new List<YUOrderDishes>();

        /// <summary>
        /// These lists are handed unchanged to SaveCheckOut. The constructor replaces the empty
        /// initial lists with the caller's lists.
        /// </summary>
        List<OrderSurcharge> OrderSurcharge = new List<OrderSurcharge>();

        List<YUOperation> Operation = new List<YUOperation>();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="protocolunitNo"></param>
        /// <param name="accountSet"></param>
        /// <param name="OrderDishesList"></param>
        /// <param name="OrderSurchargeList"></param>
        /// <param name="OperationList"></param>
        public GuaVM(string protocolunitNo, OrderAccountsSet accountSet, List<YUOrderDishes> OrderDishesList, List<OrderSurcharge> OrderSurchargeList, List<YUOperation> OperationList)
        {
            GetUnitNo(protocolunitNo);
            OrderAccountsInfo = accountSet;
            OrderDishes = OrderDishesList;
            OrderSurcharge = OrderSurchargeList;
            Operation = OperationList;
            // ActualReceipt starts equal to the amount due, so a check-out made without editing
            // the amount passes the balance test in CheckOutMethod.
            Receivable = OrderAccountsInfo.Ye;
            ActualReceipt = Receivable;

            GetMLLimits();
        }

        private void GetMLLimits()
        {
            // Only the first login row returned is read.
            var loginmodel = SV.UserConnect.SearchLoginUserForList(new UserLoginModel { UserId = ALMERO.Common.User.GetUser().UserId });

            // No login row or no MaxMaleAmount leaves the limit at 0.
            limits = loginmodel?.FirstOrDefault()?.MaxMaleAmount ?? 0;
        }

        /// <summary>
        /// 获取单位挂账信息
        /// </summary>
        /// <param name="protocolunitNo"></param>
        private void GetUnitNo(string protocolunitNo)
        {
            // A blank number skips everything and leaves ProUnit, SelectText and UnitAccount
            // unset, so CheckData will ask for a unit to be chosen.
            if (!string.IsNullOrWhiteSpace(protocolunitNo))
            {
                // The unit must also pass the ContractEnd, IsDisable and IsCanGua filters. A
                // number that fails them leaves ProUnit null, although its charges are still
                // loaded below.
                var model = new SelectProtocolUnitModel() {
                    ArchivesNo = protocolunitNo,
                    ContractEnd=DateTime.Now,
                    IsDisable=0,
                    IsCanGua=0,
                };
                var result = SV.UserConnect.SearchBaseProtocolUnit(model, null);

                // Unsettled charges (IsSettle = 0) of business type YW-JS-GZ-DW for this unit.
                // CheckData sums their Money as the amount already used against the unit's limit,
                // and SelectMethod reruns the same query when another unit is picked.
                UnitAccount = SV.HotelConnect.SearchHUnitAccount(new HUnitAccount() { CustomAcc = protocolunitNo, BusinessType = "YW-JS-GZ-DW", IsSettle = 0 });

                if (result.List.Count > 0)
                {
                    // Only the first matching unit is kept, and its name becomes the displayed
                    // text.
                    ProUnit = result.List.First();
                    SelectText = ProUnit.Name;
                }
            }
        }

        #region 验证账务
        /// <summary>
        /// 验证账务
        /// </summary>
        private bool CheckData()
        {
            const int NO_LIMIT = -1;
            const int DECIMAL_POINT = 100;

            // The checks run in this order and stop at the first failure: amount due, chosen unit,
            // received amount, oddment, then the unit's remaining credit. A null Receivable fails
            // on the second test, because the lifted == 0 comparison is false for null.
            if (Receivable == 0 || Receivable == null)
            {
                #region 应收验证
                NotificationShow.ShowWarningBox("应收为0！");
                return false;
                #endregion
            }
            if (ProUnit == null)
            {
                #region 挂账信息验证
                NotificationShow.ShowWarningBox("请选择挂账信息！");
                return false;
                #endregion
            }

            if (ActualReceipt <= 0 || ActualReceipt == null)
            {
                #region 收款金额验证
                NotificationShow.ShowWarningBox("请收款！");

                return false;
                #endregion
            }
            if (MLCheck)
            {
                if (RemoveOddment == 0)
                {
                    NotificationShow.ShowWarningBox("该用户最大抹零额度不足！");
                    return false;
                }
            }
            if (ProUnit != null && ActualReceipt > 0)
            {
                // An AttachAmount of -1 (NO_LIMIT) means the unit has no cap, so the credit
                // comparison is skipped.
                if (ProUnit.AttachAmount != NO_LIMIT)
                {
                    // Remaining credit is AttachAmount minus the sum of the unsettled charges, and
                    // ActualReceipt is divided by 100 before the comparison. For example,
                    // AttachAmount 5000 with charges totalling 4800 leaves 200. An ActualReceipt
                    // of 25000 becomes 250, which exceeds 200, so the warning shows and
                    // ActualReceipt is reset to 0.
                    var balance = UnitAccount.Sum(y => y.Money);
                    var totalM = ProUnit.AttachAmount - balance;
                    var receipt = (decimal?)(ActualReceipt / DECIMAL_POINT);
                    if (receipt > totalM)
                    {
                        NotificationShow.ShowWarningBox("单位挂账不能大于单位剩余挂账额度！");
                        ActualReceipt = 0;
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region 账务数据处理
        /// <summary>
        /// 账务数据处理
        /// </summary>        
        /// <returns></returns>
        private List<YUAccounts> BuildAccounts()
        {
            // Every row carries the order and batch numbers from OrderAccountsInfo.UOrder plus the
            // current user, site and hotel. ProUnit must be set, which CheckData guarantees before
            // either caller gets here.
            var BusinessType = Constants.JS_GZ_DW;
            var PaymentMethod = Constants.ZFFS_DWGZ;
            // The unit row's detail text embeds the displayed unit name taken from SelectText.
            var DT = "挂账(" + SelectText + ")";
            var accounts = new List<YUAccounts>();

            // A null or zero oddment adds no row. Otherwise the oddment row comes before the unit
            // row; for example, RemoveOddment 50 with ActualReceipt 9950 yields two rows of 50 and
            // 9950.
            if (RemoveOddment > 0)
            {
                #region 构建抹零账务
                YUAccounts YUr = new YUAccounts()
                {

                    OrderNo = OrderAccountsInfo.UOrder.OrderNo,
                    BusinessType = Constants.JS_SK_ML,
                    BusinessDetail = "抹零",
                    PaymentMethod = Constants.ZFFS_ML,
                    Money = RemoveOddment,
                    AccAttr = 1,
                    CheckoutState = 1,
                    Creater = ALMERO.Common.User.GetUser().UserId,
                    SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode,
                    HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                    BatchNumber = OrderAccountsInfo.UOrder.BatchNumber,
                };

                accounts.Add(YUr);
                #endregion
            }


            // The unit charge row for ActualReceipt. Only this row gets the remark and the unit's
            // archive number as ProtocolunitNo.
            YUAccounts YU = new YUAccounts()
            {

                OrderNo = OrderAccountsInfo.UOrder.OrderNo,
                BusinessType = BusinessType,
                BusinessDetail = DT,
                PaymentMethod = PaymentMethod,
                Money = ActualReceipt,
                AccAttr = 1,
                CheckoutState = 1,

                Remark = Remark,
                Creater = ALMERO.Common.User.GetUser().UserId,
                SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode,
                HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                BatchNumber = OrderAccountsInfo.UOrder.BatchNumber,
                ProtocolunitNo = ProUnit.ArchivesNo,
            };

            accounts.Add(YU);

            return accounts;
        }
        #endregion

        /// <summary>
        /// 选择挂账单位
        /// </summary>
        private RelayCommand _SelectComm;
        public System.Windows.Input.ICommand SelectCommand
        {
            get
            {
                return _SelectComm ?? (_SelectComm = new RelayCommand(param => this.SelectMethod()));
            }
        }
        private void SelectMethod()
        {
            var victory = new SelectCustomer(new GuestState { State = 2, StateList = { 2 }, UseType = 0 });

            victory.ShowDialog();

            // A returned customer without an ArchivesNo is ignored, and the current unit and its
            // charges stay in place.
            if (victory != null && victory._Customer != null && !string.IsNullOrEmpty(victory._Customer.ArchivesNo))
            {
                var cus = victory._Customer;
                // ProUnit is rebuilt from just the name, archive number and AttachAmount, the
                // fields CheckData and BuildAccounts read. UnitAccount is then reloaded so the
                // credit check uses the new unit's charges.
                ProUnit = new SelectProtocolUnitModel { Name = cus.CustormerName, ArchivesNo = cus.ArchivesNo, AttachAmount = cus.AttachAmount };
                SelectText = ProUnit.Name;
                UnitAccount = SV.HotelConnect.SearchHUnitAccount(new HUnitAccount() { CustomAcc = ProUnit.ArchivesNo, BusinessType = "YW-JS-GZ-DW", IsSettle = 0 });
            }
        }

        /// <summary>
        /// 清除挂账信息
        /// </summary>
        private RelayCommand _ClearComm;
        public System.Windows.Input.ICommand ClearComm
        {
            get
            {
                return _ClearComm ?? (_ClearComm = new RelayCommand(param => this.ClearMethod()));
            }
        }
        public void ClearMethod()
        {
            // After clearing, CheckData stops at the unit check, so the null UnitAccount is never
            // summed.
            ProUnit = null;
            SelectText = null;
            UnitAccount = null;
        }

        /// <summary>
        /// 收款
        /// </summary>
        public RelayCommand _CollectionComm;

        public System.Windows.Input.ICommand CollectionComm
        {
            get
            {
                return _CollectionComm ?? (_CollectionComm = new RelayCommand(para => this.CollectionMethod()));
            }
        }
        private void CollectionMethod()
        {
            try
            {
                #region 验证收款数据
                //验证文本框
                if (!CheckData())
                {
                    return;
                }
                #endregion

                // Saves only the account rows built from the current inputs; unlike
                // CheckOutMethod, no order or dish lists are sent.
                string message = SV.FrontConnect.SaveAccounts(BuildAccounts(), false);

                // Success is judged by the reply text containing "成功". Any other reply is shown as
                // an error and CloseGua is not sent.
                if (message.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(message);
                    // Sent as a plain string through the MVVM Light default messenger, so
                    // recipients registered for string messages receive it.
                    Messenger.Default.Send("CloseGua");
                }
                else
                {
                    NotificationShow.ShowErrorBox(message);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// 结账
        /// </summary>
        public RelayCommand _CheckOutComm;

        public System.Windows.Input.ICommand CheckOutComm
        {
            get
            {
                return _CheckOutComm ?? (_CheckOutComm = new RelayCommand(para => this.CheckOutMethod()));
            }
        }
        private void CheckOutMethod()
        {
            try
            {
                #region 验证收款数据
                //验证文本框
                if (!CheckData())
                {
                    return;
                }
                #endregion
                // Check-out additionally requires the received amount to equal the amount due
                // exactly. For example, 10000 due with 9950 received is refused here even though
                // it passed CheckData.
                if (ActualReceipt != Receivable)
                {
                    NotificationShow.ShowWarningBox("账务未平,不能结账！");
                    return;
                }
                var accounts = BuildAccounts();
                YUOrder YU = new YUOrder();
                // The order sent is the one held by OrderAccountsInfo, stamped with the current
                // user as check-out creator and modifier and with the account set's consumption
                // and discount totals.
                YU = OrderAccountsInfo.UOrder;
                YU.CheckoutCreater = User.GetUser().UserId;
                YU.Modifier = User.GetUser().UserId;
                YU.ConsumeMoney = OrderAccountsInfo.SumConsume;
                YU.Discounts = OrderAccountsInfo.Discounts;
                string message = string.Empty;
                // One call carries the order, the dish, surcharge and operation lists from the
                // constructor, the new account rows and the consumption total.
                message = SV.FrontConnect.SaveCheckOut(YU, OrderDishes, accounts, OrderSurcharge, Operation, OrderAccountsInfo.SumConsume, false);

                if (message.Contains("成功"))
                {
                    NotificationShow.ShowSuccessBox(message);
                    // The account set is marked as checked out before closing, so the owner
                    // holding this OrderAccountsSet can see the result.
                    OrderAccountsInfo.IsCheckOut = true;
                    Messenger.Default.Send("CloseGua");
                }
                else
                {
                    // The server's own unbalanced reply triggers RefreshHandle, if one is
                    // assigned, before the error is shown.
                    if (message.Contains("账务未平，不能结账"))
                    {
                        RefreshHandle?.Invoke();
                    }
                    NotificationShow.ShowErrorBox(message);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        #region 数据绑定
        /// <summary>
        /// 挂账单位
        /// </summary>
        private SelectProtocolUnitModel _ProUnit;
        public SelectProtocolUnitModel ProUnit
        { get { return _ProUnit; } set { _ProUnit = value; RaisePropertyChanged("ProUnit"); } }

        /// <summary>
        /// 挂账账号
        /// </summary>
        private ObservableCollection<HUnitAccount> _unitAccount;
        public ObservableCollection<HUnitAccount> UnitAccount
        { get { return _unitAccount; } set { _unitAccount = value; RaisePropertyChanged("UnitAccount"); } }

        /// <summary>
        /// 选择状态
        /// </summary>
        private string _SelectText;
        public string SelectText
        { get { return _SelectText; } set { _SelectText = value; RaisePropertyChanged("SelectText"); } }

        /// <summary>
        /// 抹零开关
        /// </summary>
        private bool _MLCheck;
        public bool MLCheck
        { get { return _MLCheck; } set { _MLCheck = value; RaisePropertyChanged("MLCheck"); } }

        /// <summary>
        /// 抹零金额
        /// </summary>
        private int? _removeOddment;
        public int? RemoveOddment
        { get { return _removeOddment; } set { _removeOddment = value; RaisePropertyChanged("RemoveOddment"); } }

        /// <summary>
        /// 应收金额
        /// </summary>
        private int? _receivable;
        public int? Receivable
        { get { return _receivable; } set { _receivable = value; RaisePropertyChanged("Receivable"); } }

        /// <summary>
        /// 实收金额
        /// </summary>
        private int? _actualReceipt;
        public int? ActualReceipt
        { get { return _actualReceipt; } set { _actualReceipt = value; RaisePropertyChanged("ActualReceipt"); } }

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        public string Remark
        { get { return _remark; } set { _remark = value; RaisePropertyChanged("Remark"); } }

        /// <summary>
        /// 账务信息
        /// </summary>
        private OrderAccountsSet _orderAccountsInfo;

        public OrderAccountsSet OrderAccountsInfo
        {
            get
            {
                // Created on first read, so the getter never returns null even before the
                // constructor assigns the caller's set.
                if (_orderAccountsInfo == null)
                {
                    _orderAccountsInfo = new OrderAccountsSet();
                }
                return _orderAccountsInfo;
            }
            set { _orderAccountsInfo = value; RaisePropertyChanged("OrderAccountsInfo"); }
        }
        #endregion

    }
}
