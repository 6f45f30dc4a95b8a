/*
 * Backs a dialog that searches change-order history for the current hotel and site by creator and
 * time range, one page at a time, and lets the user pick one order. Construction sets the range
 * from today's midnight to tomorrow's midnight and loads page 1. Queries run through
 * AsyncLoadData, which replaces Page and OrderList and then clears IsBusy. Confirming with a
 * selected order sets Flag and closes the host window, so the opener reads Flag and
 * SelectedOrderItem after the dialog returns.
 */
using System;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using ALMERO.Common;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.ChangeOrder;
using ALMERO.Services.ServiceConnect;
using System.Windows.Input;
using System.Windows;
using MELREVIO.Controls.NotificationShowMessage;

namespace ALMERO.FrontManage.ViewModel
{
    public class QueryChangeHistoryOrderVM : BaseViewModel
    {
        #region 私有字段

        /// <summary>
        /// The window that ConfirmCommandFunc closes after a valid selection.
        /// </summary>
        private readonly Window _hostWindow;

        private ICommand _searchCommand;
        private ICommand _confirmCommand;

        private bool _IsBusy;

        private DataPage<ChangeOrderModel> _page;
        private ObservableCollection<ChangeOrderModel> _orderList;

        private ChangeOrderModel _SelectedOrderItem;

        private string _createName;
        private DateTime? _beginTime, _endTime;
        #endregion

        #region 公开属性
        /// <summary>
        /// Stays false unless the user confirms a selected order. Closing the window any other way
        /// leaves it false.
        /// </summary>
        public bool Flag { get; private set; }
        #endregion
        #region 构造函数

        public QueryChangeHistoryOrderVM(Window window)
        {
            _hostWindow = window;
            Init();
        }

        private void Init()
        {
            BeginTime = DateTime.Now.Date;
            // Midnight of the next day, so the default range covers the whole of today.
            EndTime = DateTime.Now.Date.AddDays(1);

            Refresh(1);
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // The first callback runs the paged query and assigns the results. The second callback
            // resets IsBusy.
            new AsyncLoadData().LoadData(()=>
            {
                // Filters use the current CreateName, BeginTime and EndTime as they stand. A null
                // or empty creator is passed on unchanged.
                var page = FrontConnect.SearchChangeOrderModelForPage(
                    new ChangeOrderModel
                    {
                        HotelCode = User.GetUser().HotelCode,
                        SiteCode = User.GetSiteCode().SiteCode,
                        Creator = CreateName,
                        BeginTime = BeginTime,
                        EndTime = EndTime,
                    },
                    new PageUtil(pageIndex)
                    {
                        PageIndex = pageIndex,
                        Pagesize = Constants.PageSize
                    });
                
                Page = page;
                // The visible list is replaced by the page's own collection instead of being
                // filled item by item.
                OrderList = Page.List;
            },()=> { IsBusy = false; });
            
            
        }

        #endregion

        #region 命令
        /// <summary>
        /// 查询
        /// </summary>
        public ICommand SearchCommand => _searchCommand ?? (_searchCommand = new RelayCommand(SearchCommandFunc));

        private void SearchCommandFunc()
        {
            // A new search always restarts at page 1, so changed filters are not applied to a page
            // index from the old result.
            Refresh(1);
        }

        /// <summary>
        /// 确认
        /// </summary>
        public ICommand ConfirmCommand => _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmCommandFunc));

        private void ConfirmCommandFunc()
        {
            // Catches both a missing selection and a selected order with an empty order number.
            if (string.IsNullOrEmpty(SelectedOrderItem?.OrderNo))
            {
                NotificationShow.ShowWarningBox("请选择订单");
                return;
            }
            // Flag is set before Close, so it is already true when the opener resumes.
            Flag = true;
            _hostWindow.Close();
        }
        #endregion

        #region 公开属性

        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises a change notification only when the value actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public DataPage<ChangeOrderModel> Page
        {
            get { return _page; }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        public ObservableCollection<ChangeOrderModel> OrderList
        {
            get { return _orderList; }
            set
            {
                _orderList = value;
                RaisePropertyChanged("OrderList");
            }
        }

        public ChangeOrderModel SelectedOrderItem
        {
            get { return _SelectedOrderItem; }
            set
            {
                _SelectedOrderItem = value;
                RaisePropertyChanged("SelectedOrderItem");
            }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateName
        {
            get { return _createName; }
            set
            {
                _createName = value;
                RaisePropertyChanged("CreateName");
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginTime
        {
            get
            {
                return _beginTime;
            }
            set
            {
                _beginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }
        #endregion
    }
}
