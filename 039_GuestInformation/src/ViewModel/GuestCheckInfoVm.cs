/*
 * Lists guest check-in records for a date range and a name, page by page, and exports them to
 * Excel. GetParameter rebuilds the shared Hashtable from StartTime, EndTime, Name and the
 * logged-in user's hotel code. Both Refresh and the export call it first, so each uses the fields
 * as they are at that moment. Nation codes in the results are replaced with nation names from
 * NationList. NationList is loaded by Init, which the constructor runs before the first Refresh.
 */
using Common;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Model.Common;
using Model.UserModels;
using Common.ViewModelBase;
using System;
using System.Linq;
using System.Windows.Input;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace GuestInformation.ViewModel
{
    /// <summary>
    /// 客人信息
    /// </summary>
    public class GuestCheckInfoVm : BaseViewModel
    {

        #region ICommand

        #region SearchCommand

        private Common.Command.RelayCommand _SearchCommand;
        public ICommand SearchCommand
        {
            get
            {
                // Built once on first read and cached.
                return _SearchCommand ??
                       (_SearchCommand = new Common.Command.RelayCommand(param => _SearchCom()));
            }
        }

        /// <summary>
        /// 查询客人
        /// </summary>
        private void _SearchCom()
        {
            // Each search starts again from the default page index and size in Constants.
            Refresh(Constants.PageIndex, Constants.Pagesize);

        }

        #endregion

        #region ExportCommand 导出命令

        public Microsoft.Practices.Prism.Commands.DelegateCommand<Object> ExportCommand
        {
            // A new command is built on every read and is always enabled.
            get { return new Microsoft.Practices.Prism.Commands.DelegateCommand<Object>(ExecExport, CanExecExport); }
        }

        /// <summary>
        /// 导出命令
        /// </summary>
        /// <param name="o"></param>
        private void ExecExport(object o)
        {
            // Parameters are rebuilt before exporting, so the export uses the current fields even
            // if no search has been run since they changed.
            GetParameter();
            ExportData();
        }

        /// <summary>
        /// 导出信息
        /// </summary>
        private void ExportData()
        {
            var export = new ExportToExcelByNPOI<CheckInGuestModel, List<CheckInGuestModel>>();
            if (export.SetSavePath("客人入住信息"))
            {
                export.dataToExport = CreateExportDataSoure();
                export.customExportData = CreateDic_Guest();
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
            // Passes every value through unchanged.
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
            // Maps property paths on CheckInGuestModel to column headers; only these nine columns
            // are written.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("TuGuest.Name", "姓名");
            dic.Add("TuGuest.CertNo", "证件号");
            dic.Add("TuGuest.Nationality", "国籍");
            dic.Add("TuGuest.Nation", "民族");
            dic.Add("TuGuest.Address", "地址");
            dic.Add("OrderObc.CheckInTime", "入住时间");
            dic.Add("OrderObc.RoomNo", "房号");
            dic.Add("Flag", "同来");
            dic.Add("OrderObc.OrderNo", "订单号");

            return dic;
        }

        private List<CheckInGuestModel> CreateExportDataSoure()
        {
            // No PageUtil is passed, so the rows are fetched again instead of being copied from
            // the page on screen.
            var source = ServiceConnect.UserConnect.SearchGuestOrderInfo(dic, null).List.ToList();
            foreach (var item in source)
            {
                // Blank nation codes are skipped. A code with no match in NationList is left as
                // the raw code.
                if (!string.IsNullOrWhiteSpace(item.TuGuest.Nation))
                {
                    // Searched linearly for every row.
                    NationInfo bean = NationList.Where(x => x.NationId == item.TuGuest.Nation).FirstOrDefault();

                    if (bean != null)
                        item.TuGuest.Nation = bean.Nation;
                }
            }
            return source;
        }
        #endregion

        private bool CanExecExport(object o)
        {
            return true;
        }

        #endregion

        #region Property
        /// <summary>
        /// Set by Init to midnight of the first day of the current month.
        /// </summary>
        private DateTime? _StartTime; 
        public DateTime? StartTime
        {
            get { return _StartTime; }
            set
            {
                _StartTime = value;
                RaisePropertyChanged("StartTime");
            }
        }

        /// <summary>
        /// Sent with one day added; see GetParameter.
        /// </summary>
        private DateTime? _EndTime; 
        public DateTime? EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        private string _name;

        /// <summary>
        /// 搜索内容
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private DataPage<CheckInGuestModel> _page;
        /// <summary>
        /// 分页信息
        /// </summary>
        public DataPage<CheckInGuestModel> Page
        {
            // Lazily created so bindings never see a null page.
            get { return _page ?? (_page = new DataPage<CheckInGuestModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        private ObservableCollection<CheckInGuestModel> _CheckInGuestList;
        /// <summary>
        /// 查询结果集合
        /// </summary>
        public ObservableCollection<CheckInGuestModel> CheckInGuestList
        {
            // Cleared and refilled in place by Refresh.
            get { return _CheckInGuestList ?? (_CheckInGuestList = new ObservableCollection<CheckInGuestModel>()); }
            set
            {
                _CheckInGuestList = value;
                RaisePropertyChanged("CheckInGuestList");
            }
        }
 

        #endregion

        #region 构造

        //参数集合
        Hashtable dic = new Hashtable();
        /// <summary>
        /// Filled once by Init and then read from the worker thread in Refresh and from the export.
        /// </summary>
        private ObservableCollection<NationInfo> NationList; 

        public GuestCheckInfoVm()
        {
            Init();
            // Init must run first, because the worker code in Refresh reads NationList and the
            // date defaults feed GetParameter.
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        public void Refresh(int pageindex, int pagesize)
        {
            IsBusy = true;
            var asyncLoadMethod = new AsyncLoadData();
            // Runs on the calling thread before the load starts, so the query uses the field
            // values at the moment Refresh is called.
            GetParameter();

            asyncLoadMethod.LoadData(() =>
            {
                // Runs on the worker thread. The nation-name replacement below edits the returned
                // objects before any of them reach the bound list.
                Page = ServiceConnect.UserConnect.SearchGuestOrderInfo(dic, new PageUtil() { PageIndex = pageindex, Pagesize = pagesize });
                if (Page.List.Count > 0)
                {
                    foreach (var item in Page.List)
                    {
                        if (!string.IsNullOrWhiteSpace(item.TuGuest.Nation))
                        {
                            NationInfo bean = NationList.Where(x => x.NationId == item.TuGuest.Nation).FirstOrDefault();

                            if (bean != null)
                                item.TuGuest.Nation = bean.Nation;
                        }
                    }
                }
            }
              , () =>
            {
                // 绑定着的列表只在界面线程改（完成回调回到发起的线程）
                CheckInGuestList.Clear();
                // The completion callback copies the resolved page into the existing bound
                // collection.
                foreach (var item in Page.List)
                {
                    CheckInGuestList.Add(item);
                }
                IsBusy = false;
            });

        }

        /// <summary>
        /// 加载下拉菜单数据
        /// </summary>
        private void Init()
        {
            NationList = CommonFun.InitNation();
            // Subtracting (day of month - 1) from today gives the first day of the month. For
            // example, on the 17th, AddDays(-17 + 1) moves back 16 days to the 1st.
            StartTime = DateTime.Now.Date.AddDays(-DateTime.Now.Day + 1);
            // Today at midnight; GetParameter adds one day before sending it.
            EndTime = DateTime.Now.Date;


        }

        /// <summary>
        /// 远程访问参数
        /// </summary>
        private void GetParameter()
        {
            dic.Clear();
            // Assumes the current user object is a THUser; any other type makes this cast throw.
            dic.Add("HotelCode", ((THUser)Common.User.GetUser()).HotelCode);
            // StartTime is added even when null. EndTime and Name are only added when set.
            dic.Add("StartTime", StartTime);
            // Sent under the key "EndTme" as spelled here. Adding one day makes the whole end day
            // count: an EndTime of day D becomes midnight of day D+1.
            if (EndTime != null) dic.Add("EndTme", (EndTime.Value).AddDays(1));
            // Only Name is trimmed. An empty string is still sent; only null is left out.
            if (Name != null) dic.Add("Name", Name.Trim());

        }


        #endregion
    }
}
