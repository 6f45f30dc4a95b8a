/*
 * Takes a prepayment (advance) into a unit's account. The entered amount is validated, recorded as
 * a unit account entry through ServiceConnect, added to the stored balance of the matching
 * protocol unit, and then printed as a receipt. Cash, bank card and cheque (CollectionType 1–3) go
 * through ConfirmMethod on the calling thread. Alipay and WeChat scan-code collection (types 4 and
 * 5) go through AliOrWxinButton_Click, which runs on a BackgroundWorker and passes each success
 * back to the UI thread. Both paths end in BalanceProUnit, which sends a close message to
 * AdvanceReceivedView before calling PrintPre.
 */
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;

using GalaSoft.MvvmLight.Messaging;

using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.UnitManagement.UnitPrint;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using ALMERO.Common;
using MELREVIO.UnitManagement.ChildWindow;
using JTCommonQueies = MELREVIO.UnitManagement.Model.CommonFun;

using MELREVIO.UnitManagement.Model;

namespace MELREVIO.UnitManagement.ViewModel
{
    /// <summary>
    /// 单位预收款收取
    /// </summary>
    public class AdvanceReceivedVM : BaseViewModel
    {
        /// <summary>
        /// Set only when a scan-code collection returns a code other than SUCCESS; it holds the
        /// trade number from that failed response.
        /// </summary>
        public string out_trade_no;
        /// <summary>
        /// Business source of the current user, 1 when null; CheckData uses it to choose which
        /// refund permission to test, and values other than 1 or 2 get no permission test.
        /// </summary>
        public short Platform;

        /// <summary>
        /// 确定按钮命令
        /// </summary>
        private RelayCommand _ConfirmComm;

        /// <summary>
        /// Payment method code: 1 cash, 2 bank card, 3 cheque, 4 Alipay, 5 WeChat, as the branches
        /// below treat them.
        /// </summary>
        private int _collectionType;
        private Visibility _isThird;
        private Visibility _confirmVisibility;
        private UnitSumAccModel _unitAccount;
        private string _voucherNo;
        private decimal? _advanceMoney;
        private string _remark;
        private string _noticeTxt;
        private string _authText;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="prounit">单位账户model</param>
        public AdvanceReceivedVM(UnitSumAccModel prounit)
        {
            Platform = StockUsers.GetStockUser().BusinessSource ?? 1;
            _isThird = Visibility.Collapsed;
            UnitAccount = prounit;
            // Assigning through the setter rather than the field makes the confirm button visible
            // and the scan panel hidden from the start.
            CollectionType = 1;
        }

