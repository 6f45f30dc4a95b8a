/*
 * Shows a paged list of agreement-unit account books, filtered by settlement state, and runs
 * actions on the selected book: add, edit, settle, undo settlement and reprint the settlement. The
 * constructor seeds the three state choices, selects the unsettled one and loads the first page.
 * Each command whose code ends with a reload shows page 1 with 20 rows afterwards, using the
 * current state and empty archive and name filters. Loading goes through AsyncLoadData, with
 * IsBusy raised before and cleared in the completion callback. The selected-book getter never
 * returns null, so actions run against a blank book when no row is selected.
 */
using CustomerManagement.ViewModel;
using CustomerManagement.ChildWindow;
using Model;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Common;
using Common.CommonView;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Common.Print;
using MELREVIO.Server.Models.User;
using Common.ViewModelBase;
using Common.Event;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Utils;
using System.Windows;
using PrintDocument;
using PrintDocument.DocumentRenderer;

namespace CustomerManagement.ViewModel
{
    public class MediAccountBookViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Rebuilt on every QuerySelect call, so no filter value carries over from the previous
        /// query.
        /// </summary>
        private THAccountBook _param;

        #region Extend
        Common.Command.RelayCommand _addCommand;
        Common.Command.RelayCommand _selectUnitCommand;
        Common.Command.RelayCommand _accSetClearCommand;
        Common.Command.RelayCommand _selectAccSetCommand;
        Common.Command.RelayCommand _searchCommand;
        Common.Command.RelayCommand _editCommand;
        #endregion

        #region 属性
        bool _isExtended;
        TUMedi _Unit;
        DataPage<THAccountBook> _accBookPage;
        ObservableCollection<OrderInquiryType> _stateList;
        OrderInquiryType _selectedState;
        ObservableCollection<THAccountBook> _accSetManageList;
        THAccountBook _selectAccSetManageItem;
        string _isTag = "更多>>";

        #endregion

        #region 构造
        public MediAccountBookViewModel()
        {
            StateList.Clear();
            StateList.Add(new OrderInquiryType() { OrderType = "全部" });
            StateList.Add(new OrderInquiryType() { OrderType = "未结" });
            StateList.Add(new OrderInquiryType() { OrderType = "已结" });
            // The state is picked by its display text, which QuerySelect then maps to a code.
            SelectedState = StateList.FirstOrDefault(x => x.OrderType == "未结");

            // Page 1 with 20 rows; later reloads repeat the same arguments, so the list always
            // returns to its first page.
            this.QuerySelect(SelectedState, string.Empty, string.Empty, 1, 20);
        }
        #endregion

