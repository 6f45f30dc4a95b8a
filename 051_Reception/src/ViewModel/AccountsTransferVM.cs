/*
 * Moves selected account entries from one order onto another order. One constructor loads the
 * entries for a relation code from the hotel service, and the other filters a list passed in
 * together with its owning order. Both keep only entries whose InvoicState is not "1", whose Red
 * is not 1 and whose IsAuto is neither "yes" nor "yess", and place them in ThAccountsList.
 * ChangeOrderType chooses one of three target modes; the mode sets which panel is visible, how the
 * order-search dialog is filtered and which text box shows the chosen order. The check-box
 * commands keep SelectedAccountsItems and the three-state IsAllChecked in step, SelectOrderCommand
 * fills Orders from the dialog, and SaveTransfer sends the selection and the target order to the
 * server, then closes the window by message.
 */
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using Customization;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using log4net;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.Common;
using Reception.ChangeOrderView;
using Reception.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HotelModels = Model.HotelModels;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Common;

namespace Reception.ViewModel
{
    /// <summary>
    /// View model for the transfer window. The window is closed through a Messenger string message
    /// addressed to AccountsProcessView.AccountsTransfer.
    /// </summary>
    public class AccountsTransferVM : BaseViewModel
    {
        private log4net.ILog log = LogManager.GetLogger(typeof(Reception.ViewModel.AccountsTransferVM));

        /// <summary>
        /// Backing list for the entries shown in the grid. The constructors add to this existing
        /// instance rather than replacing it.
        /// </summary>
        private ObservableCollection<HotelModels.Accounts> _ThAccountsList = new ObservableCollection<HotelModels.Accounts>();

        /// <summary>
        /// 正在选择的订单                        
        /// </summary>
        private Model.UserModels.AccountsOrder AccountSorder;

        /// <summary>
        /// 按关系号构造时的关系号
        /// </summary>
        private string _relaCode;

