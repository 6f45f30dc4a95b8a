/*
 * This window lets a user settle the accounts of one order. It builds an InvoicingVM from the
 * order and makes it the DataContext. Each button opens a modal child window and passes it
 * _vm.SelectOrders.UOrder, usually with the VM's AddAccountsList. When the dialog returns, the
 * handler reads totals such as Zsk, Zxf, Ff and Ye back from that same order object into the VM
 * and resets the displayed balance and its label. Most handlers first check a permission code
 * through User.VerifyAuthority and return silently when it fails. Confirming saves only when the
 * balance Ye is exactly zero.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Common;
using Common.Event;
using ALMERO.SvcModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Client.Services;
using MELREVIO.MarketingManagement;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using Model.HotelModels;
using Model.UserModels;
using Reception.Bussiness;
using Reception.ViewModel;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// 账务处理窗体
    /// </summary>
    public partial class InvoicingWindow : RadWindow
    {
        /// <summary>
        /// Holds the order object for the handler that is running. Each handler reassigns it from
        /// _vm.SelectOrders.UOrder before opening a child window, then reads the updated totals
        /// from it after the dialog closes.
        /// </summary>
        public AccountsOrder Accountsorder;

        /// <summary>
        /// 标识。标识当前窗体是用来做什么的。主要用来控制当客人在住抵离时，点击不同按钮输出的是不同的数据
        /// </summary>
        private readonly string flag = "";

        /// <summary>
        /// 窗体绑定的VM
        /// </summary>
        private InvoicingVM _vm;

        /// <summary>
        /// 账务信息
        /// </summary>
        public THAccounts addHAccounts;

        /// <summary>
        /// Holds the account row chosen for reversal. Only BtnRich_Click sets it, from
        /// _vm.SelectAccounts.
        /// </summary>
        public Accounts accounts;

        /// <summary>
        /// 来源。1代表MainWindow
        /// </summary>
        private readonly string _sale = "";
        /// <summary>
        /// Flag is kept for the later SaveHandle call. sale is kept only to pass on to the minibar
        /// window. orderRelaModel.UOrder must not be null, because its RoomNo is read before the VM
        /// exists.
        /// </summary>
        public InvoicingWindow(OrderRelaModel orderRelaModel, string Flag, string sale = "")
        {

            InitializeComponent();
            // 设置默认弹出来的位置
            Owner = Application.Current.MainWindow;
            flag = Flag;
            // An order without a room number cannot be charged room fees, so the room-charge
            // button is disabled and BtnRoomCharge_Click cannot run for it.
            if (string.IsNullOrEmpty(orderRelaModel.UOrder.RoomNo))
            {
                BtnRoomCharge.IsEnabled = false;
            }
            _sale = sale;
            _vm = new InvoicingVM(orderRelaModel, "");
            // Setting the VM as DataContext lets the XAML bindings show the VM's lists, totals,
            // Disye and LabelText.
            DataContext = _vm;
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Ye is nullable, and null counts as unbalanced just as a nonzero value does. Ye = 0
            // calls SaveHandle(flag), and the window closes only if that returns true. Ye = -50 or
            // null shows "账务未平" and keeps the window open.
            if (_vm.SelectOrders.UOrder.Ye != null && _vm.SelectOrders.UOrder.Ye == 0)
            {
                if (_vm.SaveHandle(flag))
                {
                    Close();
                }
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "账务未平" });
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 点击弹出押金窗口
        /// </summary>
        private void BtnPayDeposit_Click(object sender, RoutedEventArgs e)
        {
            // The deposit window needs permission TSQX0024. Without it the click does nothing.
            if (!User.VerifyAuthority(Constants.TSQX0024))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
            }
            // The literal arguments "1" and 0 go unchanged to PayDepositWindow. Accountsorder and
            // AddAccountsList are the same objects the VM holds, so the totals read after
            // ShowDialog come from this order.
            var payDepositWindow = new PayDepositWindow(Accountsorder, _vm.AddAccountsList, "1", 0);
            payDepositWindow.ShowDialog();

            _vm.Statistical.Zsk = Accountsorder.Zsk;
            // Disye always shows the size of the balance, and LabelText carries its sign.
            // Convert.ToDecimal turns a null Ye into 0. For example, Ye = -120.5 gives Disye 120.5
            // and the label "应收:".
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            // A comparison with a null Ye is false, so neither branch runs. When Ye is exactly 0
            // the label also keeps its previous text; only Disye changes.
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
        /// <summary>
        /// 点击弹出小吧消费窗口
        /// </summary>
        private void BtnMinibars_Click(object sender, RoutedEventArgs e)
        {
            
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
            }
            // The minibar window is the only child that receives the _sale value given to the
            // constructor. Afterwards both the consumption total Zxf and the Sp total are copied
            // back.
            var minibarsWindow = new MinibarsWindowNew(Accountsorder, _vm.AddAccountsList, "2", _sale, false);
            minibarsWindow.ShowDialog();
            _vm.Statistical.Zxf = Accountsorder.Zxf;
            _vm.TotalSp = Accountsorder.Sp;
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
        /// <summary>
        /// 点击弹出房费窗口
        /// </summary>
        private void BtnRoomCharge_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0025))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
            }
            // PayDeposit on the shared order is overwritten with the room price before the
            // room-charge window opens. The order keeps that value after the dialog closes.
            Accountsorder.PayDeposit = Accountsorder.Price;
            var roomChargeWindow = new RoomChargeWindow(Accountsorder, _vm.AddAccountsList, "1");
            roomChargeWindow.ShowDialog();
            // Room charges affect both the consumption total and the room-fee total, so both Zxf
            // and Ff are refreshed.
            _vm.Statistical.Zxf = Accountsorder.Zxf;
            _vm.Statistical.Ff = Accountsorder.Ff;
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
        /// <summary>
        /// 点击弹出收款窗口
        /// </summary>
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            // The snapshot copies the current account rows before the collection dialog, so the
            // row count can be compared afterwards.
            ObservableCollection<Accounts> OldAccountsList = new ObservableCollection<Accounts>();
            if (!User.VerifyAuthority(Constants.TSQX0026))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
                // SelectedAccountsBlance is the negated balance. For example, Ye = -300 gives 300,
                // and a null Ye stays null.
                Accountsorder.SelectedAccountsBlance = 0 - Accountsorder.Ye;
                Accountsorder.Hotelcode = User.GetUser().HotelCode;
                addHAccounts = _vm.AddHAccounts;
                // FCheckOutOrderNo is pointed at the order's own number before the collection and
                // refund windows use the order.
                Accountsorder.FCheckOutOrderNo = Accountsorder.OrderNo;
                _vm.AddAccountsList.ToList().ForEach(x =>
                {
                    OldAccountsList.Add(x);
                });
            }
            var collectionWindow = new CollectionWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "2", "2", "历史订单走结收款");
            collectionWindow.ShowDialog();

            // The account list is reloaded only when the dialog added no rows and IsVerifyPassword
            // is set. For example, with 5 rows before and after and the flag true, it refreshes;
            // with 6 rows after, it does not.
            if (_vm.AddAccountsList.Count() == OldAccountsList.Count()&&Accountsorder.IsVerifyPassword)
            {
                _vm.RefreshAccList();
            }
            _vm.Statistical.Zsk = Accountsorder.Zsk;
            // Here a null Ye becomes 0, and Ye is rounded to two decimals with Math.Round's
            // default to-even midpoint rule. For example, -12.345 becomes -12.34, so Disye shows
            // 12.34.
            _vm.Disye = Math.Abs(Math.Round(Accountsorder.Ye ?? 0, 2));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
        /// <summary>
        /// 退款按钮
        /// </summary>
        private void BtnRefund_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0027))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
                addHAccounts = _vm.AddHAccounts;
                Accountsorder.FCheckOutOrderNo = Accountsorder.OrderNo;
            }
            // The refund window gets permission TSQX0027 first, along with the order and the list.
            // The literal arguments "2", "2" go through unchanged.
            var refundManageWindow = new RefundManageWindow(Accountsorder, _vm.AddAccountsList, "2", "2");
            refundManageWindow.ShowDialog();
            // The account list is reloaded only when the refund was not a cash refund. After a
            // cash refund the list is left as the dialog left it.
            if(!refundManageWindow.isCashRefund)
            {
                _vm.RefreshAccList();
            }
            _vm.Statistical.Zsk = Accountsorder.Zsk;
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
        /// <summary>
        /// 挂账按钮
        /// </summary>
        private void BtnGua_Click(object sender, RoutedEventArgs e)
        {
            if (!User.VerifyAuthority(Constants.TSQX0028))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
                // As in collection, the negated balance is set as the amount to charge to an
                // account before GuaWindow opens.
                Accountsorder.SelectedAccountsBlance = 0 - Accountsorder.Ye;
                addHAccounts = _vm.AddHAccounts;
            }
            //区分公司挂账、协议单位挂账
            //非在住客时代表打开的是公司挂账
            if (Accountsorder.Name == "非在住客")
            {
                var guaWindow = new GuaWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1",1);
                guaWindow.ShowDialog();
                // A closeflag of "1" copies the chosen account number into both the order's
                // UnitAccNo and the VM's AddHAccounts.CustomAccNo. Any other closeflag leaves both
                // unchanged.
                if (guaWindow.closeflag == "1")
                {
                    Accountsorder.UnitAccNo = guaWindow.accNo;
                    _vm.AddHAccounts.CustomAccNo = Accountsorder.UnitAccNo;
                }
            }
            else
            {
                var guaWindow = new GuaWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1",0);
                guaWindow.ShowDialog();
                if (guaWindow.closeflag == "1")
                {
                    Accountsorder.UnitAccNo = guaWindow.accNo;
                    _vm.AddHAccounts.CustomAccNo = Accountsorder.UnitAccNo;
                }
            }

            // Charging to an account refreshes only the balance display. No Statistical total is
            // copied back here.
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }

        }
        /// <summary>
        /// 冲账
        /// </summary>
        private void BtnRich_Click(object sender, RoutedEventArgs e)
        {
            // Reversal is checked in layers. TSQX0013 is always needed, and certain business types
            // need TSQX0014, TSQX0015 or TSQX0016 as well.
            if (!User.VerifyAuthority(Constants.TSQX0013))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
                addHAccounts = _vm.AddHAccounts;
                // The row to reverse is whatever is selected in the VM at the moment of the click.
                accounts = _vm.SelectAccounts;
                #region 内部挂账
                if (accounts.BusinessType == Constants.YYXM_SR_XF_KFB)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0014))
                    {
                        return;
                    }
                }
                #endregion
                #region 调账
                if (accounts.BusinessType == Constants.YYXM_SR_FF_QRZ || accounts.BusinessType == Constants.YYXM_SR_FF_BRZ || accounts.BusinessType == Constants.YYXM_SR_FF_ZD || accounts.BusinessType == Constants.YYXM_SR_FF_FFZK || accounts.BusinessType == Constants.YYXM_SR_FF_JCF)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0015))
                    {
                        return;
                    }
                }
                #endregion
                #region 预付收款
                if (accounts.BusinessType == Constants.YYXM_JS_YJ_XJ ||
                    accounts.BusinessType == Constants.YYXM_JS_YJ_YHK ||
                    accounts.BusinessType == Constants.YYXM_JS_YJ_HYDB ||
                    accounts.BusinessType == Constants.YYXM_JS_YJ_YSQ)
                {
                    if (!User.VerifyAuthority(Constants.TSQX0016))
                    {
                        return;
                    }
                }
                #endregion
                #region 转账
                // A row of type "YW-JS-GZ-THIRD" ends the click at once, with no message shown.
                if (accounts.BusinessType == "YW-JS-GZ-THIRD")
                {
                    return;
                }
                #endregion
            }
            // Only the first matching condition applies. Each one shows its message and skips the
            // RichWindow. A row goes to RichWindow only if it has a business type, has an Id, and
            // has AccAttr other than null, "4" or "0". It must also not be an Alipay or WeChat
            // receipt, deposit or refund type. It must not be marked "0" or "1" for split, merge
            // or transfer state. It must not be YYXM_JS_YJ_AliYSQ and must not be linked to a
            // room-voucher account.
            if (accounts.BusinessType == null)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择被冲调账务" });
            }
            else if(accounts.AccAttr == null || accounts.AccAttr.Equals("4") || accounts.AccAttr.Equals("0") || accounts.Id == null || accounts.Id.Equals("") || accounts.BusinessType.Equals("YW-JS-GZ-THIRD"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
            }
            else if (accounts.BusinessType=="YW-JS-SK-AliPay"||accounts.BusinessType == "YW-JS-YJ-AliPay"|| accounts.BusinessType == "YW-JS-DJ-AliPay"|| accounts.BusinessType == "YW-JS-YJ-AliYSQ")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付宝收款暂不允许冲调" });
            }
            else if (accounts.BusinessType == "YW-JS-SK-WXinPay" || accounts.BusinessType == "YW-JS-YJ-WXinPay" || accounts.BusinessType == "YW-JS-DJ-WXinPay"|| accounts.BusinessType == "YW-JS-YJ-WxYSQ")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "微信收款暂不允许冲调" });
            }
            else if (accounts.BusinessType == "YW-JS-TK-AliPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "支付宝退款暂不允许冲调" });
            }
            else if (accounts.BusinessType == "YW-JS-TK-WeChatPay")
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "微信退款暂不允许冲调" });
            }
            else if (accounts.SplitState == "0" ||
                accounts.SplitState == "1" ||
                accounts.MergeState == "0" ||
                accounts.MergeState == "1" ||
                accounts.TransferState == "0" ||
                accounts.TransferState == "1" )
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });

            }
            else if(accounts.BusinessType== Constants.YYXM_JS_YJ_AliYSQ)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该数据不能冲调" });
            }
            else if (accounts.AccountIdDJQ!=null)
            {
                // A room fee settled by a room voucher carries AccountIdDJQ, and such a row is
                // refused.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "房券核销的房费不能冲调" });
            }
            else
            {
                var richWindow = new RichWindow(Accountsorder, addHAccounts, accounts, _vm.AddAccountsList, "1");
                richWindow.ShowDialog();
            }
            // The balance display is refreshed even when a message blocked the reversal, so the
            // label still reflects the current Ye.
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }

        }
        /// <summary>
        /// 免单
        /// </summary>
        private void BtnFree_Click(object sender, RoutedEventArgs e)
        {
            // The free-of-charge window needs permission TSQX0020. Only the balance display is
            // updated afterwards.
            if (!User.VerifyAuthority(Constants.TSQX0020))
            {
                return;
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
            }
            if (_vm != null)
            {
                addHAccounts = _vm.AddHAccounts;
            }
            var freeWindow = new FreeWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1");
            freeWindow.ShowDialog();

            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
        /// <summary>
        /// 其它
        /// </summary>
        private void BtnOther_Click(object sender, RoutedEventArgs e)
        {
            // The "other" window is opened with no permission check.
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
                addHAccounts = _vm.AddHAccounts;
            }
            var otherWindow = new OtherWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1");
            otherWindow.ShowDialog();

            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
        #region 删除

        /// <summary>
        /// 点击DataGrid右边的删除按钮，触发的操作
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            // If _vm is missing, the handler falls back to the DataContext, in case it was
            // replaced after construction.
            if (_vm == null)
            {
                _vm = DataContext as InvoicingVM;
            }
            // Deletion acts on the row selected in DataGrid2. With no selection the click does
            // nothing.
            var items = DataGrid2.SelectedItem as Accounts;
            if (items == null)
            {
                return; //删除一个选中行
            }
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
                // DeleteCommand receives the row and the VM's current order. The balance shown
                // afterwards is read from that order.
                _vm.DeleteCommand(items, _vm.SelectOrders.UOrder);
            }
            _vm.Disye = Math.Abs(Convert.ToDecimal(Accountsorder.Ye));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
        #endregion
        /// <summary>
        /// 加载账务新增窗体
        /// </summary>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // The window closes only when SaveAddAccount reports success. Otherwise it stays open
            // with the entered data.
            if (_vm.SaveAddAccount())
            {
                Close();
            }
        }


        /// <summary>
        /// 账务转账
        /// </summary>
        private void Transfer_Click(object sender, RoutedEventArgs e)
        {
            // Transfer needs permission TSQX0060. Unlike the other handlers, it passes
            // AccountsList rather than AddAccountsList. It then re-initialises the whole VM
            // instead of copying totals back.
            if (!User.VerifyAuthority(Constants.TSQX0060))
            {
                return;
            }
            //加载账务转账界面
            new AccountsTransfer(_vm.AccountsList,_vm.SelectOrders.UOrder).ShowDialog();
            //重新刷新
            _vm.Init();
        }

        /// <summary>
        /// Opens coupon verification for the order. It snapshots the account rows first, so the
        /// list can be refreshed afterwards if no row was added.
        /// </summary>
        private void BtnVoucher_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<Accounts> OldAccountsList = new ObservableCollection<Accounts>();
            if (_vm != null)
            {
                Accountsorder = _vm.SelectOrders.UOrder;
                addHAccounts = _vm.AddHAccounts;
                _vm.AddAccountsList.ToList().ForEach(x =>
                {
                    OldAccountsList.Add(x);
                });
            }
            // When the hotel constant C_YHQHX has FirstValue "2", any existing verification log
            // for this order blocks a further voucher. A missing constant does not block it.
            if (MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "C_YHQHX" }).FirstOrDefault()?.FirstValue == "2")
            {
                // The log is queried with a null PageUtil, and the resulting List is copied. A
                // non-empty result means the order already has a verified coupon.
                var ZsVoucher = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.SearchVerificateLogForPage(new YMVerificateLog() { OrderNo = Accountsorder.OrderNo, SiteCode = User.GetUser().HotelCode, HotelCode = User.GetUser().HotelCode }, (PageUtil)null).List.ToList();
                if (ZsVoucher.Count > 0)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "同一订单仅限一张优惠券！" });
                    return;
                }
            }
            // The literal arguments "" and 2 go unchanged to VoucherVerification. The order and
            // the account header are passed, but the account list is not.
            new VoucherVerification(Accountsorder, addHAccounts, "", 2).ShowDialog();
            //与原账务比较，优惠券取消使用时刷新账务信息
            if (_vm.AddAccountsList.Count() == OldAccountsList.Count()&& Accountsorder.IsVerifyPassword)
            {
                _vm.RefreshAccList();
            }
            // As in collection, a null Ye counts as 0 and is rounded to two decimals before its
            // absolute value is shown.
            _vm.Statistical.Zsk = Accountsorder.Zsk;
            _vm.Disye = Math.Abs(Math.Round(Accountsorder.Ye ?? 0, 2));
            if (Accountsorder.Ye > 0)
            {
                _vm.LabelText = "应退：";
            }
            else if (Accountsorder.Ye < 0)
            {
                _vm.LabelText = "应收:";
            }
        }
    }

}
