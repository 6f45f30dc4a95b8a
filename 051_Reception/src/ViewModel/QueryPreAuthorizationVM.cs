/*
 * Queries pre-authorization records, such as card, Alipay and WeChat deposits and prepayments, and
 * exports them to Excel. Init fills two pick lists: StateList, whose Type code selects the record
 * kind, and TimeList, whose Code selects a preset date range. It then picks the defaults that
 * Search depends on. GetHashPara turns the current selections into a Hashtable, and both the paged
 * search and the unpaged export send that table to SelectPreAuthorization. Dates typed into
 * StartTime or EndTime replace the preset range.
 */
using Common;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Model.UserModels;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Model.Common;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using System;

namespace Reception.ViewModel
{
    public class QueryPreAuthorizationVM : BaseViewModel
    {
        public QueryPreAuthorizationVM()
        {
            // Init must run before Search, because GetHashPara reads SelectedState.Type and
            // SelectTime.Code.
            Init();
            Search(1);
        }

        public void Init()
        {
            // Clearing first lets Init be called again without duplicating entries.
            StateList.Clear();
            // Only Type is sent to the service. The "全部" (all) entry sends "YSQ" rather than no
            // type.
            StateList.Add(new SmsCheckState { State = "全部", Type = "YSQ" });
            StateList.Add(new SmsCheckState { State = "银行卡押金", Type = "YW-JS-YJ-YSQ" });
            StateList.Add(new SmsCheckState { State = "银行卡订金", Type = "YW-JS-DJ-YSQ" });
            StateList.Add(new SmsCheckState { State = "支付宝押金", Type = "YW-JS-YJ-AliYSQ" });
            StateList.Add(new SmsCheckState { State = "支付宝订金", Type = "YW-JS-DJ-AliYSQ" });
            StateList.Add(new SmsCheckState { State = "微信押金", Type = "YW-JS-YJ-WxYSQ" });
            // First() throws when nothing matches, so this relies on the "全部" entry added just
            // above.
            SelectedState = StateList.Where(cc => cc.State == "全部").First();

            TimeList.Clear();
            // Code -1 has no case in the switch, so both preset bounds stay null and only
            // StartTime and EndTime can limit the dates.
            TimeList.Add(new SmsCheckState { State = "全部", Code = -1 });
            TimeList.Add(new SmsCheckState { State = "当天", Code = 0 });
            TimeList.Add(new SmsCheckState { State = "昨天", Code = 1 });
            TimeList.Add(new SmsCheckState { State = "最近三天", Code = 2 });
            TimeList.Add(new SmsCheckState { State = "最近七天", Code = 3 });
            TimeList.Add(new SmsCheckState { State = "本月", Code = 4 });
            TimeList.Add(new SmsCheckState { State = "上月", Code = 5 });
            // The default is "当天" (today), so the constructor's first search covers only the
            // current day.
            SelectTime = TimeList.Where(cc => cc.State == "当天").First();
        }

        #region
        /// <summary>
        /// Page size always comes from Common.Constants.Pagesize, and only the page index can vary.
        /// The second delegate clears IsBusy.
        /// </summary>
        public void Search(int pageIndex = 1)
        {
            IsBusy = true;
            new AsyncLoadData().LoadData((() =>
            {
                var para = GetHashPara();
                Page = ServiceConnect.HotelConnect.SelectPreAuthorization(para, new PageUtil { PageIndex = pageIndex, Pagesize = Common.Constants.Pagesize });
                ItemList = Page.List;
            }), (() => { IsBusy = false; }));
        }

        Hashtable GetHashPara()
        {
            var ht = new Hashtable();
            DateTime? SatrtTime = null;
            DateTime? EndTim = null;
            // Each preset ends at the midnight after its last day. For example, at 10:00 on day
            // 15, code 2 gives day 13 00:00 to day 16 00:00, which covers three days, and code 3
            // gives day 9 00:00 to day 16 00:00, which covers seven.
            switch (SelectTime.Code)
            {
                case 0://当天
                    SatrtTime = DateTime.Now.Date;
                    EndTim = DateTime.Now.AddDays(1).Date;
                    break;
                case 1://昨天
                    SatrtTime = DateTime.Now.AddDays(-1).Date;
                    EndTim = DateTime.Now.Date;
                    break;
                case 2://最近三天3
                    SatrtTime = DateTime.Now.AddDays(-2).Date;
                    EndTim = DateTime.Now.AddDays(1).Date;
                    break;
                case 3://最近7天
                    SatrtTime = DateTime.Now.AddDays(-6).Date;
                    EndTim = DateTime.Now.AddDays(1).Date;
                    break;
                case 4://本月
                    SatrtTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    // The first of the current month plus one month gives the first of the next
                    // month; AddMonths carries December over into the next year.
                    EndTim = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1);
                    break;
                case 5://上月
                    // AddMonths(-1) moves January back to December of the year before, so both
                    // year and month come from the shifted date.
                    SatrtTime = new DateTime(DateTime.Now.AddMonths(-1).Date.Year, DateTime.Now.AddMonths(-1).Date.Month, 1);
                    EndTim = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    break;

            }
            // The hotel code comes from the logged-in user, so results are limited to that hotel.
            ht.Add("HotelCode", Common.User.GetHotel().HotelCode);
            ht.Add("RoonNo", RoomNo);
            ht.Add("PreAuthorization", PreAuth);
            ht.Add("Type", SelectedState.Type);
            // Setting either picker replaces the preset completely. If only StartTime is set, the
            // end becomes null even when a preset would have given one.
            if (EndTime != null || StartTime != null)
            {
                SatrtTime = StartTime;
                // Moves the picked end date one day forward, in the same way the presets end at
                // the midnight after their last day.
                EndTim = EndTime != null ? EndTime.Value.AddDays(1) : (DateTime?)null;
            }
            ht.Add("InTime", SatrtTime);
            ht.Add("EndTime", EndTim);
            return ht;
        }

