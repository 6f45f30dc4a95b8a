/*
 * A view model for searching invoice records, with filters, paging and totals, and for clearing
 * the filters and exporting results to Excel. The constructor builds a five-entry type list,
 * selects its first entry "全部" (which sends no type filter), and runs the first page of the
 * search. SearchInvoiceRecords builds a THInvoiceRecords filter from the bound filter properties
 * and, inside AsyncLoadData's work delegate, fetches the page and then the totals for the same
 * filter; IsBusy is cleared in the second delegate. Export builds the same filter again and
 * queries it directly with null paging, then hands the rows and a property-to-header map to the
 * NPOI Excel helper.
 */
using GalaSoft.MvvmLight.Command;
using MELREVIO.CommonBusiness.Model;
using Model.UserModels;
using MELREVIO.CommonBusiness.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MELREVIO.CommonBusiness.ViewModel
{
    public class InvoiceManagementVm : BaseViewModel
    {
        /// <summary>
        /// Filter object of the most recent search, assigned inside the load delegate.
        /// </summary>
        private THInvoiceRecords thinvoice;
        private bool _IsBusy;
        private string _ClientName;
        /// <summary>
        /// Initial text for the IsRemark binding.
        /// </summary>
        private string _isremark = "更多>>";
        public InvoiceManagementVm()
        {
            // The list is always null at this point in the constructor, so it is always built
            // here. Index 0 must stay "全部", because both the search and CleanCom depend on it.
            if (_invoiceTypeList == null)
            {
                _invoiceTypeList = new ObservableCollection<InvoiceTypeModel>();
                _invoiceTypeList.Add(new InvoiceTypeModel() { InvoiceType = "全部" });
                _invoiceTypeList.Add(new InvoiceTypeModel() { InvoiceType = "临客账务" });
                _invoiceTypeList.Add(new InvoiceTypeModel() { InvoiceType = "客人账务"});
                _invoiceTypeList.Add(new InvoiceTypeModel() { InvoiceType = "会员充值" });
                _invoiceTypeList.Add(new InvoiceTypeModel() { InvoiceType = "单位结算" });
                SelectedInvoiceType = _invoiceTypeList[0];
            }
            // The first search runs with every filter unset, using the default page index and size
            // constants.
            SearchInvoiceRecords(ALMERO.Common.Constants.PageIndex, ALMERO.Common.Constants.PageSize);
        }

        /// <summary>
        /// 根据条件查询发票记录
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        public void SearchInvoiceRecords(int pageIndex, int pageSize)
        {
            // IsBusy is set before loading starts and is cleared only in the completion delegate
            // passed to LoadData.
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // The filter is built inside the work delegate, so it reads the filter properties
                // as they are when the delegate runs, not when the method was called.
                var thInvoiceRecords = new THInvoiceRecords()
                {
                    InvoiceType = SelectedInvoiceType.InvoiceType == "全部" ? null : SelectedInvoiceType.InvoiceType,
                    GuestName = this.Name,
                    RoomNo = this.Roomn,
                    InvoiceBeginDateTime = this.BeginDateTime,
                    InvoiceEndDateTime = this.EndDateTime,
                    InvoiceNo = this.Number,
                    Name=this.ClientName
                };
                thinvoice = thInvoiceRecords;
                // pageIndex and pageSize from the caller are copied into the PageUtil. The
                // returned page replaces Page, and its List becomes InvoiceRecordsList.
                Page = BusinessConnect.SearchHInvoiceRecords(
                  thInvoiceRecords,
                  new Server.Models.Utils.PageUtil(1) { PageIndex = pageIndex, Pagesize = pageSize }
                  );
                InvoiceRecordsList = Page.List;
                // Totals use the same filter object as the page query, so they match the current
                // search conditions.
                GetHInvoiecAggregated(thInvoiceRecords);
            }

            , () =>
            {
                IsBusy = false;
            }
            );
        }

        /// <summary>
        /// Only forwards the delete call. The displayed list and totals change only after the
        /// caller runs another search.
        /// </summary>
        public bool DeleteHInvoiceRecords(THInvoiceRecords thInvoiceRecords)
        {
            return BusinessConnect.DeleteHInvoiceRecords(thInvoiceRecords);
        }

        /// <summary>
        /// 获得汇总内容
        /// </summary>
        /// <param name="thInvoiceRecords"></param>
        private void GetHInvoiecAggregated(THInvoiceRecords thInvoiceRecords)
        {
            // Only the keys "SumInvoiceAmount" and "SumInvoiceTax" are read; any other key is
            // ignored. A null value becomes 0, and a missing key leaves the previous total
            // unchanged. For example, amount 1200.5 with a null tax gives 1200.5 and 0.
            var hInvoiecAggregated = BusinessConnect.GetHInvoiecAggregated(thInvoiceRecords);
            foreach (DictionaryEntry item in hInvoiecAggregated)
            {
                if ("SumInvoiceAmount".Equals(item.Key))
                {
                    SumInvoiceAmount = Convert.ToDecimal(item.Value??0);
                }
                else if ("SumInvoiceTax".Equals(item.Key))
                {
                    SumInvoiceTax = Convert.ToDecimal(item.Value??0);
                }
            }
        }

        /// <summary>
        /// 是否显示繁忙界面
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Unlike the other setters, this one raises PropertyChanged only when the value
                // actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }



        public string ClientName
        {
            get { return _ClientName; }
            set
            {
                _ClientName = value;
                RaisePropertyChanged("ClientName");
            }
        }

        private DataPage<THInvoiceRecords> _page;

        /// <summary>
        /// 分页数据
        /// </summary>
        public DataPage<THInvoiceRecords> Page
        {
            get
            {
                // Created empty on first read, so bindings have a page object before the first
                // search returns.
                if (_page == null)
                    _page = new DataPage<THInvoiceRecords>();
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }


        private ObservableCollection<InvoiceTypeModel> _invoiceTypeList;

        /// <summary>
        /// 发票类型列表
        /// </summary>
        public ObservableCollection<InvoiceTypeModel> InvoiceTypeList
        {
            get { return _invoiceTypeList; }
            set { _invoiceTypeList = value; RaisePropertyChanged("InvoiceTypeList"); }
        }

        private InvoiceTypeModel _selectedInvoiceType;
        /// <summary>
        /// 选中发票类型
        /// </summary>
        public InvoiceTypeModel SelectedInvoiceType
        {
            get
            {
                return _selectedInvoiceType;
            }
            set { _selectedInvoiceType = value; RaisePropertyChanged("SelectedInvoiceType"); }
        }

        private DateTime? _beginDateTime;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginDateTime
        {
            get { return _beginDateTime; }
            set { _beginDateTime = value; RaisePropertyChanged("BeginDateTime"); }
        }

        private DateTime? _endDateTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return _endDateTime; }
            set { _endDateTime = value; RaisePropertyChanged("EndDateTime"); }
        }

        private string _name;

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private string _Roomn;

        /// <summary>
        /// 房间号
        /// </summary>
        public string Roomn
        {
            get { return _Roomn; }
            set { _Roomn = value; RaisePropertyChanged("Roomn"); }
        }

        private string _Number;

        /// <summary>
        /// 发票号
        /// </summary>
        public string Number
        {
            get { return _Number; }
            set { _Number = value; RaisePropertyChanged("Number"); }
        }
        private ObservableCollection<THInvoiceRecords> _InvoiceRecordsList;
        /// <summary>
        /// 发票记录
        /// </summary>
        public ObservableCollection<THInvoiceRecords> InvoiceRecordsList
        {
            // Created empty on first read, so the list binding never receives null.
            get { return _InvoiceRecordsList ?? (_InvoiceRecordsList = new ObservableCollection<THInvoiceRecords>()); }
            set { _InvoiceRecordsList = value; RaisePropertyChanged("InvoiceRecordsList"); }
        }

        private bool _isInquiry;
        /// <summary>
        /// 是否查询
        /// </summary>
        public bool IsInquiry
        {
            get { return _isInquiry; }
            set { _isInquiry = value; RaisePropertyChanged("IsInquiry"); }
        }
        /// <summary>
        /// 详细查询
        /// </summary>
        public string IsRemark
        {
            get { return _isremark; }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }
        }

        private decimal _SumInvoiceAmount;
        /// <summary>
        /// 总开票金额
        /// </summary>
        public decimal SumInvoiceAmount
        {
            get { return _SumInvoiceAmount; }
            set { _SumInvoiceAmount = value; RaisePropertyChanged("SumInvoiceAmount"); }
        }

        private decimal _SumInvoiceTax;

        /// <summary>
        /// 总税金
        /// </summary>
        public decimal SumInvoiceTax
        {
            get { return _SumInvoiceTax; }
            set
            {
                _SumInvoiceTax = value;
                RaisePropertyChanged("SumInvoiceTax");
            }
        }


        private MELREVIO.Shared.BaseModel.RelayCommand _cleanCommand;

        public System.Windows.Input.ICommand CleanCommand
        {
            get
            {
                return _cleanCommand ?? (_cleanCommand = new MELREVIO.Shared.BaseModel.RelayCommand(param => CleanCom()));
            }
        }
        /// <summary>
        /// Resets every filter and the type back to "全部" but does not search again, so the current
        /// results stay on screen until the next search. IsInquiry and IsRemark are left as they
        /// are.
        /// </summary>
        private void CleanCom()
        {
            BeginDateTime = default(DateTime?);
            EndDateTime = default(DateTime?);
            Name = null;
            Roomn = null;
            Number = null;
            ClientName = null;
            SelectedInvoiceType = InvoiceTypeList[0];
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<object> ExportCommand
        {
            get
            {
                // A new command is built on every read of this property, and CanExecExport always
                // allows it to run.
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ExecExport, CanExecExport);
            }
        }

        private void ExecExport(object o)
        {
            ExportData();
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        private void ExportData()
        {
            var excelHelper = new ExportToExcelByNPOI<THInvoiceRecords, List<THInvoiceRecords>>();
            // The export runs only when SetSavePath returns true; otherwise nothing is queried or
            // written.
            if (excelHelper.SetSavePath("发票查询"))
            {
                excelHelper.dataToExport = CreateExportDataSoure();
                excelHelper.customExportData = CreateDic_Guest();
                // Each value passes through DataTransformFunc_Guest, which returns it unchanged.
                excelHelper.GenerateExcel(DataTransformFunc_Guest);
            }
        }
        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc_Guest(string name, object value)
        {
            object result = null;
            result = value;
            return result;
        }

        /// <summary>
        /// 创建导出的列头
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic_Guest()
        {
            // Keys are record property names and values are the column headers the helper writes;
            // a property not listed here is not exported.
            var dic = new Dictionary<string, string>() 
              
            { 
                {"Name","姓名"},
                { "GuestName","发票抬头"},
                { "RoomNo","房号"} ,
                {"ConsumeAmount","消费金额"},
                { "InvoiceType","发票类型"},
                { "InvoiceAmount","开票金额"},
                {"InvoiceNo","发票号码"},  
                { "InvoiceTax","税金"},
                { "InvoiceOperator","开票人"},
                {"InvoiceDateTime","开票时间"} ,
                {"InvoiceRemark","备注"} ,
            };
            return dic;
        }

        /// <summary>
        /// 创建导出的数据源
        /// </summary>
        /// <returns></returns>
        private List<THInvoiceRecords> CreateExportDataSoure()
        {
            var model = new List<THInvoiceRecords>();

            DataPage<THInvoiceRecords> _tableVPPage;

            // The same filter as SearchInvoiceRecords, but queried on the calling thread with null
            // instead of a PageUtil, and without setting IsBusy.
            _tableVPPage = BusinessConnect.SearchHInvoiceRecords(
             new THInvoiceRecords()
             {
                 InvoiceType = SelectedInvoiceType.InvoiceType == "全部" ? null : SelectedInvoiceType.InvoiceType,
                 GuestName = this.Name,
                 RoomNo = this.Roomn,
                 InvoiceBeginDateTime = this.BeginDateTime,
                 InvoiceEndDateTime = this.EndDateTime,
                 InvoiceNo = this.Number,
                 Name = this.ClientName
             },
             null
             );
            // Copies each returned record into a new list, keeping the query's order.
            for (int i = 0; i < _tableVPPage.List.Count(); i++)
            {
                THInvoiceRecords tableOrderPayment = new THInvoiceRecords();
                tableOrderPayment = _tableVPPage.List[i];

                model.Add(tableOrderPayment);
            }
            return model;
        }

        private bool CanExecExport(object o)
        {
            return true;
        }

    }
}
