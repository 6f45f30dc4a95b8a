/*
 * Settles an order's balance at checkout and keeps the account-line checkbox selection in sync.
 * HandleTKSK reads the sign of the balance Ye: positive opens the refund flow, negative opens the
 * collection window, and zero checks out. Group orders (GroupMark "1") read that sign from the
 * second entry of AccountsOrdersList; other orders use AccountsOrders. Both dialog helpers refresh
 * the view, call SetAliZiZhiJi once the balance is even, and pass "账务已平" or "账务未平" to HandleNM for
 * most order types. The selection commands keep SelectedAccountsItems and the three-state
 * IsAllChecked matching the IsCheck flags of ThAccountsList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Common;
using MELREVIO.Server.Models.User;
using Common.ViewModelBase;
using Common.Utils;
using Model.HotelModels;
using Model.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models;
using Model.UserModels;
using Microsoft.Practices.Prism.Commands;
using Common;
using Microsoft.Win32;
using Reception.AccountsProcessView;
using Model;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel;
using CY_SvcModel = ALMERO.SvcModel;
using GrapeCity.ActiveReports;
using Customization;

namespace Reception.ViewModel
{
    public partial class AccountsProcessVm : BaseViewModel
    {
        /// <summary>
        /// 支付处理
        /// </summary>
        private void HandleTKSK()
        {
            //订单是否含有支付宝支付订单
            ObservableCollection<TUOrder> OrderList = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { IsMeeting = AccountsOrders.IsMeeting, OrderNo = AccountsOrders.OrderNo });
            #region 团队处理
            // Group branch: AccountsOrdersList must hold at least two entries, because index 1
            // decides the flow. For example, Ye 50 leads to a refund, -30 to a collection, and 0
            // to checkout.
            if (AccountsOrders.GroupMark == "1")
            {
                //表示退款
                if (AccountsOrdersList[1].Ye > 0)
                {

                    // This group entry, not AccountsOrders, is what the refund or collection
                    // window receives in this branch.
                    AccountsOrder account = AccountsOrdersList[1];
                    #region 判断订单有没有支付宝，或微信支付订单（用来判断是否显示支付宝或是微信支付宝的商家退款）
                    // GetAliAmount totals the lines returned here into the aliamount field, and a
                    // non-empty list enables the automatic path below.
                    List<THAccounts> list = SearchHAccountsForListByAli();
                    if (list != null)
                        aliamount = GetAliAmount(list);

                    if (list.Count > 0)
                    {
                        // The comparison uses AccountsOrders.Ye even in the group branch. For
                        // example, Ye 80 with aliamount 100 takes the automatic path, while Ye 120
                        // opens the refund window.
                        if (AccountsOrders.Ye <= aliamount)
                        {
                            // Passing true here, unlike the false passed once the balance is zero.
                            SetAliZiZhiJi(OrderList, true);
                            //如果是支付保支付
                            THAccounts ath = new THAccounts();
                            // The query is narrowed only by the order number and relation code
                            // that are present; blank values leave those fields unset.
                            if (!string.IsNullOrWhiteSpace(AccountsOrders.OrderNo))
                                ath.No = AccountsOrders.OrderNo;
                            if (!string.IsNullOrWhiteSpace(AccountsOrders.RelaCode))
                                ath.RelaCode = AccountsOrders.RelaCode;
                            // After the reload, SetAccountOrderComputeData recomputes
                            // AccountsOrders from bm, so the zero check below sees the updated
                            // balance.
                            BalanceMode<Model.HotelModels.Accounts> bm = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(ath, "#");
                            Refresh(true);

                            SetAccountOrderComputeData(bm, AccountsOrders);

                            //退款完成
                            if (AccountsOrders.Ye == 0)
                            {
                                // A zero balance after recomputing means the refund is complete,
                                // so the order checks out without any dialog.
                                this.CheckOut(null);
                                return;
                            }

                            else
                            {
                                // Any remaining balance falls back to the manual refund window.
                                ShowRefundWindow(account);
                                return;
                            }
                        }

                        else
                        {
                            ShowRefundWindow(account);
                            return;
                        }

                    }

                    else
                    {
                        ShowRefundWindow(account);
                        return;
                    }
                    #endregion

                }

                else if (AccountsOrdersList[1].Ye < 0)
                {

                    //表示收款 
                    AccountsOrder account = AccountsOrdersList[1];
                    // A negative balance means the guest still owes money, so the collection
                    // window handles it.
                    ShowCollectionWindow(account);
                    return;
                }

                else if (AccountsOrdersList[1].Ye == 0)
                {
                    #region 判断如果订单存在支付宝 表示支付成功，设置其业务字段
                    // Even balance: orders with lines from SearchHAccountsForListByAli are marked
                    // through SetAliZiZhiJi(false) before checkout.
                    List<THAccounts> list = SearchHAccountsForListByAli();
                    if (list != null)
                        aliamount = GetAliAmount(list);

                    if (list.Count > 0)
                    {
                        SetAliZiZhiJi(OrderList, false);

                    }
                    #endregion

                    // CheckOut(null) is reached here whether or not such lines exist.
                    this.CheckOut(null);
                    return;
                }

            }
            #endregion
            #region 单一处理
            else
            {
                //表示退款
                if (AccountsOrders.Ye > 0)
                {
                    #region 判断订单有没有支付宝，或微信支付订单（用来判断是否显示支付宝或是微信支付宝的商家退款）
                    // Single-order branch: same steps as the group branch, but AccountsOrders is
                    // both tested and passed to the windows.
                    List<THAccounts> list = SearchHAccountsForListByAli();
                    if (list != null)
                        aliamount = GetAliAmount(list);

                    if (list.Count > 0)
                    {
                        // For example, Ye 60 with aliamount 60 takes the automatic path, because
                        // the comparison is <=.
                        if (AccountsOrders.Ye <= aliamount)
                        {
                            SetAliZiZhiJi(OrderList, true);

                            //如果是支付保支付
                            THAccounts ath = new THAccounts();
                            if (!string.IsNullOrWhiteSpace(AccountsOrders.OrderNo))
                                ath.No = AccountsOrders.OrderNo;
                            if (!string.IsNullOrWhiteSpace(AccountsOrders.RelaCode))
                                ath.RelaCode = AccountsOrders.RelaCode;
                            BalanceMode<Model.HotelModels.Accounts> bm = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(ath, "#");
                            // The refresh comes before SetAccountOrderComputeData, which then
                            // works on the reloaded bm.
                            Refresh(true);

                            SetAccountOrderComputeData(bm, AccountsOrders);

                            //退款完成
                            if (AccountsOrders.Ye == 0)
                            {
                                // The refund is complete once the recomputed balance is zero.
                                this.CheckOut(null);
                                return;
                            }

                            else
                            {
                                // Whatever is still owed goes to the manual refund window.
                                ShowRefundWindow(AccountsOrders);
                                return;
                            }
                        }

                        else
                        {
                            ShowRefundWindow(AccountsOrders);
                            return;

                        }

                    }

                    else
                    {
                        ShowRefundWindow(AccountsOrders);
                        return;
                    }
                    #endregion
                }

                else if (AccountsOrders.Ye < 0)
                {


                    //表示收款 
                    ShowCollectionWindow(AccountsOrders);
                    // Collection flow for a single order that still owes money.
                    return;



                }

                else if (AccountsOrders.Ye == 0)
                {
                    #region 判断如果订单存在支付宝 表示支付成功，设置其业务字段
                    // Zero balance: mark the matching orders before checkout.
                    List<THAccounts> list = SearchHAccountsForListByAli();
                    if (list != null)
                        aliamount = GetAliAmount(list);

                    if (list.Count > 0)
                    {
                        SetAliZiZhiJi(OrderList, false);

                    }
                    #endregion

                    // The last step of the zero-balance case, so no return is needed.
                    CheckOut(null);
                }
            }

            #endregion

        }

        /// <summary>
        /// 处理支付宝收银员操作
        /// </summary>
        /// <param name="authAcc"></param>
        /// <param name="type">0 支付宝授权 1，撤销其他</param>
        /// <returns></returns>
        private bool HandleAuth(List<Accounts> authAcc, int type = 0, bool isLian = false)
        {
            //深拷贝
            AccountsOrder ao = new AccountsOrder();
            // The dialog receives the copy from DeepCopyHelper rather than AccountsOrders itself.
            ao = DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(AccountsOrders);

            // Unless isLian is set, only accounts whose No equals the order number reach the
            // dialog.
            if (!isLian)
                authAcc = authAcc.Where(x => x.No == ao.OrderNo).ToList();


            AliAuthHandleWindow aliAw = new AliAuthHandleWindow(ao, authAcc);
            aliAw.ShowDialog();

            // The caller learns only whether the dialog reports HasHandle, which is returned as
            // the result.
            if (aliAw.HasHandle)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// 弹出收款窗口
        /// </summary>
        /// <param name="accountsOrder"></param>
        private void ShowCollectionWindow(AccountsOrder accountsOrder)
        {
            string Result = null;
            AccountsOrder ao = new AccountsOrder();

            // The window works on a copy, and the totals are written back to accountsOrder after
            // it closes.
            ao = DeepCopyHelper.DeepCopy<AccountsOrder, AccountsOrder>(accountsOrder);
            //组装如果是押金订单则抵消
            if ((ao.OrderType == "6") ||
                ((ao.OrderType == "7") && (accountsOrder.FaceMoney > 0) && (accountsOrder.Ye < 0)))
            {
                // Deposit-style case: OrderType "6", or "7" with positive FaceMoney and a negative
                // balance, collects FaceMoney. For example, FaceMoney 200 gives
                // SelectedAccountsBlance 200 and Ye -200.
                ao.SelectedAccountsBlance = ao.FaceMoney;
                ao.Ye = -ao.FaceMoney;
            }
            else
            {
                // Otherwise the amount to collect is the negated balance, so Ye -150 gives 150.
                ao.SelectedAccountsBlance = -ao.Ye;

            }
            // The checkout order number is the order's own number.
            ao.FCheckOutOrderNo = ao.OrderNo;
            // AddHAccounts is handed to the window together with an empty account collection.
            CollectionWindow ao_s_w = new CollectionWindow(ao, AddHAccounts, new ObservableCollection<Accounts>(), "#", "#", "退房订单收款");
            ao_s_w.ShowDialog();
            // Result is read from the window only after ShowDialog returns.
            Result = ao_s_w.Result;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, "AliOrWXinCollectionResult", (m) =>
            {
                Result = m.ToString();
            });
            // Totals flow back from the copy. FaceMoney drops by what was collected, so 200 with
            // Zsk 50 becomes 150.
            accountsOrder.Zxf = ao.Zxf;
            accountsOrder.Zsk = ao.Zsk;
            accountsOrder.FaceMoney = ao.FaceMoney - ao.Zsk;

            //如果不是钟点房自动退房标记需要刷新
            if (!"yes".Equals(accountsOrder.Cancel_Auto))
            {
                // Skipped when Cancel_Auto is "yes".
                Refresh(true);
            }

            // The order lookup uses AccountsOrders.OrderNo, not the accountsOrder parameter.
            if (Result == "账务已平")
            {
                //对接支付宝退款
                ObservableCollection<TUOrder> OrderList = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = AccountsOrders.OrderNo });

                if (SearchHAccountsForListByAli().Count > 0)
                {
                    SetAliZiZhiJi(OrderList, false);
                }
            }

            // OrderType "6" and "7" orders skip HandleNM.
            if (accountsOrder.OrderType != "6" && accountsOrder.OrderType != "7")
            {
                HandleNM(Result);


            }
        }


        /// <summary>
        /// 弹出退款窗口
        /// </summary>
        /// <param name="accountsOrder"></param>
        private void ShowRefundWindow(AccountsOrder accountsOrder)
        {
            string Result = null;
            // The dialog works directly on accountsOrder, with an empty account collection.
            RefundManageWindow ao_s_w = new RefundManageWindow(accountsOrder, new ObservableCollection<Accounts>(), "#", "#");

            ao_s_w.ShowDialog();


            // Cancelling refreshes the view and leaves before HandleNM runs.
            if (ao_s_w.cancelflag)//添加取消的退款对账的标记
            {
                Refresh(true);
                return;
            }


            // The outcome comes from accountsOrder.Ye as it stands after the dialog: 0 gives
            // "账务已平", and anything else gives "账务未平".
            if (accountsOrder.Ye == 0)
                Result = "账务已平";
            else
                Result = "账务未平";

            //如果不是钟点房自动退房标记需要刷新
            if (!"yes".Equals(accountsOrder.Cancel_Auto))
            {
                // Skipped when Cancel_Auto is "yes".
                Refresh(true);
            }


            // The order is marked only when the balance is even and SearchHAccountsForListByAli
            // returns lines.
            if (Result == "账务已平" && SearchHAccountsForListByAli().Count > 0)
            {
                //对接支付宝退款
                ObservableCollection<TUOrder> OrderList = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = AccountsOrders.OrderNo });

                SetAliZiZhiJi(OrderList, false);


            }
            // Unlike the collection window, only OrderType "7" skips HandleNM here.
            if (accountsOrder.OrderType != "7")
            {
                HandleNM(Result);
            }
        }

        /// <summary>
        /// 全选功能处理方法
        /// </summary>
        public DelegateCommand<object> SelectAllCommand
        {
            get
            {
                // Each read of the property builds a new command object.
                return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll);

            }
        }


        /// <summary>
        /// 全选功能
        /// </summary>
        /// <param name="o"></param>
        private void ExecSelectAll(object o)
        {
            bool flag;
            // A null parameter means deselect. Any other value must be a bool, or the cast throws.
            flag = o == null ? false : (bool)o;
            SelectAll(flag);
        }

        /// <summary>
        /// 全选功能方法定义
        /// </summary>
        /// <param name="isSelected"></param>
        private void SelectAll(bool isSelected)
        {

            // Clearing first lets the list be rebuilt from ThAccountsList without duplicates.
            SelectedAccountsItems.Clear();

            foreach (Accounts a in ThAccountsList)
            {
                a.IsCheck = isSelected;
            }




            if (isSelected)
            {
                // Checked case: every line is added to SelectedAccountsItems.
                IsAllChecked = true;

                foreach (Accounts s in ThAccountsList)
                {
                    SelectedAccountsItems.Add(s);

                }
            }
            else
            {
                // Unchecked case: the selection list stays empty.
                IsAllChecked = false;

                SelectedAccountsItems.Clear();
            }


        }

        /// <summary>
        /// 全选功能处理判断
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanExecSelectAll(object o)
        {
            // Select-all is always available.
            return true;
        }

        /// <summary>
        /// 账务明细单项选择处理
        /// </summary>
        public DelegateCommand<object> SelectItemCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem);
            }
        }

        /// <summary>
        /// 选择
        /// </summary>
        /// <param name="o"></param>
        private void ExecSelectItem(object o)
        {

            // The parameter must be an Accounts line, and its IsCheck is read as the new state.
            Accounts s = o as Accounts;

            // A line that is already in SelectedAccountsItems is added again.
            if (s.IsCheck)
            {
                SelectedAccountsItems.Add(s);
            }
            else
            {
                SelectedAccountsItems.Remove(s);
            }

            // Three states: none selected gives false, all selected gives true, and anything else
            // gives null. For example, 3 of 5 lines gives null.
            if (SelectedAccountsItems.Count == 0)
            {
                IsAllChecked = false;
            }
            else if (SelectedAccountsItems.Count == ThAccountsList.Count)
            {
                IsAllChecked = true;
            }
            else
            {

                IsAllChecked = null;
            }

        }


        private bool CanExecSelectItem(object o)
        {
            // Item selection is always available.
            return true;
        }

        /// <summary>
        /// 判断账务管理页面能否挂帐或开发票
        /// </summary>
        /// <returns></returns>
        public bool GetOrderCanRichOrGua()
        {
            // Only the first relation matching both the relation code and the order number is
            // checked.
            TUOrderRela tr = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelaCode = AccountsOrders.RelaCode, OrderNo = AccountsOrders.OrderNo }).FirstOrDefault();

            if (tr == null)
            {
                // Without a relation the order can neither be put on account nor invoiced.
                return false;
            }
            else
            {
                // InvoicState "3" also blocks these actions, and any other state allows them.
                if (tr.InvoicState == "3")
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 如果是全部账务显示，返回指定订单，赋值信息
        /// </summary>
        /// <param name="ao"></param>
        /// <param name="ord"></param>
        private TUOrder GetAllOrders(AccountsOrder ao, TUOrder ord)
        {
            // This applies only when the view shows all orders. Otherwise ord is returned
            // unchanged.
            if (AccountsOrders.Name == "全部订单")
            {
                if (GuestImage != null)
                {
                    // The guest image is cleared in the all-orders view.
                    GuestImage = null;
                }
                // Relations are found by reCode, and the loop stops at the first relation whose
                // order lookup returns a result.
                ObservableCollection<TUOrderRela> trList = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelaCode = reCode });
                if (trList.Count > 0)
                {
                    foreach (var item in trList)
                    {
                        ObservableCollection<TUOrder> ordList = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = item.OrderNo });
                        if (ordList.Count > 0)
                        {
                            ord = ordList.First();
                            break;
                        }
                    }
                }
                // Values are copied into ao only for an order of type "7".
                if (ord != null && ord.OrderType == "7")
                {
                    ao.OrderType = ord.OrderType;
                    ao.OrderNo = ord.OrderNo;
                    // A missing Days value counts as one night.
                    ao.DayNight = ord.Days == null ? 1 : ord.Days.Value;
                    ao.Guarantee = ord.CreditLimit;
                    ao.OrderAllRoomPrice = ord.RoomCreditLimit;
                    ao.GiftPrice = ord.Gift_flash_limit;
                    // The credit limit is room credit plus guarantee, rounded to 2 places, and a
                    // null sum gives 0. For example, 300 + 200 gives 500.
                    ao.CreditLimit_Mine = Math.Round(((ao.OrderAllRoomPrice + ao.Guarantee) ?? 0), 2);
                    // A negative or zero ExRoomPrice is set to 0.
                    if (ao.ExRoomPrice <= 0)
                    {
                        ao.ExRoomPrice = 0;
                    }
                    // For example, Zxf 800, Thirdxf 0, limit 500 and Zsk 100 give 800 - 500 - 100
                    // = 200. Results below zero are set to 0.
                    ao.FaceMoney = Math.Round(((ao.Zxf + ao.Thirdxf) - ao.CreditLimit_Mine) ?? 0, 2) - ao.Zsk;
                    if (ao.FaceMoney <= 0)
                    {
                        ao.FaceMoney = 0;
                    }
                }
            }

            // This returns the found order, or the ord argument when no lookup succeeds.
            return ord;
        }
    }
}
