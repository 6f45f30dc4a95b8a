/*
 * Prepares the outstanding-payables report. It loads the supplier list for the filter, adds an
 * all-suppliers entry at the top and selects it, then runs Search. Search empties WopayList,
 * replaces it with a new collection and builds a TWUnitAccount filter from the selected supplier
 * and the Chooserq date range.
 */
using System;
using System.Collections.ObjectModel;
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using Model;
using System.Windows.Input;


namespace DepotManagement.ViewModels
{
    public class OutstandingPayablesReportVm : BaseViewModel
    {
        #region 属性变量定义

        TWSupplier[] _twWSupplier;
        private RelayCommand _searchCommand;
        public ObservableCollection<TWSupplier> WSupplierList { get; set; }
        private ObservableCollection<WSupplier> _twOpay;
        private TWSupplier _selectTwWSupplier;
        private Chooserq _chooserq;
        #endregion

        #region 初始化界面

        public OutstandingPayablesReportVm()
        {
            DisPlayName = "应付欠款报告";
            Refresh();
        }

        public void Refresh()
        {
            WSupplierList = new ObservableCollection<TWSupplier>();
            var model = new TWSupplier();
            try
            {
                // The service result replaces the empty list created just above.
                WSupplierList = ServiceConnect.WareHouseConnect.SearchWSupplier(model, "1");
            }
            catch (Exception)
            {

                throw;
            }
            // The placeholder carries only a title, so its SupplierCode is unset. It is inserted
            // after the load so it sits at index 0.
            WSupplierList.Insert(0, new TWSupplier { SupplierTitle = "所有供应商" });
            // Search reads the _selectTwWSupplier field directly, so the selection must be set
            // before Search runs.
            SelectTwWSupplier = WSupplierList[0];
            Search();
        }

        #endregion

        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    _searchCommand = new RelayCommand(param => Search());
                }
                return _searchCommand;
            }
        }
        private void Search()
        {
            DateTime? beginTime = null;
            DateTime? endTime = null;
            WopayList.Clear();
            WopayList = new ObservableCollection<WSupplier>();
            // The end time is read only when a begin time exists; an end time on its own is
            // ignored and both bounds stay null.
            if (Chooserq._where_begintime != null)
            {
                beginTime = Convert.ToDateTime(Chooserq._where_begintime);
                endTime = Convert.ToDateTime(Chooserq._where_endtime);
            }

            var twunt = new TWUnitAccount();
            twunt.SupplierCode = _selectTwWSupplier.SupplierCode;
            twunt.WhereBeginTime = beginTime;
            twunt.WhereEndTime = endTime;
        }

        /// <summary>
        /// 供应商集合
        /// </summary>
        public ObservableCollection<WSupplier> WopayList
        {
            get
            {
                if (_twOpay == null)
                {
                    _twOpay = new ObservableCollection<WSupplier>();
                }
                return _twOpay;
            }
            set
            {
                _twOpay = value;
                RaisePropertyChanged("WopayList");
            }
        }

        /// <summary>
        /// 当前选中的供应商
        /// </summary>
        public TWSupplier SelectTwWSupplier
        {
            get
            {
                if (_selectTwWSupplier == null)
                {
                    _selectTwWSupplier = new TWSupplier();
                }
                return _selectTwWSupplier;
            }
            set
            {
                // This setter raises no change notification, unlike most other properties here.
                _selectTwWSupplier = value;
            }
        }

        /// <summary>
        /// 供应商条件名称
        /// </summary>
        public Chooserq Chooserq
        {
            get
            {
                // Created on first read, so Search can read its dates before any are chosen.
                if (_chooserq == null)
                {
                    _chooserq = new Chooserq();
                }
                return _chooserq;
            }
            set
            {
                _chooserq = value;
            }
        }
        #endregion
    }
}
