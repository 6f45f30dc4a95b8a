/*
 * Runs the checkout, reversal and cash-refund actions of the order-accounts view model.
 * SettleMehod first checks permissions and the dishes, then builds an operation record and opens
 * the dialog for the chosen payment type. It passes that dialog new lists of the order's dishes,
 * surcharges and operations, and reloads the account grid if the dialog succeeds. Once
 * OrderAccountCollect reports checked out, it refreshes table states, prints the bill through
 * FrontRealPrint and, when SnackFlag is 1, resets the order and reloads the dishes. RepealCom and
 * RefundMethod each open their own dialog for SelectAccountsItem and call LoadAccount when it
 * succeeds.
 */
using ALMERO.Common;
using ALMERO.Common.Module.VerifyWindow;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.FrontPrint;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Print;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using SocketBase;
using GalaSoft.MvvmLight.Messaging;
 
namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region 结账方式
        /// <summary>
        /// obj is the payment type key and must be a non-null string, because Equals is called on
        /// it directly. memberNo goes only to the member card dialog. A key not listed in the
        /// switch opens nothing and leaves result false, but the checked-out handling below still
        /// runs.
        /// </summary>
        private void SettleMehod(object obj,string memberNo)
        {
            string type = obj as string;
            // The free key needs CYTSQX0016. A user without it can still go on if the
            // VerifyAuthority dialog succeeds; otherwise nothing else runs. The other keys check
            // CYTSQX0008 inside their own case, with no override dialog.
            if (type.Equals("free") && !User.VerifyRolePerm(Constants.CYTSQX0016))
            {
                VerifyAuthority verify = new VerifyAuthority(Constants.CYTSQX0016);
                verify.Owner = Application.Current.MainWindow;
                verify.ShowDialog();
                if (!verify.IsSuccess)
                {
                    return;
                }
            }
            bool result = false;
            // Dish checks run only when SnackFlag is 0. Any dish without an Id blocks checkout
            // outright. Each weigh dish that has not been weighed asks for confirmation, and
            // declining any one of them aborts.
            if (SnackFlag == 0)
            {
                if (OrderDishesList.Where(x=>!x.Id.HasValue).Any())
                {
                    NotificationShow.ShowWarningBox("存在未下单菜品,不能结账！");
                    return;
                }
                foreach (var v in OrderDishesList)
                {
                    if (v.IsWeighDish == 1 && v.IsWeigh != 1)
                    {
                        if (UMessageBox.Show(Constants.TOOLTIPTITLE, "菜品" + v.DishName + "未过磅，是否继续结账？") != true)
                        {
                            return;
                        }
                    }
                }
            }

            YUOrder model = new YUOrder(); 
            model = OrderAccountCollect.UOrder;
            // Builds the operation record for this checkout from the current user, host and site.
            // Its description leaves the payment method and checkout amount labels empty.
            YUOperation operGetAccounts = new YUOperation();
            operGetAccounts.OperationType = "结账";
            operGetAccounts.Creater = User.GetUser().UserId;
            operGetAccounts.Ip = User.GetHostIp();
            operGetAccounts.TableNumber = model.TableNumber;
            operGetAccounts.OrderNo = model.OrderNo;
            operGetAccounts.Computer = User.GetHostName();
            operGetAccounts.SideCode = User.GetSiteCode().SiteCode;
            string content = "结账(订单号：" + model.OrderNo + ",桌台：" + model.TableNumber + ",消费金额：" + ConvertDecimal(OrderAccountCollect.SumConsume) + ",付款方式：,结账金额：)";
            operGetAccounts.OperationDescription = content;
            operGetAccounts.BatchNumber = model.BatchNumber;
            // A new list holding the existing OperationList entries plus this record. The dialogs
            // get a further copy made with ToList, so OperationList itself is not extended here.
            List<YUOperation> lsOrderOper = OperationList.ToList();
            lsOrderOper.Add(operGetAccounts);
            switch (type)
            {
                case "free":
                    DiscountedWayView free = new DiscountedWayView(type, OrderAccountCollect, OrderDishesList.ToList(), OrderSurchargeList.ToList(), lsOrderOper.ToList());
                    // RefreshHandle is tied to InitVM only while the modal dialog is open, so the
                    // dialog can reload this view model meanwhile. Detaching right after
                    // ShowDialog keeps that dialog's view model from calling InitVM later.
                    free._vm.RefreshHandle += InitVM;
                    free.ShowDialog();
                    free._vm.RefreshHandle -= InitVM;
                    result = free.result;
                    break;
                case "voucher":
                    // A Ye of zero blocks the voucher dialog.
                    if (OrderAccountCollect.Ye == 0)
                    {
                        NotificationShow.ShowWarningBox("应收金额为0，不能进行优惠券操作！");
                        return;
                    }
                    SysParaModel paraModel = ALMERO.Services.ServiceConnect.SysConnect.SearchSysParameter(new SysParaModel() { SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetSiteCode().HotelCode, Code = "XY_YHQHX" }).FirstOrDefault();
                    // When parameter XY_YHQHX exists with FirstValue "2", any verification log
                    // already recorded for this order blocks another coupon. If the parameter is
                    // missing or has any other value, this check is skipped.
                    if (paraModel != null && paraModel.FirstValue == "2")
                    {
                        List<YMVerificateLog> list = MarketingConnect.SearchVerificateLogForPage(new YMVerificateLog() { OrderNo = model.OrderNo, SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetSiteCode().HotelCode }, null).List.ToList();
                        if (list.Count > 0)
                        {
                            NotificationShow.ShowWarningBox("同一订单仅限一张优惠券！");
                            return;
                        }
                    }
                    // The receivable passed to the coupon dialog, e.g. Consume 10000 +
                    // BalanceMinCharge 0 + Others 500 - Discounts 1000 - Giving 200 - SystemAutoML
                    // 300 = 9000.
                    var receivable = OrderAccountCollect.Consume + OrderAccountCollect.BalanceMinCharge + OrderAccountCollect.Others - OrderAccountCollect.Discounts - OrderAccountCollect.Giving - OrderAccountCollect.SystemAutoML;
                    AddCouponVerificate iswindow = new AddCouponVerificate(receivable, OrderAccountCollect.UOrder, OrderDishesList.ToList(), "");
                    iswindow.ShowDialog();
                    result = iswindow.result;
                    break;
                // cash and bank_card share one CollectionView, which receives the key to tell them
                // apart. Every case from here down requires CYTSQX0008.
                case "cash": case "bank_card":
                    if (!User.VerifyRolePerm(Constants.CYTSQX0008))
                    {
                        NotificationShow.ShowWarningBox("该用户没有结账权限！");
                        return;
                    }
                    CollectionView cash = new CollectionView(type, OrderAccountCollect, OrderDishesList.ToList(), OrderSurchargeList.ToList(), lsOrderOper.ToList());
                    cash._vm.RefreshHandle += InitVM;
                    cash.ShowDialog();
                    cash._vm.RefreshHandle -= InitVM;
                    result = cash.result;
                    break;
                case "mem_card":
                    if (!User.VerifyRolePerm(Constants.CYTSQX0008))
                    {
                        NotificationShow.ShowWarningBox("该用户没有结账权限！");
                        return;
                    }
                    BrushMemCardView memCard = new BrushMemCardView(OrderAccountCollect, OrderDishesList.ToList(), OrderSurchargeList.ToList(), lsOrderOper.ToList(), memberNo);
                    memCard.Owner = Application.Current.MainWindow;
                    memCard._vm.RefreshHandle += InitVM;
                    // If the member card view model reports IsCheckout as true, the dialog is
                    // never shown, and result is read from the window without it having been
                    // opened.
                    if (!memCard._vm.IsCheckout())
                    {
                        memCard.ShowDialog();
                    }
                    memCard._vm.RefreshHandle -= InitVM;
                    result = memCard.result;
                    break;
                case "alipay": case "wechat":
                    if (!User.VerifyRolePerm(Constants.CYTSQX0008))
                    {
                        NotificationShow.ShowWarningBox("该用户没有结账权限！");
                        return;
                    }
                    // Third-party payment gets only the key and the account set. It receives no
                    // dish, surcharge or operation lists and has no RefreshHandle wiring.
                    ThirdPayView alipay = new ThirdPayView(type, OrderAccountCollect);
                    alipay.ShowDialog();
                    result = alipay.result;
                    break;
                case "unit_gua":
                    if (!User.VerifyRolePerm(Constants.CYTSQX0008))
                    {
                        NotificationShow.ShowWarningBox("该用户没有结账权限！");
                        return;
                    }
                    // Unit credit uses the order item's ProtocolunitNo to choose the unit.
                    GuaView unitGua = new GuaView(OrderItem.ProtocolunitNo, OrderAccountCollect, OrderDishesList.ToList(), OrderSurchargeList.ToList(), lsOrderOper.ToList());
                    unitGua._vm.RefreshHandle += InitVM;
                    unitGua.ShowDialog();
                    unitGua._vm.RefreshHandle -= InitVM;
                    result = unitGua.result;
                    break;
                case "ff_gua":
                    if (!User.VerifyRolePerm(Constants.CYTSQX0008))
                    {
                        NotificationShow.ShowWarningBox("该用户没有结账权限！");
                        return;
                    }
                    GuaRoomView ffgua = new GuaRoomView(OrderAccountCollect, OrderDishesList.ToList(), OrderSurchargeList.ToList(), lsOrderOper.ToList());
                    ffgua._vm.RefreshHandle += InitVM;
                    ffgua.ShowDialog();
                    ffgua._vm.RefreshHandle -= InitVM;
                    result = ffgua.result;
                    break;
                case "others":
                    if (!User.VerifyRolePerm(Constants.CYTSQX0008))
                    {
                        NotificationShow.ShowWarningBox("该用户没有结账权限！");
                        return;
                    }
                    OtherCollectionView other = new OtherCollectionView(OrderAccountCollect, OrderDishesList.ToList(), OrderSurchargeList.ToList(), lsOrderOper.ToList());
                    other._vm.RefreshHandle += InitVM;
                    other.ShowDialog();
                    other._vm.RefreshHandle -= InitVM;
                    result = other.result;
                    break;
                default:
                    break;
            }
            // result only decides whether the grid reloads. The checked-out branch is tested on
            // its own, so it acts on IsCheckOut as it stands after the dialog and the reload.
            if (result == true)
            {
                LoadAccount();//结账成功刷新账单表格
            }
            if (OrderAccountCollect.IsCheckOut)
            {
                // With SnackFlag 0, table states are refreshed and the accounts window is told to
                // close. For LinkType 1 every table in OrderList is sent; otherwise only the
                // order's own table.
                if (SnackFlag == 0)
                {
                    List<RefreshTableState> table = new List<RefreshTableState>();
                    if (LinkType == 1)
                    {
                        OrderList.ToList().ForEach(x => { table.Add(new RefreshTableState() { TableCode = x.TableCode }); });
                    }
                    else
                    {
                        table.Add(new RefreshTableState() { TableCode = OrderAccountCollect.UOrder.TableCode });
                    }
                    MessageEx.RefreshTableState(table);
                    Messenger.Default.Send<string>("CloseAccountsOrder");
                }
                // Dispatcher.Invoke runs the printing synchronously on the UI thread. The
                // SnackFlag branch after it therefore starts only once printing has finished or
                // returned early.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                  
                    #region 打印
                    BillAccountsModel billModel = new BillAccountsModel();
                    List<PrintDetailsModel> PrintList = new List<PrintDetailsModel>();
                    PrintList = AddPrintDish(OrderDishesList.ToList());
                    ObservableCollection<YUAccounts> accountsList = new ObservableCollection<YUAccounts>();
                    // For LinkType 1, accounts for all linked orders are fetched through
                    // orderNoList with OrderCheckoutState 0, but only when the order has a
                    // RelaCode. Otherwise they are fetched by the single OrderNo. If the guard
                    // fails, the empty collection stays and the bill shows no accounts.
                    if (LinkType == 1)
                    {
                        if (!string.IsNullOrWhiteSpace(OrderAccountCollect.UOrder.RelaCode))
                        {
                            accountsList = ALMERO.Services.ServiceConnect.FrontConnect.SearchAccountsForList(new YUAccounts() { StrOrderNo = orderNoList, OrderCheckoutState = 0 });
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(OrderAccountCollect.UOrder.OrderNo))
                        {
                            accountsList = ALMERO.Services.ServiceConnect.FrontConnect.SearchAccountsForList(new YUAccounts() { OrderNo = OrderAccountCollect.UOrder.OrderNo });
                        }
                    }
                    // Rows with Red equal to 1 are dropped, and GetAccoutsBalance is called only
                    // after AccountsList has been replaced.
                    AccountsList = accountsList.Where(X => X.Red != 1).ToObservableCollection();
                    GetAccoutsBalance();
                    billModel.PrintDetailsList = PrintList;
                    // Amounts are divided by 100 and printed with up to two decimals, e.g.
                    // SumConsume 12350 prints as 123.5 and 12300 as 123.
                    billModel.ReceivableTotalMoney = ((decimal)OrderAccountCollect.SumConsume.Value / 100).ToString("0.##");
                    billModel.ConsumeMoneyStr = GetConsumeMoneyStr(OrderAccountCollect);
                    billModel.CheckoutMoney = ((decimal)OrderAccountCollect.SumSK.Value / 100).ToString("0.##");
                    billModel.CheckOutDetail = GetCollectionMoneyStr();
                    billModel.MemberInfo = GetMemberInfoStr();
                    SysParaModel siteParaList = ALMERO.Services.ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = "P-BILL", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault();
                    billModel.BillRemark = siteParaList == null ? string.Empty : siteParaList.FirstValue;
                    billModel.SiteName = User.GetSiteCode().SiteName;
                    billModel.DocName = "BillAccountsDoc";
                    billModel.NumberCopies = PrintSetConfig.GetBillCopies();
                    // Maps the configured format name to PrintFormat, testing in this order: a
                    // name containing 76 gives 1, 58 gives 0 and A4 gives 2. With no match,
                    // PrintFormat keeps the model's default.
                    if (PrintSetConfig.GetBillPrintFormat().Contains("76"))
                    {
                        billModel.PrintFormat = 1;
                    }
                    else if (PrintSetConfig.GetBillPrintFormat().Contains("58"))
                    {
                        billModel.PrintFormat = 0;
                    }
                    else if (PrintSetConfig.GetBillPrintFormat().Contains("A4"))
                    {
                        billModel.PrintFormat = 2;
                    }
                    if (LinkType == 1)
                    {
                        billModel.OrderNo = OrderAccountCollect.UOrder.RelaCode;
                        string tableNo = "";
                        // Each linked table adds number(name) and a comma, e.g. A1/Hall and
                        // A2/Hall give A1(Hall),A2(Hall) once the trailing comma is trimmed.
                        foreach (YUOrder v in OrderList)
                        {
                            tableNo += v.TableNumber + "(" + v.TableName + "),";
                        }
                        billModel.TableNo = tableNo.TrimEnd(',');
                    }
                    else
                    {
                        billModel.OrderNo = OrderAccountCollect.UOrder.OrderNo;
                        // Without a table name, only the table number is printed.
                        if (!string.IsNullOrWhiteSpace(OrderAccountCollect.UOrder.TableName))
                        {
                            billModel.TableNo = OrderAccountCollect.UOrder.TableNumber + "(" + OrderAccountCollect.UOrder.TableName + ")";
                        }
                        else
                        {
                            billModel.TableNo = OrderAccountCollect.UOrder.TableNumber;
                        }
                    }
                    // DataID holds the single bill order number, which for linked tables is the
                    // RelaCode.
                    billModel.DataID = new List<string>() { billModel.OrderNo };
                    billModel.DishNumber = OrderAccountCollect.UOrder.DinerNum;
                    // When the waiter name equals that placeholder literal, no waiter is printed.
                    billModel.WaiterName = OrderAccountCollect.UOrder.WaiterName == "请选择" ? null : OrderAccountCollect.UOrder.WaiterName;
                    // Both times are the current local time, not a time taken from the order.
                    billModel.SubmitTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    billModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    billModel.SiteCode = OrderItem.SiteCode;
                    // e.g. an order number AB123C yields ABC.
                    billModel.PrintBillType = Regex.Replace(billModel.OrderNo, "[^A-Z]+", "");//账单类型为 SH,RS,XS,YS..
                    //账单自定义设置
                    List<YDBillSettings> lsBill = ALMERO.Services.ServiceConnect.SysConnect.SearchBillSettingsForList(new YDBillSettings()
                    {
                        HotelCode = User.GetUser().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode,
                        State = 0
                    }).ToList();
                    // Active bill settings (State 0) for the hotel and site are turned into extra
                    // bill lines. The call receives the model as filled in so far.
                    List<string> lsLines = AccountDetailVM.GetBillContentList(lsBill, billModel);
                    billModel.PrintBillSettingsList = lsLines;
                    billModel.CustomerSource = GetCustomerName(OrderAccountCollect);
                    try
                    {
                        // With no bill printer set, the warning is shown and the return leaves
                        // only this lambda, so the SnackFlag handling after Invoke still runs.
                        // Print exceptions are caught and shown as warnings rather than stopping
                        // the checkout.
                        if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                        {
                            NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                            return;
                        }
                        FrontRealPrint.FrontPrint(billModel, "BillAccountsRenderer");
                    }
                    catch (Exception ex)
                    {
                        NotificationShow.ShowWarningBox(ex.Message);
                    }
                    #endregion
                }));

                // With SnackFlag 1, CookPrint runs, the order info is cleared and the dish table
                // is reloaded in the background. The reload takes dishes with IsDelete 0 and
                // IsHitShelve 1, and IsBusy is cleared when it completes.
                if (SnackFlag == 1)
                {
                    CookPrint();
                    ClearOrderInfo();
                    new AsyncLoadData().LoadData(() =>
                    {
                        DishModel dModel = new DishModel();
                        dModel.HotelCode = User.GetSiteCode().HotelCode;
                        dModel.SiteCode = User.GetSiteCode().SiteCode;
                        dModel.IsDelete = 0;
                        dModel.IsHitShelve = 1;
                        dModel.IsTemporary = null;
                        dModel.WhereWxOrderType = "Yes";
                        DishInfoList = ALMERO.Services.ServiceConnect.SysConnect.SelectDishTable(dModel).ToObservableCollection();
                    }, () =>
                      {
                          IsBusy = false;
                      });
                }
            }
        }
        /// <summary>
        /// Builds the customer label for the bill. A protocol unit number takes precedence over a
        /// member number. If the unit lookup finds nothing, the result is empty, with no fallback
        /// to the member. The member name is read from this view model's OrderAccountCollect rather
        /// than from orderAcc.
        /// </summary>
        private string GetCustomerName(OrderAccountsSet orderAcc)
        {
            if (!string.IsNullOrEmpty(orderAcc.UOrder.ProtocolunitNo))
            {
                ObservableCollection<ProtocolUnitModel> proUnit = UserConnect.SearchProtocolUnitForList(new ProtocolUnitModel() { HotelCode=orderAcc.UOrder.HotelCode,ArchivesNo = orderAcc.UOrder.ProtocolunitNo }, null).List;
                if (proUnit != null && proUnit.Any())
                {
                    return "(单位)" + proUnit[0].Name;
                }
            }
            else if(!string.IsNullOrEmpty(orderAcc.UOrder.MemberNo))
            {
                return "(会员)" + OrderAccountCollect.Member.Name;
            }
            return "";
        }
        #endregion

        #region 撤销
        public ICommand RepealCommand
        {
            // Created on first access and cached in _repealCom.
            get { return _repealCom ?? (_repealCom = new RelayCommand(param => RepealCom())); }
        }

        /// <summary>
        /// Reverses the selected account row. SelectAccountsItem and its BusinessType must be
        /// non-null, as both are dereferenced directly. A user without CYTSQX0014 must pass
        /// VerifyAuthority.
        /// </summary>
        private void RepealCom()
        {
            if (!User.VerifyRolePerm(Constants.CYTSQX0014))
            {
                VerifyAuthority verify = new VerifyAuthority(Constants.CYTSQX0014);
                verify.Owner = Application.Current.MainWindow;
                verify.ShowDialog();
                if (!verify.IsSuccess)
                {
                    return;
                }
            }
            // A row with both a room order number and a room number is checked against the hotel
            // order list. If no order is found, an error is shown and the reversal stops.
            if (!string.IsNullOrWhiteSpace(SelectAccountsItem.RoomAccountOrderno) && !string.IsNullOrWhiteSpace(SelectAccountsItem.RoomAccountRoomno))
            {
                var dishRoomOrder = ALMERO.Services.ServiceConnect.HotelConnect.SearchOrderList(new OrderModel() { OrderNo = SelectAccountsItem.RoomAccountOrderno }, new ALMERO.SvcModel.PageSplit.PageUtil(1) { PageIndex = 1, Pagesize = Constants.PageSize }).List;
                if (!dishRoomOrder.Any())
                {
                    NotificationShow.ShowErrorBox("该房间已结账，不允许撤销！");
                    return;
                }
            }
            // A room order number without a room number is looked up as a team RelaCode. The team
            // search with InvoicState "1" must return at least one team, or the reversal stops.
            if (!string.IsNullOrWhiteSpace(SelectAccountsItem.RoomAccountOrderno) && string.IsNullOrWhiteSpace(SelectAccountsItem.RoomAccountRoomno))
            {
                var dishUteam = ALMERO.Services.ServiceConnect.HotelConnect.SearchUTeamPage(new MELREVIO.Server.Models.User.TUTeam() { RelaCode = SelectAccountsItem.RoomAccountOrderno, InvoicState = "1", Hotelcode = User.GetUser().HotelCode }, new MELREVIO.Server.Models.Utils.PageUtil(1) { PageIndex = 1, Pagesize = 20 }).List;
                if (!dishUteam.Any())
                {
                    NotificationShow.ShowErrorBox("该团队已结账，不允许撤销！");
                    return;
                }
            }

            // Rows of business type YW-JS-DJQ need an extra confirmation before the reversal
            // dialog opens.
            if (SelectAccountsItem.BusinessType.Equals("YW-JS-DJQ"))
            {
                if (UMessageBox.Show("撤销提示", "优惠券撤销以后将无法退回，是否撤销！", "确定", "取消") != true)
                {
                    return;
                }
            }
            RepealAccountsView repeal = new RepealAccountsView(OrderAccountCollect, SelectAccountsItem);
            repeal.ShowDialog();
            // The grid reloads only when the dialog reports success.
            if (repeal.result == true)
            {
                LoadAccount();//撤销成功刷新账单表格
            }
        }
        #endregion

        #region 退现
        public ICommand RefundCashCommand
        {
            // Created on first access and cached in _refundCashCom.
            get { return _refundCashCom ?? (_refundCashCom = new RelayCommand(param => RefundMethod())); }
        }
        /// <summary>
        /// Opens the refund dialog for the selected account row, passing the argument 2, and
        /// reloads the grid when the dialog reports success.
        /// </summary>
        private void RefundMethod()
        {
            RefundView refund = new RefundView(OrderAccountCollect, SelectAccountsItem, 2);
            refund.ShowDialog();
            if (refund.result == true)
            {
                LoadAccount();
            }
        }
        #endregion
    }
}
