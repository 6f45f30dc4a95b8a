/*
 * Pages through guest belongings records filtered by goods type and a preset date range. In
 * advanced mode it also filters by goods name, guest name, room number and explicit start and end
 * times. Refresh fills the type and date dropdowns and picks their defaults, and Init then runs
 * the first query with those selections. QueryGoodsBySelect builds a new TUGuestsGoodsManagement
 * filter on the background loader and maps the chosen type and date range onto its fields. It then
 * calls the service and replaces OrderList with the returned page list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Client.Services;
using Common.Event;
using MELREVIO.Shared.Utils;
using Common;
using Microsoft.Practices.Prism.Commands;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using Model.Common;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Utils;
using System.Windows;
using Common.ViewModelBase;

namespace GuestInformation.ViewModel
{
    /// <summary>
    /// 客人物品管理VM
    /// </summary>
    public class GuestGoodsManagementVM : BaseViewModel
    {
        #region 属性
        /// <summary>
        /// Recreated on every query, so no filter value carries over from a previous search.
        /// </summary>
        private TUGuestsGoodsManagement _param;

        private DateTime? _StartTime;
        public DateTime? StartTime
        {
            get { return _StartTime; }
            set
            {
                _StartTime = value;
                RaisePropertyChanged("StartTime");
            }
        }

        private DateTime? _EndTime;
        public DateTime? EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }


        /// <summary>
        /// Captured once when the view model is built. Every preset date range is computed from
        /// this moment, not from the time of the query, so a view left open across midnight keeps
        /// the old "today".
        /// </summary>
        private DateTime _whereouttime = DateTime.Now;
        /// <summary>
        /// 类型列表
        /// </summary>
        private ObservableCollection<OrderInquiryType> _typeList;
        /// <summary>
        /// Filled by Refresh with three goods-type entries; only GoodsType1 and GoodsType2 set a
        /// type filter in the query.
        /// </summary>
        public ObservableCollection<OrderInquiryType> TypeList
        {
            get { return _typeList ?? (_typeList = new ObservableCollection<OrderInquiryType>()); }
            set
            {
                _typeList = value;
                RaisePropertyChanged("TypeList");
            }
        }
        private OrderInquiryType _selectType;
        /// <summary>
        /// 选定类型列表
        /// </summary>
        public OrderInquiryType SelectType
        {
            get { return _selectType ?? (_selectType = new OrderInquiryType()); }
            set
            {
                _selectType = value;
                RaisePropertyChanged("SelectType");
            }
        }

        /// <summary>
        /// Filled by Refresh with four presets; Orderdate1, Orderdate2 and Orderdate15 each set a
        /// storage-time range in the query.
        /// </summary>
        private ObservableCollection<OrderInquiryDate> _dateList;
        /// <summary>
        /// 时间范围列表
        /// </summary>
        public ObservableCollection<OrderInquiryDate> DateList
        {
            get { return _dateList ?? (_dateList = new ObservableCollection<OrderInquiryDate>()); }
            set
            {
                _dateList = value;
                RaisePropertyChanged("DateList");
            }
        }
        private OrderInquiryDate _selectDate;
        /// <summary>
        /// 选定类型列表
        /// </summary>
        public OrderInquiryDate SelectDate
        {
            get { return _selectDate ?? (_selectDate = new OrderInquiryDate()); }
            set
            {
                _selectDate = value;
                RaisePropertyChanged("SelectDate");
            }
        }

 

        private string _goodsName;
        public string GoodsName
        {
            get { return _goodsName; }
            set
            {
                _goodsName = value;
                RaisePropertyChanged("GoodsName");
            }
        }

        private string _guestName;
        public string GuestName
        {
            get { return _guestName; }
            set
            {
                _guestName = value;
                RaisePropertyChanged("GuestName");
            }
        }
        private string _roomno;

        public string Roomno
        {
            get { return _roomno; }
            set
            {
                _roomno = value;
                RaisePropertyChanged("Roomno");
            }
        }

        //查询结果列表
        private ObservableCollection<GuestsGoodsManagementModel> _orderList;
        /// <summary>
        /// 查询结果集合
        /// </summary>
        public ObservableCollection<GuestsGoodsManagementModel> OrderList
        {
            get { return _orderList ?? (_orderList = new ObservableCollection<GuestsGoodsManagementModel>()); }
            set
            {
                _orderList = value;
                RaisePropertyChanged("OrderList");
            }
        }

        private GuestsGoodsManagementModel _selectOrder;
        /// <summary>
        /// 选择订单
        /// </summary>
        public GuestsGoodsManagementModel SelectOrder
        {
            // Never returns null: with nothing selected, the getter stores and returns an empty
            // model.
            get { return _selectOrder ?? (_selectOrder = new GuestsGoodsManagementModel()); }
            set
            {
                _selectOrder = value;
                RaisePropertyChanged("SelectOrder");
            }
        }

        private string _isremark = "更多>>";
        /// <summary>
        /// 高级搜索
        /// </summary>
        public string IsRemark
        {
            get { return _isremark; }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }

        }

        private bool _isInquiry;
        /// <summary>
        /// 高级搜索
        /// </summary>
        public bool IsInquiry
        {
            get { return _isInquiry; }
            set
            {
                _isInquiry = value;
                RaisePropertyChanged("IsInquiry");
            }
        }

        private DataPage<GuestsGoodsManagementModel> _goodsPage;
        /// <summary>
        /// 分类信息
        /// </summary>
        public DataPage<GuestsGoodsManagementModel> GoodsPage
        {
            // Replaced by each query; its List becomes OrderList.
            get { return _goodsPage ?? (_goodsPage = new DataPage<GuestsGoodsManagementModel>()); }
            set
            {
                _goodsPage = value;
                RaisePropertyChanged("GoodsPage");
            }
        }


      

        #endregion

        #region 构造函数
        public GuestGoodsManagementVM()
        {
            DisPlayName = "客人物品管理";

            Init();

        }



        #endregion

        #region 方法
        public void Init()
        {
            // Refresh must run first, because it sets the SelectType and SelectDate that the first
            // query uses.
            Refresh();
            // Set through the field, so no change notification is raised for IsInquiry.
            _isInquiry = false;
            // The first load asks for page 1 with 20 rows and no advanced criteria.
            QueryGoodsBySelect(SelectType, SelectDate, 1, 20, false);

        }
        /// <summary>
        /// 初始化下拉菜单
        /// </summary>
        public void Refresh()
        {
            try
            {

                TypeList.Clear();
                TypeList.Add(new OrderInquiryType { OrderType = Constants.GoodsType3 });
                TypeList.Add(new OrderInquiryType { OrderType = Constants.GoodsType1 });
                TypeList.Add(new OrderInquiryType { OrderType = Constants.GoodsType2 });
                // Default selection. A type other than GoodsType1 or GoodsType2 leaves GoogsType
                // unset in the query.
                SelectType = TypeList.FirstOrDefault(x => x.OrderType == Constants.GoodsType3);
                DateList.Clear();
                DateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate7 });
                DateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate1 });
                DateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate2 });
                DateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate15 });
                // Default selection. A date choice other than Orderdate1, Orderdate2 or
                // Orderdate15 sets no storage-time range, unless advanced search supplies one.
                SelectDate = DateList.FirstOrDefault(x => x.OrderDate == Constants.Orderdate7);



            }
            catch (Exception)
            {
                // Any exception while filling the lists is turned into the generic
                // Constants.EXCEPTION message instead of being passed on.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.EXCEPTION });
            }

        }

        /// <summary>
        /// 根据选择查询
        /// </summary>
        /// <param name="itemtype">类型</param>
        /// <param name="itemdate">时间</param>
        /// <param name="pageindex">分页索引</param>
        /// <param name="pagesize">分页大小</param>
        /// <param name="isSeniorSearch">高级搜索</param>
        public void QueryGoodsBySelect(OrderInquiryType itemtype, OrderInquiryDate itemdate, int pageindex, int pagesize, bool isSeniorSearch = false)
        {
            _param = new TUGuestsGoodsManagement();
            // Assigning the arguments to the selections keeps the dropdowns in step with what is
            // actually queried.
            SelectType = itemtype;
            SelectDate = itemdate;

            try
            {
                IsBusy = true;
                var asyncLoadMethod = new AsyncLoadData();
                asyncLoadMethod.LoadData(() =>
                {
                    // The selected type is mapped onto the service's goods-type code.
                    if (itemtype.OrderType == Constants.GoodsType1)
                    {
                        _param.GoogsType = "WPLX-GZ";
                    }
                    else if (itemtype.OrderType == Constants.GoodsType2)
                    {
                        _param.GoogsType = "WPLX-YL";
                    }

                    //设置时间起始范围
                    if (itemdate.OrderDate == Constants.Orderdate1)
                    {
                        // Today: from midnight today to midnight tomorrow.
                        _param.StorageTimeStart = _whereouttime.Date;
                        _param.StorageTimeEnd = _whereouttime.Date.AddDays(1);
                    }
                    else if (itemdate.OrderDate == Constants.Orderdate2)
                    {

                        // Yesterday: from midnight yesterday to midnight today.
                        _param.StorageTimeStart = _whereouttime.Date.AddDays(-1);
                        _param.StorageTimeEnd = _whereouttime.Date;
                    }
                    else if (itemdate.OrderDate == Constants.Orderdate15)
                    {
                        // DayOfWeek gives Sunday as 0, so it is remapped to 7 to number the days
                        // Monday=1 through Sunday=7. The range is then the previous
                        // Monday-to-Monday week. For example, on a Wednesday day is 3, so the
                        // start is 9 days back (last week's Monday) and the end is 2 days back
                        // (this week's Monday). On a Sunday day is 7, which gives 13 days back and
                        // 6 days back, the same two Mondays.
                        int day = (int)_whereouttime.DayOfWeek;
                        if (day == 0) day = 7;
                        _param.StorageTimeStart = _whereouttime.Date.AddDays(-day - 7 + 1);
                        _param.StorageTimeEnd = _whereouttime.Date.AddDays(-day + 1);
                    }

                    // Advanced search overwrites both storage times with StartTime and EndTime,
                    // even when they are null, which drops any preset range. The goods-type filter
                    // set above is kept.
                    if (isSeniorSearch)
                    {
                        //高级搜索 判断条件
                        _param.GoogsName = GoodsName;
                        _param.GuestName = GuestName;
                        _param.RoomNo = Roomno;
                        _param.StorageTimeStart = StartTime;
                        _param.StorageTimeEnd = EndTime;
                    }


                    //执行查询 
                    GoodsPage = ServiceConnect.UserConnect.SearchUGuestsGoods(_param, new PageUtil() { PageIndex = pageindex, Pagesize = pagesize });
                    // The result list replaces OrderList (the bound old list is not touched from
                    // this worker thread).
                    OrderList = GoodsPage.List;



                },//operation
                () =>
                    IsBusy = false
                 );//complete)
            }
            catch (Exception)
            {
                throw;
            }
         

           
        }


        #endregion
    }
}
