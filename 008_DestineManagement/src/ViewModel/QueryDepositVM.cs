/*
 * Drives the deposit query screen. The filters (booker, batch number, phone, payment type, and
 * either a preset period or custom start and end dates) are turned into a Hashtable by
 * GetHashPara. Search sends that table to the user service for one page of results, and Export
 * sends the same table without paging and writes the rows to an Excel file. The constructor must
 * run Init before its first Search, because the query reads the selected type and time preset that
 * Init sets. Choosing a type or a period clears the custom dates and searches again from page 1.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using MELREVIO.Server.NewModel.User;
using Common;
using Microsoft.Practices.Prism.Commands;
using System.Linq;
using System.Windows;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Common.Event;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Hotel;
using Model;
using Model.UserModels;
using Model.Common;

namespace DestineManagement.ViewModel
{
    public class QueryDepositVM : BaseViewModel
    {

        /// <summary>
        /// These two fields back only the "more" toggle properties below; the label starts as
        /// "更多&lt;&lt;".
        /// </summary>
        private bool _IsMoreShow = false;
        private string _IsRemark = "更多<<";
        private string _People;
        /// <summary>
        /// 预订人
        /// </summary>
        public string People
        {
            get => _People;
            set
            {
                _People = value;
                this.RaisePropertyChanged("People");
            }
        }
        private string _BatchNo;
        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo
        {
            get => _BatchNo;
            set
            {
                _BatchNo = value;
                this.RaisePropertyChanged("BatchNo");
            }
        }
        private string _Tel;
        /// <summary>
        /// 手机号
        /// </summary>
        public string Tel
        {
            get => _Tel;
            set
            {
                _Tel = value;
                this.RaisePropertyChanged("Tel");
            }
        }

        /// <summary>
        /// Lists and selections are created on first read, so bindings never receive null even
        /// before Init runs.
        /// </summary>
        private ObservableCollection<SmsCheckState> _StateList;
        /// <summary>
        /// 业务类型
        /// </summary>
        public ObservableCollection<SmsCheckState> StateList
        {
            get => _StateList ?? (_StateList = new ObservableCollection<SmsCheckState>());
            set
            {
                _StateList = value;
                this.RaisePropertyChanged("StateList");
            }
        }

        private SmsCheckState _SelectedState;
        /// <summary>
        /// 选中的状态
        /// </summary>
        public SmsCheckState SelectedState
        {
            // When nothing is selected, a new empty SmsCheckState is returned and stored, so the
            // query still reads a Type and a Code from it.
            get => _SelectedState ?? (_SelectedState = new SmsCheckState());
            set
            {
                _SelectedState = value;
                this.RaisePropertyChanged("SelectedState");
            }
        }
        private ObservableCollection<SmsCheckState> _TimeList;
        /// <summary>
        /// 时间
        /// </summary>
        public ObservableCollection<SmsCheckState> TimeList
        {
            get => _TimeList ?? (_TimeList = new ObservableCollection<SmsCheckState>());
            set
            {
                _TimeList = value;
                this.RaisePropertyChanged("TimeList");
            }
        }
        private SmsCheckState _SelectTime;
        /// <summary>
        /// 选中的时间
        /// </summary>
        public SmsCheckState SelectTime
        {
            get => _SelectTime ?? (_SelectTime = new SmsCheckState());
            set
            {
                _SelectTime = value;
                this.RaisePropertyChanged("SelectTime");
            }
        }

        private DateTime? _EndTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get => _EndTime;
            set
            {
                _EndTime = value;
                this.RaisePropertyChanged("EndTime");
            }
        }

        private DateTime? _StartTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartTime
        {
            get => _StartTime;
            set
            {
                _StartTime = value;
                this.RaisePropertyChanged("StartTime");
            }
        }

        private ObservableCollection<DepositInfoModel> _ItemList;
        /// <summary>
        /// 列表
        /// </summary>
        public ObservableCollection<DepositInfoModel> ItemList
        {
            // Search replaces this whole collection with the page's list rather than refilling it,
            // and the setter raises the change notification.
            get => _ItemList ?? (_ItemList = new ObservableCollection<DepositInfoModel>());
            set
            {
                _ItemList = value;
                this.RaisePropertyChanged("ItemList");
            }
        }
        private DepositInfoModel _SelectedItem;
        /// <summary>
        /// 选中的
        /// </summary>
        public DepositInfoModel SelectedItem
        {
            // The getter returns a placeholder DepositInfoModel until the view sets a selection.
            get => _SelectedItem ?? (_SelectedItem = new DepositInfoModel());
            set
            {
                _SelectedItem = value;
                this.RaisePropertyChanged("ItemList");
            }
        }

        private DataPage<DepositInfoModel> _Page;
        /// <summary>
        /// 分页
        /// </summary>
        public DataPage<DepositInfoModel> Page
        {
            get => _Page ?? (_Page = new DataPage<DepositInfoModel>());
            set
            {
                _Page = value;
                this.RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// The order matters: Init fills the filter lists and defaults, and only then does Search
        /// build its query from them.
        /// </summary>
        public QueryDepositVM()
        {
            Init();
            Search();
        }

        public void Init()
        {
            StateList.Clear();
            // The Type of the "全部" entry is the common prefix shared by all the other entries'
            // Types.
            StateList.Add(new SmsCheckState { State = "全部", Type = "YW-JS-DJ-" });
            StateList.Add(new SmsCheckState { State = "现金", Type = "YW-JS-DJ-XJ" });
            StateList.Add(new SmsCheckState { State = "银行卡", Type = "YW-JS-DJ-YHK" });
            StateList.Add(new SmsCheckState { State = "预授权", Type = "YW-JS-DJ-YSQ" });
            StateList.Add(new SmsCheckState { State = "支付宝", Type = "YW-JS-DJ-AliPay" });
            StateList.Add(new SmsCheckState { State = "微信", Type = "YW-JS-DJ-WXinPay" });
            StateList.Add(new SmsCheckState { State = "支付宝预授权", Type = "YW-JS-DJ-AliYSQ" });
            StateList.Add(new SmsCheckState { State = "代金券", Type = "YW-JS-DJ-DJQ" });
            StateList.Add(new SmsCheckState { State = "房券", Type = "YW-JS-DJ-FQ" });

            // Defaults are every payment type and the "当天" preset, Code 0, so the first search
            // shows today's deposits.
            SelectedState = StateList.Where(cc => cc.State == "全部").First();
            TimeList.Clear();
            // Code -1 matches no branch in GetHashPara, so "全部" sends null bounds unless custom
            // dates are set.
            TimeList.Add(new SmsCheckState { State = "全部", Code = -1 });
            TimeList.Add(new SmsCheckState { State = "当天", Code = 0 });
            TimeList.Add(new SmsCheckState { State = "昨天", Code = 1 });
            TimeList.Add(new SmsCheckState { State = "最近三天", Code = 2 });
            TimeList.Add(new SmsCheckState { State = "最近七天", Code = 3 });
            TimeList.Add(new SmsCheckState { State = "本月", Code = 4 });
            TimeList.Add(new SmsCheckState { State = "上月", Code = 5 });
            SelectTime = TimeList.Where(cc => cc.State == "当天").First();

        }



        /// <summary>
        /// Loads one page of results; pageIndex defaults to 1, so a call with no argument goes back
        /// to the first page. IsBusy is set before loading and cleared in the completion callback.
        /// </summary>
        public void Search(int pageIndex = 1)
        {

            this.IsBusy = true;
            var dataLoader = new AsyncLoadData();
            dataLoader.LoadData(() =>
            {

                // The filters are read when the load callback runs, not when Search is called.
                var param = GetHashPara();
                // The page size comes from Constants.Pagesize, and only the requested index
                // changes between calls.
                Page = ServiceConnect.UserConnect.SelectDepositInfoList(param, new MELREVIO.Server.Models.Utils.PageUtil(1) { PageIndex = pageIndex, Pagesize = Constants.Pagesize });
                ItemList = Page.List;
            }, () =>
            {
                this.IsBusy = false;
            });
        }

        /// <summary>
        /// Every filter key is always added, even when its value is null. A preset gives bounds
        /// that start at a midnight and end at the midnight after the last day included. For
        /// example, on the 15th, Code 2 gives the 13th 00:00 to the 16th 00:00, which is three days
        /// counting today.
        /// </summary>
        private Hashtable GetHashPara()
        {
            DateTime? startdate = null;
            DateTime? endDate = null;
            var para = new Hashtable()
            {
                {"Hotelcode",User.GetHotel().HotelCode },
                {"Mobile",Tel },
                {"BatchNo",BatchNo},
                {"People",People}, {"Type", SelectedState.Type }
            };
            // Codes 0 to 5 stand for today, yesterday, the last three days, the last seven days,
            // this month and last month. Code 3 starts six days back, so the last seven days
            // include today.
            if (SelectTime.Code == 0)
            {
                startdate = DateTime.Now.Date;
                endDate = DateTime.Now.AddDays(1).Date;

            }
            else if (SelectTime.Code == 1)
            {
                startdate = DateTime.Now.AddDays(-1).Date;
                endDate = DateTime.Now.Date; ;
            }
            else if (SelectTime.Code == 2)
            {
                startdate = DateTime.Now.AddDays(-2).Date;
                endDate = DateTime.Now.AddDays(1).Date; ;
            }
            else if (SelectTime.Code == 3)
            {
                startdate = DateTime.Now.AddDays(-6).Date;
                endDate = DateTime.Now.AddDays(1).Date; ;
            }
            else if (SelectTime.Code == 4)
            {
                startdate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                endDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1);
            }
            else if (SelectTime.Code == 5)
            {
                // The year is taken from the date one month back, so in January last month
                // resolves to December of the previous year.
                startdate = new DateTime(DateTime.Now.AddMonths(-1).Date.Year, DateTime.Now.AddMonths(-1).Date.Month, 1);
                endDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            }
            // Custom dates replace the preset completely, even if only one of them is set. With a
            // StartTime and no EndTime, the end bound becomes null.
            if (EndTime != null || StartTime != null)
            {
                startdate = StartTime;
                // One day is added so that the chosen end date itself is included: an EndTime on
                // the 20th sends the 21st 00:00.
                endDate = EndTime != null ? EndTime.Value.AddDays(1) : (DateTime?)null;
            }

            // Both date keys are always present in the table, holding null when there is no bound.
            para.Add("InTime", startdate);
            para.Add("EndTime", endDate);
            return para;
        }

        public string IsRemark
        {
            get { return _IsRemark; }
            set
            {
                _IsRemark = value;
                this.RaisePropertyChanged("IsRemark");
            }
        }


        public bool IsMoreShow
        {
            get => _IsMoreShow;
            set
            {
                _IsMoreShow = value;
                this.RaisePropertyChanged("IsMoreShow");
            }
        }

        #region
        /// <summary>
        /// 搜索
        /// </summary>
        public DelegateCommand SearchCommand
        {
            get
            {
                // A new command object is returned on every read, and it can always run.
                return new DelegateCommand(ExecSearchCom, ExecCanSearchCom);
            }
        }
        private void ExecSearchCom()
        {
            Search();
        }
        private bool ExecCanSearchCom()
        {
            return true;
        }
        #endregion

        #region
        /// <summary>
        /// 导出
        /// </summary>
        public DelegateCommand<Object> ExportCommand
        {
            get
            {
                return new DelegateCommand<Object>(ExecExport, CanExecExport);
            }
        }
        private bool CanExecExport(Object o)
        {
            return true;
        }
        private void ExecExport(Object o)
        {
            ExportData();
        }
        private void ExportData()
        {
            var exporter = new ExportToExcelByNPOI<DepositInfoModel, List<DepositInfoModel>>();
            // If SetSavePath returns false, nothing is fetched or written.
            if (exporter.SetSavePath("预定金查询"))
            {
                exporter.dataToExport = CreateExportDataSoure();
                exporter.customExportData = CreateDic();
                exporter.GenerateExcel(DataTransformFunc);
            }
        }

        /// <summary>
        /// Every value is passed to the exporter unchanged.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object returnData = null;
            returnData = value;
            return returnData;
        }

        private Dictionary<string, string> CreateDic()
        {
            // Maps DepositInfoModel property names to the Chinese column headings used in the
            // spreadsheet.
            var dic = new Dictionary<string, string>()
            {
                {"CreateTime","消费时间"},
                {"Name","预订人"},
                {"BusinessType","营业项目"},
                {"BusinessDetail","营业详情" },
                {"Money","金额" },
                {"Mobile","手机号" },
                {"CustomAccNo","关联账号"},
                {"BatchNo","批次号"},
                {"VoucherNo","单据号"},
                {"Remark","备注"},
                {"Creater","操作人"}
            };
            return dic;
        }
        private List<DepositInfoModel> CreateExportDataSoure()
        {
            // Uses the current filters but passes no page settings, unlike Search, which always
            // sends a PageUtil.
            var emptylist = ServiceConnect.UserConnect.SelectDepositInfoList(GetHashPara(), null);
            return emptylist.List.ToList();
        }
        #endregion



        #region
        /// <summary>
        /// 选择类型
        /// </summary>
        public DelegateCommand SelectedTypeCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectType, ExecCanSelectType);
            }
        }
        private void ExecSelectType()
        {
            // Clearing the custom dates lets the chosen type and preset decide the query;
            // otherwise GetHashPara would keep the typed dates.
            EndTime = null;
            StartTime = null;
            Search();
        }
        private bool ExecCanSelectType()
        {
            return true;
        }
        #endregion

        #region
        /// <summary>
        /// 选择日期
        /// </summary>
        public DelegateCommand SelectedTimeCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectTime, ExecCanSelectTime);
            }
        }
        private void ExecSelectTime()
        {
            EndTime = null;
            StartTime = null;
            Search();
        }
        private bool ExecCanSelectTime()
        {
            return true;
        }
        #endregion


    }
}
