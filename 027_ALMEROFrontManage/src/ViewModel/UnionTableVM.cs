/*
 * Backs the dialog that links restaurant tables into one group, takes tables out of a group,
 * dissolves a group or adds tables to one. Init loads the linked orders for the current hotel and
 * site and builds the group picker, whose first entry stands for all groups and has no group code.
 * The commands run a permission check where present, then Validate, then SaveUnionTable.
 * SaveUnionTable sends an operation type (1 for the selected tables, 2 for the whole group, 3 for
 * added tables), the selected group code and the orders to the front service. On success it asks
 * for the affected tables' states to be refreshed and broadcasts a close message.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SocketBase;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.FrontManage.ViewModel
{
    public class UnionTableVM : BaseViewModel
    {
        public UnionTableVM()
        {
            this.Init();
        }
        private void Init()
        {
            // Only orders with IsLink 1 for this hotel and site are requested, and AllTableList
            // keeps them for the grouping below.
            this.AllTableList = ServiceConnect.FrontConnect.SearchOrderAndTableForList(new YUOrder() { IsLink = 1, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
            ObservableCollection<ShowTableInfoModel> collection = new ObservableCollection<ShowTableInfoModel>();
            // Each distinct RelaCode among the linked orders is one group. A group is listed only
            // if at least one of its orders has CheckoutState 0, so fully settled groups are
            // hidden.
            foreach (string item in this.AllTableList.Where(x => x.IsLink == 1).Select(y => y.RelaCode).Distinct().ToList())
            {
                List<YUOrder> list = this.AllTableList.Where(x => x.RelaCode == item).ToList();
                if (list.Where(x => x.CheckoutState == 0).ToList().Count >= 1)
                {
                    ObservableCollection<ShowTableInfoModel> obs = collection;
                    ShowTableInfoModel model1 = new ShowTableInfoModel();
                    model1.Code = item;
                    // The title uses the first order's table number and the group size. For
                    // example, three orders whose first is table 8 read "桌台8 (3台)".
                    model1.Title = "桌台" + list.First<YUOrder>().TableNumber + " (" + list.Count + "台)";
                    obs.Add(model1);
                }
            }
            ShowTableInfoList = collection;
            // ShowTableInfoList and collection are the same object, and the count is read before
            // Insert runs. With two groups the title reads "全部 (2个)", which leaves this entry out
            // of the count. The entry sets no Code, and Validate uses that to tell a new link from
            // an existing group.
            ShowTableInfoList.Insert(0, new ShowTableInfoModel()
            {
                Title = "全部 (" + collection.Count + "个)"
            });
            // The all-groups entry is selected by default.
            SelectShowTableInfo = ShowTableInfoList.First<ShowTableInfoModel>();
        }

        RelayCommand _OutTableComm;

        public ICommand OutTableComm
        {
            get
            {
                // The command is built on first read and cached in the field.
                return _OutTableComm ?? (_OutTableComm = new RelayCommand(CommandParams =>
                {
                    this.OutTableCom();
                }));
            }
        }

        public void OutTableCom()
        {
            // Taking tables out and dissolving a group require permission CYTSQX0006. AddTableCom
            // does not check it.
            if (!User.VerifyRolePerm(Constants.CYTSQX0006))
            {
                NotificationShow.ShowWarningBox("该用户没有联台权限！");
                return;
            }
            this.OutTable();
        }


        /// <summary>
        /// Collects every table picked through SelectTable across dialog openings, and
        /// AddYUOrderList is rebuilt from it after each pick.
        /// </summary>
        public List<YUOrder> listAddOrder = new List<YUOrder>();


        private void OutTable()
        {
            // RetItemList is rebuilt from the current selection on every call. Each selected item
            // must be a YUOrder or the cast throws.
            this.RetItemList = new ObservableCollection<YUOrder>();
            this.SelectAlreadyOrder.ToList().ForEach(c =>
                {
                    this.RetItemList.Add((YUOrder)c);
                });
            if (this.Validate(1))
            {
                // If only one table of the group would remain, the whole group is sent as type 2.
                // With 3 linked orders and 2 selected, 2 + 1 == 3 sends type 2 with all 3. With 1
                // selected, type 1 sends just that order. Validate repeats this test, so it checks
                // the same list that is sent here.
                if (this.RetItemList.ToList<YUOrder>().Count + 1 == this.AlreadyOrderList.ToList<YUOrder>().Count)
                {
                    this.SaveUnionTable(2, this.SelectShowTableInfo.Code, this.AlreadyOrderList.ToList<YUOrder>());
                }
                else
                {
                    this.SaveUnionTable(1, this.SelectShowTableInfo.Code, this.RetItemList.ToList<YUOrder>());
                }
            }
        }

        RelayCommand _DisbandTableComm;

        public ICommand DisbandTableComm
        {
            get
            {
                return _DisbandTableComm ?? (_DisbandTableComm = new RelayCommand(CommandParams =>
                {
                    this.DisbandTableCom();
                }));
            }
        }

        public void DisbandTableCom()
        {
            if (!User.VerifyRolePerm(Constants.CYTSQX0006))
            {
                NotificationShow.ShowWarningBox("该用户没有联台权限！");
                return;
            }
            this.DisbandTable();
        }

        private void DisbandTable()
        {
            if (this.Validate(2))
            {
                // Dissolving sends every order of the group, whatever is selected.
                this.SaveUnionTable(2, this.SelectShowTableInfo.Code, this.AlreadyOrderList.ToList<YUOrder>());
            }
        }

        RelayCommand _AddTableComm;

        public ICommand AddTableComm
        {
            get
            {
                return _AddTableComm ?? (_AddTableComm = new RelayCommand(CommandParams =>
                {
                    this.AddTableCom();
                }));
            }
        }

        public void AddTableCom()
        {
            this.AddTable();
        }

        private void AddTable()
        {
            if (this.Validate(3))
            {
                // The picked tables are sent with the selected entry's Code. When the all-groups
                // entry is selected, that Code is unset, and Validate has then required at least
                // two tables.
                this.SaveUnionTable(3, this.SelectShowTableInfo.Code, this.AddYUOrderList.ToList<YUOrder>());
            }
        }


        private void SaveUnionTable(int OperaType, string LinkCode, List<YUOrder> TableList)
        {
            string str = "";
            // Audit record for the operation: current user, host IP and name, and site code.
            YUOperation yUOperation = new YUOperation
            {
                OperationType = "联台",
                Creater = User.GetUser().UserId,
                Ip = User.GetHostIp(),
                Computer = User.GetHostName(),
                SideCode = User.GetSiteCode().SiteCode
            };
            str = ServiceConnect.FrontConnect.SaveUnionTable(OperaType, LinkCode, TableList, yUOperation);
            // The service answers with a message string. "成功" is success, "失败" is shown as an
            // error, and any other text is shown as a warning as received.
            if (str == "成功")
            {

                // Each table in the sent list gets a refresh entry by TableCode. For type 2 this
                // covers every table of the group.
                List<RefreshTableState> RefreshTableList = new List<RefreshTableState>();
                foreach (YUOrder o in TableList)
                {
                    RefreshTableList.Add(new RefreshTableState() { TableCode = o.TableCode });
                }

                MessageEx.RefreshTableState(RefreshTableList);


                NotificationShow.ShowSuccessBox(str);
                // Plain string broadcast, so any listener registered for "CloseUnionTable"
                // receives it.
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("CloseUnionTable");
            }
            else
            {
                if (str == "失败")
                {
                    NotificationShow.ShowErrorBox(str);
                }
                else
                {
                    NotificationShow.ShowWarningBox(str);
                }
            }
        }

        /// <summary>
        /// btntype is 1 for OutTable, 2 for DisbandTable and 3 for AddTable. Any other value leaves
        /// the list empty and fails with the generic warning.
        /// </summary>
        private bool Validate(int btntype)
        {
            List<YUOrder> list = new List<YUOrder>();
            switch (btntype)
            {
                case 1:
                    if (this.RetItemList.ToList<YUOrder>().Count + 1 == this.AlreadyOrderList.ToList<YUOrder>().Count)
                    {
                        list = this.AlreadyOrderList.ToList<YUOrder>();
                    }
                    else
                    {
                        list = this.RetItemList.ToList<YUOrder>();
                    }
                    break;

                case 2:
                    list = this.AlreadyOrderList.ToList<YUOrder>();
                    break;

                case 3:
                    list = this.AddYUOrderList.ToList<YUOrder>();
                    break;
            }
            // An empty list fails. Dissolving asks for a group to be chosen, and the other types
            // ask for at least one table.
            if (list.Count <= 0)
            {
                switch (btntype)
                {
                    case 2:
                        NotificationShow.ShowWarningBox("请选择需要解散的联台！");
                        break;

                    default:
                        NotificationShow.ShowWarningBox("至少选择一个桌台！");
                        break;
                }
                return false;
            }
            // A single added table fails only when the entry without a Code is selected, because
            // that means a new link. One table may still join an existing group.
            if ((btntype == 3) && (this.SelectShowTableInfo.Code == null) && (list.Count == 1))
            {
                NotificationShow.ShowWarningBox("至少选择两个桌台才能创建联台");
                return false;
            }
            // Taking out and dissolving reject the whole request if any order in the list has
            // CheckoutState 1. Adding skips this check.
            if (((btntype != 3) && (from x in list.ToList<YUOrder>()
                                    where x.CheckoutState == 1
                                    select x).Count<YUOrder>() > 0))
            {
                NotificationShow.ShowWarningBox("存在已结账的桌台！");
                return false;
            }
            return true;
        }

        RelayCommand _SelectTableComm;
        public ICommand SelectTableComm
        {
            get
            {
                return _SelectTableComm ?? (_SelectTableComm = new RelayCommand(CommandParams =>
                {
                    this.SelectTable();
                }));
            }
        }
        public void SelectTable()
        {
            // ShowDialog is modal, so the code below runs after the picker closes.
            SelectMergeTarnsTable Wid = new SelectMergeTarnsTable("");
            Wid.ShowDialog();
            // The picks are applied only when the dialog reports Flag 1, and any other value
            // discards them.
            if (Wid._VM.Flag == 1)
            {
                foreach (YUOrder ccc in Wid._VM.RetItemList)
                {
                    // A pick is skipped when AddYUOrderList already holds an order with the same
                    // TableNumber.
                    if (this.AddYUOrderList.Where(cc => cc.TableNumber == ccc.TableNumber).Count() <= 0)
                        listAddOrder.Add(ccc);
                }
                // The setter stores a new collection sorted by TableNo. listAddOrder keeps pick
                // order while the bound list is sorted.
                this.AddYUOrderList = this.listAddOrder.ToObservableCollection();
            }
        }

        private YUOrder _AddYUOrderItem;
        public YUOrder AddYUOrderItem
        {
            get
            {
                // Never returns null, because an empty YUOrder is created on first read.
                return _AddYUOrderItem ?? (_AddYUOrderItem = new YUOrder());
            }
            set
            {
                _AddYUOrderItem = value;
                RaisePropertyChanged("AddYUOrderItem");
            }
        }

        private ObservableCollection<YUOrder> _AddYUOrderList;
        public ObservableCollection<YUOrder> AddYUOrderList
        {
            get
            {
                if (_AddYUOrderList == null)
                {
                    _AddYUOrderList = new ObservableCollection<YUOrder>();
                }
                return _AddYUOrderList;
            }
            set
            {
                // A non-null value is stored as a new collection sorted by TableNo, not as the
                // caller's instance. Null is stored as is, and the next read replaces it with an
                // empty collection.
                if (value != null)
                {
                    this._AddYUOrderList = (from p in value
                                            orderby p.TableNo
                                            select p).ToObservableCollection<YUOrder>();
                }
                else
                {
                    this._AddYUOrderList = value;
                }
                RaisePropertyChanged("AddYUOrderList");
            }
        }

        private ObservableCollection<YUOrder> _AlreadyOrderList;
        public ObservableCollection<YUOrder> AlreadyOrderList
        {
            get
            {
                if (_AlreadyOrderList == null)
                {
                    _AlreadyOrderList = new ObservableCollection<YUOrder>();
                }
                return _AlreadyOrderList;
            }
            set
            {
                // Same sorting rule as AddYUOrderList. OutTable, DisbandTable and Validate read
                // the group's orders from here.
                if (value != null)
                {
                    this._AlreadyOrderList = (from p in value
                                              orderby p.TableNo
                                              select p).ToObservableCollection<YUOrder>();
                }
                else
                {
                    this._AlreadyOrderList = value;
                }
                RaisePropertyChanged("AlreadyOrderList");
            }
        }

        /// <summary>
        /// Holds the selected rows as plain objects, and OutTable casts each one to YUOrder.
        /// </summary>
        private ObservableCollection<object> _SelectAlreadyOrder;
        public ObservableCollection<object> SelectAlreadyOrder
        {
            get
            {
                if (_SelectAlreadyOrder == null)
                {
                    _SelectAlreadyOrder = new ObservableCollection<object>();
                }
                return _SelectAlreadyOrder;
            }
            set
            {
                this._SelectAlreadyOrder = value;
                RaisePropertyChanged("SelectAlreadyOrder");
            }
        }




        /// <summary>
        /// Filled by OutTable from SelectAlreadyOrder and read by Validate case 1.
        /// </summary>
        private ObservableCollection<YUOrder> _RetItemList = new ObservableCollection<YUOrder>();
        public ObservableCollection<YUOrder> RetItemList
        {
            get
            {
                return this._RetItemList;
            }
            set
            {
                this._RetItemList = value;
                RaisePropertyChanged("RetItemList");
            }
        }





        private ObservableCollection<ShowTableInfoModel> _ShowTableInfoList;
        public ObservableCollection<ShowTableInfoModel> ShowTableInfoList
        {
            get
            {
                if (_ShowTableInfoList == null)
                {
                    _ShowTableInfoList = new ObservableCollection<ShowTableInfoModel>();
                }
                return _ShowTableInfoList;
            }
            set
            {
                this._ShowTableInfoList = value;
                RaisePropertyChanged("ShowTableInfoList");
            }
        }

        private ShowTableInfoModel _SelectShowTableInfo;
        public ShowTableInfoModel SelectShowTableInfo
        {
            get
            {
                // Never returns null, so reading Code in Validate and the save methods cannot fail
                // on a missing selection.
                if (_SelectShowTableInfo == null)
                {
                    _SelectShowTableInfo = new ShowTableInfoModel();
                }
                return _SelectShowTableInfo;
            }
            set
            {
                this._SelectShowTableInfo = value;
                RaisePropertyChanged("SelectShowTableInfo");
            }
        }

        private ObservableCollection<YUOrder> _AllTableList;
        public ObservableCollection<YUOrder> AllTableList
        {
            get
            {
                if (_AllTableList == null)
                {
                    _AllTableList = new ObservableCollection<YUOrder>();
                }
                return _AllTableList;
            }
            set
            {
                this._AllTableList = value;
                RaisePropertyChanged("AllTableList");
            }
        }
    }
}
