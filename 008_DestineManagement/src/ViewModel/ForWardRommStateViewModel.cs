/*
 * Backs a forward room-state screen with two independent paged grids: one of room-type rows loaded
 * by SelectFwardRoomTypeStates, and one of room rows loaded by SelectFwardRoomStates for the
 * selected room type. Refresh and RefrshRoooms turn the chosen query-period entry into a target
 * date and fetch rows from ServiceConnect.UserConnect. They wrap each row's Content items in
 * FWRoomModel objects, then either show all rows or keep them in a load list and show the first
 * 20. The up and down commands rebuild the visible collection from that load list, using the
 * shared page size and each grid's own page index, and set the four enable flags the view binds
 * to. A refresh must run before paging, because paging reads the load list and page index that the
 * refresh resets.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

using Model;
using Model.UserModels;
using Common;
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Room;
using MELREVIO.Client.Services;
namespace DestineManagement.ViewModel
{
    public class ForWardRommStateViewModel : BaseViewModel
    {
        private IUnityContainer _unity;
        private IRegionManager _region;

        /// <summary>
        /// Each command object is built lazily by its property getter and then reused, so every
        /// read of the property returns the same instance.
        /// </summary>
        private RelayCommand _pageupcommand;
        private RelayCommand _pagedowncommand;
        private RelayCommand _roompageupcommand;
        private RelayCommand _roompagedowncommand;

        /// <summary>
        /// Backing values for the four enable flags. The code always sets them through the _Is...
        /// properties so that change notifications reach the view.
        /// </summary>
        private bool _isroomtypeuppage;
        private bool _isroomtypedownpage;
        private bool _isroomuppage;
        private bool _isroomdownpage;

        /// <summary>
        /// Rows per page for both grids. It is also the threshold above which a refresh keeps rows
        /// in a load list instead of showing them all at once.
        /// </summary>
        private int _pagecount = 20;
        /// <summary>
        /// 1-based page of the room-type grid. Refresh resets it to 1, and RoomTypePageDown
        /// advances it only after filling the new page.
        /// </summary>
        private int _pageindex = 1;
        /// <summary>
        /// 1-based page of the room grid, reset by RefrshRoooms and changed only by RoomPageUp and
        /// RoomPageDown.
        /// </summary>
        private int _roompageindex = 1;

        public ForWardRommStateViewModel(IUnityContainer unity, IRegionManager region)
        {
            // Sets the title shown for this view and keeps the injected container and region
            // manager in fields.
            this.DisPlayName = "远期房态";
            this._unity = unity;
            this._region = region;
        }


        #region 页码 属性
        /// <summary>
        /// 上页
        /// </summary>
        public ICommand PageUpCommand
        {
            get
            {
                if (_pageupcommand == null)
                {
                    // The command parameter is ignored; each execution pages the room-type grid
                    // back by one page.
                    _pageupcommand = new RelayCommand(param =>
                        this.RoomTypePageUp());
                }
                return _pageupcommand;
            }
        }
        /// <summary>
        /// 房类预计入住上一页
        /// </summary>
        public void RoomTypePageUp()
        {
            // There is no load list when the last refresh returned 20 rows or fewer and showed
            // them all. In that case the visible rows are left alone and only the flags change.
            if (_LoadFwWardRoomTypes.Count > 0)
            {
                _pageindex--;
                _FwWardRoomTypes.Clear();
                // Worked through: going back from page 3 to page 2 gives start 20, so rows 20 to
                // 39 follow row 0. Going back to page 1 gives start 1, so rows 1 to 20 follow row
                // 0.
                int start = _pageindex == 1 ? 1 : (_pageindex - 1) * _pagecount;
                // Row 0 of the load list is placed first on every page this method builds, ahead
                // of that page's own rows.
                this._FwWardRoomTypes.Add(_LoadFwWardRoomTypes[0]);
                for (int i = start; i < _LoadFwWardRoomTypes.Count(); i++)
                {
                    // The loop runs to the end of the list but keeps only indexes below start +
                    // 20, so a short last page simply ends early.
                    if (i < start + _pagecount)
                    {
                        this._FwWardRoomTypes.Add(_LoadFwWardRoomTypes[i]);
                    }
                }
            }

            // Up is enabled on every page except the first; down is always enabled after moving
            // back.
            if (_pageindex == 1)
            {
                this._IsRoomTypeUpPage = false;
            }
            else
            {
                this._IsRoomTypeUpPage = true;
            }
            this._IsRoomTypeDownPage = true;

        }

        /// <summary>
        /// 下页
        /// </summary>
        public ICommand PageDownCommand
        {
            get
            {
                if (_pagedowncommand == null)
                {
                    // The parameter is ignored; each execution pages the room-type grid forward by
                    // one page.
                    _pagedowncommand = new RelayCommand(param =>
                       this.RoomTypePageDown());
                }
                return _pagedowncommand;
            }
        }
        /// <summary>
        /// 房类下一页
        /// </summary>
        public void RoomTypePageDown()
        {
            // As with paging up, an empty load list leaves the visible rows unchanged, and the
            // index advances only when rows were rebuilt.
            if (_LoadFwWardRoomTypes.Count > 0)
            {
                _FwWardRoomTypes.Clear();
                // The page is built from the index before it is incremented. With 45 loaded rows,
                // a refresh leaves the index at 1, so start is 20: rows 20 to 39 follow row 0, and
                // the index then becomes 2.
                int start = _pageindex * _pagecount;
                this._FwWardRoomTypes.Add(_LoadFwWardRoomTypes[0]);
                for (int i = start; i < _LoadFwWardRoomTypes.Count(); i++)
                {
                    if (i < start + _pagecount)
                    {
                        _FwWardRoomTypes.Add(_LoadFwWardRoomTypes[i]);
                    }
                }

                _pageindex++;
            }

            // Continuing that example, 2 * 20 = 40 is below 45, so down stays enabled. The next
            // call shows row 0 and rows 40 to 44, the index becomes 3, and 60 >= 45 disables down.
            // With an empty load list, 1 * 20 >= 0 also disables it.
            if ((_pageindex * _pagecount) >= this._LoadFwWardRoomTypes.Count)
            {
                this._IsRoomTypeDownPage = false;
            }
            else
            {
                this._IsRoomTypeDownPage = true;
            }
            this._IsRoomTypeUpPage = true;
        }

        #endregion 页码 属性

        #region 属性
        /// <summary>
        /// 点击房类搜索加载
        /// </summary>
        public void Refresh()
        {
            // Both lists are cleared and paging is reset before loading, so stale rows or a
            // leftover page index never mix with the new query.
            this._FwWardRoomTypes.Clear();
            this._LoadFwWardRoomTypes.Clear();
            this._pageindex = 1;
            this._IsRoomTypeUpPage = false;
            this._IsRoomTypeDownPage = false;
            // The date starts at the current time, and the chosen period is added to it. A
            // selection matching none of the five constants leaves the date at now.
            DateTime orderdate = DateTime.Now;
            if (_SelectOrderDate != null)
            {
                if (this._SelectOrderDate.OrderDate.Equals(Constants.Orderdate8))
                {
                    orderdate = orderdate.AddDays(3);
                }
                else if (this._SelectOrderDate.OrderDate.Equals(Constants.Orderdate9))
                {
                    orderdate = orderdate.AddDays(7);
                }
                else if (this._SelectOrderDate.OrderDate.Equals(Constants.Orderdate10))
                {
                    orderdate = orderdate.AddDays(15);
                }
                else if (this._SelectOrderDate.OrderDate.Equals(Constants.Orderdate11))
                {
                    orderdate = orderdate.AddDays(30);
                }
                else if (this._SelectOrderDate.OrderDate.Equals(Constants.Orderdate12))
                {
                    orderdate = orderdate.AddDays(90);
                }
            }

            // Each returned row becomes one ForWardRoomsModel, whose _FwrRooms gets one
            // FWRoomModel for every item in the row's Content.
            var modles = ServiceConnect.UserConnect.SelectFwardRoomTypeStates(orderdate);
            // More than 20 rows go into the load list for paging. With 20 or fewer, the rows go
            // straight into the visible list and the load list stays empty.
            if (modles.Count() > _pagecount)
            {
                foreach (var item in modles)
                {
                    var listmodel = new ForWardRoomsModel();
                    item.Content.ForEach(i =>
                    {
                        listmodel._FwrRooms.Add(new FWRoomModel() { _Content = i });
                    });
                    _LoadFwWardRoomTypes.Add(listmodel);
                }
            }
            else
            {
                foreach (var item in modles)
                {
                    var listmodel = new ForWardRoomsModel();
                    item.Content.ForEach(i =>
                        {
                            listmodel._FwrRooms.Add(new FWRoomModel() { _Content = i });
                        });

                    _FwWardRoomTypes.Add(listmodel);
                }
            }
            if (this._LoadFwWardRoomTypes.Count() != 0)
            {
                // The first screen shows indexes 0 to 19 of the loaded list, so the next page
                // starts at row 20. This branch runs only when more than 20 rows were loaded, so
                // all twenty indexes exist.
                for (var i = 0; i <= this._LoadFwWardRoomTypes.Count(); ++i)
                {
                    if (i < _pagecount)
                    {
                        _FwWardRoomTypes.Add(_LoadFwWardRoomTypes[i]);
                    }
                }
                // Down is enabled only when a load list exists; up stays disabled from the reset
                // above, since the first page is showing.
                _IsRoomTypeDownPage = true;
            }
        }
        public ICommand RoomPageUpCommand
        {
            get
            {
                if (_roompageupcommand == null)
                {
                    _roompageupcommand = new RelayCommand(param =>
                        this.RoomPageUp());
                }
                return _roompageupcommand;
            }
        }
        /// <summary>
        /// 预计入住上一页
        /// </summary>
        public void RoomPageUp()
        {
            // Same paging scheme as RoomTypePageUp, applied to the room grid with its own page
            // index and flags.
            if (_LoadFwWardRooms.Count > 0)
            {
                _roompageindex--;
                _FwWardRooms.Clear();
                int start = _roompageindex == 1 ? 1 : (_roompageindex - 1) * _pagecount;
                this._FwWardRooms.Add(_LoadFwWardRooms[0]);
                for (int i = start; i < _LoadFwWardRooms.Count(); i++)
                {
                    if (i < start + _pagecount)
                    {
                        this._FwWardRooms.Add(_LoadFwWardRooms[i]);
                    }
                }
            }

            // Up is enabled on every room page except the first; down is always enabled after
            // moving back.
            if (_roompageindex == 1)
            {
                this._IsRoomUpPage = false;
            }
            else
            {
                this._IsRoomUpPage = true;
            }
            this._IsRoomDownPage = true;

        }

        public ICommand RoomPageDownCommand
        {
            get
            {
                if (_roompagedowncommand == null)
                {
                    _roompagedowncommand = new RelayCommand(param =>
                       this.RoomPageDown());
                }
                return _roompagedowncommand;
            }
        }
        /// <summary>
        /// 预计入住下一页
        /// </summary>
        public void RoomPageDown()
        {
            // Mirror of RoomTypePageDown for the room grid: it builds the page from the current
            // index, then increments the index and recomputes the down flag from it.
            if (_LoadFwWardRooms.Count > 0)
            {
                _FwWardRooms.Clear();
                int start = _roompageindex * _pagecount;
                this._FwWardRooms.Add(_LoadFwWardRooms[0]);
                for (int i = start; i < _LoadFwWardRooms.Count(); i++)
                {
                    if (i < start + _pagecount)
                    {
                        _FwWardRooms.Add(_LoadFwWardRooms[i]);
                    }
                }

                _roompageindex++;
            }

            if ((_roompageindex * _pagecount) >= this._LoadFwWardRooms.Count)
            {
                this._IsRoomDownPage = false;
            }
            else
            {
                this._IsRoomDownPage = true;
            }
            this._IsRoomUpPage = true;
        }
        /// <summary>
        /// 搜索加载
        /// </summary>
        public void RefrshRoooms()
        {
            // Same reset-then-load order as Refresh, but for the room grid, its load list and its
            // own page index.
            this._FwWardRooms.Clear();
            this._LoadFwWardRooms.Clear();
            this._roompageindex = 1;
            this._IsRoomUpPage = false;
            this._IsRoomDownPage = false;
            DateTime orderdate = DateTime.Now;
            // This uses the room grid's own period selection, which defaults to the first
            // drop-down entry and so gives a 3-day offset unless changed.
            if (_RoomOrderDate != null)
            {
                if (this._RoomOrderDate.OrderDate.Equals(Constants.Orderdate8))
                {
                    orderdate = orderdate.AddDays(3);
                }
                else if (this._RoomOrderDate.OrderDate.Equals(Constants.Orderdate9))
                {
                    orderdate = orderdate.AddDays(7);
                }
                else if (this._RoomOrderDate.OrderDate.Equals(Constants.Orderdate10))
                {
                    orderdate = orderdate.AddDays(15);
                }
                else if (this._RoomOrderDate.OrderDate.Equals(Constants.Orderdate11))
                {
                    orderdate = orderdate.AddDays(30);
                }
                else if (this._RoomOrderDate.OrderDate.Equals(Constants.Orderdate12))
                {
                    orderdate = orderdate.AddDays(90);
                }
            }
            // The room query also passes the selected room type. That value is null when the
            // room-type list is empty.
            var modles = ServiceConnect.UserConnect.SelectFwardRoomStates(orderdate, this._RoomTypeItem);
            // As in Refresh, more than 20 rows are kept for paging, and 20 or fewer are shown
            // directly.
            if (modles.Count() > _pagecount)
            {
                foreach (var item in modles)
                {
                    var listmodel = new ForWardRoomsModel();
                    item.Content.ForEach(i =>
                    {
                        listmodel._FwrRooms.Add(new FWRoomModel() { _Content = i });
                    });
                    _LoadFwWardRooms.Add(listmodel);
                }
            }
            else
            {
                foreach (var item in modles)
                {
                    var listmodel = new ForWardRoomsModel();
                    item.Content.ForEach(i =>
                    {
                        listmodel._FwrRooms.Add(new FWRoomModel() { _Content = i });
                    });
                    _FwWardRooms.Add(listmodel);
                }
            }
            if (this._LoadFwWardRooms.Count() != 0)
            {
                // As with room types, the first screen takes indexes 0 to 19.
                for (var i = 0; i <= this._LoadFwWardRooms.Count(); ++i)
                {
                    if (i < _pagecount)
                    {
                        _FwWardRooms.Add(_LoadFwWardRooms[i]);
                    }
                }
                // Only the down flag is set here; up stays disabled from the reset at the start of
                // this method.
                _IsRoomDownPage = true;
            }
        }
        #endregion

        /// <summary>
        /// 房类上一页是否可用
        /// </summary>
        public bool _IsRoomTypeUpPage
        {
            get
            {
                return _isroomtypeuppage;
            }
            set
            {
                _isroomtypeuppage = value;
                // The raised name matches the property name, which is what a binding on this
                // property listens for.
                this.RaisePropertyChanged("_IsRoomTypeUpPage");
            }
        }
        /// <summary>
        /// 房类下一页是否可用
        /// </summary>
        public bool _IsRoomTypeDownPage
        {
            get
            {
                return _isroomtypedownpage;
            }
            set
            {
                _isroomtypedownpage = value;
                this.RaisePropertyChanged("_IsRoomTypeDownPage");
            }
        }
        /// <summary>
        /// 预计入住上一页是否可用
        /// </summary>
        public bool _IsRoomUpPage
        {
            get
            {
                return _isroomuppage;
            }
            set
            {
                _isroomuppage = value;
                this.RaisePropertyChanged("_IsRoomUpPage");
            }
        }
        /// <summary>
        /// 预计入住下一页是否可用
        /// </summary>
        public bool _IsRoomDownPage
        {
            get
            {
                return _isroomdownpage;
            }
            set
            {
                _isroomdownpage = value;
                this.RaisePropertyChanged("_IsRoomDownPage");
            }
        }
        private ObservableCollection<ForWardRoomsModel> _fwwardroomtypes;
        /// <summary>
        /// 房类预计入住集
        /// </summary>
        public ObservableCollection<ForWardRoomsModel> _FwWardRoomTypes
        {
            get
            {
                // The collection is created on first read, so the refresh and paging code can call
                // Clear and Add without a null check.
                if (_fwwardroomtypes == null)
                {
                    _fwwardroomtypes = new ObservableCollection<ForWardRoomsModel>();
                }
                return _fwwardroomtypes;
            }
            set
            {
                // Replacing the whole collection raises a change for this property. Adds and
                // removals inside it are reported by the ObservableCollection itself.
                _fwwardroomtypes = value;
                this.RaisePropertyChanged("_FwWardRoomTypes");
            }
        }
        private ObservableCollection<ForWardRoomsModel> _loadfwwardroomtypes;
        /// <summary>
        /// 加载房类预计入住集
        /// </summary>
        public ObservableCollection<ForWardRoomsModel> _LoadFwWardRoomTypes
        {
            get
            {
                if (_loadfwwardroomtypes == null)
                {
                    // Also created on first read, so the Count checks in the paging methods see an
                    // empty list rather than null before any refresh.
                    _loadfwwardroomtypes = new ObservableCollection<ForWardRoomsModel>();
                }
                return _loadfwwardroomtypes;
            }
            set
            {
                _loadfwwardroomtypes = value;
                this.RaisePropertyChanged("_LoadFwWardRoomTypes");
            }
        }
        private ObservableCollection<ForWardRoomsModel> _fwwardrooms;
        /// <summary>
        /// 预计入住集
        /// </summary>
        public ObservableCollection<ForWardRoomsModel> _FwWardRooms
        {
            get
            {
                if (_fwwardrooms == null)
                {
                    _fwwardrooms = new ObservableCollection<ForWardRoomsModel>();
                }
                return _fwwardrooms;
            }
            set
            {
                _fwwardrooms = value;
                this.RaisePropertyChanged("_FwWardRooms");
            }
        }
        private ObservableCollection<ForWardRoomsModel> _loadfwwardrooms;
        /// <summary>
        /// 加载预计入住集
        /// </summary>
        public ObservableCollection<ForWardRoomsModel> _LoadFwWardRooms
        {
            get
            {
                if (_loadfwwardrooms == null)
                {
                    _loadfwwardrooms = new ObservableCollection<ForWardRoomsModel>();
                }
                return _loadfwwardrooms;
            }
            set
            {
                _loadfwwardrooms = value;
                this.RaisePropertyChanged("_LoadFwWardRooms");
            }
        }
        private ObservableCollection<OrderInquiryDate> orderdateList;
        /// <summary>
        /// 查询时间下拉列表绑定数据
        /// </summary>
        public ObservableCollection<OrderInquiryDate> _OrderDateList
        {
            get
            {
                if (orderdateList == null)
                {
                    // Built once on first read with the five period entries, which both refresh
                    // methods map to 3, 7, 15, 30 and 90 days.
                    orderdateList = new ObservableCollection<OrderInquiryDate>();
                    orderdateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate8 });
                    orderdateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate9 });
                    orderdateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate10 });
                    orderdateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate11 });
                    orderdateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate12 });
                }
                return orderdateList;
            }
            set
            {
                orderdateList = value;
                this.RaisePropertyChanged("_OrderDateList");
            }
        }
        /// <summary>
        /// 选择查询时间
        /// </summary>
        private OrderInquiryDate selectOrderDate;
        public OrderInquiryDate _SelectOrderDate
        {
            get
            {
                if (selectOrderDate == null)
                {
                    // Defaults to the entry matching Orderdate11, which Refresh maps to 30 days.
                    // If the list lacks that entry, FirstOrDefault yields null and Refresh uses
                    // the current date.
                    selectOrderDate = _OrderDateList.FirstOrDefault(od => od.OrderDate.Equals(Constants.Orderdate11));
                }
                return selectOrderDate;
            }
            set
            {
                selectOrderDate = value;
                this.RaisePropertyChanged("_SelectOrderDate");
            }
        }

        private OrderInquiryDate roomOrderDate;
        public OrderInquiryDate _RoomOrderDate
        {
            get
            {
                if (roomOrderDate == null)
                {
                    // Defaults to the first list entry; First throws if _OrderDateList has been
                    // replaced by an empty collection.
                    roomOrderDate = _OrderDateList.First();
                }
                return roomOrderDate;
            }
            set
            {
                roomOrderDate = value;
                this.RaisePropertyChanged("_RoomOrderDate");
            }
        }
        private ObservableCollection<TRRoomType> _roomtypes;
        /// <summary>
        /// 房间类型
        /// </summary>
        public ObservableCollection<TRRoomType> _RoomTypes
        {
            get
            {
                if (_roomtypes == null)
                {
                    _roomtypes = new ObservableCollection<TRRoomType>();
                    // The first read calls the room service once with an empty TRRoomType and
                    // converts each result through ResolveHashTable.ConvertModel. Later reads
                    // reuse the filled collection.
                    foreach (var t in ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType()))
                    {
                        var model = ResolveHashTable.ConvertModel(t, new TRRoomType()) as TRRoomType;
                        _roomtypes.Add(model);
                    }
                }
                return _roomtypes;
            }
            set
            {
                _roomtypes = value;
                this.RaisePropertyChanged("_RoomTypes");
            }
        }

        private TRRoomType _roomtypeitem;
        /// <summary>
        /// 房间类型
        /// </summary>
        public TRRoomType _RoomTypeItem
        {
            get
            {

                if (_roomtypeitem == null)
                {
                    // Defaults to the first room type. It stays null when there are none, and in
                    // that case the getter checks again on each read.
                    _roomtypeitem = _RoomTypes != null && _RoomTypes.Count > 0 ? _RoomTypes.First() : null;
                }
                return _roomtypeitem;
            }
            set
            {
                _roomtypeitem = value;
                this.RaisePropertyChanged("_RoomTypeItem");
            }
        }
    }
}