        #region 查询
        public void QuerySelect(OrderInquiryType type, string archives_no, string bookname, int pageindex, int pagesize)
        {
            _param = new THAccountBook();
            // Set before the background load starts and cleared only in the completion callback
            // below.
            base.IsBusy = true;
            //备注：两个回调方法为查询后将查到的数据绑定界面和关闭加载界面的提示对话框
            new AsyncLoadData().LoadData(() =>
            {
                try
                {
                    // The old rows are cleared first; on success the collection is replaced, not
                    // refilled, by the page's list.
                    AccSetManageList.Clear();
                    #region 状态
                    // Text to code: "全部" sends a null state, "未结" sends "0", "已结" sends "1"; a
                    // blank state text, as from the lazy SelectedState getter, leaves State as a
                    // new THAccountBook holds it.
                    if (type.OrderType == "全部")
                    {
                        _param.State = null;
                    }
                    else if (type.OrderType == "未结")
                    {
                        _param.State = "0";
                    }
                    if (type.OrderType == "已结")
                    {
                        _param.State = "1";
                    }
                    #endregion
                    _param.HotelCode = Common.User.GetHotel().HotelCode;
                    _param.ArchivesNo = archives_no;
                    _param.AccountBookName = bookname;
                    // Every query from this view sends custom type 0.
                    _param.CustomeType = 0;

                    AccBookPage = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHAccountBook(_param, new MELREVIO.Server.Models.Utils.PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                    AccSetManageList = AccBookPage.List;
                }
                catch (Exception)
                {
                    throw;
                }
            },
            () =>
            {
                base.IsBusy = false;
            });
        }
        #endregion

        #region AddCommand
        public ICommand AddCommand
        {
            get { return _addCommand ?? (_addCommand = new Common.Command.RelayCommand(param => this.AddCom())); }
        }

        private void AddCom()
        {
            // The dialog is modal, so the reload below runs only after it closes.
            AddAccountBookWindow operatnav = new AddAccountBookWindow(0);
            operatnav.ShowDialog();
            this.QuerySelect(SelectedState, string.Empty, string.Empty, 1, 20);
        }
        #endregion

        #region 编辑挂账帐套信息
        public DelegateCommand<object> EditAccbookCommand
        {
            // A new command object is built on every read, and CanExecEdit always allows it.
            get { return new DelegateCommand<object>(ExecEdit, CanExecEdit); }
        }


        private void ExecEdit(object o)
        {
            // Passes the selected book, or a blank one when nothing is selected, and reloads once
            // the modal window closes.
            new AddAccountBookWindow(SelectAccSetManageItem,0).ShowDialog();
            this.QuerySelect(SelectedState, string.Empty, string.Empty, 1, 20);
        }

        private bool CanExecEdit(object o)
        {
            return true;      
        }
        #endregion

        #region 撤销
        public DelegateCommand<object> UndoInvoiceCommand
        {
            get { return new DelegateCommand<object>(ExecUndo, CanExecUndo); }
        }

        private void ExecUndo(object o)
        {
            //验证撤销账套结账的权限
            if (!User.VerifyRolePerm(Constants.TSQX0054))
            {
                // Without permission TSQX0054 the book is left untouched, but the list is still
                // reloaded before returning.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该用户没有撤销账套结账的权限！" });
                this.QuerySelect(SelectedState, string.Empty, string.Empty, 1, 20);
                return;
            }

            THAccountBook book = new THAccountBook();
            // The new book above is replaced at once: book now refers to the selected row object,
            // so the changes below also show on that row until the reload.
            book = SelectAccSetManageItem;

            // Undoing marks the book "0", the same code the "未结" filter sends, and clears who
            // settled it and when.
            book.State = "0";
            book.SettleMen = null;
            book.SettleTime = null;
            // The two updates run in order: unit account states are reverted only if the book
            // update succeeded, and either failure shows the same message.
            if (!ServiceConnect.HotelConnect.UpdateHAccountBookNew(book))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "撤销结账失败！" });
            }
            else
            {
                if (!ServiceConnect.HotelConnect.UpdateHunitAccState(book))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "撤销结账失败！" });
                }
                else
                {
                    //日志
                    TUCheckInLog log = new TUCheckInLog();
                    // A log entry is written only when both updates succeeded; it records hotel,
                    // IP, operator and book name under business type Y6-4 in group Y6.
                    log.HotelCode = User.GetUser().HotelCode;
                    log.Ip = User.GetUser().Ip;
                    log.Name = book.AccountBookName;
                    log.Creater = User.GetUser().Name;
                    log.BusinessType = "Y6-4";
                    log.BusinessDetail = "其它日志(账套撤销结账成功:/账套名:" + book.AccountBookName + "/" + "操作员：" + log.Creater + "/操作时间：" + DateTime.Now + ")";
                    log.Bigbusinesstype = "Y6";
                    log.CreateTime = DateTime.Now;
                    ServiceConnect.UserConnect.SaveUCheckInLog(log);                 
                }
            }
            // The reload runs whether the undo succeeded or failed.
            this.QuerySelect(SelectedState, string.Empty, string.Empty, 1, 20);
        }

        private bool CanExecUndo(object o)
        {
            return true;
        }
        #endregion

        #region 账户结算
        /// <summary>
        /// 账户结算
        /// </summary>
        public DelegateCommand<object> InvoiceCommand
        {
            get { return new DelegateCommand<object>(ExecInvoice, CanExecInvoice); }
        }

        private void ExecInvoice(object o)
        {
            UnitAccountModel param = new UnitAccountModel();
            // The selected book's archive number and unit name go to the settlement window; a
            // blank selection gives a null archive number and stops at the check below.
            param._medi_code = SelectAccSetManageItem.ArchivesNo;
            param._medi_name = SelectAccSetManageItem.UnitName;
            //短期还是长期
            param._custom_type = 1;
            // With no row selected the blank book has no archive number, and no window opens.
            if (param._medi_code == null)
            {
                return;
            }
            // An archive number containing "OTA" anywhere opens the OTA settlement window; every
            // other one opens AccountClearing. Both are modal and also receive the selected book.
            if (param._medi_code.Contains("OTA"))
            {
                new OTAAccountClearingWindow(param, SelectAccSetManageItem).ShowDialog();
            }
            else
            {
                new AccountClearing(param, SelectAccSetManageItem).ShowDialog();
            }
            this.QuerySelect(SelectedState, string.Empty, string.Empty, 1, 20);
        }

        private bool CanExecInvoice(object o)
        {
            return true;      
        }
        #endregion

        #region 取消选择协议单位
        public Telerik.Windows.Controls.DelegateCommand UnitClearCommand
        {
            // As with the other DelegateCommand properties, a new command is returned on each
            // read.
            get { return new Telerik.Windows.Controls.DelegateCommand(ExecUnitClearCommand, CanExecUnitClearCommand); }
        }

        /// <summary>
        /// 是否可执行取消选择协议单位命令
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExecUnitClearCommand(object obj)
        {
            return true;
        }

        private void ExecUnitClearCommand(object obj)
        {
            // Unit has no lazy default, so after clearing, bindings see null.
            Unit = null;
        }
        #endregion

        #region 选择协议单位
        public ICommand SelectUnitCommand
        {
            get { return _selectUnitCommand ?? (_selectUnitCommand = new Common.Command.RelayCommand(param => this.UnitCom())); }
        }

        private void UnitCom()
        {
            // Opens the customer picker in single-selection mode limited to state 3, owned by the
            // main window so it stays above it.
            SelectCustomer _sc = new SelectCustomer(new GuestState { State = 3, SelectionMode = System.Windows.Controls.SelectionMode.Single, StateList = { 3 } });
            _sc.Owner = Application.Current.MainWindow;
            _sc.ShowDialog();
            if (_sc._Customer != null)
            {
                // Each selected customer overwrites Unit, so if several came back only the last
                // would remain; the customer's code and name become the unit's code and name.
                foreach (CheckInCustomer cust in _sc._Customer)
                {
                    TUMedi medi = new TUMedi();
                    medi.MediCode = cust.CustomerCode;
                    medi.MediName = cust.CustormerName;
                    Unit = medi;
                }
            }
        }
        #endregion

        #region AccSetClearCommand
        public ICommand AccSetClearCommand
        {
            get { return _accSetClearCommand ?? (_accSetClearCommand = new Common.Command.RelayCommand(param => this.SetClearCom())); }
        }

        private void SetClearCom()
        {
        }
        #endregion

        #region SelectAccSetCommand
        public ICommand SelectAccSetCommand
        {
            get { return _selectAccSetCommand ?? (_selectAccSetCommand = new Common.Command.RelayCommand(param => this.AccSetCom())); }
        }

        private void AccSetCom()
        {
           
        }
        #endregion

        #region SearchCommand
        public ICommand SearchCommand
        {
            get { return _searchCommand ?? (_searchCommand = new Common.Command.RelayCommand(param => this.SearchCom())); }
        }

        private void SearchCom()
        {
        }
        #endregion

        #region EditCommand
        public ICommand EditCommand
        {
            get { return _editCommand ?? (_editCommand = new Common.Command.RelayCommand(param => this.EditCom())); }
        }

        private void EditCom()
        {
        }
        #endregion


       #region 打印发票
       public DelegateCommand<object> InvoicePrintCommand
       {
           get { return new DelegateCommand<object>(ExecInvoicePrint, CanExecInvoicePrint); }
       }

       private void ExecInvoicePrint(object o)
       {
           //打印模型
           THUnitAccount Unit = new THUnitAccount() { 
               CustomAcc = SelectAccSetManageItem.ArchivesNo,
               IsSettle = 1,
               AccountBookCode = SelectAccSetManageItem.AccountBookCode,
               HotelCode = SelectAccSetManageItem.HotelCode
           };
           // The local Unit above hides the Unit property inside this method; the print data is
           // fetched by the selected book's archive number together with that filter, built from
           // the book's archive number, account book code and hotel code.
           SettlementPrintModelS printModel = ServiceConnect.HotelConnect.GetSettlementDataSourceForLatePrint(SelectAccSetManageItem.ArchivesNo, 1, Unit);
           printModel.CanPrint = 1;
           // The late-print flag comes from the hotel's customized config entry "LatePrintLog",
           // and CanPrint is forced to 1 before rendering with SettlementRenderer.
           printModel.IsLatePrint = ServiceConnect.HotelConnect.ChkCustomizedConfig("LatePrintLog");
           CommonPrintNew.Print(printModel, new SettlementRenderer());
           this.QuerySelect(SelectedState, string.Empty, string.Empty, 1, 20);
       }

       private bool CanExecInvoicePrint(object o)
       {
           return true;
       }
       #endregion


        #region 属性

        /// <summary>
        /// "更多>>"、"收起>>"
        /// </summary>
        public string IsTag
        {
            get { return _isTag; }
            set { _isTag = value; this.RaisePropertyChanged("IsTag"); }
        }

        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsExtended
        {
            get { return _isExtended; }
            set { _isExtended = value; this.RaisePropertyChanged("IsExtended"); }
        }

        /// <summary>
        /// 协议单位
        /// </summary>
        public TUMedi Unit
        {
            get { return _Unit; }
            set { _Unit = value; this.RaisePropertyChanged("Unit"); }
        }

        /// <summary>
        /// 账套的产看
        /// </summary>
        public DataPage<THAccountBook> AccBookPage
        {
            // The list properties create empty values on first read, so bindings see an empty page
            // or collection, not null, before the first query.
            get { return _accBookPage ?? (_accBookPage = new DataPage<THAccountBook>()); }
            set { _accBookPage = value; this.RaisePropertyChanged("AccBookPage"); }
        }

        /// <summary>
        /// 结账状态批量查询
        /// </summary>
        public ObservableCollection<OrderInquiryType> StateList
        {
            get { return _stateList ?? (_stateList = new ObservableCollection<OrderInquiryType>()); }
            set { _stateList = value; this.RaisePropertyChanged("StateList"); }
        }

        /// <summary>
        /// 选择某一项
        /// </summary>
        public OrderInquiryType SelectedState
        {
            // A blank OrderInquiryType is returned when nothing is selected, and its OrderType
            // matches none of the three texts QuerySelect looks for.
            get { return _selectedState ?? (_selectedState = new OrderInquiryType()); }
            set { _selectedState = value; this.RaisePropertyChanged("SelectedState"); }
        }

        /// <summary>
        /// 账套管理列表
        /// </summary>
        public ObservableCollection<THAccountBook> AccSetManageList
        {
            get { return _accSetManageList ?? (_accSetManageList = new ObservableCollection<THAccountBook>()); }
            set { _accSetManageList = value; this.RaisePropertyChanged("AccSetManageList"); }
        }

        /// <summary>
        /// 账套管理－选择
        /// </summary>
        public THAccountBook SelectAccSetManageItem
        {
            // Returns a new blank book when no row is selected, and every action above then works
            // on that blank book.
            get { return _selectAccSetManageItem ?? (_selectAccSetManageItem = new THAccountBook()); }
            set { _selectAccSetManageItem = value; this.RaisePropertyChanged("SelectAccSetManageItem"); }
        }
        #endregion
    }
}
