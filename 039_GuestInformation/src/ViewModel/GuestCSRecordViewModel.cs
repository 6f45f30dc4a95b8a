/*
 * Shows a paged list of guest storage-time records and exports them to Excel, but only while a
 * global setting reported by StorageTimeFuntion is on. Both construction and every Refresh check
 * that setting first and show a notice instead of querying when it is off. Refresh sends paramList
 * with the requested page to the user service, then publishes the result through Page and
 * StorageTimeList. SearchCommand reloads the default page, and ExportCommand hands ExcelPartial a
 * header map, a page fetcher and a value transform.
 */
using Common.ViewModelBase;
using Common.Event;
using ALMERO.SvcModel;
using Model;
using Model.Common;
using System.Collections.Generic;
using DataModel = MELREVIO.Server.NewModel.BussinessModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using MELREVIO.Server.Models.Utils;
using Common;
using MELREVIO.Shared.Utils;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel;
using Microsoft.Practices.Prism.Commands;
namespace GuestInformation.ViewModel
{
    public class GuestCSRecordViewModel : BaseViewModel
    {

        #region 变量
        /// <summary>
        /// CheckGlobalSetting is called here at construction and again on every Refresh, so each
        /// query follows the setting's current answer.
        /// </summary>
        private Customization.FSDL.Imp.StorageTimeFuntion custom = null;
        private ICommand _searchCommand;
        private DataPage<DataModel.Guest.GuestStorageTimeModel> _page;
        private ObservableCollection<DataModel.Guest.GuestStorageTimeModel> _StorageTimeList;
        /// <summary>
        /// Filter sent with every page query and every export fetch; it is created only when the
        /// setting is on at construction, so it stays null otherwise unless ParamList is assigned.
        /// </summary>
        private MELREVIO.Server.NewModel.ParamModel.Guest.GuestStorageTimeParam paramList;
        #endregion