        #endregion



        #region
        private ObservableCollection<SmsCheckState> _StateList;
        public ObservableCollection<SmsCheckState> StateList
        {
            get
            {
                return _StateList ?? (_StateList = new ObservableCollection<SmsCheckState>());
            }
            set
            {
                _StateList = value;
                RaisePropertyChanged("StateList");
            }
        }

        private SmsCheckState _SelectedState;
        public SmsCheckState SelectedState
        {
            // An empty SmsCheckState is returned instead of null, so GetHashPara can read Type
            // without a null check. Type is then simply unset.
            get { return _SelectedState ?? (_SelectedState = new SmsCheckState()); }
            set { _SelectedState = value; RaisePropertyChanged("SelectedState"); }
        }

        private string _IsRemark = "更多<<";
        public string IsRemark
        {
            get { return _IsRemark; }
            set { _IsRemark = value; RaisePropertyChanged("IsRemark"); }
        }

        private bool _IsMoreShow;

        public bool IsMoreShow
        {
            get { return _IsMoreShow; }
            set { _IsMoreShow = value; RaisePropertyChanged("IsMoreShow"); }
        }

        private ObservableCollection<SmsCheckState> _TimeList;

        public ObservableCollection<SmsCheckState> TimeList
        {
            get { return _TimeList ?? (_TimeList = new ObservableCollection<SmsCheckState>()); }
            set { _TimeList = value; RaisePropertyChanged("TimeList"); }
        }

        private SmsCheckState _SelectTime;

        public SmsCheckState SelectTime
        {
            // As with SelectedState, an empty SmsCheckState is returned before Init runs, so the
            // switch reads that object's Code.
            get { return _SelectTime ?? (_SelectTime = new SmsCheckState()); }
            set { _SelectTime = value; RaisePropertyChanged("SelectTime"); }
        }

        private string _PreAuth;
        public string PreAuth
        {
            get { return _PreAuth; }
            set { _PreAuth = value; RaisePropertyChanged("PreAuth"); }
        }

        private string _RoomNo;
        public string RoomNo
        {
            get { return _RoomNo; }
            set { _RoomNo = value; RaisePropertyChanged("RoomNo"); }
        }

        private DateTime? _EndTime;

        public DateTime? EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; RaisePropertyChanged("EndTime"); }
        }

        private DateTime? _StartTime;

        public DateTime? StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; RaisePropertyChanged("StartTime"); }
        }

        private ObservableCollection<PreAuthorizationModel> _ItemList;

        public ObservableCollection<PreAuthorizationModel> ItemList
        {
            get { return _ItemList ?? (_ItemList = new ObservableCollection<PreAuthorizationModel>()); }
            set { _ItemList = value; RaisePropertyChanged("ItemList"); }
        }

        private PreAuthorizationModel _SelectedItem;

        public PreAuthorizationModel SelectedItem
        {
            get { return _SelectedItem ?? (_SelectedItem = new PreAuthorizationModel()); }
            set { _SelectedItem = value; RaisePropertyChanged("SelectedItem"); }
        }

        private DataPage<PreAuthorizationModel> _Page;

        public DataPage<PreAuthorizationModel> Page
        {
            get { return _Page ?? (_Page = new DataPage<PreAuthorizationModel>()); }
            set { _Page = value; RaisePropertyChanged("Page"); }
        }

        #endregion


        public DelegateCommand SearchCommand
        {
            // Each read creates a new command, and ExecCanSearchCom keeps search enabled. Running
            // it always goes back to page 1.
            get { return new DelegateCommand(ExecSearchCom, ExecCanSearchCom); }
        }
        void ExecSearchCom()
        {
            Search(1);
        }
        bool ExecCanSearchCom()
        {
            return true;
        }

        public DelegateCommand<object> ExportCommand
        {
            // Each read creates a new command, and CanExecExport always allows it.
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }
        bool CanExecExport(object o)
        {
            return true;
        }

        void ExecExport(object o)
        {
            ExportData();
        }

        void ExportData()
        {
            var excelTool = new ExportToExcelByNPOI<PreAuthorizationModel, List<PreAuthorizationModel>>();
            // If SetSavePath returns false, no save path is set, and neither the query nor the
            // file write runs.
            if (excelTool.SetSavePath("预授权查询"))
            {
                excelTool.dataToExport = CreateExportDataSoure();
                // Maps PreAuthorizationModel property names to the column headers in the sheet.
                excelTool.customExportData = CreateDic();
                excelTool.GenerateExcel(DataTransformFunc);
            }
        }

        /// <summary>
        /// Returns each value unchanged, so cells hold the raw property values.
        /// </summary>
        object DataTransformFunc(string name, object value)
        {
            object res = null;
            res = value;
            return res;
        }

        Dictionary<string, string> CreateDic()
        {
            return new Dictionary<string, string>
            {
                  {"CreateTime","消费时间"},
                {"PreAuthorization","预授权号"},
                {"ValuedDate","有效日期"},
                {"Name","姓名"},
                {"Money","金额"},
                {"RoomNo","房号"},
                {"VoucherNo","单据号"},
                {"Remark","备注"},
                {"Creater","操作人"}
            };
        }

        List<PreAuthorizationModel> CreateExportDataSoure()
        {
            // Uses the current filters, including any typed dates, but passes no paging. ToList
            // copies the page's list into the List type the exporter expects.
            return ServiceConnect.HotelConnect.SelectPreAuthorization(GetHashPara(), null).List.ToList();
        }
    }
}
