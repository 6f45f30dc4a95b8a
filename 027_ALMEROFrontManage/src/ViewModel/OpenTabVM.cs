/*
 * Backs the dialog that opens a dining table: it builds a new order from the chosen table, a
 * waiter, a billing method, a customer and an optional reservation, then submits it. The
 * constructor calls Init to fill the waiter, billing-method and group-dinner lists and to seed
 * Order from the table. addReserve can then load a reservation through InitReserve, which sets the
 * banquet or group-dinner mode and the extra tables. OpenMethod checks the input, completes Order
 * and submits it with TableList and Reserve. On success it sends "CloseOpenTab" and opens the
 * order view. The customer field is shared between SelectMethod, ClearMethod, addReserve and
 * OpenMethod.
 */
using System.Linq;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ALMERO.Common;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.CommonWindows.Model;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Billing;
using MELREVIO.Shared.Utils;
using ALMERO.SvcModel;
using ALMERO.SvcModel.PageSplit;
using System.Windows;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 开台ViewModel
    /// </summary>
    public class OpenTabVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// Holds the customer chosen through SelectMethod or derived from a reservation in
        /// addReserve; OpenMethod reads its CustomerType to set the order's market type, and
        /// ClearMethod swaps in a fresh empty instance.
        /// </summary>
        CheckInCustomer customer = new CheckInCustomer();
        private double? _windowHeight = 330;
        //择手动输入验证
        bool _isValid = true;
        private bool _IsEnabled = true;
        private bool _BanquetIsenabled = true;
        private ObservableCollection<YDGroupDinner> _GroupDinnerList = new ObservableCollection<YDGroupDinner>();
        private YDGroupDinner _SelectedGroup = new YDGroupDinner();

        /// <summary>
        /// Table name, code and number are copied before Init so addReserve can later pass the
        /// table number and table code on; flag 1 sets IsEnabnle to false, any other value leaves
        /// it true.
        /// </summary>
        public OpenTabVM(TableStateModel model,int flag=0)
        {
            tableName = model.TableName;
            tableCode = model.TableCode;
            tableNumber = model.TableNumber;
            Init(model);
            IsEnabnle = true;
            if (flag==1)
            {
                IsEnabnle = false;
            }

        }

        /// <summary>
        /// Loads the reservation with the given order number and derives the table list and dining
        /// mode from it; tableCode is the table being opened, which is left out of the extra
        /// tables.
        /// </summary>
        public void InitReserve(string reserveNo, string tableCode)
        {
            // TableList is emptied before the blank check, so calling this with an empty
            // reservation number also drops any extra tables gathered earlier.
            TableList.Clear();
            if (string.IsNullOrWhiteSpace(reserveNo))
            {
                return;
            }
            // Single() throws unless the page search returns exactly one reservation for this
            // order number and hotel.
            Reserve = ServiceConnect.FrontConnect.SearchReserveForPage(new YUReserve { OrderNo = reserveNo, HotelCode = User.GetSiteCode().HotelCode }, null).List.Single();
            ReserveTableList.Clear();
            List<YUReserveTable> YUReserveTable = ServiceConnect.FrontConnect.SearchYUReserveTableForList(new YUReserveTable { ReserveOrderNo = reserveNo });

            // IsBanquet goes through its setter here, which also locks and resets the billing
            // method; the DiningMode block below can overwrite this value.
            IsBanquet = Reserve.IsBanquet == 1 ? true : false;
            if (IsBanquet == true)
            {
                BanquetCount = Reserve.BanquetTable;
                BanquetIsenabled = false;
                // Extra tables are only gathered when the reservation has more than one table;
                // with a single table both lists stay empty. For a banquet they go into
                // ReserveTableList, which OpenMethod swaps into TableList only at submit time.
                if (YUReserveTable.Count > 1)
                {
                     YUReserveTable.ForEach(c =>
                     {
                         if (c.TableCode != tableCode)
                         {
                             ReserveTableList.Add(new TableModel() { TableCode = c.TableCode, TableName = c.TableName, TableNumber = c.TableNumber, PeopleNum = c.PeopleNum});
                         }

                     });
                }
  
            }
            else
            {
                // For a non-banquet reservation with several tables, the extra tables go straight
                // into TableList and IsEnabled is turned off.
                if (YUReserveTable.Count > 1)
                {
                    IsEnabled = false;
                    YUReserveTable.ForEach(c =>
                    {
                        if (c.TableCode != tableCode)
                        {
                            TableList.Add(new TableModel() { TableCode = c.TableCode, TableName = c.TableName, TableNumber = c.TableNumber, PeopleNum = c.PeopleNum });
                        }
                    });
                }
            }

            // DiningMode decides the final mode, whatever IsBanquet was above: 2 is group dinner,
            // 1 is banquet and anything else is a plain order. SelectedGroup becomes null if no
            // loaded group has the reservation's group code.
            if (Reserve.DiningMode == 2)
            {
                IsGroupDinner = true;
                SelectedGroup = GroupDinnerList.Where(x => x.GroupCode == Reserve.GroupDinnerCode).FirstOrDefault();
                IsBanquet = false;
                BanquetCount = null;
            }
            else if (Reserve.DiningMode == 1)
            {
                IsGroupDinner = false;
                BanquetCount = Reserve.BanquetTable;
                IsBanquet = true;
            }
            else
            {
                IsGroupDinner = false;
                IsBanquet = false;
                BanquetCount = null;
            }
        }
        /// <summary>
        /// Fills the selection lists for the given table and seeds Order with its diner count, code
        /// and number; it must run before anything that indexes BillingMethods, such as the
        /// IsBanquet setter.
        /// </summary>
        public void Init(TableStateModel model)
        {
            UserList = ServiceConnect.UserConnect.SearchUserForList(new UsersModel { HotelCode=User.GetSiteCode().HotelCode,IsWaiter=1,IsCy=1});
            // A placeholder with a null UserId sits at index 0 and is preselected, so an untouched
            // choice gives Order a null Waiter; OpenMethod also nulls the placeholder's name.
            UserList.Insert(0, new UsersModel {Name="请选择",UserId=null });
            SelectedUser = UserList.First();

            // Only billing methods that are not deleted, belong to this hotel and site, cover the
            // table's area and match today's weekday bit are loaded. The bit is 1 shifted by
            // DayOfWeek: Sunday (0) gives 1, Wednesday (3) gives 8.
            BillingMethods = ServiceConnect.SysConnect.SearchBillingMethodForList(
                new YDBillingMethod { 
                    IsDelete = 0, HotelCode = User.GetSiteCode().HotelCode,SiteCode=User.GetSiteCode().SiteCode,
                    Areas=new List<YDBillingMethodArea> { new YDBillingMethodArea { AreaCode=model.TableAreaCode} },
                    DaysOfWeek=(short)(1<<(int)System.DateTime.Now.DayOfWeek)
                }
                ).ToObservableCollection();
            // The placeholder at index 0 has a null BillingMethodCode; the IsBanquet setter falls
            // back to this entry.
            BillingMethods.Insert(0, new YDBillingMethod { BillingMethodName = "请选择", BillingMethodCode = null });
            SelectedBillingMethod = BillingMethods.First();

            Order.DinerNum = model.PeopleNum;
            Order.TableCode = model.TableCode;
            Order.TableNumber = model.TableNumber;
            GroupDinnerList = ServiceConnect.SysConnect.SearchGroupForList(new YDGroupDinner { IsDelete = 0, SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetUser().HotelCode });
            // The first group is preselected only when groups exist; otherwise SelectedGroup keeps
            // its initial empty instance.
            if (GroupDinnerList.Count > 0)
            {
                SelectedGroup = GroupDinnerList.First();
            }

        }
        public double? WindowHeight
        {
            get
            {
                return _windowHeight;
            }
            set
            {
                _windowHeight = value;
                RaisePropertyChanged("WindowHeight");
            }
        }
        private string _SelectText;
        public string SelectText
        {
            get
            {
                return _SelectText;
            }
            set
            {
                _SelectText = value;
                this.RaisePropertyChanged("SelectText");
            }
        }
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                // Notifies only on a real change; OpenMethod does nothing while this is false.
                if (value == _isValid) return;
                _isValid = value;
                this.RaisePropertyChanged("IsValid");
            }
        }
        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                _IsEnabled = value;
                this.RaisePropertyChanged("IsEnabled");
            }
        }
        public bool BanquetIsenabled
        {
            get
            {
                return _BanquetIsenabled;
            }
            set
            {

                _BanquetIsenabled = value;
                this.RaisePropertyChanged("BanquetIsenabled");
            }
        }

        public ObservableCollection<YDGroupDinner> GroupDinnerList
        {
            get
            {
                return _GroupDinnerList;
            }
            set
            {

                _GroupDinnerList = value;
                this.RaisePropertyChanged("GroupDinnerList");
            }
        }
        public YDGroupDinner SelectedGroup
        {
            get
            {
                return _SelectedGroup;
            }
            set
            {
                _SelectedGroup = value;
                RaisePropertyChanged("SelectedGroup");
            }
        }

        private bool _IsGroupDinner;
        /// <summary>
        /// 是否团餐
        /// </summary>
        public bool IsGroupDinner
        {
            get
            {
                return _IsGroupDinner;
            }
            set
            {
                _IsGroupDinner = value;
                RaisePropertyChanged("IsGroupDinner");
            }
        }

        private short? _BanquetCount;
        public short? BanquetCount
        {
            get
            {
                return _BanquetCount;
            }
            set
            {
                _BanquetCount = value;
                RaisePropertyChanged("BanquetCount");
            }
        }
        private bool _IsBanquet;
        public bool IsBanquet
        {
            get
            {
                return _IsBanquet;
            }
            // Turning banquet mode on disables billing-method choice and resets the selection to
            // the placeholder at index 0, so a banquet order is submitted with a null
            // BillingMethodCode.
            set
            {
                _IsBanquet = value;
                RaisePropertyChanged("IsBanquet");
                IsBillingMehtodEnabled = !value;
                if (value)
                {
                    SelectedBillingMethod = BillingMethods[0];
                }
            }
        }
       
        private YUReserve _Reserve = new YUReserve();

        public YUReserve Reserve
        {
            get
            {
                return _Reserve;
            }
            set
            {
                _Reserve = value;
                RaisePropertyChanged("Reserve");
            }
        }
        private string tableCode;
        private string tableName;
        private string tableNumber;
        private bool _IsEnabnle;
        public bool IsEnabnle
        {
            get
            {
                return _IsEnabnle;
            }
            set
            {
                _IsEnabnle = value;
                this.RaisePropertyChanged("IsReserve");
            }
        }
        private YUOrder _order = new YUOrder();
        public YUOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                _order = value;
                this.RaisePropertyChanged("Order");
            }
        }
        private ObservableCollection<UsersModel> _UserList = new ObservableCollection<UsersModel>();
        public ObservableCollection<UsersModel> UserList
        {
            get
            {
                return _UserList;
            }
            set
            {
                _UserList = value;
                this.RaisePropertyChanged("UserList");
            }
        }

        private UsersModel _SelectedUser = new UsersModel();
        public UsersModel SelectedUser
        {
            get
            {
                return _SelectedUser;
            }
            set
            {
                _SelectedUser = value;
                RaisePropertyChanged("SelectedUser");
            }
        }

        private ObservableCollection<TableModel> _TableList = new ObservableCollection<TableModel>();
        public ObservableCollection<TableModel> TableList
        {
            get
            {
                return _TableList;
            }
            // A non-null collection is stored as a new collection sorted by TableNo, not as the
            // instance passed in. For example, tables with TableNo 5, 2 and 9 are held as 2, 5, 9,
            // and later changes to the source collection do not reach TableList.
            set
            {
                if (value == null)
                {
                    _TableList = value;
                }
                else
                {
                    _TableList = value.OrderBy(p => p.TableNo).ToObservableCollection();
                }
               
                RaisePropertyChanged("TableList");
            }
        }

        private ObservableCollection<TableModel> _ReserveTableList = new ObservableCollection<TableModel>();
        public ObservableCollection<TableModel> ReserveTableList
        {
            get
            {
                return _ReserveTableList;
            }
            set
            {
                _ReserveTableList = value;
                RaisePropertyChanged("ReserveTableList");
            }
        }

        //账单方案类型
        private ObservableCollection<YDBillingMethod> _billingMethod;
        public ObservableCollection<YDBillingMethod> BillingMethods
        {
            get { return _billingMethod; }
            set { _billingMethod = value; this.RaisePropertyChanged("BillingMethods"); }
        }

        //选择账单方案
        private YDBillingMethod _selectedBillingMethod;
        public YDBillingMethod SelectedBillingMethod
        {
            get { return _selectedBillingMethod; }
            set { _selectedBillingMethod = value; RaisePropertyChanged("SelectedBillingMethod"); }
        }

        /// <summary>
        /// 是否可用
        /// </summary>
        private bool isBillingMethodEnabled = true;
        public bool IsBillingMehtodEnabled 
        {
            get
            {
                return isBillingMethodEnabled;
            }
            set
            {
                isBillingMethodEnabled = value;
                this.RaisePropertyChanged("IsBillingMehtodEnabled");
            }
        }

        private RelayCommand _ClearComm;
        public ICommand ClearComm
        {
            get
            {
                // The command is created on first access and reused after that.
                return this._ClearComm ?? (this._ClearComm = new RelayCommand(param => this.ClearMethod()));
            }
        }
        /// <summary>
        /// Drops the chosen customer, so the next OpenMethod sets no member or protocol-unit data,
        /// and clears the shown name.
        /// </summary>
        public void ClearMethod()
        {
             customer = new CheckInCustomer();
             SelectText = null;

        }

        private RelayCommand _SelectComm;
        public ICommand SelectCommand
        {
            get
            {
                return _SelectComm ?? (_SelectComm = new RelayCommand(param => this.SelectMethod()));
            }
        }
        /// <summary>
        /// Opens the customer picker modally with the given guest-state filter. A returned customer
        /// replaces the current one; if none is returned, the previous customer's name is shown
        /// again.
        /// </summary>
        private void SelectMethod()
        {
            MELREVIO.CommonWindows.View.SelectCustomer vm = new MELREVIO.CommonWindows.View.SelectCustomer(new GuestState { State = 4, StateList = { 4,2 }, UseType = 1 });
            vm.ShowDialog();
            if (vm!=null)
            {
                if (vm._Customer!=null)
                {
                    customer = vm._Customer;
                }
                SelectText = customer.CustormerName;
            }
        }
        public RelayCommand _OpenComm;
        public ICommand OpenComm
        {
            get
            {
                return _OpenComm ?? (_OpenComm = new RelayCommand(para => this.OpenMethod()));
            }
        }
        /// <summary>
        /// Submits the order once validation passes. The open-table permission and a diner count
        /// are required, then Order is filled in place, so fields set before a later warning return
        /// stay on Order for the next attempt. Order type is 1 for banquet, 2 for group dinner and
        /// 0 otherwise, with banquet checked first.
        /// </summary>
        private void OpenMethod()
        {
            try
            {
                if (IsValid)
                {
                    int flag = 0;
                    if (!User.VerifyRolePerm(Constants.CYTSQX0002))
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("该用户没有开台权限！");
                        return;
                    }
                    if (!Order.DinerNum.HasValue)
                    {
                        MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("用餐人数不允许为空！");
                        return;
                    }
                  
                    Order.HotelCode = User.GetSiteCode().HotelCode;
                    Order.SiteCode = User.GetSiteCode().SiteCode;
                    
                    Order.Creater = User.GetUser().UserId;
                    Order.Waiter = SelectedUser.UserId;
                    Order.WaiterName = SelectedUser.Name;
                    Order.BillingMethodCode = SelectedBillingMethod.BillingMethodCode;
                    // Customer type "1" records a member number with market type 1, and "2"
                    // records a protocol-unit number with market type 2; any other type leaves the
                    // market fields untouched.
                    if (customer.CustomerType=="1")
                    {
                        Order.MarketType = 1;
                        Order.MemberNo = customer.CustomerCode;
                    }
                    else if (customer.CustomerType == "2")
                    {
                        Order.MarketType = 2;
                        Order.ProtocolunitNo = customer.CustomerCode;
                    }
                 
                    if (IsBanquet)
                    {
                        Order.OrderType = 1;
                        Order.BanquetTable = BanquetCount;
                        // When a reservation is loaded, the banquet's extra tables replace
                        // TableList. The setter stores a sorted copy of ReserveTableList.
                        if (Reserve.OrderNo!=null)
                        {
                            TableList.Clear();
                            TableList = ReserveTableList;
                        }
                        // The banquet count must print as a whole number of at least 1. A null
                        // count prints as an empty string and 0 prints as "0", so both are
                        // rejected, while 3 passes.
                        if (!System.Text.RegularExpressions.Regex.IsMatch(Order.BanquetTable.ToString(), @"^\+?[1-9][0-9]*$"))
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("宴席桌数必须为大于等于1的正数！");
                            return;
                        }
                       
                    }

                    else if (IsGroupDinner)
                    {
                        // Group dinner needs at least one configured group and a non-null
                        // selection; a reservation whose group code matched nothing leaves
                        // SelectedGroup null and stops here.
                        if (GroupDinnerList.Count <= 0)
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("没有设置团餐活动,不能选择团餐开台！");
                            return;
                        }
                        if (SelectedGroup == null)
                        {
                            MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请选择团餐活动！");
                            return;
                        }
                        Order.OrderType = 2;
                        Order.GroupDinnerCode = SelectedGroup.GroupCode;
                    }
                    else
                    {
                        Order.OrderType = 0;
                    }
                    //单据号
                    Order.OrderNo = ServiceConnect.SysConnect.GetSerialCode(Constants.UDDH);
                    if (Order.WaiterName == "请选择")
                    {
                        Order.WaiterName = null;
                    }
                    //单据关联号
                    Order.RelaCode =  ServiceConnect.SysConnect.GetSerialCode(Constants.DDGX); 
                    Order.SnackFlag = 0;

                    // The order, extra tables, reservation and this host's IP, name and site are
                    // handed to the server in one call; nothing further happens when it returns
                    // false.
                    if(ServiceConnect.FrontConnect.OpenTableBusinessHandle(Order, TableList.ToList(), Reserve, new YUOperation { Ip = User.GetHostIp(), Computer = User.GetHostName(), SideCode = User.GetSiteCode().SiteCode }))
                    {
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("CloseOpenTab");
                        // flag is 1 when the order includes extra tables and 0 for a single table;
                        // it is passed to the order view with the new order number and relation
                        // code.
                        if(TableList.Count >= 1)
                        {
                            flag = 1;
                        }
                        Window window = new AccountsView.AccountsOrderView(Order.OrderNo, Order.RelaCode, flag, 0, 0);
                        window.Owner = Application.Current.MainWindow;
                        window.ShowDialog();
                    }
                }
            }
            catch (System.Exception)
            {
               
                throw;
            }

        }
        /// <summary>
        /// A new command is built on every access, and deletion is always allowed.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> DeleteTableCom
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ExecDelete, CanDelete);
            }
        }
        /// <summary>
        /// Removes the given table from the extra tables; anything that is not in TableList is
        /// ignored.
        /// </summary>
        private void ExecDelete(object o)
        {
            TableModel item = o as TableModel;
            if (TableList.Contains(item))
            {
                TableList.Remove(item);
            }
        }
        private bool CanDelete(object o)
        {
            return true;
        }

        public RelayCommand _AddReserveCom;
        /// <summary>
        /// 添加预约
        /// </summary>
        public ICommand AddReserveCom
        {
            get
            {
                return _AddReserveCom ?? (_AddReserveCom = new RelayCommand(para => this.addReserve()));
            }
        }
        /// <summary>
        /// Opens the reservation picker with the current reservation number and this table's
        /// number. A confirmed choice (flag 1 with a selection) reloads the reservation through
        /// InitReserve.
        /// </summary>
        private void addReserve()
        {
            AccountsView.SelectOpenReserveView SelectOpenReserve = new ALMERO.FrontManage.AccountsView.SelectOpenReserveView(Reserve.OrderNo ,tableNumber);
            SelectOpenReserve.Owner = Application.Current.MainWindow;
            SelectOpenReserve.ShowDialog();
            if (SelectOpenReserve.flag == 1 && SelectOpenReserve._VM.SelectReserve != null)
            {
                InitReserve(SelectOpenReserve._VM.SelectReserve.OrderNo, tableCode);
            

            }
            // This part runs even when the picker was cancelled, so the diner count and customer
            // are taken from whichever Reserve is current.
            Order.DinerNum = Reserve.MealNumber;
            // For market type 1 with a member number, the first active member (state 1) with that
            // account fills the customer as type "1". For type 2 with a protocol-unit number, the
            // first matching unit fills it as type "2". When nothing matches, the customer is left
            // as it was.
            if (Reserve.MarketType == 1 && !string.IsNullOrWhiteSpace(Reserve.MemberNo))
            {
                MELREVIO.CommonWindows.DataPage<MemberModel> memberList = MELREVIO.CommonWindows.ServerConnect.CommonConnect.SearchMemberManagerForList(new MemberModel { MemberState=1,AccNo = Reserve.MemberNo}, new PageUtil(1));
                if (memberList.List.Count>0)
                {
                    MemberModel MemberItem = memberList.List.First();

                    customer.CustomerType = "1";
                    customer.MemberType = MemberItem.MemberType;
                    customer.CustomerCode = MemberItem.AccNo;
                    customer.CustormerName = MemberItem.Name;
                    customer.ArchivesNo = MemberItem.ArchivesNo;
                    customer.Mobile = MemberItem.Tel;
                }
            }
            else if (Reserve.MarketType == 2 && !string.IsNullOrWhiteSpace(Reserve.ProtocolunitNo))
            {
                MELREVIO.CommonWindows.DataPage<SelectProtocolUnitModel> protocol = MELREVIO.CommonWindows.ServerConnect.CommonConnect.SearchBaseProtocolUnit(new SelectProtocolUnitModel { ArchivesNo = Reserve.ProtocolunitNo }, null);
                if (protocol.List.Count>0)
                {
                    SelectProtocolUnitModel model = protocol.List.First();

                    customer.CustomerType = "2";
                    customer.CustomerCode = model.ArchivesNo;
                    customer.CustormerName = model.Name;
                    customer.Mobile = model.Tel;
                    customer.LinkMan = model.Linkman;
                }

            }
            SelectText = customer.CustormerName;

        }
    }
}
