/*
 * Holds two view models for guest lists. CheckInGuestInfoVM puts the search fields into a shared
 * Hashtable and loads one page of in-house guests through the user service on a background loader.
 * The completion callback then copies that page into the bound collection. Export reads the same
 * Hashtable without refilling it, so the exported rows follow the criteria of the last search and
 * are fetched without a PageUtil. GiftCsVM loads the guests linked to one guest's archive number
 * and lets each row carry a storage time and a flag. SaveCSGuest turns those rows into
 * storage-time records and transfer records and sends them in one service call.
 */
using Common;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Model.Common;
using Model.UserModels;
using Common.ViewModelBase;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace GuestInformation.ViewModel
{
    public class CheckInGuestInfoVM : BaseViewModel
    {
        #region ICommand

        #region SearchCommand

        /// <summary>
        /// Built on the first read of SearchCommand and cached, so bindings always get the same
        /// command instance.
        /// </summary>
        private Common.Command.RelayCommand _SearchCommand;
        public ICommand SearchCommand
        {
            get
            {
                return _SearchCommand ??
                       (_SearchCommand = new Common.Command.RelayCommand(param => _SearchCom()));
            }
        }

        /// <summary>
        /// 查询客人
        /// </summary>
        private void _SearchCom()
        {
            // A new search restarts from the default page index and size in Constants rather than
            // keeping the page currently shown.
            CheckInGuestSearch(Constants.PageIndex, Constants.Pagesize);

        }

        #endregion

        #region ExportCommand 导出命令

        public Microsoft.Practices.Prism.Commands.DelegateCommand<Object> ExportCommand
        {
            // A new DelegateCommand is built on every read; CanExecExport returns true, so the
            // command is always enabled.
            get { return new Microsoft.Practices.Prism.Commands.DelegateCommand<Object>(ExecExport, CanExecExport); }
        }

        /// <summary>
        /// 导出命令
        /// </summary>
        /// <param name="o"></param>
        private void ExecExport(object o)
        {
            ExportData();
        }

        /// <summary>
        /// 导出信息
        /// </summary>
        private void ExportData()
        {
            var export = new ExportToExcelByNPOI<CheckInGuestModel, List<CheckInGuestModel>>();
            // Data is only fetched and written when SetSavePath returns true.
            if (export.SetSavePath("在住客人列表"))
            {
                export.dataToExport = CreateExportDataSoure();
                export.customExportData = CreateDic_Guest();
                // Each cell value is passed through DataTransformFunc_Guest before it is written.
                export.GenerateExcel(new Func<string, object, object>(DataTransformFunc_Guest));
            }
        }

        /// <summary>
        /// 自定义转换delegate，如果value无需转换，直接返回value即可；如果value需要转换，则需要一一对应进行转换返回。
        /// 如果该列的值是从字典列表中获取的，参考客人历史数据导出例子去做。
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc_Guest(string name, object value)
        {
            // Returns the value unchanged for every column; the column name is not used.
            object obj = null;
            obj = value;
            return obj;

        }

        /// <summary>
        /// 自定义列
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic_Guest()
        {
            // Keys are property paths on CheckInGuestModel, with a dot reaching into a nested
            // object such as TuGuest; values are the column headers. Only these nine paths are
            // exported.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("OrderObc.RoomNo", "房号");
            dic.Add("TuGuest.Name", "客人姓名");
            dic.Add("TuGuest.Mobile", "电话");
            dic.Add("TuGuest.CertNo", "证件号");
            dic.Add("TuGuest.Address", "地址");
            dic.Add("OrderObc.CheckInTime", "入住时间");
            dic.Add("OrderObc.DueCheckOutTime", "预离时间");
            dic.Add("Flag", "同来标志");
            dic.Add("TuGuest.Remark", "备注");

            return dic;
        }

        private List<CheckInGuestModel> CreateExportDataSoure()
        {
            // Reuses the dic filled by the last CheckInGuestSearch and passes null instead of a
            // PageUtil, so the export is not limited to the page on screen.
            return ServiceConnect.UserConnect.SearchCheckInUGuestInfo(dic, null).List.ToList();

        }
        #endregion

        private bool CanExecExport(object o)
        {
            return true;
        }

        #endregion

        #region Property

        /// <summary>
        /// Sent to the service under the key "Spell"; Mobile and Roomno go under "Mobile" and
        /// "RoomNo".
        /// </summary>
        private string _searchText;
        /// <summary>
        /// 搜索内容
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

        private string _Mobile;
        /// <summary>
        /// 搜索内容
        /// </summary>
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                _Mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }

        private string _Roomno;
        /// <summary>
        /// 搜索内容
        /// </summary>
        public string Roomno
        {
            get { return _Roomno; }
            set
            {
                _Roomno = value;
                RaisePropertyChanged("Roomno");
            }
        }

        private ObservableCollection<CheckInGuestModel> _CheckInGuestList;
        /// <summary>
        /// 查询结果集合
        /// </summary>
        public ObservableCollection<CheckInGuestModel> CheckInGuestList
        {
            // Created on first read so the view never binds to null. CheckInGuestSearch clears and
            // refills this instance rather than replacing it.
            get { return _CheckInGuestList ?? (_CheckInGuestList = new ObservableCollection<CheckInGuestModel>()); }
            set
            {
                _CheckInGuestList = value;
                RaisePropertyChanged("CheckInGuestList");
            }
        }

        private CheckInGuestModel _select_guest;
        /// <summary>
        /// 选中客人
        /// </summary>
        public CheckInGuestModel SelectGuest
        {
            // Never returns null: with nothing selected, the getter stores and returns an empty
            // model.
            get { return _select_guest ?? (_select_guest = new CheckInGuestModel()); }
            set
            {
                _select_guest = value;
                RaisePropertyChanged("SelectGuest");
            }
        }

        private DataPage<CheckInGuestModel> _page;
        /// <summary>
        /// 分类信息
        /// </summary>
        public DataPage<CheckInGuestModel> Page
        {
            // Lazily created so Page.List can be bound before the first search has finished.
            get { return _page ?? (_page = new DataPage<CheckInGuestModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion

        #region 构造

        //参数集合
        Hashtable dic = new Hashtable();

        public CheckInGuestInfoVM()
        {

            // The constructor starts a search at once, which also fills dic for a later export.
            CheckInGuestSearch(Constants.PageIndex, Constants.Pagesize);
        }


        public void CheckInGuestSearch(int p1, int p2)
        {
            // IsBusy is reset only in the completion callback.
            IsBusy = true;
            var asyncLoadMethod = new AsyncLoadData();

            asyncLoadMethod.LoadData(() =>
            {
                // The Hashtable must be cleared first, because Hashtable.Add throws on a key that
                // already exists.
                dic.Clear();
                dic.Add("Spell", SearchText);
                dic.Add("Mobile", Mobile);
                dic.Add("RoomNo", Roomno);
                // Runs on the worker thread; Page holds the result until the completion callback
                // reads it.
                Page = ServiceConnect.UserConnect.SearchCheckInUGuestInfo(dic, new PageUtil() { PageIndex = p1, Pagesize = p2 });
            }
              , () =>
            {
                // 绑定着的列表只在界面线程改（完成回调回到发起的线程）
                CheckInGuestList.Clear();
                // Copies the page into the existing bound collection item by item, so the view
                // keeps the same collection instance.
                foreach (CheckInGuestModel guest in Page.List)
                {
                    CheckInGuestList.Add(guest);
                }
                IsBusy = false;
            });
        }
        #endregion

    }

    /// <summary>
    /// Edits storage time for the guests that share one archive with a starting guest and records
    /// transfers from that guest.
    /// </summary>
    public class GiftCsVM : BaseViewModel
    {
        #region 属性


        /// <summary>
        /// Holds only the ArchivesNo of the guest passed to the constructor; it is reused by every
        /// SearchGuestInfo call.
        /// </summary>
        private Hashtable paramList;
        private TUGuest fromGuest; 

        private string _searchText;
        /// <summary>
        /// 搜索内容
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

        private ObservableCollection<GuestModelForCS> _guestList;
        /// <summary>
        /// 查询结果集合
        /// </summary>
        public ObservableCollection<GuestModelForCS> GuestList
        {
            get { return _guestList ?? (_guestList = new ObservableCollection<GuestModelForCS>()); }
            set
            {
                _guestList = value;
                RaisePropertyChanged("GuestList");
            }
        }

        private GuestModelForCS _select_guest;
        /// <summary>
        /// 选中客人
        /// </summary>
        public GuestModelForCS SelectGuest
        {
            get { return _select_guest; }
            set
            {
                _select_guest = value;
                RaisePropertyChanged("SelectGuest");
            }
        }
        #endregion

        /// <summary>
        /// guest must not be null, because its ArchivesNo is read immediately. The list is loaded
        /// synchronously before the constructor returns.
        /// </summary>
        public GiftCsVM(TUGuest guest)
        {
            paramList = new Hashtable();
            paramList.Add("ArchivesNo", guest.ArchivesNo); 
            fromGuest = guest;
            SearchGuestInfo();
        }

        public void SearchGuestInfo()
        {
            GuestList.Clear(); 

            var guests = ServiceConnect.UserConnect.SelectTUGuestForCSBinding(paramList);
            foreach (TUGuest guest in guests)
            {
                // Each row starts with Flag 1 and StorageTime 0, the two values that SaveCSGuest
                // skips, so an untouched row produces no record.
                GuestModelForCS gc = new GuestModelForCS();
                gc.Guest = guest;
                gc.Flag = 1;
                gc.StorageTime = 0; 
                GuestList.Add(gc);
            } 
        }

        /// <summary>
        /// 保存
        /// </summary>
        public bool SaveCSGuest()
        {
            List<TUAccumulateStorageTime> asts = new List<TUAccumulateStorageTime>();
            List<TUStorageTimeTransfer> sttfs = new List<TUStorageTimeTransfer>();

            foreach (GuestModelForCS gsc in GuestList)
            {
                if (gsc.StorageTime != 0)//储存时间 不等于 0时，才保存
                {
                    TUAccumulateStorageTime ast = new TUAccumulateStorageTime();
                    // The type code "6" is written as it stands on every storage-time change
                    // record.
                    ast.Type = "6";//储存时间变更操作方式
                    ast.ArchivesNo = gsc.Guest.ArchivesNo;

                    ast.StorageTime = gsc.StorageTime;//加减时间
                    // TotalStorageTime is the guest's total as loaded and is not adjusted by the
                    // change. For example, a row with StorageTime -3 gives StorageTime and
                    // ActualStorageTime of -3, with the loaded total unchanged.
                    ast.TotalStorageTime = gsc.Guest.TotalStorageTime;
                    ast.ActualStorageTime = gsc.StorageTime; //加减时间

                    asts.Add(ast);
                }

                // Any Flag other than 1 adds a transfer from the constructor's guest to this row's
                // guest. A row can add both a storage-time record and a transfer.
                if (gsc.Flag != 1)
                {
                    TUStorageTimeTransfer sttf = new TUStorageTimeTransfer();
                    sttf.FromArchivesNo = fromGuest.ArchivesNo;
                    sttf.ToArchivesNo = gsc.Guest.ArchivesNo;
                    sttfs.Add(sttf);
                }
            }
            // The call is made even when both lists are empty.
            var i =ServiceConnect.UserConnect.SaveStorageTimeTransfer(fromGuest, asts, sttfs);

            // Only a return value of exactly 1 counts as success; any other value gives false.
            if (i != 1)
                return false;
         
            return true;
        } 
    }
}