        public GuestCSRecordViewModel()
        {
            custom = new Customization.FSDL.Imp.StorageTimeFuntion();
            if (custom.CheckGlobalSetting())
            {
                this.paramList = new MELREVIO.Server.NewModel.ParamModel.Guest.GuestStorageTimeParam();
                // The filter must exist before this call, because Refresh passes paramList
                // straight to the service.
                Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "存时功能已关闭，如需使用请选择后台配置-全局参数开启存时功能" });
            }
        }

        #region 查询
        /// <summary>
        /// Loads one page of records for the current filter; pageindex and pagesize go unchanged
        /// into the PageUtil sent to the service.
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            if (custom.CheckGlobalSetting())
            {
                IsBusy = true;
                new Common.AsyncLoadData().LoadData(() =>
                {
                    // The whole page object is replaced, and StorageTimeList is set to that page's
                    // List rather than filled item by item, so both bindings are refreshed through
                    // their property change notices.
                    Page = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchAccumulateStorageTimePage(paramList, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                    StorageTimeList = Page.List;
                }, () =>
                {
                    // Completion callback given to AsyncLoadData; it clears the busy flag set
                    // before the load.
                    IsBusy = false;
                });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "存时功能已关闭，如需使用请选择后台配置-全局参数开启存时功能" });
            }
        }
        #endregion

        #region 导出
        /// <summary>
        /// A new command is built on every read, unlike SearchCommand, which is cached;
        /// CanExecExport never disables it.
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }

        private void ExecExport(object o)
        {
            ExportData();
        }

        private void ExportData()
        {
            // The 1000 passed here matches the page size that CreateExportDataSoure requests; the
            // callback before the null argument only shows a notice that the export is running in
            // the background.
            MELREVIO.Shared.Utils.ExportToExcel.ExcelPartial<
                MELREVIO.Server.NewModel.BussinessModel.Guest.GuestStorageTimeModel,
                   List<MELREVIO.Server.NewModel.BussinessModel.Guest.GuestStorageTimeModel>
                      >(
                     "存时记录查询",
                     CreateDic_Guest(),
                     (count) =>
                     {
                         return CreateExportDataSoure(count);
                     },
                     (name, value) =>
                     {
                         return DataTransformFunc_Guest(name, value);
                     },
                     () =>
                     {
                         CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "正在后台导出中，请稍后" });
                     },
                     null,
                     1000,
                     10000
                    );
        }

        /// <summary>
        /// Turns stored Type codes into display labels for the export; for example, name "Type"
        /// with value "3" gives the third label, while any other column, such as RoomNo, is
        /// returned unchanged.
        /// </summary>
        private object DataTransformFunc_Guest(string name, object value)
        {
            object o = null;
            if (name == "Type")
            {
                // The cast requires Type values to be strings or null; a code outside "1" to "8"
                // leaves o null, so that cell is exported empty.
                if ((string)value == "1")
                {
                    o = "入住存时";
                }
                else if ((string)value == "2")
                {
                    o = "提前入住";
                }
                else if ((string)value == "3")
                {
                    o = "延时退房";
                }
                else if ((string)value == "4")
                {
                    o = "积分兑换";
                }
                else if ((string)value == "5")
                {
                    o = "存时转出";
                }
                else if ((string)value == "6")
                {
                    o = "存时转入";
                }
                else if ((string)value == "7")
                {
                    o = "撤销退房";
                }
                else if ((string)value == "8")
                {
                    o = "存时调整";
                }

            }
            else
            {
                o = value;
            }
            return o;
        }

        /// <summary>
        /// Keys must match GuestStorageTimeModel property names, and values are the Excel column
        /// headers; Add throws if a key is repeated.
        /// </summary>
        private Dictionary<string, string> CreateDic_Guest()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("RoomNo", "房号");
            dic.Add("Name", "姓名");
            dic.Add("Type", "类型");
            dic.Add("TotalStorageTime", "累计赠时");
            dic.Add("StorageTime", "本次赠时");
            dic.Add("ActualStorageTime", "本次实际赠时");
            dic.Add("CreateTime", "赠时时间");
            dic.Add("CreaterName", "操作员");

            return dic;
        }

        /// <summary>
        /// Fetcher called by ExcelPartial with a running count, which is used directly as the page
        /// index, so each call returns one page of at most 1000 rows.
        /// </summary>
        private List<MELREVIO.Server.NewModel.BussinessModel.Guest.GuestStorageTimeModel> CreateExportDataSoure(int execount)
        {
            var list = new List<MELREVIO.Server.NewModel.BussinessModel.Guest.GuestStorageTimeModel>();



            // Reads the live filter, so the export matches what was last searched only if
            // ParamList has not changed since.
            MELREVIO.Server.NewModel.ParamModel.Guest.GuestStorageTimeParam param = this.paramList;
            var barCounts = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchAccumulateStorageTimePage(param, new PageUtil(1) { PageIndex = execount, Pagesize = 1000 }).List.ToList();//获取数据
            foreach (var item in barCounts)
            {
                list.Add(item);
            }
            return list;
        }

        private bool CanExecExport(object o)
        {
            return true;
        }
        #endregion


        public ICommand SearchCommand
        {
            get
            {
                // Created once and then reused on every read.
                if (_searchCommand == null)
                {
                    _searchCommand = new Common.Command.RelayCommand(param =>
                    {
                        // Reloads the first page; the search fields on screen are bound to ParamList,
                        // which Refresh sends.
                        ExcuteSearchCommand();//目前没有查询参数操作
                    }
                );
                }
                return _searchCommand;
            }
        }

        public void ExcuteSearchCommand()
        {
            ExcuteSearchCommands();
        }



        public void ExcuteSearchCommands()
        {
            // Always restarts at the default page index and size, discarding the page currently
            // shown.
            Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);//执行查询
        }


        /// <summary>
        /// 存时
        /// </summary>
        public DataPage<DataModel.Guest.GuestStorageTimeModel> Page
        {
            // Returns an empty page instead of null until the first query, and again after a null
            // is assigned.
            get
            { if (_page == null)
                {
                    _page =  new DataPage<DataModel.Guest.GuestStorageTimeModel>();
                }
                return _page;
            }
            set 
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// 存时
        /// </summary>
        public ObservableCollection<DataModel.Guest.GuestStorageTimeModel> StorageTimeList
        {
            // Same lazy empty default as Page, so the bound grid never receives null from the
            // getter.
            get 
            { if(_StorageTimeList==null)
                {
                    _StorageTimeList = new ObservableCollection<DataModel.Guest.GuestStorageTimeModel>();
                }
                return _StorageTimeList;
            }
            set 
            {
                _StorageTimeList = value;
                RaisePropertyChanged("StorageTimeList");
            }
        }

        /// <summary>
        /// 存时
        /// </summary>
        public MELREVIO.Server.NewModel.ParamModel.Guest.GuestStorageTimeParam ParamList
        {
            get { return paramList; }
            // Replacing the filter object raises a change notice but does not run a query; that
            // happens on the next Refresh or search.
            set 
            {
                paramList = value;
                RaisePropertyChanged("ParamList");
            }
        }
    }
}
