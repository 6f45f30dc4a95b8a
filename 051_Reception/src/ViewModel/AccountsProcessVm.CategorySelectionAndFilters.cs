/*
 * Drives the account-list screen of an order: it splits the rows of ThAccountsList into five
 * categories, counts them, selects them by category and rebuilds the list from OriThAccountsList
 * under two filter switches. The show/hide commands first clear SelectedAccountsItems, then
 * PushTheOriAcc refills ThAccountsList. GetCount then refreshes the category labels, and SetSelect
 * picks the default rows for the kind of order in AccountsOrders. ExecMoveCommand removes the
 * automatic-billing row and recomputes the totals, and Savehandle persists the release of room
 * management and writes a check-in log. ThAccountsList, SelectedAccountsItems and AccountsOrders
 * are the shared state, and each row's IsCheck flag is kept in step with SelectedAccountsItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common.Event;
using static Common.Event.CustomShowMessage;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Client.Services.ServiceConnect;
using System.Windows.Controls;
using Common;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;


namespace Reception.ViewModel
{
    public partial class AccountsProcessVm : BaseViewModel
    {
        /// <summary>
        /// Removes at most one row per call: the first row whose IsAuto is "yes". The removed Money
        /// is kept in removeMoney, the totals are recomputed for the order's group type, and only
        /// then is the order marked Cancel_Auto.
        /// </summary>
        public void ExecMoveCommand()
        {
            Accounts item = new Accounts();
            // Checks the permission before anything is touched, so a refused user leaves the list
            // and the selection unchanged.
            if (!Common.User.VerifyRolePerm(Common.Constants.TSQX0053))
            {
                ShowMessage.Invoke(null, new EventHandlerArgs { Message = "该用户没有取消自动计费权限！" });
                return;
            }
            bool found = false;
            // Removing inside an index loop is fine here because the loop breaks right after the
            // removal. After the loop, item still refers to the removed row, and its No and IsAuto
            // are used below.
            for (int i = 0; i < ThAccountsList.Count; i++)
            {
                item = ThAccountsList[i];
                if (item.IsAuto == "yes")
                {
                    removeMoney= item.Money;
                    ThAccountsList.Remove(item);
                    SelectedAccountsItems.Remove(item);
                    found = true;
                    break;
                }
            }
            // With no automatic row the method returns early, and Cancel_Auto keeps its old value.
            if (!found)
            {
                return;
            }
            // GroupMark "1" passes the removed amount directly. "2" and any other value recompute
            // from a THAccounts key built from the order's RelaCode and the removed row's No.
            if(AccountsOrders.GroupMark =="1")
            {
                GetAllianceAccStat(AccountsOrders,removeMoney);
            }else if(AccountsOrders.GroupMark =="2")
            {
                ComputeTeamAccAndStat(new THAccounts { RelaCode = AccountsOrders.RelaCode, No = item.No, IsAuto=item.IsAuto});
            }else
            {
                ComputeSingleAccAndStat(new THAccounts { RelaCode = AccountsOrders.RelaCode, No = item.No, IsAuto = item.IsAuto });
            }
            // Set last, so the flag is raised only when a row was actually removed and the totals
            // were recomputed.
            AccountsOrders.Cancel_Auto = "yes";
        }

        /// <summary>
        /// The move command is always enabled; the permission check happens inside ExecMoveCommand
        /// instead.
        /// </summary>
        bool CanMoveCommand()
        {
            return true;
        }

        /// <summary>
        /// Returns true only when UserConnect reports SUCCESS for the order update. Any exception,
        /// including one thrown while saving the log after a successful update, makes the result
        /// false. The passed order is changed in place even if the save fails.
        /// </summary>
        public bool Savehandle(Model.UserModels.AccountsOrder Accountsorder)
        {
            bool flag = false;
            try
            {
                // The room-management state is cleared before the copy below, so the TUOrder sent
                // to the server carries "0" and an empty remark.
                Accountsorder.RoomManageState = "0";
                Accountsorder.RoomManageRemark = string.Empty;
                TUOrder TUOrderitem = new TUOrder
                {
                    Id = Accountsorder.Id,
                    OrderNo = Accountsorder.OrderNo,
                    Hotelcode = Accountsorder.Hotelcode,
                    Name = Accountsorder.Name,
                    Spell = Accountsorder.Spell,
                    CredTypeCode = Accountsorder.CredTypeCode,
                    CredNo = Accountsorder.CredNo,
                    Email = Accountsorder.Email,
                    RoomNo = Accountsorder.RoomNo,
                    RoomTypeCode = Accountsorder.RoomTypeCode,
                    StandardType = Accountsorder.StandardType,
                    Standard = Accountsorder.Standard,
                    Price = Accountsorder.Price,
                    MarketType = Accountsorder.MarketType,
                    Channel = Accountsorder.Channel,
                    CheckInTime = Accountsorder.CheckInTime,
                    DueCheckOutTime = Accountsorder.DueCheckOutTime,
                    Days = Accountsorder.Days,
                    Secrecy = Accountsorder.Secrecy,
                    Address = Accountsorder.Address,
                    Others = Accountsorder.Others,
                    CallLevel = Accountsorder.CallLevel,
                    AccountTo = Accountsorder.AccountTo,
                    FreeTalk = Accountsorder.FreeTalk,
                    CreateTime = Accountsorder.CreateTime,
                    MemberAccNo = Accountsorder.MemberAccNo,
                    UnitAccNo = Accountsorder.UnitAccNo,
                    InClassNo = Accountsorder.InClassNo,
                    InCreater = Accountsorder.InCreater,
                    Salesman = Accountsorder.Salesman,
                    InvoiceNo = Accountsorder.InvoiceNo,
                    ParkNo = Accountsorder.ParkNo,
                    NeedBreakfast = Accountsorder.NeedBreakfast,
                    Breakfast = Accountsorder.Breakfast,
                    Remark = Accountsorder.Remark,
                    ActivityCode = Accountsorder.ActivityCode,
                    GuaranteeNo = Accountsorder.GuaranteeNo,
                    ArchivesNo = Accountsorder.ArchivesNo,
                    MediCode = Accountsorder.MediCode,
                    RoomManageState = Accountsorder.RoomManageState,
                    RoomManageRemark = Accountsorder.RoomManageRemark,
                    RelaCode = Accountsorder.RelaCode,
                };
                // The log is written only after a successful update; a failed update returns false
                // with no log entry.
                if (UserConnect.UpdateorAddUOrder(TUOrderitem) == Constants.SUCCESS)
                {
                    flag = true;
                    //增加日志
                    TUCheckInLog log = new TUCheckInLog();
                    log.OrderNo = TUOrderitem.OrderNo;
                    // The hotel code, creator name and IP all come from the current user, cast to
                    // THUser.
                    string hotelCode = ((THUser)User.GetUser()).HotelCode;
                    log.Creater = ((THUser)User.GetUser()).Name;
                    log.CreateTime = System.DateTime.Now;
                    log.Ip = ((THUser)User.GetUser()).Ip;
                    log.Name = TUOrderitem.Name;
                    log.RoomNo = TUOrderitem.RoomNo;
                    log.BusinessType = "Y6-7";
                    log.HotelCode = hotelCode;
                    log.Bigbusinesstype = "Y6";
                    // The detail text reads "Other: (release room management, room number /
                    // operation time)" and is filled with the room number and the log timestamp.
                    log.BusinessDetail = string.Format("其他：(解除房管，房间号:{0}/操作时间:{1})", TUOrderitem.RoomNo, log.CreateTime);
                    UserConnect.SaveUCheckInLog(log);
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// A new command object is built on every read of the property.
        /// </summary>
        public DelegateCommand<object> SelectCommand
        {
            get { return new DelegateCommand<object>(ExecSelect, CanExecSelect); }
        }

        /// <summary>
        /// Expects the sender to be a CheckBox whose Content is a label such as the ones GetCount
        /// builds, for example "团队账(3)". SetSelect matches labels with Contains, so the count
        /// suffix does not matter. The cast to bool needs IsChecked to be true or false.
        /// </summary>
        private void ExecSelect(object o)
        {
            CheckBox s = o as CheckBox;
            SetSelect(s.Content.ToString(), (bool)s.IsChecked);

        }
        /// <summary>
        /// Counts each row into at most one category, tested in this order: team, room public-pay,
        /// public-pay out, public-pay in, room self-pay. Example: RoomNo "" with type "YW-SR-x"
        /// counts as team. RoomNo "101" with "YW-SR-x" and IsMalePay "是" counts as room public-pay.
        /// RoomNo "101" with "YW-JS-x" and IsMalePay "是" matches no branch and is not counted.
        /// </summary>
        private void GetCount()
        {
            // All counters are reset first, so repeated calls do not add to the previous totals.
            TeamAccNum = 0;
            RoomOutAccNum = 0;

            PayOutNum = 0;
            PayInNum = 0;
            RoomInAccNum = 0;
                foreach (var item in ThAccountsList)
                {
                    // Team rows have no room number and are not GFC/GFR rows. The continue stops a
                    // team row from also falling into the branches below.
                    if (string.IsNullOrEmpty(item.RoomNo) && !item.BusinessType.Contains("GFC") && !item.BusinessType.Contains("GFR"))
                    {
                        if (item.BusinessType.Contains("YW-JS-") || item.BusinessType.Contains("YW-SR-"))
                        {
                            TeamAccNum += 1;
                            continue;
                        }

                    }
                    // Only "YW-SR-" rows marked "是" in IsMalePay count as room public-pay. A
                    // "YW-JS-" row with the same mark fails both this test and the self-pay test.
                    if (!string.IsNullOrEmpty(item.RoomNo) && item.BusinessType.Contains("YW-SR-") && "是".Equals(item.IsMalePay))
                    {
                        RoomOutAccNum += 1;
                    }
                    else if (item.BusinessType.Contains("GFC"))
                    {
                        PayOutNum += 1;
                    }
                    else if (item.BusinessType.Contains("GFR"))
                    {
                        PayInNum += 1;
                    }
                    else if (!string.IsNullOrEmpty(item.RoomNo) && !item.BusinessType.Contains("GFR") && !item.BusinessType.Contains("GFC"))
                    {
                        if (item.BusinessType.Contains("YW-SR-") || item.BusinessType.Contains("YW-JS-"))
                        {
                            if (!"是".Equals(item.IsMalePay))
                            {
                                RoomInAccNum += 1;
                            }

                        }
                    }
                }
            // These labels are the checkbox texts that SetSelect later matches by substring, so
            // the category names here must stay the same as the ones SetSelect tests.
            TeamAcc = "团队账(" + TeamAccNum + ")";
            RoomOutAcc = "房间公付账(" + RoomOutAccNum + ")";

            PayIn = "公付入账(" + PayInNum + ")";
            PayOut = "公付出账(" + PayOutNum + ")";
            RoomInAcc = "房间自付账(" + RoomInAccNum + ")";

        }

        /// <summary>
        /// Applies the same category tests as GetCount to check or uncheck every matching row,
        /// keeping IsCheck and SelectedAccountsItems in step. Rows are added without checking
        /// whether they are already present, so the show/hide commands clear the selection before
        /// calling this. An unknown label changes nothing.
        /// </summary>
        private void SetSelect(string type, bool ischeck)
        {
            if (type.Contains("团队账"))
            {
                foreach (var item in ThAccountsList)
                {
                    // Same team test as GetCount: no room number, not GFC/GFR, and a "YW-JS-" or
                    // "YW-SR-" type.
                    if (string.IsNullOrEmpty(item.RoomNo) && !item.BusinessType.Contains("GFC") && !item.BusinessType.Contains("GFR"))
                    {
                        if (item.BusinessType.Contains("YW-JS-") || item.BusinessType.Contains("YW-SR-"))
                        {
                            if (ischeck)
                            {
                                item.IsCheck = true;
                                SelectedAccountsItems.Add(item);
                            }
                            else
                            {
                                item.IsCheck = false;
                                SelectedAccountsItems.Remove(item);
                            }

                        }

                    }
                }
            }
            else if (type.Contains("房间公付账"))
            {
                foreach (var item in ThAccountsList)
                {
                    if (!string.IsNullOrEmpty(item.RoomNo) && item.BusinessType.Contains("YW-SR-") && "是".Equals(item.IsMalePay))
                    {
                        if (ischeck)
                        {
                            item.IsCheck = true;
                            SelectedAccountsItems.Add(item);
                        }
                        else
                        {
                            item.IsCheck = false;
                            SelectedAccountsItems.Remove(item);
                        }

                    }
                }
            }
            else if (type.Contains("公付出账"))
            {
                foreach (var item in ThAccountsList)
                {
                    // Public-pay out rows with Red equal to 1 are counted by GetCount but are
                    // never selected or deselected here.
                    if (item.BusinessType.Contains("GFC"))
                    {
                        if (item.Red != 1)
                        {
                            if (ischeck)
                            {
                                item.IsCheck = true;
                                SelectedAccountsItems.Add(item);
                            }
                            else
                            {
                                item.IsCheck = false;
                                SelectedAccountsItems.Remove(item);
                            }
                        }

                    }
                }
            }
            else if (type.Contains("公付入账"))
            {
                foreach (var item in ThAccountsList)
                {
                    if (item.BusinessType.Contains("GFR"))
                    {
                        if (ischeck)
                        {
                            item.IsCheck = true;
                            SelectedAccountsItems.Add(item);
                        }
                        else
                        {
                            item.IsCheck = false;
                            SelectedAccountsItems.Remove(item);
                        }

                    }
                }
            }
            else if (type.Contains("房间自付账"))
            {
                foreach (var item in ThAccountsList)
                {
                    // Room self-pay: a room number, neither GFC nor GFR, a "YW-SR-" or "YW-JS-"
                    // type, and IsMalePay not "是". A null IsMalePay also passes.
                    if (!string.IsNullOrEmpty(item.RoomNo) && !item.BusinessType.Contains("GFR") && !item.BusinessType.Contains("GFC"))
                    {
                        if (item.BusinessType.Contains("YW-SR-") || item.BusinessType.Contains("YW-JS-"))
                        {
                            if (!"是".Equals(item.IsMalePay))
                            {
                                if (ischeck)
                                {
                                    item.IsCheck = true;
                                    SelectedAccountsItems.Add(item);
                                }
                                else
                                {
                                    item.IsCheck = false;
                                    SelectedAccountsItems.Remove(item);
                                }
                            }

                        }

                    }
                }
            }

        }
        /// <summary>
        /// Category selection is always allowed.
        /// </summary>
        private bool CanExecSelect(object o)
        {
            return true;
        }

        /// <summary>
        /// Reading IsRoom also sets the team-account visibility to Visible for a main team order
        /// (GroupMark "2", MainMark "1"). It writes the backing field directly, so no change is
        /// raised for IsTeamAcc. The value returned is _is_room, unchanged.
        /// </summary>
        public Visibility IsRoom
        {
            get { 
                if(AccountsOrders.GroupMark =="2" && AccountsOrders.MainMark =="1" )
                {
                    _is_team_acc = Visibility.Visible;
                }
                return _is_room; 
            }
            set { _is_room = value; RaisePropertyChanged("IsRoom"); }
        }

        public Visibility IsTeamAcc
        {
            get { return _is_team_acc; }
            set { _is_team_acc = value; RaisePropertyChanged("IsTeamAcc"); }
        }

        public Visibility IsAll
        {
            get { return _is_all; }
            set { _is_all = value; RaisePropertyChanged("IsAll"); }
        }


        /// <summary>
        /// Five plain notifying flags; in this file only is_check_two is written, set to false on
        /// the self-pay default path.
        /// </summary>
        public bool is_check_one
        {
            get { return _is_check_one; }
            set { _is_check_one = value; RaisePropertyChanged("is_check_one"); }
        }
        public bool is_check_two
        {
            get { return _is_check_two; }
            set { _is_check_two = value; RaisePropertyChanged("is_check_two"); }
        }
        public bool is_check_three
        {
            get { return _is_check_three; }
            set { _is_check_three = value; RaisePropertyChanged("is_check_three"); }
        }

        public bool is_check_four
        {
            get { return _is_check_four; }
            set { _is_check_four = value; RaisePropertyChanged("is_check_four"); }
        }
        public bool is_check_five
        {
            get { return _is_check_five; }
            set { _is_check_five = value; RaisePropertyChanged("is_check_five"); }
        }

        /// <summary>
        /// Category labels with counts in brackets, written by GetCount.
        /// </summary>
        public string TeamAcc
        {
            get { return _teamacc; }
            set { _teamacc = value; RaisePropertyChanged("TeamAcc"); }
        }

        public string RoomOutAcc
        {
            get { return _roomoutacc; }
            set { _roomoutacc = value; RaisePropertyChanged("RoomOutAcc"); }
        }

        public string RoomInAcc
        {
            get { return _roominacc; }
            set { _roominacc = value; RaisePropertyChanged("RoomInAcc"); }
        }

        public string PayIn
        {
            get { return _payin; }
            set { _payin = value; RaisePropertyChanged("PayIn"); }
        }

        public string PayOut
        {
            get { return _payout; }
            set { _payout = value; RaisePropertyChanged("PayOut"); }
        }

        /// <summary>
        /// Raw category counts behind the labels; GetCount resets them and then increments them one
        /// row at a time.
        /// </summary>
        public int TeamAccNum
        {
            get { return _teamaccnum; }
            set { _teamaccnum = value; RaisePropertyChanged("TeamAccNum"); }
        }

        public int RoomOutAccNum
        {
            get { return _roomoutaccnum; }
            set { _roomoutaccnum = value; RaisePropertyChanged("RoomOutAccNum"); }
        }

        public int RoomInAccNum
        {
            get { return _roominaccnum; }
            set { _roominaccnum = value; RaisePropertyChanged("RoomInAccNum"); }
        }
        public int PayOutNum
        {
            get { return _payoutnum; }
            set { _payoutnum = value; RaisePropertyChanged("PayOutNum"); }
        }

        public int PayInNum
        {
            get { return _payinnum; }
            set { _payinnum = value; RaisePropertyChanged("PayInNum"); }
        }

        /// <summary>
        /// Filter switches that PushTheOriAcc reads: IsCheckOne controls the transfer/split/merge
        /// filter and IsCheckTwo controls the invoice filter.
        /// </summary>
        public bool IsCheckOne
        {
            get { return _IsCheckOne; }
            set { _IsCheckOne = value; RaisePropertyChanged("IsCheckOne"); }
        }
        public bool IsCheckTwo
        {
            get { return _IsCheckTwo; }
            set { _IsCheckTwo = value; RaisePropertyChanged("IsCheckTwo"); }
        }
        /// <summary>
        /// A new command is built on every read and runs ExecShowSelect.
        /// </summary>
        public DelegateCommand<object> ShowAndHideCommand
        {
            get { return new DelegateCommand<object>(ExecShowSelect, CanShowSelect); }
        }
        /// <summary>
        /// Rebuilds ThAccountsList from OriThAccountsList, which stays the full source. With
        /// neither switch on, every row comes back.
        /// </summary>
        private void PushTheOriAcc()
        {
            ThAccountsList.Clear();
            List<Accounts> resultOriThAccounts = null;
            List<Accounts> resultOriThAccounts1 = null;
            resultOriThAccounts = OriThAccountsList.ToList().Copy();
            if (IsCheckOne)
            {
                resultOriThAccounts.Clear();
                // Keeps a row only if TransferState, SplitState and MergeState are each neither
                // "0" nor "1". Example: states "2", null and "" keep the row, while a
                // TransferState of "0" drops it.
                resultOriThAccounts = OriThAccountsList.Where(cc => cc.TransferState != "0" && cc.TransferState != "1" && cc.SplitState != "0" && cc.SplitState != "1" && cc.MergeState != "0" && cc.MergeState != "1").ToList().Copy();
            }
            if (IsCheckTwo)
            {
                resultOriThAccounts1 = resultOriThAccounts.Copy();
                resultOriThAccounts.Clear();
                // The invoice filter applies only when isstrong is also true; it then drops rows
                // with InvoicState "1". Otherwise IsCheckTwo leaves the list as it is.
                if (isstrong)
                {
                    resultOriThAccounts = resultOriThAccounts1.Where(cc => !"1".Equals(cc.InvoicState)).ToList().Copy();
                }
                else
                {
                    resultOriThAccounts = resultOriThAccounts1;
                }

            }
            // Rows are added to the existing collection rather than assigning a new one, so
            // anything bound to ThAccountsList keeps the same instance.
            resultOriThAccounts.ForEach(cc => ThAccountsList.Add(cc));
        }
        /// <summary>
        /// Resets the selection, rebuilds the filtered list and then chooses default rows. For a
        /// group order (groupMark "2") it recounts and selects by order kind; any other order uses
        /// SelectAll(true).
        /// </summary>
        private void ExecShowSelect(object o)
        {
            SelectedAccountsItems.Clear();

            ThAccountsList.Clear();
            PushTheOriAcc();

            if (groupMark == "2")
            {
                GetCount();
                // The name test comes first, so an "全部订单" (all orders) entry selects team and room
                // public-pay rows whatever its MainMark is.
                if (AccountsOrders.Name == "全部订单")
                {
                    SetSelect("团队账", true);
                    SetSelect("房间公付账", true);

                }else if(AccountsOrders.GroupMark=="2" && AccountsOrders.MainMark=="1")
                {
                    SetSelect("团队账", true);
                    SetSelect("公付出账", true);
                }else if(AccountsOrders.GroupMark == "2" && AccountsOrders.MainMark != "1")
                {
                    is_check_two = false;
                    SetSelect("房间自付账", true);
                }
            }
            else
            {
                SelectAll(true);
            }
        }
        /// <summary>
        /// Showing and hiding is always enabled.
        /// </summary>
        private bool CanShowSelect(object o)
        {
            return true;
        }
        /// <summary>
        /// A new command is built on every read and runs ExecShowAndHide.
        /// </summary>
        public DelegateCommand<object> ShowAndHideSettleAccComm
        {
            get { return new DelegateCommand<object>(ExecShowAndHide, CanShowAndHiede); }
        }
        /// <summary>
        /// Runs the same steps as ExecShowSelect: clear the selection, rebuild the list, then
        /// recount and select by order kind, or select everything.
        /// </summary>
        private void ExecShowAndHide(object o)
        {
            SelectedAccountsItems.Clear();

            ThAccountsList.Clear();
            PushTheOriAcc();
            if (groupMark == "2")
            {
                GetCount();
                if (AccountsOrders.Name == "全部订单")
                {
                    SetSelect("团队账", true);
                    SetSelect("房间公付账", true);

                }
                else if (AccountsOrders.GroupMark == "2" && AccountsOrders.MainMark == "1")
                {
                    SetSelect("团队账", true);
                    SetSelect("公付出账", true);
                }
                else if (AccountsOrders.GroupMark == "2" && AccountsOrders.MainMark != "1")
                {
                    is_check_two = false;
                    SetSelect("房间自付账", true);
                }
            }
            else
            {
                SelectAll(true);
            }
        }
        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanShowAndHiede(object o)
        {
            return true;
        }
        /// <summary>
        /// The PageUtil is created with argument 1 on first read; that lazy creation raises no
        /// change notification, and only the setter does.
        /// </summary>
        public PageUtil PageUtil
        {
            get { return _pageUtil ?? (_pageUtil = new PageUtil(1)); }
            set { _pageUtil = value; RaisePropertyChanged("PageUtil"); }
        }

        public ObservableCollection<GuestCSModel> GuestCSList
        {
            get { return _GuestCSList; }
            set { _GuestCSList = value; RaisePropertyChanged("GuestCSList"); }
        }

        /// <summary>
        /// SKXX, XFXX, QTXX and DBXX are plain notifying string properties with no logic of their
        /// own.
        /// </summary>
        public string SKXX
        {
            get { return _SKXX; }
            set { _SKXX = value; RaisePropertyChanged("SKXX"); }
        }
        public string XFXX
        {
            get { return _XFXX; }
            set { _XFXX = value; RaisePropertyChanged("XFXX"); }
        }
        public string QTXX
        {
            get { return _QTXX; }
            set { _QTXX = value; RaisePropertyChanged("QTXX"); }
        }
        public string DBXX
        {
            get { return _DBXX; }
            set { _DBXX = value; RaisePropertyChanged("DBXX"); }
        }
    }
}
