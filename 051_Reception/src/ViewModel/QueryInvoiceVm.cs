/*
 * Searches and exports invoice records through the hotel service, using filter values that the
 * view binds to. A query object is built from the filter properties and sent with paging, and the
 * same object is sent again to fetch the amount and tax totals. The constructor fills the invoice
 * type list, selects its first entry and runs a first search, so the filters must be set up before
 * that search. Export builds the same filter again, asks the service without paging and hands the
 * records to an Excel exporter along with a map from property names to column headers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Documents;
using Common;
using Common.Command;
using Common.ViewModelBase;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Model.UserModels;
using Model.Common;
using Telerik.Windows.Data;
using Telerik.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace Reception.ViewModel
{
    public class QueryInvoiceVm : BaseViewModel
    {
        public QueryInvoiceVm()
        {
            DisPlayName = "发票查询";
            // The field has no initializer, so on a new instance this block always runs and the
            // type list is built exactly once.
            if (_invoiceTypeList == null)
            {
                _invoiceTypeList = new ObservableCollection<InvoiceTypeModel>();
                // The first entry, "全部" (all), is the sentinel that the searches turn into a null
                // type. CleanCom resets the filter by index 0, so this entry must stay first.
                _invoiceTypeList.Add(new InvoiceTypeModel { InvoiceType = "全部" });
                _invoiceTypeList.Add(new InvoiceTypeModel { InvoiceType = "临客账务" });
                _invoiceTypeList.Add(new InvoiceTypeModel { InvoiceType = "客人账务" });
                _invoiceTypeList.Add(new InvoiceTypeModel { InvoiceType = "会员充值" });
                _invoiceTypeList.Add(new InvoiceTypeModel { InvoiceType = "单位结算" });
                // The selection must be set before the search below, because the query reads
                // SelectedInvoiceType.InvoiceType and would throw on a null selection.
                SelectedInvoiceType = _invoiceTypeList[0];
            }
            //默认进来查询一遍
            SearchInvoiceRecords(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        #region  查询操作

        /// <summary>
        /// The first delegate builds the filter, replaces Page and InvoiceRecordsList, then
        /// refreshes the totals. The second delegate clears IsBusy again, so the busy flag covers
        /// the whole load.
        /// </summary>
        public void SearchInvoiceRecords(int pageIndex, int pageSize)
        {
            IsBusy = true;
            new AsyncLoadData().LoadData((() =>
            {
                var hinvoice = new THInvoiceRecords()
                {
                    InvoiceType = SelectedInvoiceType.InvoiceType == "全部" ? null : SelectedInvoiceType.InvoiceType,
                    GuestName = Name,
                    RoomNo = Roomn,
                    InvoiceBeginDateTime = BeginDateTime,
                    InvoiceEndDateTime = EndDateTime,
                    InvoiceNo = Number,
                    Name = ClientName
                };
                thinvoice = hinvoice;
                // The list shown is the List of the returned page, so InvoiceRecordsList is
                // replaced on every search rather than updated in place.
                Page = ServiceConnect.HotelConnect.SearchHInvoiceRecords(hinvoice, new PageUtil { PageIndex = pageIndex, Pagesize = pageSize });
                InvoiceRecordsList = Page.List;

                // The totals use the same filter object but get no paging argument.
                GetHInvoiecAggregated(hinvoice);

            }), (() => { IsBusy = false; }));
        }

        public bool DeleteHInvoiceRecords(THInvoiceRecords thInvoiceRecords)
        {
            return ServiceConnect.HotelConnect.DeleteHInvoiceRecords(thInvoiceRecords);
        }

        /// <summary>
        /// The service returns a collection of key/value entries. Only the keys "SumInvoiceAmount"
        /// and "SumInvoiceTax" are read, and any other key is ignored. If a key is absent, the
        /// earlier total is kept.
        /// </summary>
        private void GetHInvoiecAggregated(THInvoiceRecords thInvoiceRecords)
        {
            foreach (DictionaryEntry item in ServiceConnect.HotelConnect.GetHInvoiecAggregated(thInvoiceRecords))
            {
                if ("SumInvoiceAmount".Equals(item.Key))
                {
                    // A null value falls back to the boxed int 0, so Convert.ToDecimal gives 0m
                    // instead of failing.
                    SumInvoiceAmount = Convert.ToDecimal(item.Value??0);
                }
                else if ("SumInvoiceTax".Equals(item.Key))
                {
                    SumInvoiceTax = Convert.ToDecimal(item.Value??0);
                }
            }
        }


        #endregion

        #region  属性

        public string ClientName
        {
            get { return _ClientName; }
            set { _ClientName = value; RaisePropertyChanged("ClientName"); }
        }

        /// <summary>
        /// The getter creates an empty page on first read, so bindings never see null before the
        /// first search completes.
        /// </summary>
        public DataPage<THInvoiceRecords> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<THInvoiceRecords>();
                }
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        public ObservableCollection<InvoiceTypeModel> InvoiceTypeList
        {
            get { return _invoiceTypeList; }
            set
            {
                _invoiceTypeList = value;
                RaisePropertyChanged("InvoiceTypeList");
            }
        }

        public InvoiceTypeModel SelectedInvoiceType
        {
            get { return _selectedInvoiceType; }
            set
            {
                _selectedInvoiceType = value;
                RaisePropertyChanged("SelectedInvoiceType");
            }
        }

        public DateTime? BeginDateTime
        {
            get { return _beginDateTime; }
            set
            {
                _beginDateTime = value;
                RaisePropertyChanged("BeginDateTime");
            }
        }

        public DateTime? EndDateTime
        {
            get { return _endDateTime; }
            set
            {
                _endDateTime = value;
                RaisePropertyChanged("EndDateTime");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string Roomn
        {
            get { return _Roomn; }
            set
            {
                _Roomn = value;
                RaisePropertyChanged("Roomn");
            }
        }

        public string Number
        {
            get { return _Number; }
            set
            {
                _Number = value;
                RaisePropertyChanged("Number");
            }
        }

        

        public ObservableCollection<THInvoiceRecords> InvoiceRecordsList
        {
            // The getter creates the list on first read, so the grid can bind before any search.
            get { return _InvoiceRecordsList ?? (_InvoiceRecordsList = new ObservableCollection<THInvoiceRecords>()); }
            set
            {
                _InvoiceRecordsList = value;
                RaisePropertyChanged("InvoiceRecordsList");
            }
        }

        /// <summary>
        /// Starts as the "更多&gt;&gt;" (more) label text that the view binds through IsRemark.
        /// </summary>
        private string _isremark = "更多>>";

        public bool IsInquiry
        {
            get { return _isInquiry; }
            set { _isInquiry = value; RaisePropertyChanged("IsInquiry"); }
        }

        public string IsRemark
        {
            get { return _isremark; }
            set { _isremark = value; RaisePropertyChanged("IsRemark"); }
        }

        public decimal SumInvoiceAmount
        {
            get { return _SumInvoiceAmount; }
            set
            {
                _SumInvoiceAmount = value;
                RaisePropertyChanged("SumInvoiceAmount");
            }
        }


        public decimal SumInvoiceTax
        {
            get { return _SumInvoiceTax; }
            set
            {
                _SumInvoiceTax = value;
                RaisePropertyChanged("SumInvoiceTax");
            }
        }

        #endregion

        #region  界面临时变量

        private THInvoiceRecords thinvoice;

        private string _ClientName;

        private DataPage<THInvoiceRecords> _page;

        private ObservableCollection<InvoiceTypeModel> _invoiceTypeList;
        private InvoiceTypeModel _selectedInvoiceType;
        private DateTime? _beginDateTime;
        private DateTime? _endDateTime;
        private string _name;
        private string _Roomn;
        private string _Number;

        private ObservableCollection<THInvoiceRecords> _InvoiceRecordsList;

        private bool _isInquiry;

        private decimal _SumInvoiceAmount;

        private decimal _SumInvoiceTax;
        #endregion

        private RelayCommand _cleanCommand;
        public ICommand CleanCommand
        {
            get
            {
                // The command is created once and cached in _cleanCommand, so every read returns
                // the same instance.
                return _cleanCommand ?? (_cleanCommand = new RelayCommand(param =>
                {
                    this.CleanCom();
                }));
            }
        }
        /// <summary>
        /// Resets the date, name, room, number and type filters. It does not run a new search, so
        /// the list keeps its old results until the next query.
        /// </summary>
        void CleanCom()
        {
            this.BeginDateTime = null;
            this.EndDateTime = null;
            this.Name = null;
            this.Roomn = null;
            this.Number = null;
            // Index 0 is the "全部" entry added in the constructor.
            this.SelectedInvoiceType = InvoiceTypeList[0];
        }

        public DelegateCommand<object> ExportCommand
        {
            // Each read creates a new command. CanExecExport returns true, so export is always
            // enabled.
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }

        void ExecExport(object o)
        {
            ExportData();
        }

        void ExportData()
        {
            var excelTool = new ExportToExcelByNPOI<THInvoiceRecords, List<THInvoiceRecords>>();
            // SetSavePath returns false when no save path is set, and then nothing is queried or
            // written.
            if (excelTool.SetSavePath("发票查询"))
            {
                excelTool.dataToExport = CreateExportDataSoure();
                // Keys are THInvoiceRecords property names and values are the column headers used
                // in the sheet.
                excelTool.customExportData = CreateDic_Guest();
                // The transform given here returns each value unchanged.
                excelTool.GenerateExcel(DataTransformFunc_Guest);
            }
        }

        /// <summary>
        /// Passes each cell value through as is, so the exporter writes raw property values.
        /// </summary>
        object DataTransformFunc_Guest(string name, object value)
        {
            object res = null;
            res = value;
            return res;
        }

        Dictionary<string, string> CreateDic_Guest()
        {
            return new Dictionary<string, string>
            {
                  {"Name","姓名"},
                {"GuestName","发票抬头"},
                {"RoomNo","房号"},
                {"ConsumeAmount","消费金额"},
                {"InvoiceType","发票类型"},
                {"InvoiceAmount","开票金额"},
                {"InvoiceNo","发票号码"},
                {"InvoiceTax","税金"},
                {"InvoiceOperator","开票人"},
                {"InvoiceDateTime","开票时间"},
                {"InvoiceRemark","备注"},
            };
        }

        List<THInvoiceRecords> CreateExportDataSoure()
        {
             // This filter repeats the one in SearchInvoiceRecords. A change to one should be made
             // to both, or the export will not match the grid.
             var hinvoice = new THInvoiceRecords()
                {
                    InvoiceType = SelectedInvoiceType.InvoiceType == "全部" ? null : SelectedInvoiceType.InvoiceType,
                    GuestName = Name,
                    RoomNo = Roomn,
                    InvoiceBeginDateTime = BeginDateTime,
                    InvoiceEndDateTime = EndDateTime,
                    InvoiceNo = Number,
                    Name = ClientName
                };
             // Passes null instead of a PageUtil, unlike the paged search.
             var items = ServiceConnect.HotelConnect.SearchHInvoiceRecords(hinvoice, null);

            var nullchange = new List<THInvoiceRecords> { };
            // Copies each record reference from the returned page into a List<THInvoiceRecords>,
            // the list type the exporter is declared with.
            for (int i = 0; i < items.List.Count(); i++)
            {
                THInvoiceRecords item=new THInvoiceRecords();
                item=items.List[i];
                nullchange.Add(item);
            }

            return nullchange;
        }

        bool CanExecExport(object o)
        {
            return true;
        }
      
    }
}
