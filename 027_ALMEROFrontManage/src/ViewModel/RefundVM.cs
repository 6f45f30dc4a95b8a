/*
 * Runs a refund dialog for one account entry of an order. The constructor stores the order set,
 * the entry and the refund mode, then Init asks the service for entries related to that entry,
 * works out how much can still be refunded, and prefills the refund amount with it. SaveComm runs
 * Comfirm. Comfirm validates the amount, picks the refund record's type, detail and payment method
 * from the entry's business type and the mode, and sends the record to the online or the cash
 * refund service. On success it lowers the reservation's deposit by the refunded amount.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using System;
using ALMERO.FrontManage.ChildView;
using MELREVIO.Shared.BaseModel;
using ALMERO.FrontManage.Model;
using System.Linq;
using System.Collections.Concurrent;
using ALMERO.Services;

namespace ALMERO.FrontManage.ViewModel
{
    public class RefundVM : BaseViewModel
    {
        /// <summary>
        /// Replaced by the constructor's argument. Comfirm reads only UOrder.BatchNumber from it,
        /// so the set passed in must carry a non-null UOrder.
        /// </summary>
        OrderAccountsSet OrderAccountsInfo = new OrderAccountsSet();
        int _operationType;// 1--线上退款 2--现金退款
        /// <summary>
        /// Init runs last because it reads AccountItem, so the entry is assigned first. A null
        /// accounts argument makes Init throw on AccountItem.Id.
        /// </summary>
        public RefundVM(OrderAccountsSet accountSet, YUAccounts accounts, int operationType)
        {
            OrderAccountsInfo = accountSet;
            AccountItem = accounts;
            _operationType = operationType;
            Init();
        }
        /// <summary>
        /// 初始化退款金额
        /// </summary>
        private void Init()
        {
            // Fetches the entries whose RelatedId is this entry's Id.
            var refund = ALMERO.Services.ServiceConnect.FrontConnect.SearchDepositAccountsForList(new YUAccounts() { RelatedId = AccountItem.Id });
            // Sums Money over related entries whose Red is not 1. LINQ's Sum over int? skips nulls
            // and returns 0 when nothing matches.
            var refundMoney = (from x in refund
                               where x.Red != 1
                               select x.Money).Sum();
            // Example: entry Money 10000 with non-red related entries of -3000 and -2000 gives
            // 10000 + (-5000) = 5000 refundable. Related entries lower the total only when their
            // Money is negative. A null entry Money yields null, which Comfirm rejects if
            // RefundMoney is left at that value.
            CanRefundMoney = AccountItem.Money + refundMoney;
            RefundMoney = CanRefundMoney;
        }

        #region 属性声明
        private RelayCommand _SaveComm;

        private int? _canRefundMoney;
        private int? _refundMoney;
        private string _remark;

        private YUAccounts _accountItem;
        private string _RefundResult;

        #endregion

        #region 绑定命令
        /// <summary>
        /// 保存
        /// </summary>
        public ICommand SaveComm
        {
            get
            {
                // The command is built on first read and reused afterwards. Its parameter is
                // ignored.
                return _SaveComm ?? (_SaveComm = new RelayCommand(param =>
                {
                    Comfirm();
                }));
            }
        }
        #endregion

        #region 事件

        /// <summary>
        /// 退款
        /// </summary>
        public void Comfirm()
        {
            try
            {
                // A null amount fails the lifted <= test but is caught by the null test, so empty,
                // zero and negative input all stop here.
                if (RefundMoney <= 0 || RefundMoney == null)
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox("退款金额无效！");
                    return;
                }
                // With a null CanRefundMoney the lifted comparison is false, so this check passes.
                if (RefundMoney > CanRefundMoney)
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox("可退金额不足！");
                    return;
                }

                YUAccounts refundInfo = new YUAccounts();
                // Mode 1 refunds through the original channel, Alipay or WeChat Pay. Mode 2 books
                // cash: the two DJ types use the literal "YW-JS-DJ-XJ" code, and the two SK types
                // use Constants.JS_SK_XJ. A mode other than 1 or 2 leaves all three fields unset
                // and carries on.
                switch (AccountItem.BusinessType)
                {
                    case "YW-JS-DJ-AliPay":
                        if (_operationType == 1)
                        {
                            refundInfo.BusinessType = Constants.JS_TK_AliPay;
                            refundInfo.BusinessDetail = "支付宝退款";
                            refundInfo.PaymentMethod = Constants.ZFFS_AliPay;
                        }
                        else if (_operationType == 2)
                        {
                            refundInfo.BusinessType = "YW-JS-DJ-XJ";
                            refundInfo.BusinessDetail = "现金订金";
                            refundInfo.PaymentMethod = Constants.ZFFS_XJ;
                        }
                        break;
                    case "YW-JS-DJ-WXinPay":
                        if (_operationType == 1)
                        {
                            refundInfo.BusinessType = Constants.JS_TK_WeChatPay;
                            refundInfo.BusinessDetail = "微信退款";
                            refundInfo.PaymentMethod = Constants.ZFFS_WXinPay;
                        }
                        else if (_operationType == 2)
                        {
                            refundInfo.BusinessType = "YW-JS-DJ-XJ";
                            refundInfo.BusinessDetail = "现金订金";
                            refundInfo.PaymentMethod = Constants.ZFFS_XJ;
                        }
                        break;
                    case "YW-JS-SK-AliPay":
                        if (_operationType == 1)
                        {
                            refundInfo.BusinessType = Constants.JS_TK_AliPay;
                            refundInfo.BusinessDetail = "支付宝退款";
                            refundInfo.PaymentMethod = Constants.ZFFS_AliPay;
                        }
                        else if (_operationType == 2)
                        {
                            refundInfo.BusinessType = Constants.JS_SK_XJ;
                            refundInfo.BusinessDetail = "现金";
                            refundInfo.PaymentMethod = Constants.ZFFS_XJ;
                        }

                        break;
                    case "YW-JS-SK-WXinPay":
                        if (_operationType == 1)
                        {
                            refundInfo.BusinessType = Constants.JS_TK_WeChatPay;
                            refundInfo.BusinessDetail = "微信退款";
                            refundInfo.PaymentMethod = Constants.ZFFS_WXinPay;
                        }
                        else if (_operationType == 2)
                        {
                            refundInfo.BusinessType = Constants.JS_SK_XJ;
                            refundInfo.BusinessDetail = "现金";
                            refundInfo.PaymentMethod = Constants.ZFFS_XJ;
                        }
                        break;
                    // Any other business type ends Comfirm before any service call.
                    default:
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox("无效的支付类型!");
                        return;
                }
                // Copies the original entry's order number, third-party payment number, Id and
                // checkout state, and stamps the current user's hotel, site and user id.
                refundInfo.OrderNo = AccountItem.OrderNo;
                refundInfo.ThirdpayNo = AccountItem.ThirdpayNo;
                refundInfo.HotelCode = ALMERO.Common.User.GetUser().HotelCode;
                refundInfo.SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode;
                refundInfo.Id = AccountItem.Id;
                refundInfo.CheckoutState = AccountItem.CheckoutState;
                refundInfo.Money = RefundMoney;
                refundInfo.Modifier = ALMERO.Common.User.GetUser().UserId;
                refundInfo.Remark = Remark;
                refundInfo.BatchNumber = OrderAccountsInfo.UOrder.BatchNumber;
                // Only mode 1 goes online; every other value, including 2, takes the cash branch.
                if (_operationType == 1)
                {
                    //线上退款
                    var returnValue = ALMERO.Services.ServiceConnect.FrontConnect.SaveAliWXinRefund(refundInfo, AccountItem.Money.Value);
                    // The online service receives the refund record plus the entry's full original
                    // Money, read through .Value, so that Money must be set. Only Code "SUCCESS"
                    // counts as done. Anything else shows the service's Msg and returns without
                    // sending CloseRefund.
                    if (returnValue.Code == "SUCCESS")
                    {
                        // The reservation is looked up by order number. If none exists, the refund
                        // still stands and only the deposit update is skipped.
                        var yUReserveList = ALMERO.Services.ServiceConnect.FrontConnect.SearchYUReserveForList(new YUReserve() { OrderNo = AccountItem.OrderNo });
                        if (yUReserveList.Any())
                        {
                            var orderInfo = yUReserveList.First();
                            // Example: Deposit 20000 with RefundMoney 5000 leaves 15000. A null
                            // Deposit makes the difference null, and Convert.ToInt32 on a null
                            // boxed value writes 0.
                            int? resultMoney = orderInfo.Deposit - RefundMoney;
                            ALMERO.Services.ServiceConnect.FrontConnect.UpdateYUReserve(new YUReserve() { OrderNo = AccountItem.OrderNo, Deposit = Convert.ToInt32(resultMoney), HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode, SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode });//订金
                        }
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("退款成功");
                        // Broadcasts the string "CloseRefund" on MVVM Light's default Messenger to
                        // any receiver registered for string messages.
                        Messenger.Default.Send<string>("CloseRefund");
                    }
                    else
                    {
                        MELREVIO.Controls.CustomControls.UMessageBox.Show("支付错误", returnValue.Msg);
                        return;
                    }
                }
                else
                {
                    // The cash service returns message text. Success is recognised only by the
                    // text containing "成功", and the same text is shown to the user either way.
                    string strResult = ALMERO.Services.ServiceConnect.FrontConnect.SaveRefundCash(refundInfo);
                    if (strResult.Contains("成功"))
                    {
                        var yUReserveList = ALMERO.Services.ServiceConnect.FrontConnect.SearchYUReserveForList(new YUReserve() { OrderNo = AccountItem.OrderNo });
                        if (yUReserveList.Any())
                        {
                            var orderInfo = yUReserveList.First();
                            int? resultMoney = orderInfo.Deposit - RefundMoney;
                            ALMERO.Services.ServiceConnect.FrontConnect.UpdateYUReserve(new YUReserve() { OrderNo = AccountItem.OrderNo, Deposit = Convert.ToInt32(resultMoney), HotelCode = ALMERO.Common.User.GetSiteCode().HotelCode, SiteCode = ALMERO.Common.User.GetSiteCode().SiteCode });//订金
                        }
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox(strResult);
                        Messenger.Default.Send<string>("CloseRefund");
                    }
                    else
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox(strResult);
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        #endregion

        #region 属性绑定

        /// <summary>
        /// 可退金额
        /// </summary>
        public int? CanRefundMoney
        {
            get { return _canRefundMoney; }
            set
            {
                _canRefundMoney = value;
                RaisePropertyChanged("CanRefundMoney");
            }
        }
        /// <summary>
        /// 退款金额
        /// </summary>
        public int? RefundMoney
        {
            get { return _refundMoney; }
            set
            {
                _refundMoney = value;
                RaisePropertyChanged("RefundMoney");
            }
        }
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
        /// <summary>
        /// 退款账目
        /// </summary>
        public YUAccounts AccountItem
        {
            get { return _accountItem; }
            set
            {
                _accountItem = value;
                RaisePropertyChanged("AccountItem");
            }
        }
        /// <summary>
        /// 退款结果
        /// </summary>
        public string RefundResult
        {
            get { return _RefundResult; }
            set
            {
                _RefundResult = value;
                RaisePropertyChanged("RefundResult");
            }
        }
        #endregion
    }
}
