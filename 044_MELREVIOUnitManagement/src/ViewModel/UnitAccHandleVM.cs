/*
 * Loads and shows a paged list of unit account summaries, filtered by name text and unit category,
 * and exports the same filtered data to Excel. The constructor fills the category list, reads the
 * unit-billing control flag and loads page 1. Refresh queries the service on a background loader,
 * replaces Page and UnitAccountList, then marks each row editable or not. The search command and
 * the two dialog commands for advance receipts and settlement all end in Refresh(1). Export
 * re-runs the query without paging and writes the rows through the NPOI exporter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MELREVIO.Shared.BaseModel;
using System.Windows;
using ALMERO.Common;
using ALMERO.SvcModel.Hotel;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.PageSplit;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.Shared.Thread;
using ALMERO.SvcModel.User;


namespace MELREVIO.UnitManagement.ViewModel
{
    public class UnitAccHandleVM : BaseViewModel
    {
        /// <summary>
        /// When true, SetEditable makes every row editable; when false, only rows whose HotelCode
        /// equals the current user's hotel code are editable.
        /// </summary>
        public bool UnitGua = false;            //是否开启单位挂账编辑

        #region 命令
        RelayCommand _SearchComm = null;
        RelayCommand _ExecExportComm = null;
        RelayCommand _BeforehandComm = null;
        RelayCommand _AccountClearingComm = null;
        #endregion

        #region 成员变量
        string _searchText;
        bool _IsBusy;
        UnitSumAccModel _selectUnitAccount;
        ObservableCollection<UnitSumAccModel> _unitAccountList;
        DataPage<UnitSumAccModel> _page;
        ObservableCollection<YUSubjectionClassify> _ClassifyList;
        YUSubjectionClassify _SelectClassify;
        #endregion

        #region 构造函数
        public UnitAccHandleVM() 
        {
            //单位类别
            ClassifyList = ServiceConnect.SearchYUSubjectionClassify(new YUSubjectionClassify { SubjectType = Constants.DWLX }, false);
            // The added first entry has a null TypeCode, so choosing it sends a null ClassifyCode
            // to both the paged and the export queries.
            ClassifyList.Insert(0, new YUSubjectionClassify { TypeCode = null, TypeName = "全部" });
            // SelectClassify must be non-null before Refresh runs, because the query reads
            // SelectClassify.TypeCode directly.
            SelectClassify = ClassifyList.First();

            // Set before Refresh(1) so the flag is already in place when SetEditable reads it
            // after loading.
            UnitGua = ServiceConnect.GetLinkSystemControl("UNIT-BILL");

            Refresh(1);
        }
        #endregion

        #region 刷新
        public void Refresh(int pageIndex)
        {
            // The second delegate passed to LoadData clears IsBusy when loading ends, and the
            // IsBusy setter notifies the view only on a real change.
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {       
                // Read once inside the loader and used both as the query filter and as the
                // comparison value in SetEditable.
                string cHotelCode = StockUsers.GetStockUser().HotelCode;

                HUnitAccount SearchModel = new HUnitAccount() { UnitName = SearchText, HotelCode = cHotelCode, ClassifyCode = SelectClassify.TypeCode };
                // Page size comes from Constants.PageSize; pageIndex selects the page. The whole
                // Page object is replaced rather than updated.
                Page = ServiceConnect.SelectSumUnitAttcount(SearchModel, new PageUtil(1) { PageIndex = pageIndex, Pagesize = Constants.PageSize });
                // Assigning through the property raises UnitAccountList change notification; if
                // Page.List is null, the getter later substitutes an empty collection.
                UnitAccountList = Page.List;
                //挂账权限控制
                SetEditable(cHotelCode);
            }, delegate { IsBusy = false; });
        }
        #endregion

        #region 设置单位挂账的可编辑性
        /// <summary>
        /// 设置单位挂账的可编辑性
        /// </summary>
        private void SetEditable(string hotelCode)
        {
            // Because the UnitAccountList getter never returns null, Count is always readable
            // here, and an empty result returns at once.
            if (UnitAccountList.Count == 0)
                return;
            // ForEach runs on a List copy, but the items are the same objects, so the isEditable
            // changes reach the bound rows.
            UnitAccountList.ToList().ForEach(x => 
            {
                //开启单位挂账编辑功能
                if (UnitGua) 
                    x.isEditable = true;
                else //没有开启，则自己店的挂账可编辑
                    x.isEditable = x.HotelCode.Equals(hotelCode);
            });
   
        }
        #endregion

        #region 检索命令
        /// <summary>
        /// 检索命令
        /// </summary>
        public ICommand SearchComm
        {
            get 
            {
                // The command is created on first access and cached, so every binding gets the
                // same instance.
                if (_SearchComm == null)
                    _SearchComm = new RelayCommand(param => SearchMethod());
                return _SearchComm;
            }
        }

        /// <summary>
        /// 检索
        /// </summary>
        public void SearchMethod()
        {
            // A new search always restarts at page 1, so the previous page index is not carried
            // over to a possibly shorter result.
            Refresh(1);
        }
        #endregion

        #region 导出数据命令
        public ICommand ExecExportComm
        {
            get
            {
                if (_ExecExportComm == null)
                    _ExecExportComm = new RelayCommand(param => ExportData());
                return _ExecExportComm;
            }
        }

        private void ExportData()
        {
            ExportToExcelByNPOI<UnitSumAccModel, List<UnitSumAccModel>> npoiExport = new ExportToExcelByNPOI<UnitSumAccModel, List<UnitSumAccModel>>();

            // Data is fetched and the file generated only when SetSavePath returns true.
            if (npoiExport.SetSavePath("单位账务处理"))
            {
                npoiExport.dataToExport = CreateExportDataSoure();
                npoiExport.customExportData = CreateDic();
                // DataTransformFunc returns every value unchanged, so cells hold the raw property
                // values.
                npoiExport.GenerateExcel(DataTransformFunc);
            }
        }
        //数据转换函数
        private object DataTransformFunc(string name, object value)
        {
            object returnVal = null;
            returnVal = value;
            return returnVal;
        }

        /// <summary>
        /// Keys are UnitSumAccModel property names and values are the column titles; the map is
        /// handed to the exporter as customExportData.
        /// </summary>
        private Dictionary<string, string> CreateDic()
        {
            Dictionary<string, string> titleDic = new Dictionary<string, string>()
            {
                {"Name", "单位名称"},
                {"ClassifyName", "单位类别"},
                {"Dwgz", "总挂账金额"},
                {"Xj", "现金"},
                {"Yhk", "银行卡"},
                {"Hyk", "会员卡"},
                {"Jsysk", "预收款"},
                {"Zp", "支票"},
                {"Md", "免单"},
                {"Qt", "其他"},
                {"Dwwjsze", "未结算金额"},
                {"Yskye", "预收款余额"},
                 {"Dwgzsy", "挂账剩余额度"},
            };
            return titleDic;
        }
        private List<UnitSumAccModel> CreateExportDataSoure()
        {
            // Sentinel compared against UnitAttachAmount. For example, -1 sets Dwgzsy to "无限制", 0
            // sets it to "不允许挂账", and any other amount leaves Dwgzsy as returned by the service.
            int unit_attach = -1;
            HUnitAccount searchModel = new HUnitAccount();
            searchModel.UnitName = SearchText;
            searchModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            // Unlike the query in Refresh, this one also sets SiteCode.
            searchModel.SiteCode = StockUsers.GetStockUser().SiteCode;
            searchModel.ClassifyCode = SelectClassify.TypeCode;
            List<UnitSumAccModel> dataPageList = new List<UnitSumAccModel>();
            // Passing null instead of a PageUtil requests the result without a page limit, so all
            // matching rows are exported.
            dataPageList = ServiceConnect.SelectSumUnitAttcount(searchModel, null).List.ToList();
            foreach (UnitSumAccModel item in dataPageList)
            {
                if (item.UnitAttachAmount == unit_attach)
                {
                    item.Dwgzsy = "无限制";
                }
                else if (item.UnitAttachAmount == 0)
                {
                    item.Dwgzsy = "不允许挂账";
                }
            }
            return dataPageList;
        }
        #endregion

        #region 预收款命令及方法
        public ICommand BeforehandCommand
        {
            get
            {
                if (_BeforehandComm == null)
                    _BeforehandComm = new RelayCommand(param => BeforehandMethod());
                return _BeforehandComm;
            }
        }

        public void BeforehandMethod()
        {
            // The SelectUnitAccount getter never returns null; with nothing selected the dialog
            // receives a newly created empty UnitSumAccModel.
            AdvanceReceivedView advanceReceivedRecordWindow = new AdvanceReceivedView(SelectUnitAccount);
            advanceReceivedRecordWindow.ShowDialog();
            // ShowDialog blocks until the window closes, so the list reloads from page 1 only
            // after the dialog has finished.
            Refresh(1);
        }
        #endregion

        #region 挂账结算命令及方法
        public ICommand AccountClearingCommand
        {
            get
            {
                if (_AccountClearingComm == null)
                    _AccountClearingComm = new RelayCommand(param => AccountClearingMethod());
                return _AccountClearingComm;
            }
        }

        public void AccountClearingMethod()
        {
            // The settlement dialog receives the selected row, which may be an empty model,
            // together with a new empty HAccountBook.
            AccountClearingView accountClearingWindow = new AccountClearingView(SelectUnitAccount, new HAccountBook());
            accountClearingWindow.ShowDialog();
            Refresh(1);
        }
        #endregion

        #region 属性改变通知
        /// <summary>
        /// 供搜索框使用
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set 
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// 供等待框使用
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set 
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// 选择的ListView项
        /// </summary>
        public UnitSumAccModel SelectUnitAccount
        {
            // Lazily creates an empty model, so commands that read the selection never get null.
            get { return _selectUnitAccount ?? (_selectUnitAccount = new UnitSumAccModel()); }
            set
            {
                _selectUnitAccount = value;
                RaisePropertyChanged("SelectUnitAccount");
            }
        }

        /// <summary>
        /// 单位账务列表
        /// </summary>
        public ObservableCollection<UnitSumAccModel> UnitAccountList
        {
            // Also recreates an empty collection after the setter has assigned null.
            get { return _unitAccountList ?? (_unitAccountList = new ObservableCollection<UnitSumAccModel>()); }
            set
            {
                _unitAccountList = value;
                RaisePropertyChanged("UnitAccountList");
            }
        }

        /// <summary>
        /// 分页查询Data
        /// </summary>
        public DataPage<UnitSumAccModel> Page
        {
            // Returns a new empty DataPage until the first load assigns the real one.
            get { return _page ?? (_page = new DataPage<UnitSumAccModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 单位类别
        /// </summary>
        public ObservableCollection<YUSubjectionClassify> ClassifyList
        {
            get
            {
                // Lazy creation keeps ClassifyList non-null before the constructor assigns the
                // service result.
                if(_ClassifyList == null)
                {
                    _ClassifyList = new ObservableCollection<YUSubjectionClassify>();
                }
                return _ClassifyList;
            }
            set { _ClassifyList = value; RaisePropertyChanged("ClassifyList"); }
        }

        /// <summary>
        /// 选择的单位类别
        /// </summary>
        public YUSubjectionClassify SelectClassify
        {
            // Stays null until the constructor selects the first category entry.
            get { return _SelectClassify; }
            set { _SelectClassify = value; RaisePropertyChanged("SelectClassify"); }
        }
        #endregion

    }
}
