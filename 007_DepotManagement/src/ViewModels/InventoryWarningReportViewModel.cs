/*
 * Loads the inventory alarm list from the warehouse service when created and can export the loaded
 * rows to an Excel file. Refresh replaces TwGoodsStores with the service result. The export
 * command writes those same in-memory rows under fixed column headers without querying again.
 */
using System;
using System.Collections.Generic;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Client.Services;
using MELREVIO.Shared.Utils;
using Model;

namespace DepotManagement.ViewModels
{
    public class InventoryWarningReportViewModel : BaseViewModel
    {

        /// <summary>
        /// An empty TWGoodsStore reused as the query for each refresh; nothing in this class sets
        /// its fields.
        /// </summary>
        TWGoodsStore wGoodsStore = new TWGoodsStore();

        ObservableCollection<InventoryWarning> _twGoodsStores;

        public InventoryWarningReportViewModel()
        {
            DisPlayName = "库存预警报告";
            Refresh();
        }
        public void Refresh()
        {
            try
            {
                TwGoodsStores = ServiceConnect.WareHouseConnect.SearchInventoryAlarm(wGoodsStore);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The getter creates an empty collection when none is set, so export can iterate it before
        /// any data is assigned.
        /// </summary>
        public ObservableCollection<InventoryWarning> TwGoodsStores
        {
            get
            {
                if (_twGoodsStores == null) _twGoodsStores = new ObservableCollection<InventoryWarning>();
                return _twGoodsStores;
            }
            set
            {
                _twGoodsStores = value;
                this.RaisePropertyChanged("TwGoodsStores");
            }

        }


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
        /// <summary>
        /// 导出数据
        /// </summary>
        private void ExportData()
        {
            var excelRpt = new ExportToExcelByNPOI<InventoryWarning, List<InventoryWarning>>();
            // Nothing is built or written unless SetSavePath returns true.
            if (excelRpt.SetSavePath("库存预警"))
            {
                excelRpt.dataToExport = CreateExportDataSoure();
                excelRpt.customExportData = CreateDic_Guest();
                excelRpt.GenerateExcel(DataTransformFunc_Guest);
            }
        }
        /// <summary>
        /// Returns every value unchanged, because the switch has only its default case.
        /// </summary>
        private object DataTransformFunc_Guest(string name, object value)
        {
            object rnValue = null;
            switch (name)
            {
                default:
                    rnValue = value;
                    break;
            }
            return rnValue;
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic_Guest()
        {
            // Keys are InventoryWarning property names and values are the header text for the five
            // exported columns.
            return new Dictionary<string, string>()
            {
                {"GoodsTitle","品名"},
                {"StoreNum","当前库存"},
                {"UnitTitle","单位"},
                {"Maximum","最高库存量"},
                {"Minimum","最低库存量"},
            };
        }
        /// <summary>
        /// Copies the references of the currently loaded rows into a List, the collection type the
        /// exporter is declared with. An empty grid yields an empty list.
        /// </summary>
        private List<InventoryWarning> CreateExportDataSoure()
        {
            var lst = new List<InventoryWarning>();
            foreach (var item in TwGoodsStores)
            {
                var tw = new InventoryWarning();
                tw = item;
                lst.Add(tw);
            }
            return lst;
        }
        private bool CanExecExport(object o)
        {
            return true;
        }
    }
}