        /// <summary>
        /// Stops at the first failed rule, shows its message and returns false. A null amount
        /// fails. A zero or negative amount counts as a refund and needs a platform-specific
        /// permission. A cheque needs a voucher number. Example: AdvanceMoney = -100 on platform 1
        /// without TSQX0055 shows the refund warning and returns false.
        /// </summary>
        public bool CheckData()
        {
            if (AdvanceMoney == null)
            {
                NotificationShow.ShowErrorBox("收款无效！");
                return false;
            }
            // Zero lands here too, so an amount of 0 is subject to the same refund permission
            // check as a negative one.
            if (AdvanceMoney <= 0)
            {
                if ((Platform == 1 && !StockUsers.VerifyRolePerm("TSQX0055")) ||
                    (Platform == 2 && !StockUsers.VerifyRolePerm(ALMERO.Common.Constants.CYTSQX0025)))
                {
                    NotificationShow.ShowWarningBox("该用户没有预收款退款的权限！");
                    return false;
                }
            }
            if (CollectionType == 3 && string.IsNullOrWhiteSpace(VoucherNo))
            {
                NotificationShow.ShowErrorBox("支票号不能为空！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The completion handler unhooks both handlers from this worker after it finishes.
        /// </summary>
        public void AliOrWxinButton_Click()
        {
            var bw = new BackgroundWorker();

            bw.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
            bw.RunWorkerAsync();
        }

        void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            (sender as BackgroundWorker).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
            // An exception thrown in DoWork arrives here as e.Error and is rethrown on whichever
            // thread raises RunWorkerCompleted.
            if (e.Error != null)
            {
                throw e.Error;
            }
        }

        /// <summary>
        /// Runs on the worker thread. Only types 4 and 5 reach a service; for any other type the
        /// entry is built and nothing further happens.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (!CheckData()) return;

                THUnitAccount tmpUnitAccount = new THUnitAccount
                {
                    CustomType = 0,
                    Time = DateTime.Now,
                    Money = AdvanceMoney,
                    Creater = StockUsers.GetStockUser().UserId,
                    Remark = Remark,
                    CustomAcc = UnitAccount.ArchivesNo
                };
                tmpUnitAccount.HotelCode = StockUsers.GetStockUser().HotelCode;
                tmpUnitAccount.Creater = StockUsers.GetStockUser().UserId;

                // Math.Round on decimal rounds half to even, so 100.005 becomes 100.00 and 100.015
                // becomes 100.02. This rounded value is what the service receives, while
                // tmpUnitAccount.Money keeps the unrounded AdvanceMoney.
                var money = Convert.ToDecimal(Math.Round((decimal)AdvanceMoney, 2));
                //支付宝
                if (CollectionType == 4)
                {
                    tmpUnitAccount.BusinessType = "YW-DWYSK-AliPay";
                    tmpUnitAccount.BusinessDetail = "预收款-支付宝";
                    tmpUnitAccount.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                    tmpUnitAccount.SiteCode = StockUsers.GetStockUser().SiteCode;
                    try
                    {
                        // AuthText holds the scanned code. A null AuthText throws here and ends up
                        // in the catch below as a NoticeTxt message.
                        var res = ServiceConnect.UnitAliF2FCollection(tmpUnitAccount, AuthText.Trim(), money, StockUsers.GetStockUser().SiteCode);

                        if (res.Code == "SUCCESS")
                        {
                            NoticeTxt = ALMERO.Common.Constants.SUCCESS;
                            // BalanceProUnit sends messages and prints, so it is marshalled to the
                            // UI thread; Invoke blocks this worker until it returns. The
                            // transaction id and relation id become the DataID list when printing
                            // uses the server data source.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                List<string> IdList = new List<string>();
                                IdList.Add(res.TransactionId);
                                IdList.Add(res.RelationId);
                                BalanceProUnit(tmpUnitAccount.Time, IdList, tmpUnitAccount.BusinessType, res.OutTradeNo);
                            }));
                        }
                        else
                        {
                            // On failure only the message and trade number are kept; no balance is
                            // changed and nothing is printed.
                            NoticeTxt = res.Msg;
                            out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch(Exception ex)
                    {
                        // Service exceptions are shown in NoticeTxt here and never reach
                        // RunWorkerCompleted.
                        NoticeTxt = ex.Message;
                        return;
                    }
                }
                //微信
                else if (CollectionType == 5)
                {
                    // Same sequence as the Alipay branch, with its own business type and the
                    // WeChat micropay service.
                    tmpUnitAccount.BusinessType = "YW-DWYSK-WXinPay";
                    tmpUnitAccount.BusinessDetail = "预收款-微信";
                    tmpUnitAccount.BusinessSource = StockUsers.GetStockUser().BusinessSource;
                    tmpUnitAccount.SiteCode = StockUsers.GetStockUser().SiteCode;
                    try
                    {
                        var res = ServiceConnect.UnitWeChatMicroPayCollection(tmpUnitAccount, AuthText.Trim(), money, StockUsers.GetStockUser().SiteCode);

                        if (res.Code == "SUCCESS")
                        {
                            NoticeTxt = ALMERO.Common.Constants.SUCCESS;
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                List<string> IdList = new List<string>();
                                IdList.Add(res.TransactionId);
                                IdList.Add(res.RelationId);
                                BalanceProUnit(tmpUnitAccount.Time, IdList, tmpUnitAccount.BusinessType, res.OutTradeNo);
                            }));
                        }
                        else
                        {
                            NoticeTxt = res.Msg;
                            out_trade_no = res.OutTradeNo;
                        }
                    }
                    catch(Exception ex)
                    {
                        NoticeTxt = ex.Message;
                        return;
                    }
                }
            }
            catch
            {
                // Anything not caught above, for example from CheckData or from reading
                // UnitAccount, is rethrown and surfaces as e.Error.
                throw;
            }
        }

        /// <summary>
        /// A nonzero Money replaces AdvanceMoney first; the default 0 keeps the entered amount. The
        /// amount is then added to the unit's stored balance, which is saved. Example: a balance of
        /// 500 with AdvanceMoney 200 is saved as 700, and a refund of -200 leaves 300.
        /// </summary>
        public void BalanceProUnit(DateTime? Time, List<string> idList, string businessType, string outNo, decimal Money = 0)
        {
            if (Money != 0) AdvanceMoney = Convert.ToDecimal(Money);
            if (!string.IsNullOrWhiteSpace(UnitAccount.ArchivesNo))
            {
                var query = ServiceConnect.SearchProtocolUnitForList(new ProtocolUnitModel { ArchivesNo = UnitAccount.ArchivesNo }, null, false);
                // The balance update is skipped when there is no archives number or no match.
                // Single throws if the search returns more than one unit.
                if (query.List != null && query.List.Count() > 0)
                {
                    var PrountModel = query.List.Single();
                    var protalance = AdvanceMoney + Convert.ToDecimal(PrountModel.Balance);
                    PrountModel.Balance = protalance;
                    ServiceConnect.EditProUnit(PrountModel);
                }
            }
            // Sent only to registered recipients of type AdvanceReceivedView, and before printing
            // starts.
            Messenger.Default.Send<string, AdvanceReceivedView>("AdvanceReceivedClose");
            PrintPre(Time, idList, businessType, outNo);
        }

        /// <summary>
        /// With printWay 1, the print data comes from the server for document type DWYSKD and
        /// carries the saved entry ids. Otherwise a bill printer must be configured, and the model
        /// is built locally from the unit record and the hotel list. Both cases then share the
        /// common fields set after the branch.
        /// </summary>
        private void PrintPre(DateTime? Time, List<string> idList, string businessType, string outNo)
        {
            int printWay = StockUsers.GetStockUser().BusinessSource ?? 1;
            PrePaymentPrintModelS printModel = new PrePaymentPrintModelS();
            if (printWay == 1)
            {
                printModel = ServiceConnect.GetPrePaymentDataSource(UnitAccount.ArchivesNo, StockUsers.GetStockUser().HotelCode, "DWYSKD");
                printModel.DataID = idList;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                {
                    NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                    return;
                }
                // In the local case DataID carries the unit's archives number instead of the entry
                // ids.
                printModel.DataID = new List<string> { UnitAccount.ArchivesNo }.ToList();    //传入单号
                var AccountModel = ServiceConnect.SearchProtocolUnitForList(new ProtocolUnitModel { ArchivesNo = UnitAccount.ArchivesNo }, null, false).List.First();
                printModel.Name = AccountModel.Name;
                printModel.Contacts = AccountModel.Linkman;
                printModel.Phone = AccountModel.Mobile;
                printModel.Address = "单位地址：" + AccountModel.Addr;
                printModel.Cashier = StockUsers.GetStockUser().Name;
                // UnitAccount is the snapshot passed to the constructor and is not refreshed after
                // the balance update. A Yskye of 300 plus 200 therefore prints "500".
                printModel.PreReceivableSurplus = (UnitAccount.Yskye + AdvanceMoney).ToString();
                printModel.HotelName = ServiceConnect.SearchHHotelList(new THHotel()).Where(x => x.HotelCode == StockUsers.GetStockUser().HotelCode).FirstOrDefault().Name;
                printModel.DocName = "PrePaymentDoc";
                printModel.DocType = "DWYSKD";
                printModel.InvoiceName = "单位预收款单";
            }
            // The amount, a space, then whatever MoneyToString.GetCnString returns for the same
            // amount.
            printModel.Beforehand = AdvanceMoney + " " + MoneyToString.GetCnString(AdvanceMoney.ToString());
            printModel.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            // Both callers here pass an entry time set from DateTime.Now, so Value is present on
            // these paths.
            printModel.Time = Time.Value.ToString("yyyy-MM-dd HH:mm");
            printModel.CanPrint = 1;
            printModel.BeforehandType = JTCommonQueies.GetPrintType(businessType);

            // Only the scan-code path passes a trade number; ConfirmMethod passes string.Empty, so
            // the transaction line is hidden for cash, card and cheque.
            if (!string.IsNullOrWhiteSpace(outNo))
            {
                printModel.TransactionVisibility = Visibility.Visible;
                printModel.TransactionId = outNo;
            }
            else
            {
                printModel.TransactionVisibility = Visibility.Collapsed;
            }
            // Printing runs on the UI thread, and print failures appear as a warning instead of
            // propagating.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    UnitRealPrint.UnitPrint<PrePaymentPrintModelS>(printModel, "PrePaymentRenderer", false);
                }
                catch (Exception ex)
                {
                    NotificationShow.ShowWarningBox(ex.Message);
                }
            }));
        }

        /// <summary>
        /// Builds "amount  text  method", where method is everything after the first '-'. For
        /// "预收款-现金" the last part is "现金"; with no '-', IndexOf gives -1 and the whole detail is
        /// used.
        /// </summary>
        private string GetMoney(string BusinessDetail)
        {
            string cashMoney = AdvanceMoney.ToString();
            cashMoney += "  " + MoneyToString.GetCnString(cashMoney);
            cashMoney += "  " + BusinessDetail.Substring(BusinessDetail.IndexOf('-') + 1);
            return cashMoney;
        }

        /// <summary>
        /// The command is created on first access and cached in _ConfirmComm.
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return _ConfirmComm ?? (_ConfirmComm = new RelayCommand(param =>
                {
                    ConfirmMethod();
                }));
            }
        }

        /// <summary>
        /// Handles cash, bank card and cheque. There is no branch for 4 or 5 because those types
        /// hide the confirm button and collect through AliOrWxinButton_Click instead.
        /// </summary>
        public void ConfirmMethod()
        {
            if (!CheckData()) return;

            THUnitAccount tmpUnitAccount = new THUnitAccount
            {
                CustomType = 0,
                Time = DateTime.Now,
                Money = AdvanceMoney,
                Creater = StockUsers.GetStockUser().UserId,
                Remark = Remark,
                CustomAcc = UnitAccount.ArchivesNo
            };
            if (CollectionType == 1)
            {
                tmpUnitAccount.BusinessType = "YW-DWYSK-XJ";
                tmpUnitAccount.BusinessDetail = "预收款-现金";
            }
            else if (CollectionType == 2)
            {
                tmpUnitAccount.BusinessType = "YW-DWYSK-YHK";
                tmpUnitAccount.BusinessDetail = "预收款-银行卡";
            }
            else if (CollectionType == 3)
            {
                tmpUnitAccount.BusinessType = "YW-DWYSK-ZP";
                tmpUnitAccount.BusinessDetail = "预收款-支票";
                tmpUnitAccount.VoucherNo = VoucherNo;
            }


            tmpUnitAccount.HotelCode = StockUsers.GetStockUser().HotelCode;
            tmpUnitAccount.Creater = StockUsers.GetStockUser().UserId;
            tmpUnitAccount.BusinessSource = StockUsers.GetStockUser().BusinessSource;
            tmpUnitAccount.SiteCode = StockUsers.GetStockUser().SiteCode;
            // On success the response starts with the SUCCESS constant followed by comma-separated
            // entry ids.
            string res = ServiceConnect.UpdateorAddHUnitAccount(tmpUnitAccount);
            if (res.StartsWith(ALMERO.Common.Constants.SUCCESS))
            {
                NotificationShow.ShowSuccessBox("预收款保存成功！");
                List<string> IdList = new List<string>();
                // Element 0 is the success marker and is skipped. If the success constant is
                // followed by ",12,13", IdList becomes ["12", "13"].
                var Ids = res.Split(',');
                for (int i = 1; i < Ids.Length; i++)
                {
                    IdList.Add(Ids[i]);
                }
                BalanceProUnit(tmpUnitAccount.Time, IdList, tmpUnitAccount.BusinessType, string.Empty);
            }
            else
            {
                // On failure no balance is changed and nothing is printed.
                NotificationShow.ShowErrorBox("预收款保存失败 ！");
            }
        }

        #region 属性

        /// <summary>
        /// Types 4 and 5 show the scan panel and hide the confirm button, and every other value
        /// does the reverse, so exactly one of the two collection paths is reachable from the view.
        /// </summary>
        public int CollectionType
        {
            get { return _collectionType; }
            set
            {
                _collectionType = value;
                RaisePropertyChanged("CollectionType");
                //4 为支付宝 5 为微信
                if (_collectionType == 4 ||
                    _collectionType == 5)
                {
                    IsThird = Visibility.Visible;
                    ToolVisibility = Visibility.Visible;
                    ConfirmVisibility = Visibility.Collapsed;
                }
                else
                {
                    ToolVisibility = Visibility.Collapsed;
                    IsThird = Visibility.Collapsed;
                    ConfirmVisibility = Visibility.Visible;
                }
            }
        }

        public Visibility IsThird
        {
            get { return _isThird; }
            set
            {
                _isThird = value;
                RaisePropertyChanged("IsThird");
            }
        }

        public Visibility ConfirmVisibility
        {
            get { return _confirmVisibility; }
            set
            {
                _confirmVisibility = value;
                RaisePropertyChanged("ConfirmVisibility");
            }
        }

        public UnitSumAccModel UnitAccount
        {
            get { return _unitAccount; }
            set
            {
                _unitAccount = value;
                RaisePropertyChanged("UnitAccount");
            }
        }
        public string VoucherNo
        {
            get { return _voucherNo; }
            set
            {
                _voucherNo = value;
                RaisePropertyChanged("VoucherNo");
            }
        }
        public decimal? AdvanceMoney
        {
            get { return _advanceMoney; }
            set
            {
                _advanceMoney = value;
                RaisePropertyChanged("AdvanceMoney");
            }
        }
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        public string NoticeTxt
        {
            // When unset, the getter stores and returns the default prompt asking the operator to
            // scan the customer's barcode or QR code.
            get { return _noticeTxt ?? (_noticeTxt = "请使用扫描枪扫码用户的条形码/二维码"); }
            set
            {
                _noticeTxt = value;
                RaisePropertyChanged("NoticeTxt");
            }
        }

        /// <summary>
        /// The scanned code, trimmed before it is passed to the Alipay and WeChat collection
        /// services.
        /// </summary>
        public string AuthText
        {
            get { return _authText; }
            set
            {
                _authText = value;
                RaisePropertyChanged("AuthText");
            }
        }

        /// <summary>
        /// Always set together with IsThird in the CollectionType setter, to the same value.
        /// </summary>
        private Visibility _ToolVisibility;
        public Visibility ToolVisibility
        {
            get { return _ToolVisibility; }
            set
            {
                _ToolVisibility = value;
                RaisePropertyChanged("ToolVisibility");
            }
        }
        #endregion
    }
}
