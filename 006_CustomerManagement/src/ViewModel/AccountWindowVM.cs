/*
 * Holds a list of UnitResultPara rows for a window and exports it to Excel through an NPOI-based
 * exporter. ExportCommand runs ExecExport, then ExportData. ExportData sets a save path, supplies
 * the list and a property-to-header map, and generates the file with a pass-through value
 * transform.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MELREVIO.Server.NewModel.Hotel;
using Microsoft.Practices.Prism.Commands;

namespace CustomerManagement.ViewModel
{
    public class AccountWindowVM : Common.ViewModelBase.BaseViewModel,INotifyPropertyChanged
    {
        private List<UnitResultPara> _accoutList;

        public AccountWindowVM(List<UnitResultPara> accountlist)
        {
            this.AccoutList = accountlist;
        }
        public List<UnitResultPara> AccoutList
        {
            // Creates an empty list when the field is null, so a null passed to the constructor
            // still gives the exporter an empty list.
            get { return _accoutList ?? (_accoutList = new List<UnitResultPara>()); }
            set
            {
                _accoutList = value;
                this.RaisePropertyChanged("AccoutList");
            }
        }

        #region ExportCommand

        public DelegateCommand<Object> ExportCommand
        {
            // Each read builds a new command, and CanExecExport returns true, so export is always
            // enabled.
            get { return new DelegateCommand<Object>(this.ExecExport, this.CanExecExport); }
        }

        private void ExecExport(Object o)
        {
            ExportData();
        }
        private void ExportData()
        {
            var excel = new MELREVIO.Shared.Utils.ExportToExcelByNPOI<UnitResultPara, List<UnitResultPara>>();
            // Stops without exporting when SetSavePath returns false.
            if (!excel.SetSavePath("挂账账务"))
                return;
            excel.dataToExport = CreateExportDataSoure();
            excel.customExportData = CreateDic();
            excel.GenerateExcel(DataTransformFunc);
        }

        /// <summary>
        /// Returns every value unchanged and ignores the column name.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object transData = null;
            transData = value;
            return transData;
        }
        private Dictionary<string, string> CreateDic()
        {
            // 注意这里数据元素要与UnitResultPara的对象要一致否则会找不到相应的值
            var dic = new Dictionary<string, string>
                          {
                              {"Time", "消费时间"},
                              {"RoomNo", "房号"},
                              {"Name", "客人姓名"},
                              {"UnitName", "单位名称"},
                              {"BusinessDetail", "营业项目"},
                              {"Money", "金额"}
                          };
            return dic;
        }
        private List<UnitResultPara> CreateExportDataSoure()
        {
            // Hands the exporter the same list instance, not a copy.
            return AccoutList;

        }
        private bool CanExecExport(Object o)
        {
            return true;
        }
        #endregion

    }
}