        public AccountsTransferVM(string relacode)
        {
            // Kept so that _SelectOrderCom can scope the order search by relation code when
            // AccountSorder was never set, which is the case with this constructor.
            _relaCode = relacode;
            // The service result is passed through ObjectExtensions.Copy before filtering. Unlike
            // the other constructor, this one does not reset IsCheck on the loaded entries.
            ObservableCollection<HotelModels.Accounts> accountsList = ObjectExtensions.Copy<ObservableCollection<HotelModels.Accounts>>(
                ServiceConnect.HotelConnect.QueryHAccounts(new THAccounts() { RelaCode = relacode }));

            accountsList.Where(
                p => p.InvoicState != "1" && p.Red != 1 && p.IsAuto != "yes" && p.IsAuto != "yess"
              ).ToList().ForEach(p =>
              {
                  ThAccountsList.Add(p);
              });
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accountsList"></param>
        /// <param name="Accountsorder">账务所属订单</param>
        public AccountsTransferVM(ObservableCollection<HotelModels.Accounts> accountsList
            , Model.UserModels.AccountsOrder Accountsorder)
        {
            AccountSorder = Accountsorder;
            // Same base filter as the relation-code constructor, plus a fixed list of excluded
            // BusinessType values. Each kept entry is added through Copy() rather than as the
            // caller's instance.
            accountsList.Where(
                p => p.InvoicState != "1" && p.Red != 1 && p.IsAuto != "yes" && p.IsAuto != "yess" && 
                p.BusinessType != "YW-JS-GZ-GFC" && 
                p.BusinessType != "YW-JS-GZ-GFR" &&
                p.BusinessType != "YW-JS-YJ-AliYSQ" &&
                p.BusinessType != "YW-JS-SK-HYK" &&
                p.BusinessType != "YW-JS-YJ-HYDB" &&
                p.BusinessType != "YW-JS-SK-HYKSJ" &&
                p.BusinessType != Common.Constants.YYXM_JS_DJJ &&
                p.BusinessType != "YW-JS-GZ-ZJ" &&
                p.BusinessType != "YW-JS-GZ-DW" &&
                p.BusinessType != "YW-JS-YJ-WxYSQ" &&
                p.BusinessType != "YW-JS-DJJ" &&
                p.BusinessType != "YW-JS-FQ"
              ).ToList().ForEach(p =>
              {
                  ThAccountsList.Add(p.Copy());
              });

            //初始化选择内容
            foreach (var item in ThAccountsList)
            {
                // Every entry starts unticked, which matches the empty SelectedAccountsItems and
                // the initial IsAllChecked value of false.
                item.IsCheck = false;
            }
        }

        /// <summary>
        /// 保存账务转移
        /// </summary>
        public void SaveTransfer()
        {
            // Three outcomes can end the method. With no selection, or with a target order that
            // has no order number, it shows a prompt and the window stays open. Otherwise it sends
            // the transfer, shows success or failure, and closes the window in both cases. Any
            // exception is logged, a generic failure message is shown and the window is also
            // closed.
            try
            {
                if (SelectedAccountsItems.Count > 0)
                {
                    // Orders is filled by _SelectOrderCom and reset by _ChangeOrderTypeCom, so
                    // this check requires an order to have been picked in the current mode.
                    if (!string.IsNullOrWhiteSpace(Orders.tUOrder.OrderNo))
                    {
                        MELREVIO.Server.Models.User.TUOrder orderchangeTo = new MELREVIO.Server.Models.User.TUOrder();
                        MELREVIO.Server.Models.User.TUOrder orderTemp = (MELREVIO.Server.Models.User.TUOrder)Orders.tUOrder;
                        String Temporder = orderTemp.OrderNo;
                        // In mode 2 the target carries only OrderNo and Name. In the other modes
                        // ArchivesNo, RoomCode and RoomNo are sent as well.
                        if (ChangeOrderType == 2)
                        {//往家团队
                            orderchangeTo.OrderNo = Temporder;
                            orderchangeTo.Name = ((MELREVIO.Server.Models.User.TUOrder)orderTemp).Name;
                        }
                        else
                        {
                            orderchangeTo.OrderNo = ((MELREVIO.Server.Models.User.TUOrder)orderTemp).OrderNo;
                            orderchangeTo.Name = ((MELREVIO.Server.Models.User.TUOrder)orderTemp).Name;
                            orderchangeTo.ArchivesNo = orderTemp.ArchivesNo;
                            orderchangeTo.RoomCode = orderTemp.RoomCode;
                            orderchangeTo.RoomNo = orderTemp.RoomNo;
                        }
                        // The array has exactly one slot per selected entry and is filled in
                        // selection order through index.
                        MELREVIO.Server.Models.Hotel.THAccounts[] tHAccounts = new MELREVIO.Server.Models.Hotel.THAccounts[SelectedAccountsItems.Count];
                        int index = 0;
                        foreach (HotelModels.Accounts item in SelectedAccountsItems)
                        {
                            // Fields are copied one by one from the client model into the server
                            // model. Any THAccounts field not assigned here reaches the server
                            // with its default value.
                            THAccounts th = new THAccounts();
                            th.Id = item.Id;
                            th.ArchivesNo = item.ArchivesNo;
                            th.BusinessDetail = item.BusinessDetail;
                            th.BusinessType = item.BusinessType;
                            th.ClassNo = item.ClassNo;
                            th.ConsumeTime = item.ConsumeTime;
                            th.CreateTime = item.CreateTime;
                            th.Creater = item.Creater;
                            th.CustomAccNo = item.CustomAccNo;
                            th.No = item.No;
                            th.Name = item.Name;
                            th.Num = item.Num;
                            th.Page = item.Page;
                            th.PaymentMethod = item.PaymentMethod;
                            th.Red = item.Red;
                            th.RelaCode = item.RelaCode;
                            th.Money = item.Money;
                            th.Remark = item.Remark;
                            th.RoomNightNo = item.RoomNightNo;
                            th.RoomNo = item.RoomNo;
                            th.SerialNo = item.SerialNo;
                            th.VoucherNo = item.VoucherNo;
                            th.Flag = item.Flag;
                            th.Info = item.Info;
                            th.HUnitAccount = item.HUnitAccount;
                            th.HAccounts_paid = item.HAccounts_paid;
                            th.WarehouseCode = item.WarehouseCode;
                            th.RoomCode = item.RoomCode;
                            th.HotelCode = item.HotelCode;
                            th.TransferState = item.TransferState;
                            th.TransferId = item.TransferId;

                            tHAccounts[index] = th;
                            index++;
                        }

                        // SaveTransferAccounts reports the outcome as a bool. A false result is
                        // shown as a failure, not thrown.
                        if (ServiceConnect.HotelConnect.SaveTransferAccounts(tHAccounts, orderchangeTo))
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                            {
                                Message = "转账成功!"
                            });

                            //关闭转账窗体
                            Messenger.Default.Send<string, AccountsProcessView.AccountsTransfer>("CloseAccountsTransfer");
                        }
                        else
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                            {
                                Message = "转账失败!"
                            });

                            //关闭转账窗体
                            Messenger.Default.Send<string, AccountsProcessView.AccountsTransfer>("CloseAccountsTransfer");
                        }
                    }
                    else
                    {
                        // An entry is selected, but no target order with a number has been picked
                        // yet.
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                        {
                            Message = "请选择需要转入的订单!"
                        });
                    }
                }
                else
                {
                    // Nothing is selected. This branch is checked before the target order.
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = "请选择账务!"
                    });
                }
            }
            catch (Exception ex)
            {
                // Both the message and the full exception are logged, so the stack trace is kept
                // in the log while the user sees only a generic message.
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "转账失败，请检查日志文件!"
                });
                //关闭转账窗体
                Messenger.Default.Send<string, AccountsProcessView.AccountsTransfer>("CloseAccountsTransfer");
            }
        }

        /// <summary>
        /// Replacing the collection raises a change notification. SelectAll and ExecSelectItem work
        /// on whatever instance is current here.
        /// </summary>
        public ObservableCollection<HotelModels.Accounts> ThAccountsList
        {
            get
            {
                return _ThAccountsList;
            }
            set
            {
                _ThAccountsList = value;
                RaisePropertyChanged("ThAccountsList");
            }
        }

        #region 选订单功能
        private RelayCommand _SelectOrderCommand;

        public ICommand SelectOrderCommand
        {
            get
            {
                // The command is created on first read and cached, so every later read returns the
                // same instance.
                return _SelectOrderCommand ?? (_SelectOrderCommand = new RelayCommand(param =>
                {
                    _SelectOrderCom();
                }));
            }
        }

        /// <summary>
        /// 选择订单
        /// </summary>
        private void _SelectOrderCom()
        {
            // Requires at least one selected entry. It builds a TUOrderRela filter for the current
            // mode, opens AllOrderInfo modally with that filter and the selected entries' No
            // values, and afterwards copies the dialog's SelectedOrderItem into Orders. The chosen
            // order's number or name is then shown in the text for the current mode.
            if (this.SelectedAccountsItems.Count > 0)
            {
                var InvoState = new MELREVIO.Server.Models.User.TUOrderRela();
                // The No value of every selected entry is handed to the dialog together with the
                // filter.
                List<string> SeItem = new List<string>();
                foreach (HotelModels.Accounts account in SelectedAccountsItems)
                {
                    SeItem.Add(account.No);
                }

                // Mode 1 sets InvoicState "1", InState "3" and MainMark "0", and is scoped to the
                // source order's OrderNo and RelaCode. With the relation-code constructor
                // AccountSorder is null, so OrderNo stays null and RelaCode falls back to
                // _relaCode.
                if (ChangeOrderType == 1)
                {
                    InvoState.InvoicState = "1";
                    InvoState.InState = "3";
                    InvoState.OrderNo = AccountSorder?.OrderNo;
                    InvoState.RelaCode = AccountSorder?.RelaCode;
                    if (AccountSorder == null)
                    {
                        InvoState.RelaCode = _relaCode;
                    }
                    InvoState.MainMark = "0";
                }

                // Mode 2 applies no order or relation-code scope. It sets MainMark "1" and
                // GroupMark "2" instead.
                if (ChangeOrderType == 2)
                {
                    InvoState.InvoicState = "1";
                    InvoState.InState = "3";
                    InvoState.MainMark = "1";
                    InvoState.GroupMark = "2";
                }

                else if (ChangeOrderType == 3)
                {
                    // Mode 3 sets InvoicState "0" and InState "4", uses the same scoping as mode 1
                    // and leaves MainMark unset. Any other ChangeOrderType value, including the
                    // default 0, passes a filter with none of these fields set.
                    InvoState.InvoicState = "0";
                    InvoState.InState = "4";
                    InvoState.OrderNo = AccountSorder?.OrderNo;
                    InvoState.RelaCode = AccountSorder?.RelaCode;
                    if (AccountSorder == null)
                    {
                        InvoState.RelaCode = _relaCode;
                    }
                }
                var OrderWindow = new AllOrderInfo(InvoState, SeItem);
                // ShowDialog blocks until the dialog closes, so the lines below read the dialog's
                // final selection.
                OrderWindow.ShowDialog();

                // Orders changes only if the dialog's DataContext is an AllOrderInfoVm. Otherwise
                // the previous target is kept.
                var allOrderInfoVm = OrderWindow?.DataContext as AllOrderInfoVm;
                if (allOrderInfoVm != null)
                {
                    Orders = ((Model.UserModels.OrderInfo)allOrderInfoVm.SelectedOrderItem);
                    Orders.tUOrder.GroupMark = null;
                    
                    if (!string.IsNullOrWhiteSpace(Orders.tUOrder.OrderNo))
                    {
                        if (ChangeOrderType == 1)
                        {
                            // Mode 1 shows the room number in ZZText, mode 2 shows the order name
                            // in WJText and mode 3 shows the room number in ZJText.
                            ZZText = Orders.tUOrder.RoomNo;
                        }
                        if (ChangeOrderType == 2)
                        {
                            WJText = Orders.tUOrder.Name;
                        }
                        else if (ChangeOrderType == 3)
                        {
                            ZJText = Orders.tUOrder.RoomNo;
                        }
                    }
                    else
                    {
                        // If the chosen item has no order number, only the text for the current
                        // mode is cleared.
                        if (ChangeOrderType == 1)
                        {
                            ZZText = "";
                        }
                        if (ChangeOrderType == 2)
                        {
                            WJText = "";
                        }
                        else if (ChangeOrderType == 3)
                        {
                            ZJText = "";
                        }
                    }
                }
            }
            else
            {
                // The order dialog is not opened until at least one entry is ticked.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "请先选择账务!"
                });
            }
        }
        #endregion 选订单功能
    
        private Model.UserModels.CheckInCustomer _selectCheckInCustomer;
        public Model.UserModels.CheckInCustomer SelectCheckInCustomer
        {
            get
            {
                // Created on demand, so after _ChangeOrderTypeCom sets this to null the next read
                // returns a new empty customer instead of null.
                if (_selectCheckInCustomer == null)
                {
                    _selectCheckInCustomer = new Model.UserModels.CheckInCustomer();
                }
                return _selectCheckInCustomer;
            }
            set
            {
                _selectCheckInCustomer = value;
                RaisePropertyChanged("SelectCheckInCustomer");
            }
        }

        private Model.UserModels.OrderInfo _Orders;
        public Model.UserModels.OrderInfo Orders
        {
            get
            {
                // Created on demand for the same reason. SaveTransfer, SelectAll and
                // ExecSelectItem read Orders.tUOrder without a null check on Orders.
                if (_Orders == null)
                {
                    _Orders = new Model.UserModels.OrderInfo();
                }
                return _Orders;
            }
            set
            {
                _Orders = value;
                RaisePropertyChanged("Orders");
            }
        }



        #region 改变空调间/往家团队

        private RelayCommand _ChangeOrderTypeCommand;

        public ICommand ChangeOrderTypeCommand
        {
            get
            {
                // Cached on first read, like SelectOrderCommand.
                return _ChangeOrderTypeCommand ?? (_ChangeOrderTypeCommand = new RelayCommand(param =>
                {
                    _ChangeOrderTypeCom();
                }));
            }
        }

        /// <summary>
        /// Switching modes drops the chosen target and all three texts, so an order picked under
        /// one mode cannot be saved under another.
        /// </summary>
        private void _ChangeOrderTypeCom()
        {
            Orders = null;
            SelectCheckInCustomer = null;
            ZZText = "";
            WJText = "";
            ZJText = "";
        }

        /// <summary>
        /// 选择账户类型
        /// </summary>
        private int _ChangeOrderType;

        /// <summary>
        /// 选择账户类型
        /// </summary>
        public int ChangeOrderType
        {
            get { return _ChangeOrderType; }
            set
            {
                _ChangeOrderType = value;
                RaisePropertyChanged("ChangeOrderType");
                // Visibility follows the new value after the change is raised. For example,
                // setting 2 shows WJTDOrder and hides ZZOrder and ZJOrder. Values other than 1 to
                // 3 leave all three panels as they were.
                if (ChangeOrderType == 1)
                {
                    ZZOrder = Visibility.Visible;
                    WJTDOrder = Visibility.Hidden;
                    ZJOrder = Visibility.Hidden;
                }
                else if (ChangeOrderType == 2)
                {
                    ZZOrder = Visibility.Hidden;
                    WJTDOrder = Visibility.Visible;
                    ZJOrder = Visibility.Hidden;
                }
                else if (ChangeOrderType == 3)
                {
                    ZZOrder = Visibility.Hidden;
                    WJTDOrder = Visibility.Hidden;
                    ZJOrder = Visibility.Visible;
                }
            }
        }
        #endregion

        /// <summary>
        /// All three panels start hidden until a mode is set.
        /// </summary>
        private Visibility _ZZOrder = Visibility.Hidden;
        public Visibility ZZOrder
        {
            get { return _ZZOrder; }
            set { _ZZOrder = value;
                RaisePropertyChanged("ZZOrder");
            }
        } 

        private Visibility _WJTDOrder = Visibility.Hidden;
        public Visibility WJTDOrder
        {
            get { return _WJTDOrder; }
            set { _WJTDOrder = value;
                RaisePropertyChanged("WJTDOrder");
            }
        }

        private Visibility _ZJOrder = Visibility.Hidden;
        public Visibility ZJOrder
        {
            get { return _ZJOrder; }
            set { _ZJOrder = value;
                RaisePropertyChanged("ZJOrder");
            }
        }

        #region 账务转移
        #region 选择账务功能添加
        /// <summary>
        /// 选中转账的账务
        /// </summary>
        private ObservableCollection<HotelModels.Accounts> _SelectedAccountsItems = new ObservableCollection<HotelModels.Accounts>();

        /// <summary>
        /// 选中转账的账务
        /// </summary>
        public ObservableCollection<HotelModels.Accounts> SelectedAccountsItems
        {
            // Holds the same instances that are in ThAccountsList, so the Remove calls find
            // entries by reference.
            get { return _SelectedAccountsItems; }
            set
            {
                _SelectedAccountsItems = value;
                RaisePropertyChanged("SelectedAccountsItems");
            }
        }

        /// <summary>
        /// 全选/取消全选
        /// </summary>
        public DelegateCommand<object> SelectAllCommand
        {
            get
            {
                // A new DelegateCommand is built on every read, unlike the cached RelayCommands.
                // CanExecSelectAll always returns true.
                return new DelegateCommand<object>(ExecSelectAll, CanExecSelectAll);
            }
        }

        private void ExecSelectAll(object o)
        {
            // A null parameter means "deselect all". Any other parameter must be a bool, or the
            // cast throws.
            var isSelected = (o == null) ? false : (bool)o;
            SelectAll(isSelected);
        }

        /// <summary>
        /// Rebuilds the selection from scratch. It sets IsCheck on every entry, copies all entries
        /// into SelectedAccountsItems when selecting, and then checks the selection against the
        /// target order.
        /// </summary>
        private void SelectAll(bool isSelected)
        {
            //清空
            SelectedAccountsItems.Clear();

            foreach (var item in ThAccountsList)
            {
                item.IsCheck = isSelected;
            }

            if (isSelected)
            {
                IsAllChecked = true;

                foreach (var item in ThAccountsList)
                {
                    SelectedAccountsItems.Add(item);
                }
            }
            else
            {
                IsAllChecked = false;
                SelectedAccountsItems.Clear();
            }

            // If an entry's No equals the target order number, that entry is removed and unticked,
            // IsAllChecked becomes false and a message is shown. The return is required because
            // the loop enumerates the collection it just changed. Only the first match is handled.
            if (Orders.tUOrder.OrderNo != null)
            {
                foreach (HotelModels.Accounts item in SelectedAccountsItems)
                {
                    if (Orders.tUOrder.OrderNo == item.No)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                        {
                            Message = "不能将该账务转给属于自己的订单!"
                        });
                        SelectedAccountsItems.Remove(item);
                        IsAllChecked = false;
                        item.IsCheck = false;
                        return;
                    }
                }
            }
            
        }

        private bool CanExecSelectAll(object o)
        {
            return true;
        }

        /// <summary>
        /// 选中单个账务
        /// </summary>
        public DelegateCommand<object> SelectItemCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecSelectItem, CanExecSelectItem);
            }
        }

        /// <summary>
        /// Treats the entry's IsCheck as its new state. A tick adds the entry unless its No equals
        /// the target OrderNo, in which case the tick is undone. An untick removes the entry. The
        /// three-way count check below then updates IsAllChecked.
        /// </summary>
        private void ExecSelectItem(object o)
        {
            var accountsVm = o as  HotelModels.Accounts;
            if (accountsVm.IsCheck)
            {
                if (Orders.tUOrder.OrderNo != null)
                {
                    //选中的订单是账务的订单
                    if (Orders.tUOrder.OrderNo == accountsVm.No)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                        {
                            Message = "不能将该账务转给属于自己的订单!"
                        });
                        accountsVm.IsCheck = false;
                    }
                    else
                    {
                        SelectedAccountsItems.Add(accountsVm);
                    }
                }
                else
                {
                    SelectedAccountsItems.Add(accountsVm);
                }
            }
            else
            {
                SelectedAccountsItems.Remove(accountsVm);
            }

            // IsAllChecked becomes false when no entry is selected, true when all are, and null
            // otherwise. For example, 2 ticked out of 3 listed gives null, the indeterminate
            // state.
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
            return true;
        }

        /// <summary>
        /// 全选CheckBoxIsChecked    true 选中  false 不选中， null中间状态
        /// </summary>
        private bool? _IsAllChecked = false;

        /// <summary>
        /// 全选CheckBoxIsChecked    true 选中  false 不选中， null中间状态
        /// </summary>
        public bool? IsAllChecked
        {
            // Null is the indeterminate state of the select-all check box, set by ExecSelectItem
            // when only some entries are ticked.
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }
        #endregion
        #endregion
        #region 查询其他订单
        /// <summary>
        /// 临时订单集合
        /// </summary>
        private ObservableCollection<Model.UserModels.OrderQueryModel> _ordersList;
        public ObservableCollection<Model.UserModels.OrderQueryModel> OrdersList
        {
            get
            {
                // Created on first read so that bindings never receive null.
                return _ordersList ?? (_ordersList = new ObservableCollection<Model.UserModels.OrderQueryModel>());
            }
            set
            {
                _ordersList = value;
                RaisePropertyChanged("OrdersList");
            }
        }

        private Model.UserModels.OrderQueryModel _selectOrders;
        public Model.UserModels.OrderQueryModel SelectOrders
        {
            get
            {
                // Created on first read, so readers always get an object, which is empty until a
                // value is set.
                return _selectOrders ?? (_selectOrders = new Model.UserModels.OrderQueryModel());
            }
            set
            {
                _selectOrders = value;
                RaisePropertyChanged("SelectOrders");
            }
        }
        #endregion 查询其他订单

        #region 属性绑定
        /// <summary>
        /// 转账的订单号
        /// </summary>
        private string _ZZText;

        /// <summary>
        /// 转账的订单号
        /// </summary>
        public string ZZText
        {
            // Filled by _SelectOrderCom in mode 1 and cleared by _ChangeOrderTypeCom.
            get { return _ZZText; }
            set { _ZZText = value;
                RaisePropertyChanged("ZZText");
            }
        }

        /// <summary>
        /// 往家转账的订单号
        /// </summary>
        private string _WJText;
        /// <summary>
        /// 往家转账的订单号
        /// </summary>
        public string WJText
        {
            // Filled with the order name by _SelectOrderCom in mode 2.
            get { return _WJText; }
            set { _WJText = value;
                RaisePropertyChanged("WJText");
            }
        }

        /// <summary>
        /// 转走账的订单号
        /// </summary>
        private string _ZJText;
        /// <summary>
        /// 转走账的订单号
        /// </summary>
        public string ZJText
        {
            // Filled with the room number by _SelectOrderCom in mode 3.
            get { return _ZJText; }
            set { _ZJText = value;
                RaisePropertyChanged("ZJText");
            }
        }
        #endregion 属性绑定
    }
}
