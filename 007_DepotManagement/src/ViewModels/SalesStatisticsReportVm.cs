/*
 * Drives a sales statistics report. It loads the warehouse list with an all-warehouses entry,
 * queries sales for the selected warehouse and date range, and exports to Excel through an
 * NPOI-based helper. Each query stores its criteria in the sale field. The export runs the service
 * again with those stored criteria, not with the grid rows or the current filter controls, so an
 * export reflects the last executed search even if the dates or warehouse were changed afterwards.
 * The constructor runs Init before Refresh so the first query already has a selected warehouse.
 */
namespace DepotManagement.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using MELREVIO.Shared.Utils;
    using Microsoft.Practices.Prism.Commands;
    using Model;
    using Common;
    using Common.Event;
    using Common.ViewModelBase;

    using MELREVIO.Server.Models.Depot;


    using MELREVIO.Client.Services;

    public class SalesStatisticsReportVm : BaseViewModel
    {
        #region ==字段==

        /// <summary>
        /// 定义报表展示数据
        /// </summary>
        private ObservableCollection<WSale> _WSaleList = new ObservableCollection<WSale>();
        /// <summary>
        /// Filled by Init from the service, with an all-warehouses entry placed first.
        /// </summary>
        private ObservableCollection<TWWarehouse> _WarehouseList = new ObservableCollection<TWWarehouse>();
        private TWWarehouse _SelectTwWarehouse = new TWWarehouse();
        
        private DateTime? _BeginDate;
        private DateTime? _EndDate;
        /// <summary>
        /// Criteria of the last completed query; CreateExportDataSoure reuses them so the export
        /// matches what was searched.
        /// </summary>
        private TWSale sale = new TWSale();
        #endregion 

        #region ==属性==
        /// <summary>
        /// 通用的表格控件数据源
        /// </summary>
        public ObservableCollection<Model.WSale> WSaleList
        {
            get { return _WSaleList; }
            set
            {
                _WSaleList = value;
                this.RaisePropertyChanged("WSaleList");
            }
        }

        /// <summary>
        /// 查询仓库
        /// </summary>
        public ObservableCollection<TWWarehouse> WarehouseList
        {
            get { return _WarehouseList; }
            set
            {
                this._WarehouseList = value;
                this.RaisePropertyChanged("WarehouseList");
            }
        }
         /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? BeginDate
        {
            get { return _BeginDate; }
            set
            {
                _BeginDate = value;
                this.RaisePropertyChanged("BeginDate");
            }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? EndDate
        {
            get { return _EndDate; }
            set
            {
                _EndDate = value;
                this.RaisePropertyChanged("EndDate");
            }
        }

        public TWWarehouse SelectTwWarehouse
        {
            get { return _SelectTwWarehouse; }
            set
            {
                _SelectTwWarehouse = value;
                this.RaisePropertyChanged("SelectTwWarehouse");
            }
        }
        #endregion

        #region ==构造函数==
        /// <summary>
        /// 构造函数
        /// </summary>
        public SalesStatisticsReportVm()
        {
            this.Init();
            // The first sales query runs during construction, with no dates set, so no time range
            // is sent.
            this.Refresh();
        }

        private void Init()
        {
            WarehouseList = ServiceConnect.WareHouseConnect.SearchWWarehouse(new TWWarehouse(), "1");
            // The placeholder's null WarehouseCode becomes a null warehouse filter in GetSaleData.
            WarehouseList.Insert(0, new TWWarehouse() { WarehouseTitle = "所有仓库", WarehouseCode = null });
            SelectTwWarehouse = WarehouseList[0];
        }

        public void Refresh()
        {
            GetSaleData();
        }
        #endregion

        #region ==命令==

        /// <summary>
        /// 搜索
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand SearchCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(new Action(this.ExecSearch), new Func<bool>(this.CanExecSearch));
            }
        }

        private void GetSaleData()
        {
            try
            {
                // Empties the collection still bound to the grid before the query result replaces
                // it.
                this.WSaleList.Clear();
                DateTime? beginDateTime = null;
                // A null selection is treated the same way as the all-warehouses entry.
                TWSale point = new TWSale { WarehouseCode = SelectTwWarehouse == null ? null : SelectTwWarehouse.WarehouseCode };
                // The start is cut to midnight and the end is moved to midnight of the next day,
                // so the chosen end day is included in full; for example, an end of 09:00 on a day
                // becomes 00:00 of the day after. Unset dates pass null.
                point.WhereBeginTime = this.BeginDate == null ? beginDateTime : (DateTime?)this.BeginDate.Value.Date;
                point.WhereEndTime = this.EndDate == null ? beginDateTime : (DateTime?)this.EndDate.Value.Date.AddDays(1);
                
                var tempList = ServiceConnect.WareHouseConnect.SearchWSale(point);
                this.WSaleList = tempList;
                // The criteria are stored only after the query returns, so a failing query leaves
                // the previous criteria in place for export.
                sale = point;
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        private void ExecSearch()
        {
            this.GetSaleData();
        }

        private bool CanExecSearch()
        {
            return true;
        }

        /// <summary>
        /// 导出
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(new Action<object>(this.ExecExport), new Func<object, bool>(this.CanExecExport));
            }
        }

        private bool CanExecExport(object o)
        {
            return true;
        }

        private void ExecExport(object o)
        {
            this.ExportData();
        }

        private void ExportData()
        {
            var export = new ExportToExcelByNPOI<WSale, List<WSale>>();
            // Nothing is queried or written unless SetSavePath returns true.
            if (export.SetSavePath("销售明细查询"))
            {
                // Queries the service again rather than reusing the rows already in WSaleList.
                export.dataToExport = CreateExportDataSoure();
                export.customExportData = CreateDic();
                export.GenerateExcel(DataTransformFunc);
            }
        }

        /// <summary>
        /// 导出格式其他内容处理
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            // Returns each value unchanged, whatever the property name.
            object tempvalue = null;
            tempvalue = value;
            return tempvalue;
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys are WSale property names and values are the header texts, passed to the
            // exporter as customExportData.
            return new Dictionary<string, string>
            {
                {"GoodsTitle","品名"},
                {"Saletime","销售时间"},
                {"Num","数量"},
                {"Price","单价"}, 
                {"GoodsTotalAmount","金额"}
            };
        }

        private List<WSale> CreateExportDataSoure()
        {
            // ToList copies the returned collection into the List<WSale> that the exporter is
            // typed for.
            return ServiceConnect.WareHouseConnect.SearchWSale(sale).ToList();
        }

        #endregion
    }

}
