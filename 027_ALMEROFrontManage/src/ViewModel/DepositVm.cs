/*
 * Presents the deposit records of one reservation: it loads the order's deposit accounts from the
 * front service, drops reversed (Red = 1) entries, selects the first one and builds a summary of
 * money per payment type. The collect, reverse, cash-refund and second refund commands each open a
 * modal dialog and then reload the list through DepositAccount. Reverse and both refunds first
 * write an operation log for the selected account, before the reload replaces the selection.
 * Printing turns the selected account and the reservation into a deposit receipt model and sends
 * it to the front printer. Money values are held as integer hundredths and divided by 100 for
 * display.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System.Windows.Input;
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ReserveChildView;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.Print;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.Common;
using ALMERO.FrontPrint;
using ALMERO.Services.ServiceConnect;
using ALMERO.Common.Module.VerifyWindow;
using ALMERO.FrontManage.ChildView;
using System.Text.RegularExpressions;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 预定定金视图逻辑
    /// </summary>
    public class DepositVm : BaseViewModel
    {
        /// <summary>
        /// Each command is created on the first read of its property and then reused.
        /// </summary>
        private RelayCommand _CreditLimitCommand;
        private RelayCommand _PrintCommand;
        private RelayCommand _repealCom;
        private RelayCommand _refundCashCom;
        private RelayCommand _refundCom;

        #region 变量声明
        /// <summary>
        /// Reservation whose deposits are shown; its OrderNo is the key for the account query, the
        /// log entries and the receipt.
        /// </summary>
        private YUReserve _DestineModel;

        private ObservableCollection<YUAccounts> _depositAccountList;
        private YUAccounts _selectDepositAccount;
        private int _count;
        /// <summary>
        /// Summary text such as "(现金：80,微信：20)", rebuilt on each load and left null when the order
        /// has no unreversed deposits.
        /// </summary>
        private string _depositDetail;
        #endregion

        /// <summary>
        /// The list loads at once, so the model passed in must already carry the OrderNo to query
        /// by.
        /// </summary>
        public DepositVm(YUReserve model)
        {
            DestineModel = model;
            DepositAccount();
        }



        #region Event
        /// <summary>
        /// 收款
        /// </summary>
        public ICommand CreditLimitCommand
        {
            get
            {
                return _CreditLimitCommand ??
                       (_CreditLimitCommand = new RelayCommand(param => _CreditLimitCom()));
            }
        }

        private void _CreditLimitCom()
        {
            // The dialog is modal, and the list is reloaded after it closes whatever the outcome,
            // so any new payment appears.
            PayReservationView view = new PayReservationView(DestineModel);
            view.ShowDialog();
            DepositAccount();
        }

        /// <summary>
        /// 定金小票打印
        /// </summary>
        public ICommand PrintCommand
        {
            get
            {
                return _PrintCommand ??
                       (_PrintCommand = new RelayCommand(param => _PrintCom()));
            }
        }

        private void _PrintCom()
        {
            if (SelectDepositAccount == null)
            {
                NotificationShow.ShowWarningBox("无可打印数据，请至少选择一项！");
                return;
            }
            // Red is nullable here, so a missing value makes Equals(1) false; only an explicit 1
            // blocks printing.
            if (SelectDepositAccount.Red.Equals(1))
            {
                NotificationShow.ShowWarningBox("该数据不能打印！");
                return;
            }
            Print();
        }

        /// <summary>
        /// 撤销转账
        /// </summary>
        public ICommand RepealCommand
        {
            get
            {
                return _repealCom ?? (_repealCom = new RelayCommand(x => RepealCom()));
            }
        }

        private void RepealCom()
        {
            #region 红冲校验
            // A user without the reversal permission can continue only if the authorization
            // dialog, owned by the main window, reports success; any other result ends the
            // reversal.
            if (!User.VerifyRolePerm(Constants.CYTSQX0014))
            {
                VerifyAuthority rev = new VerifyAuthority(Constants.CYTSQX0014)
                {
                    Owner = Application.Current.MainWindow
                };
                rev.ShowDialog();
                if (rev.IsSuccess == false)
                {
                    return;
                }
            }
            #endregion

            // The dialog works on the currently selected account, together with a new
            // OrderAccountsSet.
            RepealAccountsView frm = new RepealAccountsView(new OrderAccountsSet(), SelectDepositAccount);
            frm.ShowDialog();
            if (frm.result == true)
            {
                // Logging has to come before the reload, because DepositAccount sets
                // SelectDepositAccount to the first remaining entry.
                DepositLog(SelectDepositAccount);
                DepositAccount();
            }
        }

        /// <summary>
        /// 退现金
        /// </summary>
        public ICommand RefundCashCommand
        {
            get
            {
                return _refundCashCom ?? (_refundCashCom = new RelayCommand(x => RefundMethod()));
            }
        }

        private void RefundMethod()
        {
            // Mode 2 sets the cash refund apart from the other refund command, which passes 1; on
            // success the same log-then-reload order applies.
            RefundView frm = new RefundView(new OrderAccountsSet(), SelectDepositAccount, 2);
            frm.ShowDialog();
            if (frm.result == true)
            {
                DepositLog(SelectDepositAccount);
                DepositAccount();
            }
        }

        /// <summary>
        /// 退支付宝现金
        /// </summary>
        public ICommand RefundCommand
        {
            get
            {
                return _refundCom ?? (_refundCom = new RelayCommand(x => RefundAliWXinMethod()));
            }
        }

        private void RefundAliWXinMethod()
        {
            // Same flow as the cash refund, with mode 1.
            RefundView frm = new RefundView(new OrderAccountsSet(), SelectDepositAccount, 1);
            frm.ShowDialog();
            if (frm.result == true)
            {
                DepositLog(SelectDepositAccount);
                DepositAccount();
            }
        }
        #endregion

        /// <summary>
        /// 加载定金账务列表
        /// </summary>
        public void DepositAccount()
        {
            // Clearing first empties the bound collection even when the query returns nothing, so
            // Count ends at zero in that case.
            DepositAccountList.Clear();
            DepositDetail = null;

            var accounting = FrontConnect.SearchDepositAccountsForList(new YUAccounts { OrderNo = DestineModel.OrderNo });
            // Keeps entries whose Red is null or any value other than 1, so reversed entries are
            // left out of both the list and the summary.
            var accountsList =
                accounting.Where(x => x.Red == null || x.Red != 1)
                    .ToObservableCollection();

            if (accountsList.Any())
            {
                DepositAccountList = accountsList;
                // Each load selects the first entry and replaces any earlier selection.
                SelectDepositAccount = DepositAccountList[0];

                // One group per BusinessType code; each group adds at most one summary item.
                List<IGrouping<string, YUAccounts>> listGroup = accountsList.ToList().GroupBy(X => X.BusinessType).ToList();

                List<string> mlist = new List<string>();
                foreach (IGrouping<string, YUAccounts> group in listGroup)
                {
                    // Sums the group's Money in hundredths, so every Money in the group must have
                    // a value; for example, entries of 5000 and 3000 give 8000 / 100 = 80.
                    decimal? money = Math.Round((decimal)group.ToList().Sum(x => x.Money.Value), 2) / 100;
                    string key = group.Key;
                    switch (key)
                    {
                        case "YW-JS-DJ-XJ": // 现金
                            mlist.Add("现金：" + money);
                            break;
                        case "YW-JS-DJ-YHK"://银行卡
                            mlist.Add("银行卡：" + money);
                            break;
                        // Both pre-authorization codes share one label, so if both groups exist,
                        // two separate 预授权 items appear.
                        case "YW-JS-DJ-YSQ"://预授权
                        case "YW-JS-DJ-AliYSQ":
                            mlist.Add("预授权：" + money);
                            break;
                        case "YW-JS-DJ-AliPay"://支付宝
                            {
                                decimal refund = 0;
                                // The matching refund group's total, divided by 100, is added to
                                // the payment total as stored; with no refund group the added part
                                // is 0.
                                var group1 = listGroup.Where(x => x.Key == "YW-JS-TK-AliPay").FirstOrDefault();
                                if (group1 != null)
                                {
                                    int? sum = group1.Sum(y => y.Money);
                                    refund = Math.Round((decimal)sum, 2) / 100;
                                }
                                mlist.Add("支付宝：" + (money + refund));
                                break;
                            }
                        case "YW-JS-DJ-WXinPay"://微信
                            {
                                decimal refund = 0;
                                // Same as the Alipay case, adding the total of the WeChat refund
                                // group instead.
                                var group1 = listGroup.Where(x => x.Key == "YW-JS-TK-WeChatPay").FirstOrDefault();
                                if (group1 != null)
                                {
                                    int? sum = group1.Sum(y => y.Money);
                                    refund = Math.Round((decimal)sum, 2) / 100;
                                }
                                mlist.Add("微信：" + (money + refund));
                                break;
                            }
                        // Refund groups add no item of their own and appear only added into their
                        // payment type, so a refund with no matching payment group does not show
                        // in the summary.
                        case "YW-JS-TK-WeChatPay"://退款微信
                        case "YW-JS-TK-AliPay"://退款支付宝
                            break;
                        default:
                            break;
                    }
                }
                // Items follow group order, which is the order in which each BusinessType first
                // appears in the list.
                DepositDetail = "(" + string.Join(",", mlist) + ")";
            }

            Count = DepositAccountList.Count;
        }

        /// <summary>
        /// 撤销日志
        /// </summary>
        private void DepositLog(YUAccounts account)
        {
            // Converts hundredths to yuan with two decimals; for example, 12345 becomes 123.45.
            decimal money = Math.Round((decimal)account.Money.Value / 100, 2);
            // The entry is filed under the reservation's order and table, and its description
            // embeds the account's amount and BusinessDetail with the current user's name and the
            // time.
            YUOperation model = new YUOperation
            {
                OperationType = "预定账务",
                Creater = User.GetUser().UserId,
                Ip = User.GetHostIp(),
                Computer = User.GetHostName(),
                SideCode = User.GetSiteCode().SiteCode,
                OrderNo = DestineModel.OrderNo,
                TableNumber = DestineModel.ReserveTable,
                OperationDescription = "撤销定金(订单号：" + account.OrderNo + ",撤销金额:" + money.ToString() + "元,支付方式:" + account.BusinessDetail + ",操作人：" + User.GetUser().Name + ",操作时间：" + DateTime.Now + ")"
            };
            FrontConnect.SaveOperation(model);
        }

        public void Print()
        {
            DepositPrintModel deposit = new DepositPrintModel
            {
                OrderNo = DestineModel.OrderNo,
                Name = DestineModel.Name
            };
            // Formats hundredths with two decimals (5000 gives "50.00"), and the same string is
            // passed to GetCnString, whose result follows it after a space.
            string money = ((decimal)SelectDepositAccount.Money.Value / 100).ToString("#0.00");
            deposit.Deposit = money.ToString() + " " + MoneyToString.GetCnString(money.ToString());
            deposit.PayWay = SelectDepositAccount.PaymentName + "定金";
            // Both reservation times must have values, since .Value is read.
            deposit.ReserveTime = DestineModel.CreateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            deposit.ArrivalTime = DestineModel.InTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            deposit.Phone = DestineModel.Mobile;
            deposit.Cashier = SelectDepositAccount.CreaterName;
            // Only the Alipay and WeChat deposit codes get the ThirdpayNo and a visible
            // transaction field; for every other type the field is collapsed.
            if(SelectDepositAccount.BusinessType == "YW-JS-DJ-AliPay" || SelectDepositAccount.BusinessType == "YW-JS-DJ-WXinPay")
            {
                deposit.TransactionId = SelectDepositAccount.ThirdpayNo;
                deposit.TransactionVisibility = Visibility.Visible;
            }
            else
            {
                deposit.TransactionVisibility = Visibility.Collapsed;
            }

            deposit.DocName = "DepositDoc";
            deposit.SiteName = User.GetSiteCode().SiteName;
            deposit.NumberCopies = ALMERO.Common.PrintSetConfig.GetBillCopies();
            deposit.DocType = "YDDJ";
            // Tests the format setting for 76, then 58, then A4, so a value holding more than one
            // marker takes the first match; if none matches, PrintFormat keeps its default.
            if (ALMERO.Common.PrintSetConfig.GetReservePrintFormat().Contains("76"))
            {
                deposit.PrintFormat = 1;
            }
            else if (ALMERO.Common.PrintSetConfig.GetReservePrintFormat().Contains("58"))
            {
                deposit.PrintFormat = 0;
            }
            else if (ALMERO.Common.PrintSetConfig.GetReservePrintFormat().Contains("A4"))
            {
                deposit.PrintFormat = 2;
            }
            // A missing bill remark parameter for this site leaves the remark empty.
            deposit.BillRemark = FrontConnect.SearchSysParameterForList(new SysParaModel { Code = "P-YDJD-BILL", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault()?.FirstValue;
            
            deposit.Remark = SelectDepositAccount.Remark;
            deposit.DataID = new List<string>() { deposit.OrderNo }.ToList();
            deposit.PrintTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            deposit.SiteCode = DestineModel.SiteCode;
            // Keeps only the letters A to Z of the order number; for example, "AB12C3" becomes
            // "ABC".
            deposit.PrintBillType = Regex.Replace(deposit.OrderNo, "[^A-Z]+", "");
            try
            {
                // The printer check runs after the model is built, so the remark query above still
                // runs when no printer is set; any exception from printing is shown as a warning
                // and is not rethrown.
                if (string.IsNullOrWhiteSpace(ALMERO.Common.PrintSetConfig.GetBillPrint()))
                {
                    NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                    return;
                }
                FrontRealPrint.FrontPrint(deposit, "DepositRenderer");
            }
            catch (Exception x)
            {
                NotificationShow.ShowWarningBox(x.Message);
            }
        }

        #region 属性
        
        /// <summary>
        /// 预定信息
        /// </summary>
        public YUReserve DestineModel
        {
            get
            {
                return _DestineModel;
            }
            set
            {
                _DestineModel = value;
                RaisePropertyChanged("DestineModel");
            }
        }

        /// <summary>
        ///  预定账务列表
        /// </summary>
        public ObservableCollection<YUAccounts> DepositAccountList
        {
            // The getter creates an empty collection on first read, so DepositAccount can call
            // Clear without a null check.
            get
            {
                if (_depositAccountList == null)
                {
                    _depositAccountList = new ObservableCollection<YUAccounts>();
                }
                return _depositAccountList;
            }
            set
            {
                _depositAccountList = value;
                RaisePropertyChanged("DepositAccountList");
            }
        }

        /// <summary>
        /// 选中的预定账务
        /// </summary>
        public YUAccounts SelectDepositAccount
        {
            get
            {
                return _selectDepositAccount;
            }
            set
            {
                _selectDepositAccount = value;
                RaisePropertyChanged("SelectDepositAccount");
            }
        }

        /// <summary>
        /// 定金账务个数
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
                RaisePropertyChanged("Count");
            }
        }

        public string DepositDetail
        {
            get
            {
                return _depositDetail;
            }
            set
            {
                _depositDetail = value;
                RaisePropertyChanged("DepositDetail");
            }
        }
        #endregion
    }
}
