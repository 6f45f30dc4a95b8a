/*
 * Loads stock-in records from the warehouse service into a bindable list, shows the detail rows of
 * whichever record is selected, and lets the user filter, add goods and print. The constructor's
 * Refresh fills the list with an unfiltered query. Later searches go through ExecSearch, which
 * first writes the date range and search text into the shared twGoodsIn criteria object and then
 * queries. Setting SearchText runs a search at once, while date changes only take effect on the
 * next search. Selecting a record issues a second query keyed by its InCode, and printing also
 * depends on that selection.
 */
namespace DepotManagement.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;

    using Model;
    using Common;
    using Common.ViewModelBase;

    using MELREVIO.Server.Models.Depot;
    using MELREVIO.Client.Services;

    public class PutInStockViewModel : BaseViewModel
    {
        #region ==字段==

        /// <summary>
        /// 选中的项
        /// </summary>
        private PutInSerialNo _SelectPutInSerialNo;

        /// <summary>
        /// 入库单列表
        /// </summary>
        private ObservableCollection<PutInSerialNo> _PutInSerialNoList = new ObservableCollection<PutInSerialNo>();

        /// <summary>
        /// 待入库列表
        /// </summary>
        private ObservableCollection<PutInSerialNo> _TwPutInDetailList = new ObservableCollection<PutInSerialNo>();

        /// <summary>
        /// 搜索条件
        /// </summary>
        private string _SearchText;

        /// <summary>
        /// 入库类型
        /// </summary>
        private TWGoodsIn _twGoodsIn = new TWGoodsIn();

        /// <summary>
        /// 开始日期
        /// </summary>
        private DateTime? _BeginDateTime;

        /// <summary>
        /// 结束日期
        /// </summary>
        private DateTime? _EndDateTime;

        #endregion

        public PutInStockViewModel()
        {
            // The first service query runs inside the constructor, so the list is already filled
            // when the view binds to it.
            this.Refresh();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void Refresh()
        {
            this.GetSearchWGoodsIn();
        }

        /// <summary>
        /// 入库单列表
        /// </summary>
        private void GetSearchWGoodsIn()
        {
            // Queries with a new empty TWGoodsIn rather than twGoodsIn, so a refresh ignores the
            // current text and date filters.
            this.PutInSerialNoList = ServiceConnect.WareHouseConnect.QueryWGoodsIn(new TWGoodsIn());
        }
        /// <summary>
        /// 入库列表
        /// </summary>
        public ObservableCollection<PutInSerialNo> PutInSerialNoList
        {
            get { return _PutInSerialNoList; }
            set
            {
                _PutInSerialNoList = value;
                this.RaisePropertyChanged("PutInSerialNoList");
            }
        }

        /// <summary>
        /// 明细列表
        /// </summary>
        public PutInSerialNo SelectPutInSerialNo
        {
            get { return _SelectPutInSerialNo; }
            set
            {
                _SelectPutInSerialNo = value;
                this.RaisePropertyChanged("SelectPutInSerialNo");

                // Setting null, for example when the list is replaced, leaves the detail list as
                // it was instead of clearing it.
                if (SelectPutInSerialNo != null)
                {
                    TWGoodsIn point = new TWGoodsIn();
                    point.InCode = SelectPutInSerialNo.InCode;
                    // Clearing the old collection first empties anything still bound to it before
                    // the collection returned by the service replaces it.
                    this.TwPutInDetailList.Clear();
                    this.TwPutInDetailList = ServiceConnect.WareHouseConnect.SearchWGoodsIn(point);
                }
            }
        }
        /// <summary>
        /// Holds the detail rows of the selected record, and each new selection replaces the whole
        /// collection.
        /// </summary>
        public ObservableCollection<PutInSerialNo> TwPutInDetailList
        {
            get { return _TwPutInDetailList; }
            set
            {
                _TwPutInDetailList = value;
                this.RaisePropertyChanged("TwPutInDetailList");
            }
        }

        /// <summary>
        /// 按入库流水号/仓管员/供应商/制单人/审核人搜索
        /// </summary>
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                this._SearchText = value;
                this.RaisePropertyChanged("SearchText");
                // Every change of the text runs a full service query with the current dates and
                // text, with no separate confirmation step.
                this.ExecSearch();
            }
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        public TWGoodsIn twGoodsIn
        {
            get { return _twGoodsIn; }
            set
            {
                this._twGoodsIn = value;
                this.RaisePropertyChanged("twGoodsIn");
            }
        }

        /// <summary>
        /// 按入库开始日期搜索
        /// </summary>
        public DateTime? BeginDateTime
        {
            get { return _BeginDateTime; }
            set
            {
                _BeginDateTime = value;
                this.RaisePropertyChanged("BeginDateTime");
            }
        }

        /// <summary>
        /// 按入库结束日期搜索
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return _EndDateTime; }
            set
            {
                _EndDateTime = value;
                this.RaisePropertyChanged("EndDateTime");
            }
        }



        /// <summary>
        /// 增加新物品
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand AddGoodsCommand
        {
            get
            {
                // A new command object is built on each read of this property.
                return new Microsoft.Practices.Prism.Commands.DelegateCommand((Action)ExecAddGoods,
                    (Func<bool>)CanExecAddGoods);
            }
        }

        private void ExecAddGoods()
        {
            //入库管理－添加物品
            ChildWindow.PutInGoodsView perView = new DepotManagement.ChildWindow.PutInGoodsView();
            // ShowDialog blocks while the dialog is open, so the search below runs only after the
            // dialog has closed.
            perView.Owner = Application.Current.MainWindow;
            perView.ShowDialog();

            //入库管理－添加物品－关闭后刷新列表
            this.ExecSearch();
        }

        private bool CanExecAddGoods()
        {
            return true;
        }

        public Microsoft.Practices.Prism.Commands.DelegateCommand PrintRKD
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand((Action)ExecPrint,
                     (Func<bool>)CanPrint);
            }
        }

        private bool CanPrint()
        {
            return true;
        }
        private void ExecPrint()
        {
            // Nothing is printed without a selected record, because the print data is looked up by
            // its InCode.
            if (this.SelectPutInSerialNo == null)
            {
                return;
            }
            // The current user is cast to THUser to get the hotel code, which together with the
            // InCode selects the print data that is handed to GoodsInRenderer.
            PrintDocument.CommonPrintNew.Print<MELREVIO.Server.NewModel.Hotel.PrintModel.GoodsInPrintModelS>(MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetGoodInDataSource(this.SelectPutInSerialNo.InCode, ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode), new PrintDocument.DocumentRenderer.GoodsInRenderer());
        }

        /// <summary>
        /// 按入库流水号/仓管员/供应商/制单人/审核人搜索物品
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand SearchCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(new Action(this.ExecSearch), new Func<bool>(this.CanExecSearch));
            }
        }

        private void ExecSearch()
        {
            DateTime? beginDateTime = null;
            // The start is cut to midnight, and the end is moved to midnight of the following day
            // so the whole end day is included: an end value of 15:30 on some day becomes 00:00 of
            // the next day. An unset date sends null, the local variable, for that bound.
            twGoodsIn.WhereBeginTime = BeginDateTime.HasValue ? (DateTime?)BeginDateTime.Value.Date : beginDateTime;
            twGoodsIn.WhereEndTime = EndDateTime.HasValue ? (DateTime?)EndDateTime.Value.Date.AddDays(1) : beginDateTime;
            // A null or empty SearchText is passed on as InCode without change.
            twGoodsIn.InCode = SearchText;

            // Replacing the list raises the PutInSerialNoList notification, and the current
            // selection is not reset here.
            PutInSerialNoList = ServiceConnect.WareHouseConnect.QueryWGoodsIn(twGoodsIn);
        }

        private bool CanExecSearch()
        {
            return true;
        }
    }
}
