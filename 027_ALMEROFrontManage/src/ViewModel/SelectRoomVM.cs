/*
 * Searches the current hotel's orders by name for the room picker, one page at a time, and tracks
 * the order the view selects. Construction and SelectRoomComm both run Refresh on
 * Constants.PageIndex. Refresh stores the service page in Page and then copies its List into
 * OrderList for binding.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using System.Windows.Input;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.Thread;

namespace ALMERO.FrontManage.ViewModel
{
    public class SelectRoomVM : BaseViewModel
    {
        private RelayCommand _SelectRoomComm;
        private string _SearchText;
        private OrderModel _selectOrder;
        private ObservableCollection<OrderModel> _OrdeList;
        private DataPage<OrderModel> _page;

        public SelectRoomVM() {
            Refresh(Constants.PageIndex);
        }
        
        /// <summary>
        /// Always filters by the logged-in user's hotel code. The search text is trimmed and sent
        /// as Name, and blank or whitespace-only text is sent as null. The page size is
        /// Constants.PageSize.
        /// </summary>
        public void Refresh(int pageindex)
        {
            string SearchN = null;
            if (SearchText != null && !string.IsNullOrWhiteSpace(SearchText.Trim()))
                SearchN = SearchText.Trim();
            //房态列表
            Page = ServiceConnect.HotelConnect.SearchOrderList(new OrderModel { Name=SearchN, HotelCode = User.GetUser().HotelCode }, new PageUtil(1) { PageIndex = pageindex, Pagesize = Constants.PageSize });
            OrderList = Page.List;
        }
        public ICommand SelectRoomComm
        {
            get
            {
                // The command is created on first read and reused. Its parameter is ignored, and
                // each run goes back to the first page using the current SearchText.
                return _SelectRoomComm ?? (_SelectRoomComm = new RelayCommand(param =>
                   {
                       SelectRoom();
                   }));
            }
        }
        public void SelectRoom()
        {
            Refresh(Constants.PageIndex);
        }

        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        public OrderModel SelectOrder
        {
            get { return _selectOrder; }
            set
            {
                _selectOrder = value;
                RaisePropertyChanged("SelectOrder");
            }
        }
        /// <summary>
        /// 房态列表
        /// </summary>
        public ObservableCollection<OrderModel> OrderList
        {
            // Returns an empty collection instead of null when nothing is loaded, and keeps that
            // instance for later reads.
            get { return _OrdeList = _OrdeList ?? new ObservableCollection<OrderModel>(); }
            set
            {
                _OrdeList = value;
                RaisePropertyChanged("OrderList");
            }
        }
        public DataPage<OrderModel> Page
        {
            // A page read before any search is a new empty DataPage, not null.
            get { return _page = _page ?? new DataPage<OrderModel>(); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
    }
}
