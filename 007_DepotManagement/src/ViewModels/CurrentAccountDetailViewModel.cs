/*
 * Runs the supplier account detail query and exports its results to Excel. Init fills the business
 * type choices from DicCurAccBizType and loads the supplier list from the server, putting a
 * placeholder supplier at index 0. GetResult copies the filter properties into the shared unitAcc
 * object, queries the server, and fills CurrentAccountList with copies whose business type code is
 * replaced by its label. Selecting a supplier, the search command and the business type command
 * all rerun GetResult. Export queries again with unitAcc as GetResult last set it, so it reflects
 * the last search rather than filters edited since.
 */
using Common.ViewModelBase;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 往来账务明细查询
    /// </summary>
    public class CurrentAccountDetailViewModel : BaseViewModel, INotifyPropertyChanged
    {
        public string _supplierCode { get; set; }

        /// <summary>
        /// Dic业务类型
        /// </summary>
        private static Dictionary<string, string> DicCurAccBizType = new Dictionary<string, string>()
        {
            { "1", "全部" },
            { "2", "采购" },
            { "3", "退货" },
            { "4", "付款" }, 
            { "5", "退款" },
        };

        /// <summary>
        /// 查询条件
        /// </summary>
        private TWUnitAccount unitAcc = new TWUnitAccount();

        /// <summary>
        /// 业务类型
        /// </summary>
        private ObservableCollection<string> _CurAccBizTypeList = new ObservableCollection<string>();
        /// <summary>
        /// 业务类型
        /// </summary>
        public ObservableCollection<string> CurAccBizTypeList
        {
            get { return _CurAccBizTypeList; }
            set
            {
                _CurAccBizTypeList = value;
                this.RaisePropertyChanged("CurAccBizTypeList");
            }
        }
        /// <summary>
        /// （选中的）业务类型
        /// </summary>
        private string _SelectedCurAccBizType;
        /// <summary>
        /// （选中的）业务类型
        /// </summary>
        public string SelectedCurAccBizType
        {
            get { return _SelectedCurAccBizType; }
            set
            {
                _SelectedCurAccBizType = value;
                this.RaisePropertyChanged("SelectedCurAccBizType");
            }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime? _beginDateTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginDateTime
        {
            get { return _beginDateTime; }
            set
            {
                _beginDateTime = value;
                this.RaisePropertyChanged("BeginDateTime");
            }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime? _endDateTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return _endDateTime; }
            set
            {
                _endDateTime = value;
                this.RaisePropertyChanged("EndDateTime");
            }
        }
        /// <summary>
        /// 供应商列表
        /// </summary>
        private ObservableCollection<TWSupplier> _twSupplier;
        /// <summary>
        /// 供应商列表
        /// </summary>
        public ObservableCollection<TWSupplier> TwSupplier
        {
            get
            {
                // Creates an empty collection on first read, so bindings never see null before
                // Init loads the suppliers.
                if (_twSupplier == null)
                {
                    _twSupplier = new ObservableCollection<TWSupplier>();
                }
                return _twSupplier;
            }
            set
            {
                _twSupplier = value;
                this.RaisePropertyChanged("TwSupplier");
            }
        }
        /// <summary>
        /// 选中的供应商
        /// </summary>
        private TWSupplier _selectedTwWSupplier = new TWSupplier();
        /// <summary>
        /// 选中的供应商
        /// </summary>
        public TWSupplier SelectedTwWSupplier
        {
            get { return _selectedTwWSupplier; }
            set
            {
                _selectedTwWSupplier = value;
                // The query runs before the change notification and on every assignment, including
                // the placeholder selection inside Init, so setting a supplier hits the server
                // immediately.
                GetResult();
                this.RaisePropertyChanged("SelectedTwWSupplier");
            }
        }
        /// <summary>
        /// 单据编码
        /// </summary>
        private string _code;
        /// <summary>
        /// 单据编码
        /// </summary>
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                this.RaisePropertyChanged("Code");
            }
        }
        /// <summary>
        /// 往来账户
        /// </summary>
        private string _accountCode;
        /// <summary>
        /// 往来账户
        /// </summary>
        public string AccountCode
        {
            get { return _accountCode; }
            set
            {
                _accountCode = value;
                this.RaisePropertyChanged("AccountCode");
            }
        }
        /// <summary>
        /// 往来账务明细查询结果列表
        /// </summary>
        private ObservableCollection<TWUnitAccount> _currentAccountList = new ObservableCollection<TWUnitAccount>();
        /// <summary>
        /// 往来账务明细查询结果列表
        /// </summary>
        public ObservableCollection<TWUnitAccount> CurrentAccountList
        {
            get { return _currentAccountList; }
            set
            {
                _currentAccountList = value;
                this.RaisePropertyChanged("CurrentAccountList");
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DelegateCommand SearchCommand
        {
            get
            {
                // A new command object is built on every read; it can always execute.
                return new DelegateCommand(ExecSearchCommand, CanExecExecSearchCommand);
            }
        }

        private void ExecSearchCommand()
        {
            GetResult();
        }

        private bool CanExecExecSearchCommand()
        {
            return true;
        }

        /// <summary>
        /// 业务类型下拉框选中时事件
        /// </summary>
        public DelegateCommand SelectCurAccBizTypeCommand
        {
            get
            {
                return new DelegateCommand(ExecSelectCurAccBizType, CanExecSelectCurAccBizType);
            }
        }
        private void ExecSelectCurAccBizType()
        {
            GetResult();
        }

        private bool CanExecSelectCurAccBizType()
        {
            return true;
        }

        public CurrentAccountDetailViewModel()
        {
            // Init already runs one query through the SelectedTwWSupplier setter, and Refresh then
            // runs a second one.
            Init();
            Refresh();
        }

        //初始化
        public void Init()
        {
            TWSupplier twSupplier = new TWSupplier();
            // Labels are added in key order from "1" to Count, which relies on the keys being
            // exactly those consecutive numbers. Index 0 then holds the "1" entry, which GetResult
            // treats as no business type filter.
            for (int i = 1; i < DicCurAccBizType.Count + 1; i++)
            {
                CurAccBizTypeList.Add(DicCurAccBizType[i.ToString()]);
            }
            SelectedCurAccBizType = CurAccBizTypeList[0];
            try
            {
                // Exceptions from the supplier search propagate unchanged to the constructor's
                // caller.
                TwSupplier = ServiceConnect.WareHouseConnect.SearchWSupplier(twSupplier, "1");

            }
            catch (Exception)
            {
                throw;
            }

            // The placeholder has no SupplierCode, so selecting it leaves unitAcc.SupplierCode
            // unset.
            TwSupplier.Insert(0, new TWSupplier() { SupplierTitle = "所有供应商" });
            SelectedTwWSupplier = TwSupplier[0];
        }
        public void Refresh()
        {
            GetResult();
        }


        //绑定查询结果
        public void GetResult()
        {
            DateTime? nd = null;
            // The begin date is cut to midnight, so any time of day entered still includes the
            // whole first day.
            unitAcc.WhereBeginTime = BeginDateTime.HasValue ? BeginDateTime.Value.Date : nd;
            // The end date becomes midnight of the following day. For example, an end value at
            // 15:30 on some day becomes 00:00 of the next day, so the whole end day is included.
            unitAcc.WhereEndTime = EndDateTime.HasValue ? EndDateTime.Value.Date.AddDays(1) : nd;

            // The list is cleared before the query, so if the query throws, the grid stays empty
            // instead of showing stale rows.
            CurrentAccountList.Clear();

            unitAcc.Code = this.Code;
            unitAcc.SupplierCode = SelectedTwWSupplier.SupplierCode;
            unitAcc.BankCode = AccountCode;
            // The selected label is mapped back to its key. "全部" gives "1", which clears the
            // filter, and "采购" gives "2". A label not in the dictionary gives a null key, which
            // also leads to a null BusinessType.
            var key = DicCurAccBizType.FirstOrDefault(k => k.Value == SelectedCurAccBizType).Key;
            if (key != "1")
            {
                unitAcc.BusinessType = key;
            }
            else
            {
                unitAcc.BusinessType = null;
            }
            try
            {
                // Each server row is copied into a new object whose BusinessType holds the label
                // instead of the code. A code outside "1" to "5" throws on the dictionary lookup.
                foreach (var result in ServiceConnect.WareHouseConnect.SelectTWUnitAccountDetail(unitAcc))
                {
                    TWUnitAccount unitAccountresult = new TWUnitAccount();
                    string strbiz = result.BusinessType;
                    unitAccountresult.BusinessType = DicCurAccBizType[strbiz];
                    unitAccountresult.CreateTime = result.CreateTime;
                    unitAccountresult.Price = result.Price;
                    unitAccountresult.BankCode = result.BankCode;
                    unitAccountresult.Code = result.Code;
                    unitAccountresult.SupplierCode = result.SupplierCode;
                    CurrentAccountList.Add(unitAccountresult);
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message.
                throw new Exception(ex.Message);
            }


        }

        /// <summary>
        /// 导出功能
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }
        private bool CanExecExport(object o)
        {
            return true;
        }
        private void ExecExport(object o)
        {
            ExportData();
        }
        /// <summary>
        /// 导出事件
        /// </summary>
        private void ExportData()
        {
            ExportToExcelByNPOI<TWUnitAccount, List<TWUnitAccount>> ExportExcel = new ExportToExcelByNPOI<TWUnitAccount, List<TWUnitAccount>>();
            // Export continues only when SetSavePath returns true.
            if (ExportExcel.SetSavePath("往来账务明细查询"))
            {
                // The export source is fetched again from the server with the current unitAcc, not
                // taken from CurrentAccountList.
                ExportExcel.dataToExport = CreateExportDataSoure();
                ExportExcel.customExportData = CreateDic();
                // The value formatter returns each value unchanged.
                ExportExcel.GenerateExcel((name, value) =>
                {
                    var th = value;
                    object dis = null;
                    dis = th;
                    return dis;
                });
            }
        }
        private Dictionary<string, string> CreateDic()
        {
            // Maps TWUnitAccount property names to the Chinese column headers used in the exported
            // sheet.
            return new Dictionary<string, string>()
            {
                { "CreateTime","日期"},
                { "SupplierCode","供应商" },
                { "BusinessType","业务类型" },
                { "Price","金额" },
                { "BankCode","账户号" },
                { "Code","进退货单号" }
            };
        }
        /// <summary>
        /// 导出数据源
        /// </summary>
        private List<TWUnitAccount> CreateExportDataSoure()
        {
            ObservableCollection<TWUnitAccount> currentAccountList = new ObservableCollection<TWUnitAccount>();

            // Each server row gets the same code-to-label conversion as in GetResult, so an
            // unknown business type code throws here as well.
            foreach (var result in ServiceConnect.WareHouseConnect.SelectTWUnitAccountDetail(unitAcc))
            {
                TWUnitAccount unitAccountresult = new TWUnitAccount();
                string strbiz = result.BusinessType;
                unitAccountresult.BusinessType = DicCurAccBizType[strbiz];
                unitAccountresult.CreateTime = result.CreateTime;
                unitAccountresult.Price = result.Price;
                unitAccountresult.BankCode = result.BankCode;
                unitAccountresult.Code = result.Code;
                unitAccountresult.SupplierCode = result.SupplierCode;
                currentAccountList.Add(unitAccountresult);
            }
            return currentAccountList.ToList();
        }
    }
}
