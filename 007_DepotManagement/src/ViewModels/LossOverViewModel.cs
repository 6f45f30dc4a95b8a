/*
 * Lists stock-loss and stock-overage vouchers and shows the details of the one selected.
 * Construction loads every voucher with an empty filter. The search command and every change to
 * SearchText re-query through a filter object kept between searches. Choosing a voucher loads its
 * detail rows. The two add commands open modal entry windows and, once those close, re-run the
 * search so a newly saved voucher appears.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Common.Command;
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using Model;


namespace DepotManagement.ViewModels
{
    public class LossOverViewModel : BaseViewModel
    {
        #region 变量定义

        private ICommand _searchCommand;
        private ObservableCollection<LossOverSerialNo> _lossOverSerialNoList;
        private LossOverSerialNo _lossOverSerialNo;
        private ObservableCollection<LossOverDetailClient> _lossOverDetailNoList;
        private string _searchText;
        private DateTime? _beginDateTime;
        private DateTime? _endDateTime;
        private RelayCommand _addLossOverCommand;
        private RelayCommand _addOverCommand;
        /// <summary>
        /// This filter is reused by every search, so fields set by one search stay set for the
        /// next.
        /// </summary>
        TWLossOverflow twLossOverflow = new TWLossOverflow();
        #endregion

        #region 页面初始化

        public LossOverViewModel()
        {
            Refresh();
        }

        public void Refresh()
        {
            GetSearchWGoodsIn();//加载入库报损单
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// 获取入库报损单
        /// </summary>
        private void GetSearchWGoodsIn()
        {
            // Uses a fresh blank filter rather than twLossOverflow, so the initial load ignores
            // any search text or dates.
            LossOverSerialNoList = ServiceConnect.WareHouseConnect.QueryWLossOverflow(new TWLossOverflow());
        }
        #endregion

        #region 命令定义
        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    _searchCommand = new RelayCommand(param => ExcuteSearchCommand(), param => IsSearchCommand);
                }
                return _searchCommand;
            }
        }
        public bool IsSearchCommand
        {
            get { return true; }
        }
        private void ExcuteSearchCommand()
        {

            // The begin date is cut to midnight and the end date moved one day later, so the range
            // covers the whole end day: an end of day D at midnight becomes D+1 at midnight. A
            // time of day on EndDateTime is kept and shifts that bound by the same amount.
            twLossOverflow.WhereBeginTime = BeginDateTime == null ? (DateTime?)null : BeginDateTime.Value.Date;
            twLossOverflow.WhereEndTime = EndDateTime == null ? (DateTime?)null : EndDateTime.Value.AddDays(1);
            // The same text goes into both the voucher code and the warehouse title of the filter.
            twLossOverflow.VoucherCode = SearchText;
            twLossOverflow.Warehouse_title = SearchText;
            LossOverSerialNoList = ServiceConnect.WareHouseConnect.QueryWLossOverflow(twLossOverflow);
        }


        /// <summary>
        /// 获得choose中的流水号（采购单）
        /// </summary>
        public ObservableCollection<LossOverSerialNo> LossOverSerialNoList
        {
            get
            {
                if (_lossOverSerialNoList == null)
                {
                    _lossOverSerialNoList = new ObservableCollection<LossOverSerialNo>();
                }
                return _lossOverSerialNoList;
            }
            set
            {
                _lossOverSerialNoList = value;
                RaisePropertyChanged("LossOverSerialNoList");
            }
        }


        /// <summary>
        /// 当前选择的入库报损单
        /// </summary>
        public LossOverSerialNo LossOverSerialNo
        {
            get
            {
                return _lossOverSerialNo;
            }
            set
            {
                _lossOverSerialNo = value;
                RaisePropertyChanged("LossOverSerialNo");
                // A null selection leaves the previously loaded details in place.
                if (LossOverSerialNo != null)
                {
                    var warehouseGoodsOut = new TWLossOverflow();
                    // The voucher's LossOverCode is the key for the detail query.
                    warehouseGoodsOut.VoucherCode = LossOverSerialNo.LossOverCode;
                    LossOverDetailList = ServiceConnect.WareHouseConnect.QueryWGoodsOut(warehouseGoodsOut);
                }
            }
        }
        /// <summary>
        /// 采购明细
        /// </summary>
        public ObservableCollection<LossOverDetailClient> LossOverDetailList
        {
            get
            {
                if (_lossOverDetailNoList == null)
                {
                    _lossOverDetailNoList = new ObservableCollection<LossOverDetailClient>();
                }
                return _lossOverDetailNoList;
            }
            set
            {
                _lossOverDetailNoList = value;
                RaisePropertyChanged("LossOverDetailList");
            }
        }

        /// <summary>
        /// 搜索框搜索的值
        /// </summary>
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                // Each assignment runs a full server query that also uses the current date range,
                // so setting the text applies the dates without the search command.
                _searchText = value;
                RaisePropertyChanged("SearchText");

                //搜索框搜索的时候进行模糊搜索
                ExcuteSearchCommand();
            }
        }
        /// <summary>
        /// 搜索时间的开始时间
        /// </summary>
        public DateTime? BeginDateTime
        {
            get { return _beginDateTime; }
            set
            {
                // A new date takes effect only on the next search; changing it does not query.
                _beginDateTime = value;
                RaisePropertyChanged("BeginDateTime");
            }
        }
        /// <summary>
        /// 搜索时间的结束时间
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return _endDateTime; }
            set
            {
                _endDateTime = value;
                RaisePropertyChanged("EndDateTime");
            }
        }

        /// <summary>
        /// 物品出库
        /// </summary>
        public RelayCommand AddLossOverCommand
        {
            get
            {
                if (_addLossOverCommand == null)
                {
                    _addLossOverCommand = new RelayCommand(p => AddLossOver(), p => CanAddLossOver);
                }
                return _addLossOverCommand;
            }
        }

        /// <summary>
        /// 物品入库
        /// </summary>
        public RelayCommand AddOverCommand
        {
            get
            {
                if (_addOverCommand == null)
                {
                    _addOverCommand = new RelayCommand(p => AddOver(), p => CanAddLossOver);
                }
                return _addOverCommand;
            }
        }
        /// <summary>
        /// 物品入库的执行方法
        /// </summary>
        private void AddOver()
        {
            var win = new OverDetail
            {
                Owner = Application.Current.MainWindow
            };
            // ShowDialog blocks until the entry window closes, so the search below sees anything
            // that window saved.
            win.ShowDialog();
            ExcuteSearchCommand();//随后刷新该页
        }
        /// <summary>
        /// Always true, so both add commands are always enabled.
        /// </summary>
        public bool CanAddLossOver
        {
            get { return true; }
        }

        /// <summary>
        /// 物品出库的执行方法
        /// </summary>
        private void AddLossOver()
        {
            var woodsOut = new LossOverDetail
            {
                Owner = Application.Current.MainWindow
            };
            woodsOut.ShowDialog();//显示物品出库的模态窗口
            ExcuteSearchCommand();//随后刷新该页
        }

        #endregion
    }
}
