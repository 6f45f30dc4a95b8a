/*
 * Drives a member cash-out dialog. The constructor reloads the member by archive number and keeps
 * it in Member only when exactly one match is in the normal state and not expired. SaveFunc checks
 * the bound RechargeMoney against Member.ConsumeMoney and submits the withdrawal through
 * MemberConnect.SaveCashOut. On a SUCCESS code it shows a message, starts printing and closes the
 * host window. Print builds the slip from the hotel account row for the returned order number,
 * then PrintInternal renders it on the UI dispatcher and writes an operation log; the platform
 * field chooses Print's printer check and data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELREVIO.Shared.BaseModel;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using ALMERO.SvcModel.Member;
using ALMERO.Common;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.MemberManagement.Helper;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using ALMERO.SvcModel.Hotel;
using UserCommon = MELREVIO.Shared.UserCommon;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// Description：会员现金提现VM
    /// </summary>
    public class CashOutVM : BaseViewModel
    {
        /// <summary>
        /// 宿主窗口实例
        /// </summary>
        private readonly Window _hostWindow;

        /// <summary>
        /// Business source of the logged-in user, read once when the view model is created and
        /// defaulting to 1 when unset; Print compares it with EmBusinessSource values.
        /// </summary>
        short platform = (short)(UserCommon.StockUsers.GetStockUser().BusinessSource ?? 1);

        /// <summary>
        /// Name taken from the MemberModel passed to the constructor; Print puts this on the slip
        /// rather than the name on the reloaded Member.
        /// </summary>
        string memberName = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CashOutVM(Window host,MemberModel mem)
        {
            _hostWindow = host;
            memberName = mem.Name;
            // On any rejection a warning is shown and Member is not assigned, so it stays the
            // empty MemberModel made by its lazy getter.
            FreshMemberByCardNo(mem.ArchivesNo);
        }

        /// <summary>
        /// 根据卡号刷新会员
        /// </summary>
        /// <param name="arcNo"></param>
        /// <returns></returns>
        private bool FreshMemberByCardNo(string arcNo)
        {
            // Searches by archive number only; the withdrawal can proceed only when exactly one
            // member comes back.
            List<MemberModel> mFinds = MemberConnect.SearchMemberForList(new MemberModel()
            {
                ArchivesNo = arcNo
            });

            if (mFinds.Any())
            {
                // More than one hit shows the Constants.ISEXISTCARDNO warning and loads nothing.
                if (mFinds.Count > 1)
                {
                    Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(Constants.ISEXISTCARDNO);
                    return false;
                }
                else
                {
                    if (mFinds.Count == 1)
                    {
                        MemberModel mem = mFinds.Single();
                        // State checks run in order: reported lost, cancelled, then expiry. The
                        // first match shows its own "cannot cash out" message and returns false.
                        if (mem.MemberState == (int)MELREVIO.CommonWindows.MemberState.会员状态挂失)
                        {
                            Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("该会员卡已挂失，不能提现！");
                            return false;
                        }
                        else if (mem.MemberState == (int)MELREVIO.CommonWindows.MemberState.会员状态注销)
                        {
                            Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("该会员卡已注销，不能提现！");
                            return false;
                        }
                        else if (mem.InvalidDate.HasValue)
                        {
                            // Expiry is compared with the local current time to the second, and a
                            // null InvalidDate never expires.
                            if (mem.InvalidDate.Value < DateTime.Now)
                            {
                                Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("该会员卡已过期，不能提现！");
                                return false;
                            }
                        }
                        // Only the normal state is accepted; any other state not caught above
                        // falls through to the Constants.ISVAILD warning.
                        if (mem.MemberState == (int)MELREVIO.CommonWindows.MemberState.会员状态正常)
                        {
                            Member = mem;
                         
                            // Normalizes a null ConsumeMoney to 0 on the loaded member, the amount
                            // SaveFunc checks withdrawals against.
                            if (Member.ConsumeMoney == null)
                               Member.ConsumeMoney = 0;
                            return true;
                        }
                        else
                        {
                            Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(Constants.ISVAILD);
                            return false;
                        }
                    }
                }
            }
            else
            {
                // No member matched, so a "card number does not exist" warning is shown and the
                // method falls through to return false.
                Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("该会员卡号不存在！");
            }
            return false;
        }

        #region 绑定属性
        /// <summary>
        /// 取消命令
        /// </summary>
        private ICommand _commandCancel;
        /// <summary>
        /// 保存命令
        /// </summary>
        private ICommand _commandSave;

        /// <summary>
        /// cancel命令
        /// </summary>
        public ICommand CommandCancel
        {
            get
            {
                // The command is created on first read and reused afterwards, so the view always
                // binds the same instance.
                return _commandCancel ?? (_commandCancel =
                    new RelayCommand(CloseFunc));
            }
        }


        /// <summary>
        /// save命令
        /// </summary>
        public ICommand CommandSave
        {
            get
            {
                return _commandSave ?? (_commandSave =
                    new RelayCommand(SaveFunc));
            }
        }

        #endregion 
        private void CloseFunc()
        {
            // Routes the close through the window's own dispatcher.
            MemberManagement.Helper.DispatcherHelper.Invoke(_hostWindow.Dispatcher, () => _hostWindow.Close());
        }

        private void SaveFunc()
        {
            // The setter already clamps negatives to 0, so this check and the next one bound the
            // amount to above 0 and at most ConsumeMoney. For example, with ConsumeMoney 100, an
            // amount of 100 passes and 100.01 gets the "insufficient amount" warning.
            if (this.RechargeMoney == 0)
            {
                MemberManagement.Helper.DispatcherHelper.Invoke(Application.Current.Dispatcher, () => Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("提现金额不能为0"));
                return;
            }
            if ((Member.ConsumeMoney ?? 0) - this.RechargeMoney < 0)
            {
                MemberManagement.Helper.DispatcherHelper.Invoke(Application.Current.Dispatcher, () => Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("金额不足"));
                return;
            }

            // Submits the current user, member, amount and remark. The result carries a Code, an
            // optional Msg and the OrderNo that Print uses to find the account row.
            AliWeChatQueryModel result = MemberConnect.SaveCashOut(UserCommon.StockUsers.GetStockUser(), Member, RechargeMoney, Remark);
            if (result != null)
            {
                // Only the exact code string SUCCESS counts as success. Any other result shows Msg
                // when it has text, otherwise a generic "failed" message.
                if (result.Code == "SUCCESS")
                {
                    MemberManagement.Helper.DispatcherHelper.Invoke(Application.Current.Dispatcher, () => Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("操作成功"));
                    // Print is started from the UI dispatcher and its returned task is not
                    // awaited, so closing the window does not wait for the slip.
                    MemberManagement.Helper.DispatcherHelper.Invoke(Application.Current.Dispatcher, () => { 
                        Print(result.OrderNo);
                        _hostWindow.Close(); 
                    });
                    _hostWindow.Close();
                }
                else if (!string.IsNullOrWhiteSpace(result.Msg))
                {
                    MemberManagement.Helper.DispatcherHelper.Invoke(Application.Current.Dispatcher, () => Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(result.Msg));
                    return;
                }
                else
                {
                    MemberManagement.Helper.DispatcherHelper.Invoke(Application.Current.Dispatcher, () => Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("失败"));
                    return;
                }
            }
            else
            {
                MemberManagement.Helper.DispatcherHelper.Invoke(Application.Current.Dispatcher, () => Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("失败"));
                return;
            }
        }
        
        /// <summary>
        /// Builds the slip data on a background task; result is the order number returned by
        /// SaveCashOut.
        /// </summary>
        private Task Print(string result)
        {
            return Task.Factory.StartNew(() => {
                // For PC_BASED the slip is dropped with a warning when no order printer is
                // configured.
                if (platform == (int)EmBusinessSource.PC_BASED)
                {
                    if (string.IsNullOrWhiteSpace(PrintSetConfig.GetOrderPrint()))
                    {
                        Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                        return;
                    }
                }
                VipRechargePrintModelS printModel = new VipRechargePrintModelS();
                // For HOTEL_BASED the model is replaced by server data for the member's card and
                // hotel. Otherwise it starts empty and is filled only by the assignments below.
                if (platform == (int)EmBusinessSource.HOTEL_BASED)
                {
                    printModel = HotelConnect.GetVIPRechInDataSource(Member.CardNo, UserCommon.StockUsers.GetStockUser().HotelCode);
                }

                // Looks up the account entry recorded for this order number; its Money, Time,
                // Creater and Remark feed the slip.
                HUnitAccount account = HotelConnect.SearchHUnitAccount(new HUnitAccount()
                    {
                        OrderNo = result
                    }).FirstOrDefault();

                // The stored Money is negated for display, so a stored -50 prints as 50.00; "F"
                // uses the current culture's default number of decimals.
                printModel.RechargeAmount = string.Format("{0:F}", -(account.Money ?? 0));
                printModel.Name = memberName;
                printModel.DataID = new List<string>()
                {
                    Member.ArchivesNo
                };
                printModel.RechargeTime = account.Time.ToString();
                // Balance is Overage minus the withdrawal, so Overage 300 and RechargeMoney 50
                // print 250.00, and a null Overage prints 0.00. Member was loaded before saving,
                // so its Overage is the value from before this withdrawal.
                printModel.Balance = Member.Overage != null ? string.Format("{0:F}", Member.Overage - RechargeMoney) : "0.00";
                printModel.CardID = Member.CardNo;
                printModel.DocType = "HYTXD";
  
                // Cashier is "System" for system-created entries. For any other non-null creator
                // it is the name of the logged-in user found by UserId, not the creator's name. It
                // stays unset when that lookup is empty or Creater is null.
                if (account.Creater == "System")
                {
                    printModel.Cashier = "System";
                }
                else if (account.Creater != null)
                {
                    var queryUser = new ALMERO.SvcModel.User.UsersModel()
                    {
                        UserId = UserCommon.StockUsers.GetStockUser().UserId
                    };
                    var finduser = HotelConnect.SearchUserForList(queryUser);
                    if (finduser.Any())
                    {
                        printModel.Cashier = finduser.First().Name;
                    }
                }
                printModel.Remark = account.Remark;
                // This check reads the user's business source again instead of using platform.
                // PC_BASED takes the site's SiteName and anything else takes Name.
                if (UserCommon.StockUsers.GetStockUser().BusinessSource == (int)EmBusinessSource.PC_BASED)
                {
                    printModel.HotelName = ALMERO.Common.User.GetSiteCode().SiteName;
                }
                else
                {
                    printModel.HotelName = ALMERO.Common.User.GetSiteCode().Name;
                }
                printModel.PrintTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                printModel.InvoiceName = "会员提现单";
                printModel.DocName = "VipCashOutDoc";
                // Hands the finished model to PrintInternal without waiting for it.
                TaskHelper.FireAndForget(PrintInternal(printModel));
              
            });
        }

        /// <summary>
        /// Renders the slip on the UI dispatcher, and only after rendering succeeds shows a success
        /// box and saves an operation log.
        /// </summary>
        private Task PrintInternal(VipRechargePrintModelS printModel)
        {
            return Task.Factory.StartNew(() =>
            {
                // A render exception shows its message and returns before the log is written, so
                // only withdrawals whose slip rendered get logged here.
                try
                {
                DispatcherHelper.Invoke(Application.Current.Dispatcher, () =>
                {
                    MemberManagement.MemberPrint.MemberRealPrint.MemberPrint<VipRechargePrintModelS>
                        (printModel, "VipCashOutRenderer");
                });
                }
                catch (Exception ex)
                {
                    DispatcherHelper.Invoke(Application.Current.Dispatcher, () => Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ex.Message));
                    return;
                }
                DispatcherHelper.Invoke(Application.Current.Dispatcher, () => Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox(Constants.SUCCESS));

                Server.Models.User.TUCheckInLog log = new Server.Models.User.TUCheckInLog();
                log.HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode;
                log.Creater = UserCommon.StockUsers.GetStockUser().Name;
                log.BusinessType = "Y7-2";
                // Log text records the reloaded member's name and card number, the withdrawal
                // amount and the current time.
                log.BusinessDetail = string.Format("会员日志(会员提现成功:/姓名：{0}/卡号:{1}/提现金额:{2}元/操作时间：{3})", Member.Name, Member.CardNo, this.RechargeMoney, DateTime.Now);
                log.Bigbusinesstype = "Y7";
                log.CreateTime = DateTime.Now;
                MemberConnect.SaveUCheckInLog(log);

            });
        }
       
        /// <summary>
        /// 会员
        /// </summary>
        private MemberModel _member;

        /// <summary>
        /// 会员
        /// </summary>
        public MemberModel Member
        {
            // Creates an empty MemberModel on first read so bindings never get null. An empty
            // member has no ConsumeMoney, so any positive amount fails SaveFunc's balance check.
            get { return _member ?? (_member = new MemberModel()); }
            set
            {
                _member = value;
                RaisePropertyChanged("Member");
            }
        }

        /// <summary>
        /// 充值金额
        /// </summary>
        private decimal _recharge;
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeMoney
        {
            get { return _recharge; }
            set
            {
                _recharge = value;
                // Negative input is clamped to 0 before notifying, so the view shows 0 and
                // SaveFunc rejects it as a zero amount.
                if (_recharge < 0)
                {
                    _recharge = 0;
                }
                RaisePropertyChanged("RechargeMoney");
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
    }
}
