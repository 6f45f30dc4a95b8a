/*
 * Maintains intermediary (agency) records: it loads one page of them in the background, shows them
 * as display models, toggles their disabled flag and exports them to Excel. The constructor calls
 * Refresh, which queues IsBusy = true on the dispatcher; that setter starts a BackgroundWorker.
 * Its DoWork handler queries the page with the name and type filters, turns each TUMedi into a
 * MediaryModel and replaces _uMediaryList. On completion, IsBusy goes back to false, so a later
 * Refresh can start a new load. The type, room-type and standard lists are fetched from services
 * the first time they are read.
 */
using Common;
using Common.ViewModelBase;
using CustomerManagement.Bussiness;
using CY.TM.Models.Enum;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;
using log4net;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.Common;
using Model.RoomModels;
using Model.UserModels;
using Reception;
using Reception.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;


namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// The type and room-type lookups here match records by code, so rows whose codes are missing
    /// from those lists show no type or are skipped.
    /// </summary>
    public class IntermediaryViewModel : BaseViewModel, INotifyPropertyChanged
    {
        #region 字段

        IUnityContainer _unity;
        IRegionManager _region;

        /// <summary>
        /// Holds the last page returned by SearchUMediPage; the export also reads its List when a
        /// filter is set.
        /// </summary>
        Model.Common.DataPage<TUMedi> _page;
        string _medinameField;
        List<TUUnitMediType> _meditypelist;
        TUUnitMediType _meditypeitem;
        /// <summary>
        /// Bound list of display rows; the worker replaces this whole collection instead of adding
        /// to it item by item.
        /// </summary>
        ObservableCollection<MediaryModel> _umediarylist;
        MediaryModel _umediaryitme;
        ObservableCollection<THUnitAccount> _unitaccountcollection;
        ObservableCollection<TRRoomType> rroomtypelist;
        ObservableCollection<THStandard> allStandardObc;

        ObservableCollection<RebateModel> rebatelist;

        #endregion

        #region 构造函数

        /// <summary>
        /// The permission check runs once here, so AddButton keeps its value for the life of this
        /// instance.
        /// </summary>
        public IntermediaryViewModel(IUnityContainer unity, IRegionManager region)
        {
            this.DisPlayName = "中介信息维护";
            this._unity = unity;
            this._region = region;
            if (!Common.User.VerifyRolePerm(Constants.TSQX0065))//判断中介维护权限
            {
                AddButton = false;
            }
            // Only queues the load; the query itself runs later on a worker thread.
            Refresh();
        }
        /// <summary>
        /// Passed with pagesize into the PageUtil on each load, so changing these fields and
        /// calling Refresh fetches another page.
        /// </summary>
        public int pageindex = Common.Constants.PageIndex;
        /// <summary>
        /// 每页条数
        /// </summary>
        public int pagesize = Common.Constants.Pagesize;
        /// <summary>
        /// True by default; only the constructor's permission check turns it off.
        /// </summary>
        bool _AddButton = true;

        #region 公共方法

        /// <summary>
        /// Posts the IsBusy change through the current dispatcher instead of setting it directly,
        /// so the load starts after the current call returns. Calling it while a load is still
        /// running changes nothing, because IsBusy is already true.
        /// </summary>
        public void Refresh()
        {
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                                                                               {
                                                                                   IsBusy = true;
                                                                               }));
        }

        /// <summary>
        /// Flips the record's disabled state and saves it at once; a null model is ignored.
        /// </summary>
        public void DisableHandle(MediaryModel model)
        {
            if (model == null)
                return;
            // Null and 0 both count as enabled, so either becomes 1 (disabled) and 1 becomes 0;
            // any other value is left unchanged but is still sent.
            if (model._uMedi.IsDisable == null || model._uMedi.IsDisable == 0)
            {
                model._uMedi.IsDisable = 1;
            }
            else if (model._uMedi.IsDisable == 1)
            {
                model._uMedi.IsDisable = 0;
            }
            // The change is written to the model before this call, so the row already shows the
            // new value even if the save does not succeed.
            MELREVIO.Client.Services.ServiceConnect.UserConnect.UpdateorAddUMedi(model._uMedi, null);
        }
        #endregion

        #endregion
        #region 属性
        public Model.Common.DataPage<TUMedi> Page
        {
            get
            {
                // Creates an empty page on first read so bindings and the export never see null
                // before the first query returns.
                return _page ?? (_page = new Model.Common.DataPage<TUMedi>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        public string _medi_name
        {
            get
            {
                return _medinameField;
            }
            set
            {
                _medinameField = value;
                RaisePropertyChanged("_medi_name");
            }
        }
        /// <summary>
        /// 类别
        /// </summary>
        public List<TUUnitMediType> _MediTypeList
        {
            get
            {
                // The type list is fetched once, filtered by Type "MEDI"; after that the cached
                // list is reused until the setter replaces it.
                if (_meditypelist == null)
                {
                    _meditypelist = new List<TUUnitMediType>();
                    _meditypelist = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUUnitMediType(new TUUnitMediType() { Type = "MEDI" });
                }
                return _meditypelist;
            }
            set
            {
                _meditypelist = value;
                RaisePropertyChanged("_MediTypeList");
            }
        }
        public TUUnitMediType _MediTypeItem
        {
            get
            {
                return _meditypeitem;
            }
            set
            {
                _meditypeitem = value;
                RaisePropertyChanged("_MediTypeItem");
            }
        }
        /// <summary>
        /// Created empty on first read without raising a change notice, so the view binds to an
        /// existing collection.
        /// </summary>
        public ObservableCollection<MediaryModel> _uMediaryList
        {
            get
            {
                if (_umediarylist == null)
                {
                    _umediarylist = new ObservableCollection<MediaryModel>();
                }
                return _umediarylist;
            }
            set { _umediarylist = value; RaisePropertyChanged("_uMediaryList"); }
        }
        public MediaryModel _uMediaryItem
        {
            set { _umediaryitme = value; RaisePropertyChanged("_uMediaryItem"); }
            get { return _umediaryitme; }
        }
        public ObservableCollection<THUnitAccount> _UnitAccountCollection
        {
            get
            {
                if (_unitaccountcollection == null)
                {
                    _unitaccountcollection = new ObservableCollection<THUnitAccount>();
                }
                return _unitaccountcollection;
            }
            set
            {
                _unitaccountcollection = value;
                RaisePropertyChanged("_UnitAccountCollection");
            }
        }
        /// <summary>
        /// Room types are loaded once with an empty filter; the worker uses them for each row's
        /// rebate entries.
        /// </summary>
        public ObservableCollection<TRRoomType> _rRoomTypeList
        {
            get
            {
                if (rroomtypelist == null)
                {
                    rroomtypelist = new ObservableCollection<TRRoomType>();
                    // Copies the service result into a new ObservableCollection, so later changes
                    // to that result are not seen here.
                    foreach (TRRoomType item in MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType()))
                    {
                        rroomtypelist.Add(item);
                    }
                }
                return rroomtypelist;
            }
            set { rroomtypelist = value; RaisePropertyChanged("_rRoomTypeList"); }
        }

        public ObservableCollection<THStandard> AllStandardObc
        {
            get
            {
                // Loaded once and cached; the worker matches each record's Standard code against
                // StandardCode here.
                if (allStandardObc == null)
                {
                    allStandardObc = new ObservableCollection<THStandard>();
                    allStandardObc = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHStandard(new THStandard());
                }
                return allStandardObc;
            }
            set
            {
                allStandardObc = value;
                RaisePropertyChanged("AllStandardObc");
            }
        }

        /// <summary>
        /// 返佣
        /// </summary>
        public ObservableCollection<RebateModel> _RebateList
        {
            get
            {
                // Fixed table of rebate modes; the worker finds a row's mode by comparing these
                // codes with ArchMode turned into a string.
                if (rebatelist == null)
                {
                    rebatelist = new ObservableCollection<RebateModel>();
                    rebatelist.Add(new RebateModel() { _RebateCode = "0", _RebateTitle = "无" });
                    rebatelist.Add(new RebateModel() { _RebateCode = "1", _RebateTitle = "按房费" });
                    rebatelist.Add(new RebateModel() { _RebateCode = "2", _RebateTitle = "按间夜" });
                    rebatelist.Add(new RebateModel() { _RebateCode = "3", _RebateTitle = "固定额" });
                    rebatelist.Add(new RebateModel() { _RebateCode = "4", _RebateTitle = "协议方式" });
                    rebatelist.Add(new RebateModel() { _RebateCode = "5", _RebateTitle = "按消费" });
                    rebatelist.Add(new RebateModel() { _RebateCode = "6", _RebateTitle = "按挂帐额度" });
                }
                return rebatelist;
            }
            set { rebatelist = value; RaisePropertyChanged("_RebateList"); }
        }
        #region 导出

        /// <summary>
        ///  Excel倒出
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                // A new command is built on each read; CanExecExport always allows it.
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }

        /// <summary>
        /// 执行打印Excel文件
        /// </summary>
        /// <param name="o"></param>
        private void ExecExport(object o)
        {
            ExportData();
        }

        /// <summary>
        /// 导出本页数据
        /// </summary>
        private void ExportData()
        {
            // Excel rows are MediaryModel objects; the column paths in CreateDic are read from
            // each row.
            ExportToExcelByNPOI<MediaryModel, List<MediaryModel>> export = new ExportToExcelByNPOI<MediaryModel, List<MediaryModel>>();
            // When no save path is set (the call returns false), nothing is built or written.
            if (export.SetSavePath("中介信息"))
            {
                export.dataToExport = CreateExportDataSoure();
                export.customExportData = CreateDic();
                export.GenerateExcel(DataTransformFunc);
            }
        }
        /// <summary>
        /// Called for each exported cell with its property path and value, and returns the text to
        /// write.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object temp = null;
            // Only the credit limit is rewritten, matching the list display: -1 becomes "无限制", 0
            // becomes "不允许挂账", and 500 becomes "500". This cast expects the value to be a boxed
            // decimal.
            if (name == "_uMedi.AttachAmount")
            {
                if ((decimal)value == decimal.MinusOne)
                {
                    temp = "无限制";
                }
                else if ((decimal)value == decimal.Zero)
                {
                    temp = "不允许挂账";
                }
                else
                {
                    temp = Convert.ToString(value);
                }
            }
            else
            {
                temp = value;
            }
            return temp;
        }
        /// <summary>
        /// 键为需要导出的属性名，值为导出显示的列名
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Keys are dotted property paths on MediaryModel, and "_contract_time" is the combined
            // date text built in CreateExportDataSoure.
            return new Dictionary<string, string>{
                { "_uMedi.MediName","名称"},
                { "_MediTypeItem.Name","类别"},
                { "_uMedi.LinkMan","联系人"},
                { "_uMedi.Tel","电话"},
                { "_uMedi.Mobile","手机号"},
                { "_uMedi.AttachAmount","挂账额度"},
                { "_uMedi.SaleMan","销售员"},
                { "_uMedi.ContractNo","合同号"},
                { "_contract_time","合同生效期"},
                { "_uMedi.Remark","备注"},
            };
        }

        /// <summary>
        /// 准备需要倒出的数据源
        /// </summary>
        /// <returns></returns>
        private List<MediaryModel> CreateExportDataSoure()
        {
            // Picks the scope: with a name filter or any selected type (even MEDI-ALL), only the
            // rows of the current Page are exported. With the name empty and no type selected,
            // every record is fetched again.
            List<MediaryModel> _temp = new List<MediaryModel> { };
            if (!string.IsNullOrEmpty(_medi_name) || _MediTypeItem != null)
            {
                // Rebuilds models from the raw page records, so these export rows do not carry the
                // values filled in by the worker, only the fields listed in CreateDic.
                for (int i = 0; i < Page.List.Count(); i++)
                {
                    MediaryModel mt = new MediaryModel()
                    {
                        _uMedi = Page.List[i],
                        _MediTypeItem = _MediTypeList.FirstOrDefault(md => md.Code == Page.List[i].TypeCode)
                    };
                    // A missing date shows as "***"; for example, a start date with no end gives
                    // "<start date>至***".
                    string cb = !mt._uMedi.ContractBegin.HasValue ? "***" : mt._uMedi.ContractBegin.Value.ToShortDateString();
                    string ce = !mt._uMedi.ContractEnd.HasValue ? "***" : mt._uMedi.ContractEnd.Value.ToShortDateString();
                    mt._contract_time = cb + "至" + ce;
                    _temp.Add(mt);
                }
            }
            else
            {
                // An empty TUMedi is passed as the search filter for this full-table export.
                foreach (TUMedi mitem in MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMedi(new TUMedi()).ToList())
                {
                    MediaryModel _item = new MediaryModel
                    {
                        _uMedi = mitem,
                        _MediTypeItem = _MediTypeList.FirstOrDefault(md => md.Code == mitem.TypeCode)
                    };
                    string cb = !_item._uMedi.ContractBegin.HasValue ? "***" : _item._uMedi.ContractBegin.Value.ToShortDateString();
                    string ce = !_item._uMedi.ContractEnd.HasValue ? "***" : _item._uMedi.ContractEnd.Value.ToShortDateString();
                    _item._contract_time = cb + "至" + ce;
                    _temp.Add(_item);
                }
            }
            return _temp;
        }

        /// <summary>
        /// No state is checked, so the command is always enabled.
        /// </summary>
        private bool CanExecExport(object o)
        {
            return true;
        }

        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // A worker starts only when the value changes from false to true, which keeps to
                // one load at a time.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                    if (_IsBusy)
                    {
                        // Each load uses a new worker; its handlers are removed in the completion
                        // handler.
                        BackgroundWorker Worker = new BackgroundWorker();
                        Worker.DoWork += OnBackgroundWorkerDoWork;
                        Worker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                        Worker.RunWorkerAsync();
                    }
                }
            }
        }
        /// <summary>
        /// Runs on a worker thread. The first reads of _MediTypeList, _RebateList, AllStandardObc
        /// and _rRoomTypeList in this method load and cache them here.
        /// </summary>
        void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            int i = -1;
            ObservableCollection<MediaryModel> _temp = new ObservableCollection<MediaryModel>();
            // Clears the bound collection on the UI thread before the new page is fetched.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => _uMediaryList.Clear()));
            // The name is sent as is; the type code is set again just below.
            TUMedi searchuMedi = new TUMedi
            {
                MediName = _medi_name,
                TypeCode = _MediTypeItem != null ? _MediTypeItem.Code : string.Empty
            };
            // MEDI-ALL stands for all types, so it is sent as an empty code, the same as no
            // selection.
            if (_MediTypeItem != null)
                searchuMedi.TypeCode = _MediTypeItem.Code != "MEDI-ALL" ? _MediTypeItem.Code : string.Empty;
            else
                searchuMedi.TypeCode = string.Empty;
            // Replacing Page raises its change notice, and the records below are read from this
            // new page.
            Page = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMediPage(searchuMedi, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            foreach (TUMedi mitem in Page.List)
            {
                MediaryModel _item = new MediaryModel
                {
                    _uMedi = mitem,
                    _MediTypeItem = _MediTypeList.FirstOrDefault(md => md.Code == mitem.TypeCode)
                };
                string cb = !_item._uMedi.ContractBegin.HasValue ? "***" : _item._uMedi.ContractBegin.Value.ToShortDateString();
                string ce = !_item._uMedi.ContractEnd.HasValue ? "***" : _item._uMedi.ContractEnd.Value.ToShortDateString();
                _item._contract_time = cb + "至" + ce;
                // i is -1 here, so -1 means no credit limit and 0 means no credit allowed; any
                // other amount is shown as its number.
                if (mitem.AttachAmount == i)
                {
                    _item._AttachItem = "无限制";
                }
                else
                    if (mitem.AttachAmount == 0)
                {
                    _item._AttachItem = "不允许挂账";
                }
                else
                {
                    _item._AttachItem = Convert.ToString(mitem.AttachAmount);
                }
                //显示返香、比率
                if (mitem.ArchMode != null)
                {
                    // ArchMode is matched as text against the fixed codes 0 to 6.
                    _item._RebateItem = _RebateList.FirstOrDefault(r => r._RebateCode == Convert.ToString(mitem.ArchMode));
                    // For these modes Ratio is stored as "a|b": "10|5" gives _ratio 10 and
                    // _back_ratio 5. A value with no '|' fills both with the same number.
                    if (_item._RebateItem._RebateCode.Equals("1") || _item._RebateItem._RebateCode.Equals("2") ||
                       _item._RebateItem._RebateCode.Equals("5") || _item._RebateItem._RebateCode.Equals("6"))
                    {
                        String[] list = mitem.Ratio.Split('|');
                        _item._ratio = Convert.ToDecimal(list.First());
                        _item._back_ratio = Convert.ToDecimal(list.Last());
                    }
                    else
                    {
                        // For the other modes Ratio holds one number, which goes only into
                        // _back_ratio.
                        _item._back_ratio = Convert.ToDecimal(mitem.Ratio);
                    }
                }
                //是否免佣
                if (Convert.ToInt32(mitem.Secrecy) == (int)FreeRebateEnum.YES)
                {
                    // Exactly one of the two flags is set, so two bound radio-style options can
                    // show the current choice.
                    _item._secrecy = true;
                }
                else
                {
                    _item._not_secrecy = true;
                }
                _item._salesMan = _item._uMedi.SaleMan;
                _item._SelectStandard = AllStandardObc.FirstOrDefault(st => st.StandardCode == mitem.Standard);
                // Makes one service call for each record on the page.
                var uMedRakeBackList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMedRakeBack(new TUMedRakeBack { MediCode = mitem.MediCode });
                // Saved rebates are shown only for room types that still exist. With none saved,
                // each room type gets a new entry filled from its intermediary price and first
                // deposit.
                if (uMedRakeBackList.Count > 0)
                    foreach (var _uMedRakeBack in uMedRakeBackList)
                    {
                        var roommodel = _rRoomTypeList.FirstOrDefault(t => t.RoomTypeCode.Equals(_uMedRakeBack.RoomTypeCode));
                        if (roommodel != null)
                        {
                            uMedRakeBackModel urb = new uMedRakeBackModel
                            {
                                _room_type_tile = roommodel.RoomTypeTitle,
                                _uMedRakeBack = _uMedRakeBack
                            };
                            _item._uMedRakeBack.Add(urb);
                        }
                    }
                else
                    foreach (var r in _rRoomTypeList)
                    {
                        // These default entries exist only in the display model until they are
                        // saved elsewhere.
                        TUMedRakeBack rb = new TUMedRakeBack { RoomTypeCode = r.RoomTypeCode, RoomPrice = r.MediationPrice, FirstDeposit = r.FirstDeposit };
                        uMedRakeBackModel urb = new uMedRakeBackModel
                        {
                            _room_type_tile = _rRoomTypeList.FirstOrDefault(t => t.RoomTypeCode.Equals(rb.RoomTypeCode)).RoomTypeTitle,
                            _uMedRakeBack = rb
                        };
                        _item._uMedRakeBack.Add(urb);
                    }

                _temp.Add(_item);
                //判断中介信息修改权限
                if (!Common.User.VerifyRolePerm(Constants.TSQX0066))
                {
                    // The edit permission is checked once for each record, and only turns the flag
                    // off.
                    _item.AlterMediButton = false;
                }
            }
            // The new list is set in one step, and its change notice replaces the collection bound
            // to the view.
            _uMediaryList = _temp;
        }

        /// <summary>
        /// Removes the handlers so the finished worker no longer refers to this view model.
        /// </summary>
        void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as System.ComponentModel.BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as System.ComponentModel.BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            // Cleared before the error check, so a failed load still allows a later Refresh to
            // start again.
            IsBusy = false;
            // Any exception from DoWork is thrown again here after the busy state is reset.
            if (e.Error != null)
            {
                throw e.Error;
            }
        }

        /// <summary>
        /// Tracks whether a background load is running; IsBusy reads and writes it.
        /// </summary>
        bool _IsBusy = false;
        public bool AddButton
        {
            get { return _AddButton; }
            set { _AddButton = value; RaisePropertyChanged("AddButton"); }
        }

        /// <summary>
        /// Starts with the shared busy-message text from Common.Constants.
        /// </summary>
        string _BusyContent = Common.Constants.TOOLTIPSLEEP;
        /// <summary>
        /// 提示用户
        /// </summary>
        public string BusyContent
        {
            get { return _BusyContent; }
            set { _BusyContent = value; RaisePropertyChanged("BusyContent"); }
        }


        #endregion
        #endregion
    }
}
