/*
 * Drives the OTA account screen. It loads the current hotel's OTA intermediary accounts into
 * _UnitAcccountList and fills detail tabs for the selected account from hotel services. Refresh
 * runs the account query through AsyncLoadData, with IsBusy set while it runs. Choosing a tab sets
 * SelectedItemID and then IsBusy2, whose setter starts a BackgroundWorker that dispatches on
 * SelectedItemID to one of four Refresh methods. Those methods turn user ids into display names
 * and store their lists on the selected UnitAccountModel. ExportNPOI uses the same tab index to
 * choose what goes to Excel, and ExportData exports the whole account list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using MELREVIO.Client.Services;
using Common;
using Common.Command;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using Model.HotelModels;
using CustomerManagement.Bussiness;
using MELREVIO.Server.Models.Hotel;
using System.Data;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared.ExportModel;
using CustomerManagement.ChildWindow;
using System.ComponentModel;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Utils;

namespace CustomerManagement.ViewModel
{
    public class OTAAccountPrcessVm : BaseViewModel
    {
        /// <summary>
        /// Query filter, rebuilt by each Refresh call from the current _unit_name and the user's
        /// hotel code.
        /// </summary>
        private TUMedi medi;
        /// <summary>
        /// Every user returned by SearchHUserAll, loaded once in the constructor. RefreshGathering
        /// and RefreshAccount look up creator and settler names here, so it must be filled before
        /// any tab loads.
        /// </summary>
        private ObservableCollection<THUser> ThUserObc;
        private RelayCommand _refreshcommand;
        /// <summary>
        /// Index of the active detail tab: 0 unsettled, 1 settled, 2 gathering, 3 account book.
        /// Both the worker dispatch and ExportNPOI switch on it.
        /// </summary>
        private int _SelectedItemID;
          private ObservableCollection<UnitAccountModel> unitaccountlist;
          private UnitAccountModel _SelectedUnitAcccout;
          private string unit_name;
          private ObservableCollection<AClearingModel> unsettledmediaccount;

          /// <summary>
          /// Loads the user list before Refresh so that name lookups in the tab loaders have data,
          /// then starts the first account query.
          /// </summary>
          public OTAAccountPrcessVm()
        {
            ThUserObc = ServiceConnect.WareHouseConnect.SearchHUserAll(new THUser());
            Refresh();   

        }
        /// <summary>
        /// Empties the bound list at once, then passes a load action and a completion action to
        /// AsyncLoadData. The completion action clears IsBusy.
        /// </summary>
        public void Refresh()
        {
            _UnitAcccountList.Clear();
            this.IsBusy = true;
             new AsyncLoadData().LoadData(() =>
            {
                // Only OTA intermediaries ("1") of the logged-in user's hotel are requested,
                // optionally narrowed by the name typed into _unit_name.
                medi = new TUMedi() { MediName = _unit_name  };
                medi.HotelCode = (((THUser)Common.User.GetUser() ).HotelCode);
                medi.IsOTAMedi = "1";
                // Going through the property setter raises PropertyChanged, so the view rebinds to
                // the newly returned collection.
                _UnitAcccountList = ServiceConnect.UserConnect.QuerUMediAccount(medi);
            },
            () =>
            {
                  this.IsBusy = false;
                
            });
        }

        /// <summary>
        /// The command is created on first access and cached, unlike the DelegateCommand properties
        /// below, which build a new instance on every get.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                if (_refreshcommand == null)
                {
                    _refreshcommand = new RelayCommand((object param) => Refresh());
                }
                return _refreshcommand;
            }
        }

        private bool _IsBusy2;
        public bool IsBusy2
        {
            get { return _IsBusy2; }
            // A worker starts only on a false-to-true change. Setting true while a load is running
            // does nothing, but SelectedItemID has already changed by then, so the running worker,
            // which reads it when it starts, may load the old or the new tab.
            set
            {
                if (_IsBusy2 != value)
                {
                    _IsBusy2 = value;
                    this.RaisePropertyChanged("IsBusy2");

                    if (_IsBusy2)
                    {
                        var dll = new BackgroundWorker();
                        dll.DoWork += OnBackgroundWorkerDoWork;
                        dll.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                        dll.RunWorkerAsync();
                    }
                }

            }

        
        }

        /// <summary>
        /// Detaches both handlers so the worker holds no reference back to this view model. It then
        /// resets IsBusy2, which lets the next tab selection start a new load. Any exception from
        /// DoWork is rethrown here.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
          
                (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
                (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
                IsBusy2 = false;
                if (e.Error != null)
                {
                    throw e.Error;
                }
        }

        /// <summary>
        /// Each tab index loads into the selected account. Any value other than 0 to 3 loads
        /// nothing, and the worker simply completes.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            switch (SelectedItemID)
            { 
                case 0:
                    this.RefreshUnSettled(this.SelectedUnitAcccout); return;
                case 1:
                    this.RefreshSettled( this.SelectedUnitAcccout); return;
                case 2:
                    this.RefreshGathering( this.SelectedUnitAcccout); return;
                case 3:
                    this.RefreshAccount(this.SelectedUnitAcccout); return;

            
            }
        }


        /// <summary>
        /// Loads entries whose IsSettle is 0 for the account's _medi_code. It stores them both on
        /// the account and in _UnSettledMediAccountList, which raises PropertyChanged for the view.
        /// </summary>
        public void RefreshUnSettled(UnitAccountModel unit)
        {
            // 明细页绑着各列表而查询在后台线程：先装进新列表，装好后换上（在后台线程改绑定中的集合，界面会抛异常）
            var list = new ObservableCollection<AClearingModel>();
            // The hotel filter is added only when the user has a non-empty HotelCode; otherwise
            // the query is not limited to a hotel.
            THUnitAccount u = new THUnitAccount() { CustomAcc = unit._medi_code, IsSettle = 0, BusinessType = Constants.YYXM_JS_GZ_ZJ };
            if (!String.IsNullOrEmpty(((THUser)Common.User.GetUser()).HotelCode))
            {
                u.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            }
            ObservableCollection<AClearingModel> dataTable = ServiceConnect.HotelConnect.SelectUnitAccountNew(u);
        
         
            // Uses the per-hotel user list from CommonFun rather than ThUserObc for name lookups.
            ObservableCollection<THUser> ThUserList = CommonFun.GetAllUserByHotel();
          
                foreach (var rows in dataTable)
                {
                    string creater = rows._UnitAccount.Creater;
                    // An empty creator or "System" stays as it is. Any other id is overwritten in
                    // place with the user's Name when a match exists, so Creater then holds a
                    // display name, not an id.
                    if (!String.IsNullOrEmpty(creater) && creater!= "System")
                    {
                        THUser us = ThUserList.Where(x => x.UserId == creater).FirstOrDefault();
                        if (null != us)
                        {
                            rows._UnitAccount.Creater = us.Name;
                        }
                    }
                    // Copies only the account row, room number and guest name into a fresh model.
                    AClearingModel a = new AClearingModel() { _UnitAccount = rows._UnitAccount ,_room_no = rows._room_no ,_name = rows._name  };
                    list.Add(a);
                }
            unit._UnSettledMediAccountList = list;
            _UnSettledMediAccountList = unit._UnSettledMediAccountList;        
        }

        /// <summary>
        /// Same steps as RefreshUnSettled but with IsSettle 1. The result is stored only on the
        /// account, so no view model property raises a change.
        /// </summary>
        public void RefreshSettled( UnitAccountModel unit)
        {
            var list = new ObservableCollection<AClearingModel>();
            THUnitAccount u = new THUnitAccount() { CustomAcc = unit._medi_code, IsSettle = 1, BusinessType =Constants.YYXM_JS_GZ_ZJ  };
            if (!String.IsNullOrEmpty(((THUser)Common.User.GetUser()).HotelCode))
            {
                u.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            }
            ObservableCollection<AClearingModel> dataTable = ServiceConnect.HotelConnect.SelectUnitAccountNew(u);          
            ObservableCollection<THUser> ThUserList = CommonFun.GetAllUserByHotel();          
         
              foreach (var rows in dataTable)
                {
                    string creater = rows._UnitAccount.Creater;
                    if (!String.IsNullOrEmpty(creater) && creater != "System")
                    {
                        THUser us = ThUserList.Where(x => x.UserId == creater).FirstOrDefault();
                        if (null != us)
                        {
                            rows._UnitAccount.Creater = us.Name;
                        }
                    }
                    AClearingModel a = new AClearingModel() { _UnitAccount = rows._UnitAccount, _room_no = rows._room_no, _name = rows._name };
                    list.Add(a);
                }
            unit._SettledMediAccountList = list;
        }
        /// <summary>
        /// Fetches all unit-account rows for the account's _medi_code and keeps only the payment
        /// business types listed below. Each kept row gets a display label in _business_type and a
        /// creator name in CreaterName.
        /// </summary>
        public void RefreshGathering(UnitAccountModel unit)
        {
            var list = new ObservableCollection<AClearingModel>();
            THUnitAccount u = new THUnitAccount();
            u.CustomAcc = unit._medi_code;
            ObservableCollection<THUnitAccount> HUnitAccountList = ServiceConnect.HotelConnect.SearchHUnitAccount(u);
            foreach (THUnitAccount d in HUnitAccountList)
            {
                // Most codes must match exactly. The custom type is matched with Contains, so any
                // code containing "YW-JS-ZDY" is accepted.
                if (d.BusinessType.Equals("YW-DWJS-SK-XJ") || d.BusinessType.Equals("YW-DWJS-SK-YHK") || d.BusinessType.Equals("YW-DWJS-ZP") ||
                   d.BusinessType.Equals("YW-DWJS-MD") || d.BusinessType.Equals("YW-DWJS-ZFYJ") || d.BusinessType.Equals("YW-DWJS-SK-AliPay") || d.BusinessType.Equals("YW-DWJS-SK-WeChatPay") || d.BusinessType.Contains("YW-JS-ZDY"))
              
                {
                    AClearingModel model = new AClearingModel() { _UnitAccount = d };
                    if (d.BusinessType.Equals("YW-DWJS-SK-XJ"))
                    {
                        model._business_type = "中介结算-现金";
                    }
                    else if (d.BusinessType.Equals("YW-DWJS-SK-YHK"))
                    {
                        model._business_type = "中介结算-银行卡";
                    }
                    else if (d.BusinessType.Equals("YW-DWJS-ZP"))
                    {
                        model._business_type = "中介结算-支票";
                    }
                    else if (d.BusinessType.Equals("YW-DWJS-MD"))
                    {
                        model._business_type = "中介结算-免单";
                    }
                    else if (d.BusinessType.Equals("YW-DWJS-ZFYJ"))
                        model._business_type = "单位结算-佣金";
                    else if(d.BusinessType.Contains("YW-JS-ZDY"))
                    {
                    // Custom types have no fixed label, so the row's own BusinessDetail is shown.
                    model._business_type = d.BusinessDetail;
                    }


                    // "System" or null is copied straight into CreaterName. For other ids, the
                    // name comes from ThUserObc; when no user matches, CreaterName is left as the
                    // service returned it.
                    if (model._UnitAccount.Creater == "System" || model._UnitAccount.Creater == null)
                    {
                        model._UnitAccount.CreaterName = model._UnitAccount.Creater;
                    }
                    else
                    {
                        THUser us = ThUserObc.Where(x => x.UserId == model._UnitAccount.Creater).FirstOrDefault();
                        if (null != us)
                        {
                            model._UnitAccount.CreaterName = us.Name;
                        }
                    }

                    list.Add(model);
                }
            }
            unit._GatheringAccountList = list;

        }
        /// <summary>
        /// Loads the account books whose ArchivesNo is the account's _medi_code and whose
        /// CustomeType is 0, then resolves creator and settler ids to names. The list goes into
        /// AccSetManageList on the account.
        /// </summary>
        public void RefreshAccount( UnitAccountModel unit)
        {
            THAccountBook u = new THAccountBook();
            try
            {
                var list = new ObservableCollection<AClearingModel>();
                // The hotel code here comes from GetHotel(), while the other loaders read it from
                // the user object.
                u.HotelCode = Common.User.GetHotel().HotelCode;
                u.ArchivesNo = unit._medi_code;
                u.CustomeType = 0;
                ObservableCollection<THAccountBook> dataTable = ServiceConnect.HotelConnect.SearchHAccountBook(u, null).List;
                foreach (var rows in dataTable)
                {
                    AClearingModel model = new AClearingModel() { _AccountBook = rows };
                    if (model._AccountBook.Creater == "System" || model._AccountBook.Creater == null)
                    {
                        model._AccountBook.CreaterName = model._AccountBook.Creater;
                    }
                    else
                    {
                        THUser us = ThUserObc.Where(x => x.UserId == model._AccountBook.Creater).FirstOrDefault();
                        if (null != us)
                        {
                            model._AccountBook.CreaterName = us.Name;
                        }
                    }
                    // Unlike Creater, SettleMen is overwritten in place with the user's name, and
                    // only when a matching user exists.
                    if (model._AccountBook.SettleMen == "System" || model._AccountBook.SettleMen == null)
                    {
                        model._AccountBook.SettleMen = model._AccountBook.SettleMen;
                    }
                    else
                    {
                        THUser usr =  ThUserObc.Where(x => x.UserId == model._AccountBook.SettleMen).FirstOrDefault();
                        if (null != usr)
                        {
                            model._AccountBook.SettleMen = usr.Name;
                        }
                    }
                    list.Add(model);
                }
                unit.AccSetManageList = list;

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Opens the clearing dialog for the selected account with an empty account book.
        /// ShowDialog blocks until the dialog closes, so Refresh reloads the account list only
        /// afterwards.
        /// </summary>
        private void ExecAdd(object obj)
        {

            OTAAccountClearingWindow win = new OTAAccountClearingWindow(SelectedUnitAcccout, new THAccountBook());
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();         
            Refresh();
        }
        /// <summary>
        /// Always true, so Add is enabled even before an account is chosen. In that case
        /// SelectedUnitAcccout supplies an empty model.
        /// </summary>
        private bool CanExec(object obj)
        {
            return true;
        }
        /// <summary>
        /// 新增账套
        /// </summary>
        public DelegateCommand<object> AddCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecAdd, CanExec);
            }
        }
        /// <summary>
        /// 选项卡
        /// </summary>
        public DelegateCommand<object> SelectTabCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecSelect, CanExecSelect);
            }
        }
        private bool CanExecSelect(object arg)
        {
            return true;
        }

        public int SelectedItemID
        {
            get
            {
                return _SelectedItemID;
            }
            set { _SelectedItemID = value; this.RaisePropertyChanged("SelectedItemID"); }
        }
        /// <summary>
        /// The tab passes its index as the command parameter, and Convert.ToInt32 turns it into an
        /// int. For example, "2" becomes 2, so the worker runs RefreshGathering.
        /// </summary>
        public void ExecSelect(object obj)
        {
            this.SelectedItemID = Convert.ToInt32(obj);
            IsBusy2 = true;
        }

        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }
        /// <summary>
        /// Exports the tab given by SelectedItemID.
        /// </summary>
        private void ExecExport(object o)
        {
            ExportNPOI();
        }
        private bool CanExecExport(object o)
        {
            return true;
        }
        /// <summary>
        /// Runs the same query as RefreshUnSettled and RefreshSettled for the selected account (0
        /// unsettled, 1 settled), but returns a plain list for export. It leaves the account's
        /// bound collections unchanged.
        /// </summary>
        private List<AClearingModel> GetAccountList(Int16 issettle)
        { 
             List<AClearingModel> list = new List<AClearingModel>();
            THUnitAccount u = new THUnitAccount() { CustomAcc = this.SelectedUnitAcccout._medi_code, IsSettle = issettle, BusinessType = Constants.YYXM_JS_GZ_ZJ };
            if (!String.IsNullOrEmpty(((THUser)Common.User.GetUser()).HotelCode))
            {
                u.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            }
            ObservableCollection<AClearingModel> dataTable = ServiceConnect.HotelConnect.SelectUnitAccountNew(u);
            ObservableCollection<THUser> ThUserList = CommonFun.GetAllUserByHotel();
            foreach (var rows in dataTable)
            {
                string creater = rows._UnitAccount.Creater;
                if (!String.IsNullOrEmpty(creater) && creater != "System")
                {
                    THUser us = ThUserList.Where(x => x.UserId == creater).FirstOrDefault();
                    if (null != us)
                    {
                        rows._UnitAccount.Creater = us.Name;
                    }
                }
                AClearingModel a = new AClearingModel() { _UnitAccount = rows._UnitAccount, _room_no = rows._room_no, _name = rows._name };
                list.Add(a);
            }
            return list;
        }
        /// <summary>
        /// Tabs 0 and 1 query the service again through GetAccountList. Tabs 2 and 3 export
        /// whatever the last tab load stored on the selected account. An index outside 0 to 3
        /// exports nothing.
        /// </summary>
        public void ExportNPOI()
        {
            int i = SelectedItemID;
            switch (i)
            {
                case 0:
                    {
                        // Time and Money are read with .Value, so every exported row needs both
                        // set; one missing value throws and stops the export.
                        List<OTAUnSettleUnitAccount> list = new List<OTAUnSettleUnitAccount>();
                        foreach (var item in GetAccountList(0))
                        {
                            list.Add(new OTAUnSettleUnitAccount()
                            {
                                ConsumeTime = item._UnitAccount.Time.Value,
                                RoomNo = item._room_no,
                                Name = item._name,
                                Money = item._UnitAccount.Money.Value,
                                OprName = item._UnitAccount.Creater
                            });
                        }
                        new ExportExcel<OTAUnSettleUnitAccount>().Export("未结算消费", list); 
                    }
                    return;
                case 1:
                    {
                        List<OTASettleUnitAccount> Settlelist = new List<OTASettleUnitAccount>();
                        foreach (var item in GetAccountList(1))
                        {
                            Settlelist.Add(new OTASettleUnitAccount()
                            {
                                ConsumeTime = item._UnitAccount.Time.Value,
                                SettleTime = item._UnitAccount.SettleTime.Value,
                                RoomNo = item._room_no,
                                Name = item._name,
                                Money = item._UnitAccount.Money.Value,
                                OprName = item._UnitAccount.Creater
                            });
                        }
                        new ExportExcel<OTASettleUnitAccount>().Export("已结算消费", Settlelist); 
                    } return;
                case 2:
                    {
                        // Uses the labels and CreaterName that RefreshGathering computed, with the
                        // entry Time exported as SettleTime.
                        List<SKUnitAccount> gatherList = new List<SKUnitAccount>();
                        foreach (var item in this.SelectedUnitAcccout._GatheringAccountList)
                        {
                            gatherList.Add(
                                new SKUnitAccount()
                                {
                                    SettleTime = item._UnitAccount.Time.Value,
                                    BusinessDetail = item._business_type,
                                    Money = item._UnitAccount.Money.Value,
                                    Creater = item._UnitAccount.CreaterName
                                });
                        }
                        new ExportExcel<SKUnitAccount>().Export("收款", gatherList);
                    } return;
                case 3:
                    {
                        // State "1" exports as settled, and "0" or any other value as unsettled.
                        // CheckMoney and SettleTime fall back to their defaults when missing, but
                        // GuaMoeny must have a value.
                        List<ZTUnitAccount> accsmList = new List<ZTUnitAccount>();
                        foreach (var item in this.SelectedUnitAcccout.AccSetManageList)
                        {
                            accsmList.Add(
                                new ZTUnitAccount()
                                {
                                    AccountBookName = item._AccountBook.AccountBookName,
                                    GuaMoeny = item._AccountBook.GuaMoeny.Value,
                                    CheckMoney = item._AccountBook.CheckMoney.GetValueOrDefault(),
                                    State = item._AccountBook.State == "0" ? "未结" : (item._AccountBook.State == "1") ? "已结" : "未结",
                                    Creater = item._AccountBook.CreaterName,
                                    SettleMen = item._AccountBook.SettleMen,
                                    SettleTime = item._AccountBook.SettleTime.GetValueOrDefault()
                                });
                        }
                        new ExportExcel<ZTUnitAccount>().Export("账套", accsmList); 
                    } return;
            }
        }


        /// <summary>
        /// Maps member paths of AClearingModel, some nested such as "_UnitAccount.Time", to Excel
        /// column headers.
        /// </summary>
        private Dictionary<string, string> CreateDic()
        {
            Dictionary<string, string> DicCols = new Dictionary<string, string>();
            
                DicCols.Add("_UnitAccount.Time", "消费时间");
                DicCols.Add("_room_no", "房号");
                DicCols.Add("_name", "姓名");
                DicCols.Add("_UnitAccount.Money", "预付金额");
                DicCols.Add("_UnitAccount.Creater", "操作员");
            return DicCols;
        }

        /// <summary>
        /// Returns each value unchanged.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object o = null;
            o = value;
            return o;
        }         

        /// <summary>
        /// Lazily created so bindings and Refresh's Clear call always find a collection.
        /// </summary>
        public ObservableCollection<UnitAccountModel> _UnitAcccountList
        {
            get 
            {
                if (unitaccountlist == null)
	            {
		            unitaccountlist = new ObservableCollection<UnitAccountModel>();
	            }
                return unitaccountlist;
            }
            set 
            {
                unitaccountlist = value;
                this.RaisePropertyChanged("_UnitAcccountList");
            }
            
        }

        /// <summary>
        /// Never returns null: with nothing selected, an empty UnitAccountModel is created and
        /// kept. Loads and exports then run against that empty model.
        /// </summary>
        public UnitAccountModel SelectedUnitAcccout
        {
            get
            {
                if (_SelectedUnitAcccout == null)
                {
                    _SelectedUnitAcccout = new UnitAccountModel();
                }
                return _SelectedUnitAcccout;
                
            }
            set { _SelectedUnitAcccout = value; this.RaisePropertyChanged("SelectedUnitAcccout"); }
        }
        public string _unit_name 
        { 
            get { return unit_name; }
            set { unit_name = value; this.RaisePropertyChanged("_unit_name"); }
        }         

        /// <summary>
        /// Lazily created so the unsettled grid always binds to a collection until RefreshUnSettled
        /// replaces it.
        /// </summary>
        public ObservableCollection<AClearingModel> _UnSettledMediAccountList
        {
            get
            {
               
                if (unsettledmediaccount == null)
                {
                    unsettledmediaccount = new ObservableCollection<AClearingModel>();
                }
                return unsettledmediaccount;
            }
            set
            {
                unsettledmediaccount = value;
                this.RaisePropertyChanged("_UnSettledMediAccountList");
            }
        }

        /// <summary>
        /// ota账务导出
        /// </summary>
        public DelegateCommand<object> ExportCommand_OTA
        {
            get
            {
                return new DelegateCommand<object>(ExecExport_OTA, CanExecExport_OTA);
            }
        }
        private void ExecExport_OTA(object o)
        {
            ExportData();
        }
        /// <summary>
        /// SetSavePath returns false when no path is chosen, and then nothing is generated.
        /// Otherwise the full account list is written with the headers from CreateDic_Guest.
        /// </summary>
        private void ExportData()
        {
            ExportToExcelByNPOI<UnitAccountModel, List<UnitAccountModel>> excel = new ExportToExcelByNPOI<UnitAccountModel, List<UnitAccountModel>>();

            if (excel.SetSavePath("OTA账务导出"))
            {
                excel.dataToExport = this.CreateExportDataSoure();
                excel.customExportData = this.CreateDic_Guest();
                excel.GenerateExcel(DataTransformFunc_Guest);
            }
        }
        /// <summary>
        /// Returns each value unchanged, so cells show the raw member values.
        /// </summary>
        private object DataTransformFunc_Guest(string name, object value)
        {
            object o = null;
            o = value;
            return o;
        }

        /// <summary>
        /// Keys are UnitAccountModel member names and values are their column headers. The column
        /// order in the sheet may follow the order in which entries are added here.
        /// </summary>
        private Dictionary<string, string> CreateDic_Guest()
        {
            Dictionary<string, string> DicCols = new Dictionary<string, string>();
            DicCols.Add("_medi_name","OTA名称");
            DicCols.Add("_zjgz", "预付总金额");
            DicCols.Add("_xj", "现金");
            DicCols.Add("_yhk", "银行卡");
            DicCols.Add("_hyk", "会员卡");
            DicCols.Add("_zp", "支票");
            DicCols.Add("_md", "免单");
            DicCols.Add("_zjfy_settle", "佣金");
            DicCols.Add("_qt", "其他");
            DicCols.Add("_wjsze", "未结算总金额");
            return DicCols;
        }

        /// <summary>
        /// The new list holds the same model objects as _UnitAcccountList, because tmp is replaced
        /// by item before it is added. The export therefore reads their current values.
        /// </summary>
        private List<UnitAccountModel> CreateExportDataSoure()
        {
           List<UnitAccountModel> dataSource = new List<UnitAccountModel>();
            foreach (UnitAccountModel item in _UnitAcccountList)
            {
                UnitAccountModel tmp = new UnitAccountModel();
                tmp = item;
                dataSource.Add(tmp);
            }
            return dataSource;
        }
        private bool CanExecExport_OTA(object o)
        {
            return true;
        }
    }
}
