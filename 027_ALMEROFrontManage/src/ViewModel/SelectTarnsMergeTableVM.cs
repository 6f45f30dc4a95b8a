/*
 * Lets the user pick one or more tables whose orders are still open, for a table transfer or
 * merge. The constructor stores the target table, then Init loads the areas and selects an "all"
 * entry, and then Refresh queries the tables; this order matters because Refresh reads
 * TableAreaItem. Each query filters by area and table name, requires the link, undo-checkout,
 * checkout and discard flags to be 0, and drops the target table. Confirming copies the selection
 * into RetItemList, sets Flag to 1 and sends the close message.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ALMERO.Services.ServiceConnect;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;



using LiveCharts.Wpf;



namespace ALMERO.FrontManage.ViewModel
{
    public class SelectTarnsMergeTableVM : BaseViewModel
    {
        private string _TarTable;
       
        /// <summary>
        /// Init must run before Refresh, because Refresh reads TableAreaItem.AreaCode and
        /// TableAreaItem is null until Init sets it.
        /// </summary>
        public SelectTarnsMergeTableVM( string tartable)
        {
            _TarTable = tartable;
            Init();
            Refresh();
        }

        /// <summary>
        /// 刷新台位
        /// </summary>
        public void Refresh()
        {
            YUOrder item = new YUOrder();
            // A null AreaCode comes from the "all" entry that Init inserts.
            item.AreaCode = TableAreaItem.AreaCode;
            item.TableName = TableName;
            item.IsLink = 0;
            item.IsUndoCheckout = 0;
            item.CheckoutState = 0;
            item.DiscardFlag = 0;
            item.HotelCode = User.GetSiteCode().HotelCode;
            item.SiteCode = User.GetSiteCode().SiteCode;
            // An empty or null target table skips the exclusion filter.
            if (_TarTable!=""&&_TarTable!=null)
            {
                // Tables whose number equals the target table are dropped, so the target cannot
                // pick itself.
                OrderTableList = ServiceConnect.FrontConnect.SearchOrderAndTableForList(item).Where(x => x.TableNumber != _TarTable).ToObservableCollection<YUOrder>();
            }
            else
            {
                // This result is sorted too, because the OrderTableList setter orders any non-null
                // list by TableNo.
                OrderTableList = ServiceConnect.FrontConnect.SearchOrderAndTableForList(item);
            }
        }
              
        #region 查询
        private RelayCommand _SelectTableComm;

        public ICommand SelectTableComm
        {
            get
            {
                return _SelectTableComm ?? (_SelectTableComm = new RelayCommand(
                    param =>
                    {
                        SelectCom();
                    }
                    ));
            }
        }

        /// <summary>
        /// The select and filter commands both just run Refresh again with the current area and
        /// table name.
        /// </summary>
        public void SelectCom()
        {
            Refresh();
        }
        #endregion

        #region 查询
        private RelayCommand _SelectProComm;

        public ICommand SelectProComm
        {
            get
            {
                return _SelectProComm ?? (_SelectProComm = new RelayCommand(
                    param =>
                    {
                        SelectPro();
                    }
                    ));
            }
        }

        public void SelectPro()
        {
            Refresh();
        }
        #endregion

       

        #region 确定
        private RelayCommand _ConfirmComm;
        public ICommand ConfirmComm
        {
            get
            {
                return _ConfirmComm ?? (_ConfirmComm = new RelayCommand(
                    param =>
                    {
                        Comfirm();
                    }
                    ));
            }
        }

        public void Comfirm()
        {
            Flag = 1;
            // Each selected object is cast to YUOrder, so a selection holding any other type
            // throws here. Items are appended, so confirming twice adds the selection twice.
            SelectOrderTable.ToList().ForEach(c => { RetItemList.Add((YUOrder)c); });
            Messenger.Default.Send<string>("CloseSelectTarnsMerge");
        }

        private ObservableCollection<YUOrder> _RetItemList= new ObservableCollection<YUOrder>();

        public ObservableCollection<YUOrder> RetItemList
        {
            get { return _RetItemList; }
            set { _RetItemList = value; RaisePropertyChanged("RetItemList"); }
        }
        #endregion

        void Init()
        {
            TableArealList = ServiceConnect.SysConnect.SearchTableAreaForList(new TableAreaModel { IsDelete = 0 });
            // The entry inserted at index 0 has a null AreaCode, which lets the query return
            // tables in all areas.
            TableArealList.Insert(0,new TableAreaModel() { AreaName = "全部", AreaCode = null }); 
            // Picks the inserted "all" entry, so the first Refresh is not limited to one area.
            TableAreaItem = TableArealList.First(); 
        }
        
        #region 区域
        private ObservableCollection<ALMERO.SvcModel.Dining.TableAreaModel> _TableArealList;

        public ObservableCollection<ALMERO.SvcModel.Dining.TableAreaModel> TableArealList
        {
            get
            {
                if (_TableArealList == null)
                {
                    _TableArealList = new ObservableCollection<ALMERO.SvcModel.Dining.TableAreaModel>();
                }
                return _TableArealList;
            }
            set
            {
                _TableArealList = value; RaisePropertyChanged("TableArealList");
            }
        }
        #endregion

        #region 当前区域
        private ALMERO.SvcModel.Dining.TableAreaModel _TableAreaItem;

        public ALMERO.SvcModel.Dining.TableAreaModel TableAreaItem
        {
            get { return _TableAreaItem; }
            set { _TableAreaItem = value; RaisePropertyChanged("TableAreaItem"); }
        }
        #endregion

        #region 预定台位列
        private ObservableCollection<YUOrder> _OrderTableList;

        public ObservableCollection<YUOrder> OrderTableList
        {
            get
            {
                if (_OrderTableList == null)
                {
                    _OrderTableList = new ObservableCollection<YUOrder>();
                }
                return _OrderTableList;
            }
            set
            {
                // A null value is stored as is; the getter then replaces it with a new empty
                // collection.
                if (value==null)
                {
                    _OrderTableList = value;
                }
                else
                {
                    // Stores a sorted copy, so later changes to the passed collection do not show
                    // up here.
                    _OrderTableList = value.OrderBy(p => p.TableNo).ToObservableCollection<YUOrder>();  
                }
                RaisePropertyChanged("OrderTableList");
            }
        }
        #endregion

        #region 存储选中项
        /// <summary>
        /// Typed as object because Comfirm casts each item to YUOrder.
        /// </summary>
        private ObservableCollection<object> _SelectOrderTable;
        public ObservableCollection<object> SelectOrderTable
        {
            get
            {
                if (_SelectOrderTable == null)
                {
                    _SelectOrderTable = new ObservableCollection<object>();
                }
                return _SelectOrderTable;
            }
            set
            {
                _SelectOrderTable = value; RaisePropertyChanged("SelectOrderTable");
            }
        }
        #endregion

        #region 台位
        private string _TableName;

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; RaisePropertyChanged("TableName"); }
        }
        #endregion

        /// <summary>
        /// Stays 0 until Comfirm sets it to 1.
        /// </summary>
        int flag;
        public int Flag
        {
            get
            {
                return flag;
            }
            set
            {
                flag = value;
                RaisePropertyChanged("Flag");
            }
        }
    }
}
