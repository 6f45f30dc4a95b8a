/*
 * Backs a WPF screen that gathers the account lines of an order, a historical order or a team,
 * lets the operator remove or reprice them, saves a change-order record and prints bills.
 * ChangeOrderType picks the source. The select command opens an order or team picker dialog, fills
 * Orders and SelectCheckInCustomer, and loads AddAccountsList from the hotel service. The delete
 * and change-price commands act on SelectAddAccountsList, the grid's current selection. Save and
 * all three print paths pass the current AddAccountsList through GetSelectedAccoutsBalance, so
 * their totals follow whatever lines remain. The lazy getters never return null, so assigning null
 * to one of these properties resets it to an empty object on the next read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Common.CommonView;
using Common.Event;
using Common.ViewModelBase;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Shared.Utils;
using Telerik.Windows.Controls;
using Common;
using System.Windows.Controls;
using MELREVIO.Client.Services;
using System.Linq;
using Common.Command;
using PrintDocument;
using PrintDocument.PrintModel;
using Model;
using MELREVIO.Server.Models.Hotel;
using Reception.ChangeOrderView;
using MELREVIO.Server.Models.User;

namespace Reception.ViewModel
{
    public class AddChangeOrderVm : BaseViewModel
    {
        public AddChangeOrderVm()
        {
            // Assigning through the property rather than the field runs its setter, so all three
            // picker panels start Hidden for mode 1.
            ChangeOrderType = 1;
        }

        #region 命令

        /// <summary>
        /// Each command is created on the first read of its property and cached in its backing
        /// field, so bindings keep getting the same RelayCommand instance.
        /// </summary>
        private RelayCommand _ChangeOrderTypeCommand;

        public ICommand ChangeOrderTypeCommand
        {
            get { 
                return _ChangeOrderTypeCommand ?? (_ChangeOrderTypeCommand =new RelayCommand(param =>
                    {
                        _ChangeOrderTypeCom();
                    }));
            }
        }
        private void _ChangeOrderTypeCom()
        {
            // Switching mode discards the loaded lines, the order and the customer. Orders and
            // SelectCheckInCustomer come back as fresh empty objects on the next read because
            // their getters recreate them.
            AddAccountsList.Clear();
            Orders = null;
            SelectCheckInCustomer = null;
        }

        private RelayCommand _GetAllAccountsCommand;

        public ICommand GetAllAccountsCommand
        {
            get
            {
                return _GetAllAccountsCommand ?? (_GetAllAccountsCommand = new RelayCommand(param =>
                {
                    _GetAllAccountsCom();
                }));
            }
        }
        /// <summary>
        /// With IsShowAll on, the order's relation record is looked up by OrderNo, and every
        /// account under its RelaCode replaces the list. With it off, the current list is narrowed
        /// to lines whose No equals the order number, and no service call is made.
        /// </summary>
        private void _GetAllAccountsCom()
        {
            if (IsShowAll)
            {
                TUOrderRela orderrelas = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { OrderNo = Orders.tUOrder.OrderNo }).FirstOrDefault();
                // The list is cleared before the lookup, so a missing relation or a null RelaCode
                // leaves it empty.
                AddAccountsList.Clear();
                if (orderrelas != null && orderrelas.RelaCode!=null)
                {
                    AddAccountsList = ServiceConnect.HotelConnect.QueryHAccounts(new THAccounts { RelaCode = orderrelas.RelaCode });
                }
            }
            else
            {
                // Filtering builds a new collection and assigns it through the setter, which
                // raises the change for the grid.
                AddAccountsList=AddAccountsList.Where(x => x.No == Orders.tUOrder.OrderNo).ToObservableCollection();
            }
        }

        private RelayCommand _CustormerClearCommand;

        public ICommand CustormerClearCommand
        {
            get
            {
                return _CustormerClearCommand ?? (_CustormerClearCommand = new RelayCommand(param =>
                    {
                        _CustormerClearCom();
                    }));
            }
        }
        private void _CustormerClearCom()
        {
            SelectCheckInCustomer = null;
        }

        private RelayCommand _DeleteCommand;

        public ICommand DeleteCommand
        {
            get {
                return _DeleteCommand ?? (_DeleteCommand = new RelayCommand(param =>
                    {
                        _DeleteCom();
                    }));
            }
        }
        private void _DeleteCom()
        {
            // Without a grid selection the user gets a message and the list stays as it is.
            if (SelectAddAccountsList.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "选中项不能为空！" });
                return;
            }
            // Except builds a new collection without the selected lines and keeps the rest in
            // their order. It yields each remaining line only once. Assigning the result through
            // the setter rebinds the grid.
            AddAccountsList = AddAccountsList.Except(SelectAddAccountsList).ToObservableCollection();
        }

        private RelayCommand _ChangePriceCommand;

        public ICommand ChangePriceCommand
        {
            get
            {
                return _ChangePriceCommand ?? (_ChangePriceCommand = new RelayCommand(param =>
                    {
                        _ChangePriceCom();
                    }));
            }
        }
        /// <summary>
        /// Opens a modal ChangeValue dialog and, unless it closed without saving, writes one price
        /// into Money on every selected line. Example: three selected lines at 80, 90 and 120 with
        /// an entry of 100 all become 100.
        /// </summary>
        private void _ChangePriceCom()
        {
            if (SelectAddAccountsList.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "选中项不能为空！" });
                return;
            }
            ChangeValue win = new ChangeValue("批量改价", "目标价:", 4);
            // Setting Owner keeps the dialog above the main window while it is open.
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            ChangeValueVm hotelInfoVm = win.DataContext as ChangeValueVm;
            // ShowDialog blocks until the dialog closes, so its view model is read only after the
            // user has finished.
            if (!hotelInfoVm.IsSave)
                return;
            // An empty entry sets every selected line to 0. Text that Convert.ToDecimal cannot
            // parse throws FormatException before any line changes.
            var value = string.IsNullOrEmpty(hotelInfoVm.TxtValue) ? 0 : Convert.ToDecimal(hotelInfoVm.TxtValue);
            foreach (var a in SelectAddAccountsList)
            {
                a.Money = value;
            }
        }

        private RelayCommand _SelectOrderCommand;

        public ICommand SelectOrderCommand
        {
            get
            {
                return _SelectOrderCommand ?? (_SelectOrderCommand = new RelayCommand(param =>
                    {
                        _SelectOrderCom();
                    }));
            }
        }
        /// <summary>
        /// Mode 4 opens the team list. Every other mode opens the order list, passing "3" for mode
        /// 2, "4" for mode 3 and null for mode 1. Nothing changes when the dialog is cancelled or
        /// when the chosen item has a blank code.
        /// </summary>
        private void _SelectOrderCom()
        {
            string orderType = null;
            var accountModel = new THAccounts();
            if (ChangeOrderType == 4)
            {
                AllTeamInfo allRoom = new AllTeamInfo();
                allRoom.ShowDialog();
                if (!allRoom.isCancel && allRoom != null && allRoom is AllTeamInfo)
                {
                    var viewModel = allRoom.DataContext as AllTeamInfoVm;
                    if (viewModel != null)
                    {
                        TUTeam tuteam=viewModel.SelectedTeamItem;
                        if (!String.IsNullOrWhiteSpace(tuteam.RelaCode))
                        {
                            // Team mode copies the team's fields into the existing Orders.tUOrder
                            // instead of replacing Orders. The team's RelaCode therefore becomes
                            // the order number that Save and printing use.
                            Orders.tUOrder.OrderNo = tuteam.RelaCode;
                            Orders.tUOrder.Name = tuteam.Name;
                            Orders.tUOrder.CheckInTime = tuteam.InTime;
                            Orders.tUOrder.DueCheckOutTime = tuteam.OutTime;
                            // The customer and the list are reset before the team's lines are
                            // added.
                            SelectCheckInCustomer = null;
                            AddAccountsList.Clear();
                            // For any MaleCode other than "003", lines come from
                            // SearchHAccountsAndBalance by RelaCode and are filtered. A line whose
                            // No is the team code is kept unless its type is YW-JS-GZ-GFC. Lines
                            // with any other No are all kept when MaleCode is "002"; for other
                            // codes they are kept only if their type contains YW-SR-FF. Example:
                            // with MaleCode "001", a YW-SR-XF-PC line under another No is dropped,
                            // while a YW-SR-FF-QRZ line is kept.
                            if (tuteam.MaleCode!="003")
                            {
                                THAccounts account = new THAccounts {RelaCode = tuteam.RelaCode };
                                var list = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(account, "#");
                                foreach (var l in list.List)
                                {
                                    if (l.No == tuteam.RelaCode)
                                    {
                                        if (l.BusinessType != "YW-JS-GZ-GFC")
                                        {
                                            AddAccountsList.Add(l);
                                        }
                                    }
                                    else if (tuteam.MaleCode == "002")
                                    {
                                        AddAccountsList.Add(l);
                                    }
                                    else if (l.BusinessType.Contains("YW-SR-FF"))
                                    {
                                        AddAccountsList.Add(l);
                                    }
                                }
                            }
                            else
                            {
                                 // For MaleCode "003", every line whose No is the team code is
                                 // added without filtering.
                                 THAccounts account = new THAccounts { No = tuteam.RelaCode };
                                foreach (var accounttu in ServiceConnect.HotelConnect.SearchHAccountsByNo(account))
                                {
                                    AddAccountsList.Add(accounttu);
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                if (ChangeOrderType == 2)
                {
                    orderType = "3";
                }
                else if (ChangeOrderType == 3)
                {
                    orderType = "4";
                }
                AllOrderInfo allRoom = new AllOrderInfo(orderType);
                allRoom.ShowDialog();
                if (!allRoom.isCancel && allRoom != null && allRoom is AllOrderInfo)
                {
                    var viewModel = allRoom.DataContext as AllOrderInfoVm;
                    if (viewModel != null)
                    {
                        // Order mode replaces Orders with the picked item, unlike team mode.
                        Orders = viewModel.SelectedOrderItem;

                        if (!String.IsNullOrWhiteSpace(Orders.tUOrder.OrderNo))
                        {
                            // The customer code is the member account number only for customer
                            // type "1"; other types get an empty code.
                            SelectCheckInCustomer.CustomerCode = Orders.CustomerType == "1" ? Orders.tUOrder.MemberAccNo : "";
                            SelectCheckInCustomer.CustormerName = Orders.Name;
                            SelectCheckInCustomer.CustomerType = Orders.CustomerType;
                            accountModel.No = Orders.tUOrder.OrderNo;
                            // The service result replaces the list as a whole, so any lines loaded
                            // earlier are dropped.
                            AddAccountsList = ServiceConnect.HotelConnect.SearchHAccountsByNo(accountModel);
                            // An order with GroupMark "1" shows the show-all toggle and resets it
                            // to off, which matches the single-order list just loaded. Other
                            // orders hide the toggle.
                            if (Orders.tUOrder.GroupMark != null && Orders.tUOrder.GroupMark == "1")
                            {
                                IsAllVisibility = Visibility.Visible;
                                IsShowAll = false;
                            }
                            else
                            {
                                IsAllVisibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }

        private RelayCommand _SelectCustomerCommand;

        public ICommand SelectCustomerCommand
        {
            get
            {
                return _SelectCustomerCommand ?? (_SelectCustomerCommand = new RelayCommand(param =>
                    {
                        _SelectCustomerCom();
                    }));
            }
        }
        private void _SelectCustomerCom()
        {
            // Opens the customer picker in single-selection mode with State 4 and StateList 4, 2,
            // 3.
            GuestState gueststate = new GuestState
                {
                    State = 4,
                    SelectionMode=System.Windows.Controls.SelectionMode.Single,
                    StateList = { 4, 2, 3 }
                };
            var window = new Common.CommonView.SelectCustomer(gueststate);
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            // A null _Customer leaves the current customer unchanged. An empty, non-null result
            // makes First throw InvalidOperationException.
            if (window != null && window._Customer != null)
            {
                SelectCheckInCustomer = window._Customer.First();
            }
        }

        /// <summary>
        /// The plain print commands pass printflag 0 and the P-prefixed variants pass 1. The value
        /// lands in Printflag and is handed to CommonPrint.Print as its last argument.
        /// </summary>
        private RelayCommand _PrintHZCommand;
        public ICommand PrintHZCommand
        {
            get
            {
                return _PrintHZCommand ?? (_PrintHZCommand = new RelayCommand(param =>
                {
                    _PrintHZCom(0);
                }));
            }
        }
        private RelayCommand _PrintPHZCommand;
        public ICommand PrintPHZCommand
        {
            get
            {
                return _PrintPHZCommand ?? (_PrintPHZCommand = new RelayCommand(param =>
                {
                    _PrintHZCom(1);
                }));
            }
        }
        /// <summary>
        /// 打印汇总清单
        /// </summary>
        private void _PrintHZCom(int printflag=0)
        {
            // Printflag has to be set before PrintHZ runs, because PrintHZ reads the field rather
            // than taking it as a parameter.
            Printflag = printflag;
            // Flag 1 prints the summary layout, grouped by day and item, through the HZZD
            // template.
            PrintHZ(1);
        }

        private RelayCommand _PrintZHCommand;
        public ICommand PrintZHCommand
        {
            get
            {
                return _PrintZHCommand ?? (_PrintZHCommand = new RelayCommand(param =>
                {
                    _PrintZHCom(0);
                }));
            }
        }
        private RelayCommand _PrintPZHCommand;
        public ICommand PrintPZHCommand
        {
            get
            {
                return _PrintPZHCommand ?? (_PrintPZHCommand = new RelayCommand(param =>
                {
                    _PrintZHCom(1);
                }));
            }
        }
        /// <summary>
        /// 打印综合清单
        /// </summary>
        private void _PrintZHCom(int printflag=0)
        {
            Printflag = printflag;
            // Flag 2 prints the composite layout, grouped by item only, through the ZHZD template.
            PrintHZ(2);
        }

        private RelayCommand _PrintMXZDCommand;
        public ICommand PrintMXZDCommand
        {
            get
            {
                return _PrintMXZDCommand ?? (_PrintMXZDCommand = new RelayCommand(param =>
                {
                    _PrintMXZDCom(0);
                }));
            }
        }
        private RelayCommand _PrintPMXZDCommand;
        public ICommand PrintPMXZDCommand
        {
            get
            {
                return _PrintPMXZDCommand ?? (_PrintPMXZDCommand = new RelayCommand(param =>
                {
                    _PrintMXZDCom(1);
                }));
            }
        }
        private void _PrintMXZDCom(int printflag=0)
        {
            Printflag = printflag;
            // Prints the detailed bill with one row per line.
            PrintMXZD();
        }

        //定义打印时间
        private DateTime? _printime;
        /// <summary>
        /// When left null, every bill prints the current time instead.
        /// </summary>
        public DateTime? Printime
        {
            get { return _printime; }
            set { _printime = value; this.RaisePropertyChanged(() => Printime); }
        }
        //打印机标志
        public int Printflag=1;
        #endregion
        public AccountsOrder Accountsorder = new AccountsOrder();
        /// <summary>
        /// Returns false without calling the service when the order name or number is null, or when
        /// a date is out of range. Otherwise it sends one THChangeOrder, shows a success or failure
        /// message and returns what the service returned.
        /// </summary>
        public bool Save()
        {
            
            try
            {
                decimal roomcharge = 0;
                // Both fields are checked only for null, so an empty string passes.
                if (Orders.tUOrder.Name==null||Orders.tUOrder.OrderNo==null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "订单信息不可为空！" });
                    return false;
                }
                else if (Orders.tUOrder.CheckInTime < Convert.ToDateTime("1753/1/1") || Orders.tUOrder.DueCheckOutTime > Convert.ToDateTime("9999/12/31"))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "时间溢出！" });
                    return false;
                }
                // Consumption and receipt totals come from the same balance routine the printed
                // bills use, so the saved record matches them.
                var accountsStatistics = GetSelectedAccoutsBalance(AddAccountsList.ToList());
                // The room charge is summed separately and without rounding from every line whose
                // type contains YW-SR-FF. Example: 100.5 and 88 give RoomChargeMoney 188.5. A null
                // Money on such a line throws InvalidOperationException from Value.
                AddAccountsList.ToList().ForEach(a =>
                {
                    if (a.BusinessType.Contains("YW-SR-FF"))
                    {
                        roomcharge += a.Money.Value;
                    }
                });
                // Creater, HotelCode and ClassNo are taken at save time from the logged-in user
                // and from the shift lookup.
                if (ServiceConnect.HotelConnect.SaveHChangeOrder(new THChangeOrder
                    {
                        OrderNo = Orders.tUOrder.OrderNo,
                        CheckName = Orders.tUOrder.Name,
                        CheckInTime = Orders.tUOrder.CheckInTime,
                        DueCheckOutTime = Orders.tUOrder.DueCheckOutTime,
                        Price = Orders.tUOrder.Price,
                        CustomName = SelectCheckInCustomer.CustormerName,
                        ConsumeMoney = accountsStatistics.Zxf,
                        CheckMoney = accountsStatistics.Zsk,
                        RoomChargeMoney = roomcharge,
                        Creater = Common.User.GetUser().Name,
                        CreateTime = System.DateTime.Now,
                        ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo(),
                        HotelCode = Common.User.GetUser().HotelCode
                    }))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "成功！" });
                    return true;
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "失败！" });
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private RoomMaxStateModel _maxModel = new RoomMaxStateModel();
        /// <summary>
        /// Sorts each line into running totals by its exact BusinessType code. Every partial sum is
        /// rounded to 2 places after each addition, and a null Money counts as 0. Refund codes (TK)
        /// subtract, while deposit and receipt codes (YJ, SK) add.
        /// </summary>
        public AccountStatistics GetSelectedAccoutsBalance(List<Accounts> accountsList)
        {
            #region 计算账款
            // Keeps one running total per account family. Only xf, ff, grc, gfc, third, xj, yhk,
            // hyk and qtsk feed the returned figures.
            decimal? ff = 0;
            decimal? xf = 0;
            decimal? cyf = 0;
            decimal? xj = 0;
            decimal? yhk = 0;
            decimal? yj = 0;
            decimal? hydb = 0;
            decimal? hyk = 0;
            decimal? gzdw = 0;
            decimal? gzzj = 0;
            decimal? qtsk = 0;
            decimal? grc = 0;
            decimal? zp = 0;
            decimal? djj = 0;
            decimal? qt = 0;
            decimal? gfc = 0;
            decimal? third = 0;
            // An empty list leaves every total at 0, so the result is all zeros.
            foreach (Accounts x in accountsList)
            {
                // Exact codes are matched first. Every other code, listed or not, falls to the
                // prefix checks in default.
                switch (x.BusinessType)
                {
                    case "YW-SR-FF-QRZ":
                    case "YW-SR-FF-BRZ":
                    case "YW-SR-FF-ZD":
                    case "YW-SR-FF-FFZK":
                    case "YW-SR-FF-JCF":
                        // Math.Round with no mode rounds halves to even, so a running 1.005
                        // becomes 1.00 before the next line is added.
                        ff = Math.Round((ff + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-SR-XF-KFB":
                    case "YW-SR-XF-PC":
                    case "YW-SR-XF-HY":
                    case "YW-SR-XF-DH":
                    case "YW-SR-XF-KL":
                    case "YW-SR-XF-QT":
                        xf = Math.Round((xf + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-SR-XF-CY":
                        // Catering lines count twice: once in their own cyf total and once in the
                        // overall xf.
                        cyf = Math.Round((cyf + (x.Money ?? 0)) ?? 0, 2);
                        xf = Math.Round((xf + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    // Refund lines subtract from the cash or bank-card total, which lowers Zsk.
                    case "YW-JS-TK-XJ":
                        xj = Math.Round((xj - (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-TK-YHK":
                        yhk = Math.Round((yhk - (x.Money ?? 0)) ?? 0, 2);
                        break;
                    // Deposit lines raise the cash or bank-card total as well as yj, so they enter
                    // Zsk through xj or yhk.
                    case "YW-JS-YJ-XJ":
                        xj = Math.Round((xj + (x.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-YJ-YHK":
                        yhk = Math.Round((yhk + (x.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    // A YW-JS-YJ-HYDB line goes only into hydb and yj. Neither enters Zsk, so it
                    // does not change the returned receipts.
                    case "YW-JS-YJ-HYDB":
                        hydb = Math.Round((hydb + (x.Money ?? 0)) ?? 0, 2);
                        yj = Math.Round((yj + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-SK-XJ":
                        xj = Math.Round((xj + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-SK-YHK":
                        yhk = Math.Round((yhk + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-SK-HYK":
                        hyk = Math.Round((hyk + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    // GZ-DW, GZ-ZJ, ZP, DJJ and FQ lines all add to qtsk, which does enter Zsk.
                    case "YW-JS-GZ-DW":
                        gzdw = Math.Round((gzdw + (x.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-ZJ":
                        gzzj = Math.Round((gzzj + (x.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-ZP":
                        zp = Math.Round((zp + (x.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-DJJ":
                        djj = Math.Round((djj + (x.Money ?? 0)) ?? 0, 2);
                        qtsk = Math.Round((qtsk + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-FQ":
                        qtsk = Math.Round((qtsk + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    // THIRD, GRC and GFC lines are kept out of receipts and form OtherReceivables
                    // instead.
                    case "YW-JS-GZ-THIRD":
                        third = Math.Round((third + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-GRC":
                        grc = Math.Round((grc + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    case "YW-JS-GZ-GFC":
                        gfc = Math.Round((gfc + (x.Money ?? 0)) ?? 0, 2);
                        break;
                    default:
                        // SK, YJ and DJ prefixes add to qt and qtsk, and TK prefixes subtract. Any
                        // other unlisted code, including an unlisted YW-SR code, also adds and so
                        // counts as a receipt. A null BusinessType reaches this branch, where
                        // StartsWith throws NullReferenceException.
                        if (x.BusinessType.StartsWith("YW-JS-SK") || x.BusinessType.StartsWith("YW-JS-YJ") || x.BusinessType.StartsWith("YW-JS-DJ"))
                        {
                            qt = Math.Round((qt + (x.Money ?? 0)) ?? 0, 2);
                            qtsk = Math.Round((qtsk + (x.Money ?? 0)) ?? 0, 2);
                        }
                        else if (x.BusinessType.StartsWith("YW-JS-TK"))
                        {
                            qt = Math.Round((qt - (x.Money ?? 0)) ?? 0, 2);
                            qtsk = Math.Round((qtsk - (x.Money ?? 0)) ?? 0, 2);
                        }
                        else
                        {
                            qt = Math.Round((qt + (x.Money ?? 0)) ?? 0, 2);
                            qtsk = Math.Round((qtsk + (x.Money ?? 0)) ?? 0, 2);
                        }
                        break;
                }
            }
            // Worked example: FF 100, XF-CY 30, JS-YJ-XJ 200, JS-TK-XJ 50 and GZ-GRC 10 give zxf
            // 130, zsk 150 (xj is 200 - 50), otherRec 10 and yezk 150 - 130 - 10 = 10.
            var zxf = Math.Round((xf + ff) ?? 0, 2);
            var otherRec = Math.Round((grc + gfc + third) ?? 0, 2);
            var zsk = Math.Round((xj + yhk + hyk + qtsk) ?? 0, 2);
            var yezk = Math.Round(zsk - zxf - otherRec, 2);
            // Ye is yezk negated, so it is positive when charges plus other receivables exceed
            // receipts. The example above returns Ye -10.
            return new AccountStatistics { Zxf = zxf, Zsk = zsk, Ye = 0 - yezk, OtherReceivables = otherRec };
            #endregion
        }
        /// <summary>
        /// Builds the detailed bill. Each line becomes a printed row in CreateTime order, totals
        /// come from GetSelectedAccoutsBalance, and the result goes out through the MXZD template.
        /// </summary>
        private void PrintMXZD()
        {
            var user = Common.User.GetUser();
            var hotel = Common.User.GetHotel();

            var member = new TUMember();

            // Member details are looked up only for a type "1" customer who has a code. Otherwise,
            // or when no member is found, an empty TUMember supplies the card fields.
            if (SelectCheckInCustomer.CustomerType == "1" && !string.IsNullOrEmpty(SelectCheckInCustomer.CustomerCode))
            {
                member = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = SelectCheckInCustomer.CustomerCode }).FirstOrDefault() ?? new TUMember();
            }

            List<BillInfo> billInfoList = new List<BillInfo>();
            List<string> relatedNoList = new List<string>();

            decimal othertotal = decimal.Parse("0.00");

            var accountsStatistics = GetSelectedAccoutsBalance(AddAccountsList.ToList());

            AddAccountsList.ToList().FindAll(x => x.BusinessType == "YW-JS-GZ-GRC")
                .ForEach(a =>
                {
                    othertotal += (decimal)a.Money;
                }
            );
            // The sorted list is assigned back to AddAccountsList, so the on-screen grid is also
            // reordered by creation time.
            AddAccountsList=AddAccountsList.OrderBy(x=>x.CreateTime).ToObservableCollection();
            // Money and ConsumeTime are read through Value, so a line with either one null throws
            // InvalidOperationException before anything prints. Each line's Id goes into
            // relatedNoList, which Print receives along with the model.
            AddAccountsList.ToList().ForEach(a =>
            {
                var model = new BillInfo
                {
                    BusinessDetails = a.BusinessDetail,
                    BusinessItem = a.BusinessName,
                    Count = a.Num.ToString(),
                    Money = a.Money.Value.ToString("#0.00"),
                    Operator = a.Creater,
                    RoomNo = a.RoomNo,
                    Time = a.ConsumeTime.Value.ToString()
                };
                billInfoList.Add(model);
                relatedNoList.Add(a.Id.ToString());

            });
            var billModel = new DetailBillPrintModel
                {
                    InvoiceName = "明细账单",
                    HotelName = hotel.Name,
                    PrintTime = Printime == null?System.DateTime.Now.ToString():Printime.Value.ToString(),
                    InvoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo("MXZD"),
                    LogoSourceA4 = CommonFun.GetHotelLogo(),
                    SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png",

                    LogoSource76 = CommonFun.GetHotelLogo(),
                    QRSource76 = CommonFun.GetHotelQR(),

                    OrderProperty = null,
                    ClientName = Orders.tUOrder.Name,
                    RoomNo = Orders.tUOrder.RoomNo,
                    Price = Orders.tUOrder.Price == null?"":Orders.tUOrder.Price.ToString(),
                    Arrival = Orders.tUOrder.CheckInTime == null?null:Orders.tUOrder.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm"),
                    Departure = Orders.tUOrder.DueCheckOutTime == null?null:Orders.tUOrder.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm"),
                    Customer = SelectCheckInCustomer.CustormerName, 
                    CardID = SelectCheckInCustomer.CustomerType == "1" ? member.CardNo : null,
                    CardType = SelectCheckInCustomer.CustomerType == "1" ? ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = member.MemberType }).FirstOrDefault().TypeName : null,
                    VipCardBalance = SelectCheckInCustomer.CustomerType == "1" ? (member.ConsumeMoney == null) ? "0" : member.ConsumeMoney.Value.ToString() : null,
                    AvailablePoints = SelectCheckInCustomer.CustomerType == "1" ? (member.RemainPoint == null) ? "0" : member.RemainPoint.Value.ToString() : null,
                    BillInfoList = billInfoList,
                    BillNo = Orders.tUOrder.OrderNo,
                    OtherTotal = accountsStatistics.OtherReceivables.Value.ToString("#0.00"),
                    TotalConsumption = accountsStatistics.Zxf.Value.ToString("#0.00"),
                    TotalReceipts = accountsStatistics.Zsk.Value.ToString("#0.00"),
                    Balance = accountsStatistics.Ye.ToString(),
                    Cashier = user.Name,
                    BookTel = hotel.ReserveTel,
                    Address = hotel.Address,
                    OrderRemark = Orders.tUOrder.Remark,
                    TotalPrice = GetTotalPrice()
                };
            // Printflag, set by the calling command, is passed as the last argument.
            CommonPrint.Print("MXZD", relatedNoList, false, billModel, "1",0,Printflag);
        }
        /// <summary>
        /// 总价
        /// </summary>
        /// <returns></returns>
        private string GetTotalPrice()
        {
            string TotalPrice = "";
            // Team mode (4) always yields "*". Other modes yield the order price's ToString, or an
            // empty string when the price is null.
            if (ChangeOrderType == 4)
            {
                TotalPrice = "*";
            }
            else
            {
                TotalPrice = Orders.tUOrder.Price == null ? "" : Orders.tUOrder.Price.ToString();
            }
            return TotalPrice;
        }
        /// <summary>
        /// Each line is first mapped to a row labelled 房费 for codes containing YW-SR-FF, 商品 for
        /// codes containing YW-SR-XF, and its own BusinessName otherwise. The rows are then grouped
        /// and summed according to flag. Any flag other than 1 or 2 builds no rows and prints
        /// nothing.
        /// </summary>
        private void PrintHZ(int flag)//1为普通打印，2为综合
        {
            var hotel = Common.User.GetHotel();
            var user = Common.User.GetUser();

            TUMember member = new TUMember();
            // Unlike PrintMXZD, the lookup runs for any type "1" customer, even one with an empty
            // code.
            if (SelectCheckInCustomer.CustomerType == "1")
            {
                member = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = SelectCheckInCustomer.CustomerCode }).FirstOrDefault() ?? new TUMember();
            }

            List<BillInfo> billInfoList = new List<BillInfo>();
            List<BillInfo> midBillInfoList = new List<BillInfo>();
            List<string> relatedNoList = new List<string>();
            string orderSource = null;
            var title = "汇总账单";
            if (flag == 2)
            {
                title = "综合账单";
            }
            decimal roommoney = decimal.Parse("0.00");
            int roomcount = 0;
            decimal Xjtk = decimal.Parse("0.00");
            decimal othertatol = decimal.Parse("0.00");
            decimal ExistDeposit = decimal.Parse("0.00");
            decimal Sp = decimal.Parse("0.00");
            var accountsStatistics = GetSelectedAccoutsBalance(AddAccountsList.ToList());
            string businessname = null;
            // othertatol sums GRC, GFC and THIRD amounts without rounding. The cast throws
            // InvalidOperationException when Money is null.
            AddAccountsList.ToList().FindAll(x=>x.BusinessType=="YW-JS-GZ-GRC"||x.BusinessType=="YW-JS-GZ-GFC"||x.BusinessType=="YW-JS-GZ-THIRD")
                .ForEach(a =>
                {
                    othertatol += (decimal)a.Money;
                }
            );
            // The checks are independent ifs, so one line can add to several totals. Xjtk takes
            // YW-JS-TK-XJ amounts as stored, and ExistDeposit sums codes containing YW-SR-YJ.
            AddAccountsList.ToList().ForEach(a =>
            {
                if (a.BusinessType.Contains("YW-SR-FF"))
                {
                    businessname = "房费";
                    roommoney += a.Money.Value;
                }
                if (a.BusinessType.Contains("YW-SR-XF"))
                {
                    businessname = "商品";
                    Sp += a.Money.Value;
                }
                if (a.BusinessType == "YW-JS-TK-XJ")
                {
                    Xjtk += a.Money.Value;
                }
                if (a.BusinessType.Contains("YW-SR-YJ"))
                {
                    ExistDeposit += a.Money.Value;
                }
                // Every line takes one of the three label branches, so a label never carries over
                // from the previous line.
                if (!a.BusinessType.Contains("YW-SR-FF") && !a.BusinessType.Contains("YW-SR-XF"))
                {
                    businessname = a.BusinessName;
                }
                var model = new BillInfo
                {
                    BusinessItem = businessname,
                    Count = a.Num.ToString(),
                    Payment = decimal.Parse(a.Money.Value.ToString("#0.00")),
                    Time = a.ConsumeTime.Value.ToString("yyyy-MM-dd")
                };
                midBillInfoList.Add(model);
                relatedNoList.Add(a.Id.ToString());
            });
            if (flag == 1)
            {
                // Example: room rows of 100 and 120 on one day plus one 商品 row of 15 give two
                // printed rows: 房费 with count 2 and 220.00, and 商品 with count 1 and 15.00.
                midBillInfoList.GroupBy(x => new { x.Time, x.BusinessItem })
                .Select(h => new
                {
                    time = h.Key.Time,
                    business = h.Key.BusinessItem,
                    count = h.Count(),
                    money = h.Sum(l => l.Payment),
                })
                .ToList().ForEach(a =>
                {
                    var model = new BillInfo
                    {
                        BusinessItem = a.business,
                        Count = a.count.ToString(),
                        Payment = decimal.Parse(a.money.Value.ToString("#0.00")),
                        Time = a.time
                    };
                    billInfoList.Add(model);
                }
                );
            }
            else if (flag == 2)
            {
                // Flag 2 drops the date, so rows with the same label on different days merge into
                // one row with no Time.
                midBillInfoList.GroupBy(x => new { x.BusinessItem })
                .Select(h => new
                {
                    business = h.Key.BusinessItem,
                    count = h.Count(),
                    money = h.Sum(l => l.Payment),
                })
                .ToList().ForEach(a =>
                {
                    var model = new BillInfo
                    {
                        BusinessItem = a.business,
                        Count = a.count.ToString(),
                        Payment = decimal.Parse(a.money.Value.ToString("#0.00")),
                    };
                    billInfoList.Add(model);
                }
                );
            }
            // TotalConsumption is roommoney plus Sp as summed here, not the rounded Zxf.
            // TotalReceipts and Balance come from the balance routine.
            var billModel = new TeamSummarizingPrintModel
                {
                    InvoiceName = title,
                    HotelName = hotel.Name,
                    PrintTime = Printime == null ? System.DateTime.Now.ToString() : Printime.Value.ToString(),
                    InvoiceNo = ServiceConnect.SerialNoConnect.GetSerialNo("MXZD"),
                    LogoSourceA4 = CommonFun.GetHotelLogo(),
                    SoftOpeningSourceA4 = "/ResoureAndStyle;component/Image/softOpening.png",

                    LogoSource76 = CommonFun.GetHotelLogo(),
                    QRSource76 = CommonFun.GetHotelQR(),
                    PublicPay = null,
                    TeamName = Orders.tUOrder.Name,
                    Arrival = Orders.tUOrder.CheckInTime == null ? null : Orders.tUOrder.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm"),
                    Departure = Orders.tUOrder.DueCheckOutTime == null ? null : Orders.tUOrder.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm"),
                    ConsumeList = billInfoList,
                    BillNo = Orders.tUOrder.OrderNo,
                    RoomMoney = roommoney.ToString("#0.00"),
                    Deposit = ExistDeposit.ToString("#0.00"),
                    Invoice=Xjtk.ToString("#0.00"),
                    BookTel = hotel.ReserveTel,
                    Address = hotel.Address,
                    Cashier = user.Name,
                    OrderSocuce = orderSource,
                    RoomCount = roomcount.ToString(),
                    TotalConsumption = (roommoney + Sp).ToString("#0.00"),
                    TotalReceipts = accountsStatistics.Zsk.Value.ToString("#0.00"),
                    Balance = accountsStatistics.Ye.ToString(),

                    Customer = SelectCheckInCustomer.CustormerName,
                    CardID = SelectCheckInCustomer.CustomerType == "1" ? member.CardNo : null,
                    CardType = SelectCheckInCustomer.CustomerType == "1" ? ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { TypeCode = member.MemberType }).FirstOrDefault().TypeName : null,
                    VipCardBalance = SelectCheckInCustomer.CustomerType == "1" ? (member.ConsumeMoney == null) ? "0" : member.ConsumeMoney.Value.ToString() : null,
                    AvailablePoints = SelectCheckInCustomer.CustomerType == "1" ? (member.RemainPoint == null) ? "0" : member.RemainPoint.Value.ToString() : null,


                    RoomNoList = Orders.tUOrder.RoomNo,
                    Roomprice = Orders.tUOrder.Price == null ? "" : Orders.tUOrder.Price.ToString(),
                    OtherMoney = Sp.ToString("#0.00"),
                    OutMoney = Xjtk.ToString("#0.00"),
                    OtherTotal = othertatol.ToString("#0.00"),
                    OrderRemark = Orders.tUOrder.Remark,
                    TotalPrice = GetTotalPrice()
                };
            // Both layouts use the same model and differ only in template code and grouping.
            if (flag == 1)
            {
                CommonPrint.Print("HZZD", relatedNoList, false, billModel, "0",0,Printflag);
            }
            else if(flag == 2)
            {
                CommonPrint.Print("ZHZD", relatedNoList, false, billModel, "0",0,Printflag);
            }
        }

        #region 发送绑定属性

        private Model.UserModels.OrderInfo _Orders;

        /// <summary>
        /// Reading the property after a null assignment creates and keeps an empty OrderInfo
        /// without raising a change notification.
        /// </summary>
        public Model.UserModels.OrderInfo Orders
        {
            get
            {
                if (_Orders == null)
                {
                    _Orders = new Model.UserModels.OrderInfo();
                }
                return _Orders;
            }
            set
            {
                _Orders = value;
                RaisePropertyChanged(() => Orders);
            }
        }

        #endregion
        #region 接收绑定属性

        private int _ChangeOrderType;

        /// <summary>
        /// Mode 1 hides all three picker panels. Modes 2, 3 and 4 show only IsOrder, IsHistoryOrder
        /// or IsTeamOrder respectively. Any other value leaves the panels as they were. The change
        /// notification is raised before the panels update.
        /// </summary>
        public int ChangeOrderType
        {
            get
            {
                return _ChangeOrderType;
            }
            set
            {
                _ChangeOrderType = value;
                RaisePropertyChanged(() => ChangeOrderType);
                if (ChangeOrderType==1)
                {
                    IsOrder = Visibility.Hidden;
                    IsHistoryOrder = Visibility.Hidden;
                    IsTeamOrder = Visibility.Hidden;
                }
                else if (ChangeOrderType == 2)
                {
                    IsOrder = Visibility.Visible;
                    IsHistoryOrder = Visibility.Hidden;
                    IsTeamOrder = Visibility.Hidden;
                }
                else if (ChangeOrderType == 3)
                {
                    IsOrder = Visibility.Hidden;
                    IsHistoryOrder = Visibility.Visible;
                    IsTeamOrder = Visibility.Hidden;
                }
                else if (ChangeOrderType == 4)
                {
                    IsOrder = Visibility.Hidden;
                    IsHistoryOrder = Visibility.Hidden;
                    IsTeamOrder = Visibility.Visible;
                }
            }
        }

        private Visibility _IsOrder = Visibility.Hidden;

        public Visibility IsOrder
        {
            get { return _IsOrder; }
            set { _IsOrder = value; RaisePropertyChanged(() => IsOrder); }
        }

        private Visibility _IsHistoryOrder = Visibility.Hidden;

        public Visibility IsHistoryOrder
        {
            get { return _IsHistoryOrder; }
            set {  _IsHistoryOrder = value; RaisePropertyChanged(() => IsHistoryOrder); }
        }

        private Visibility _IsTeamOrder = Visibility.Hidden;

        public Visibility IsTeamOrder
        {
            get { return _IsTeamOrder; }
            set {  _IsTeamOrder = value; RaisePropertyChanged(() => IsTeamOrder); }
        }
        private ObservableCollection<Model.HotelModels.Accounts> _addAccountsList;

        /// <summary>
        /// Never null. Most commands replace the collection rather than editing it, and each
        /// replacement raises the change for the grid.
        /// </summary>
        public ObservableCollection<Model.HotelModels.Accounts> AddAccountsList
        {
            get
            {
                if (_addAccountsList == null)
                {
                    _addAccountsList = new ObservableCollection<Model.HotelModels.Accounts>();
                }
                return _addAccountsList;
            }
            set
            {
                _addAccountsList = value;
                RaisePropertyChanged(() => AddAccountsList);
            }
        }

        private Model.HotelModels.Accounts _selectAddAccounts;

        /// <summary>
        /// Reading the property while it is null creates and keeps an empty Accounts.
        /// </summary>
        public Model.HotelModels.Accounts SelectAddAccounts
        {
            get
            {
                if (_selectAddAccounts == null)
                {
                    _selectAddAccounts = new Model.HotelModels.Accounts();
                }
                return _selectAddAccounts;
            }
            set
            {
                _selectAddAccounts = value;
                RaisePropertyChanged(() => SelectAddAccounts);
            }
        }

        private ObservableCollection<Model.HotelModels.Accounts> selectAddAccountsList;

        /// <summary>
        /// The grid's current multi-selection. The delete and change-price commands refuse to act
        /// while it is empty.
        /// </summary>
        public ObservableCollection<Model.HotelModels.Accounts> SelectAddAccountsList
        {
            get
            {
                if (selectAddAccountsList == null)
                {
                    selectAddAccountsList = new ObservableCollection<Model.HotelModels.Accounts>();
                }
                return selectAddAccountsList;
            }
            set
            {
                selectAddAccountsList = value;
                RaisePropertyChanged(() => SelectAddAccountsList);
            }
        }

        private Model.UserModels.CheckInCustomer _selectCheckInCustomer;

        /// <summary>
        /// Never null, so Save and the print methods read its fields without checks. After a reset
        /// it is an empty CheckInCustomer.
        /// </summary>
        public Model.UserModels.CheckInCustomer SelectCheckInCustomer
        {
            get
            {
                if (_selectCheckInCustomer == null)
                {
                    _selectCheckInCustomer = new Model.UserModels.CheckInCustomer();
                }
                return _selectCheckInCustomer;
            }
            set
            {
                _selectCheckInCustomer = value;
                RaisePropertyChanged(() => SelectCheckInCustomer);
            }
        }

        private bool _IsShowAll;

        /// <summary>
        /// GetAllAccountsCommand reads this to choose between the group-wide list and the
        /// single-order list.
        /// </summary>
        public bool IsShowAll
        {
            get { return _IsShowAll; }
            set {  _IsShowAll = value; RaisePropertyChanged(() => IsShowAll); }
        }

        private Visibility _IsAllVisibility = Visibility.Collapsed;

        /// <summary>
        /// Stays Collapsed until an order with GroupMark "1" is selected.
        /// </summary>
        public Visibility IsAllVisibility
        {
            get { return _IsAllVisibility; }
            set { _IsAllVisibility = value; RaisePropertyChanged(() => IsAllVisibility); }
        }
        #endregion
    }
}
