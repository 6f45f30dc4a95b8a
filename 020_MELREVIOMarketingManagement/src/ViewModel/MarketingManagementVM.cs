/*
 * Builds the figures for a marketing dashboard covering one business day: revenue totals, member
 * consumption, the front-desk payment breakdown and dish sales. The constructor calls InitData.
 * InitData first works out the day's time window synchronously, from a hotel constant and the last
 * business-day record, then passes the four queries to AsyncLoadData. The background work sets
 * BusinessIncome and Member directly, then calls ProcessCashData and ProcessOrderDishData, which
 * use the dispatcher so that chart series and collections are filled on the UI thread.
 * ProcessDishByMoneyOrNum is public and redraws the dish pie from OrderDishList, so that list must
 * be loaded before it is called.
 */
namespace MELREVIO.MarketingManagement.ViewModel
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using MELREVIO.Shared.BaseModel;
    using ALMERO.SvcModel.User;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Shared.UserCommon;
    using MELREVIO.Shared.Utils;
    using System.Windows;
    using System.Collections.ObjectModel;
    using ALMERO.Common;
    using ALMERO.SvcModel.Hotel;
    using ALMERO.SvcModel.Marketing;
    using MELREVIO.MarketingManagement.ServiceConnect;
    using LiveCharts;
    using LiveCharts.Defaults;
    using LiveCharts.Wpf;
    using MELREVIO.Shared.Thread;
    /// <summary>
    /// View model holding every query result and pie-chart series the dashboard shows; all values
    /// come from MarketingConnect calls bounded by BgTime and EndTime.
    /// </summary>
    public class MarketingManagementVM : BaseViewModel
    {
        /// <summary>
        /// The synchronous service calls in InitData run during construction; only the four
        /// statistics queries are deferred to the async loader.
        /// </summary>
        public MarketingManagementVM()
        {
            InitData();
        }

        #region 属性

        /// <summary>
        /// Lower bound of the window passed to every statistics query; it is set in InitData before
        /// the async load starts.
        /// </summary>
        private DateTime bgTime;
        /// <summary>
        /// 开始营业时间
        /// </summary>
        public DateTime BgTime
        {
            get
            {
                return bgTime;
            }
            set
            {
                bgTime = value;
                RaisePropertyChanged("BgTime");
            }
        }

        /// <summary>
        /// Upper bound of the query window, normally one day after BgTime.
        /// </summary>
        private DateTime endTime;
        /// <summary>
        /// 结束营业时间
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return endTime;
            }
            set
            {
                endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// Holds the day-change time as an "HH:mm" string, which InitData splits on ':' into hour
        /// and minute.
        /// </summary>
        private string time;
        /// <summary>
        /// 开启时间
        /// </summary>
        public string Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
                RaisePropertyChanged("Time");
            }
        }

        /// <summary>
        /// The completion callback in InitData sets this back to false once the background load
        /// finishes.
        /// </summary>
        private bool _IsBusy = false;
        /// <summary>
        /// 是否数据加载
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                _IsBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// Payment-type slices are appended here by ProcessCashData, one per row with positive
        /// money.
        /// </summary>
        public SeriesCollection _SeriesCollection = new SeriesCollection();
        /// <summary>
        /// 饼图数据源
        /// </summary>
        public SeriesCollection SeriesCollection
        {
            get { return _SeriesCollection; }
            set
            {
                _SeriesCollection = value;
                RaisePropertyChanged("SeriesCollection");
            }
        }

        /// <summary>
        /// Rebuilt by ProcessDishByMoneyOrNum each time it runs: it is cleared, then gets up to ten
        /// slices plus one combined slice.
        /// </summary>
        public SeriesCollection _dishSeriesList = new SeriesCollection();
        /// <summary>
        /// 菜品销售统计饼图数据源
        /// </summary>
        public SeriesCollection DishSeriesList
        {
            get { return _dishSeriesList; }
            set
            {
                _dishSeriesList = value;
                RaisePropertyChanged("DishSeriesList");
            }
        }

        MemberAccModel _memberAccModel = new MemberAccModel();
        /// <summary>
        /// 消费会员统计
        /// </summary>
        public MemberAccModel Member
        {
            get { return _memberAccModel; }
            set
            {
                _memberAccModel = value;
                RaisePropertyChanged("Member");
            }
        }

        YMBusinessIncomeDataModel _businessIncome = new YMBusinessIncomeDataModel();
        /// <summary>
        /// 营业提成表数据
        /// </summary>
        public YMBusinessIncomeDataModel BusinessIncome
        {
            get { return _businessIncome; }
            set
            {
                _businessIncome = value;
                RaisePropertyChanged("BusinessIncome");
            }
        }

        /// <summary>
        /// Each row's Percent string is filled in after the query by ProcessCashData.
        /// </summary>
        ObservableCollection<FrontCashModel> _FrontCashList;
        /// <summary>
        /// 前台现金提成数据
        /// </summary>
        public ObservableCollection<FrontCashModel> FrontCashList
        {
            get { return _FrontCashList; }
            set
            {
                _FrontCashList = value;
                RaisePropertyChanged("FrontCashList");
            }
        }

        /// <summary>
        /// Raw dish rows in the order the service returns them; the pie chart takes the first ten
        /// and merges the rest.
        /// </summary>
        List<OrderDishListModel> _orderDishList;
        /// <summary>
        /// 菜品销售统计数据
        /// </summary>
        public List<OrderDishListModel> OrderDishList
        {
            get { return _orderDishList; }
            set
            {
                _orderDishList = value;
                RaisePropertyChanged("OrderDishList");
            }
        }

        /// <summary>
        /// Gets one aggregated row per distinct TypeName from ProcessOrderDishData; rows are only
        /// appended, never replaced.
        /// </summary>
        ObservableCollection<DishTypeDataModel> _dishtype_List = new ObservableCollection<DishTypeDataModel>();
        /// <summary>
        /// 菜品销售统计 菜品类型数据 列表
        /// </summary>
        public ObservableCollection<DishTypeDataModel> DishtypeList
        {
            get { return _dishtype_List; }
            set
            {
                _dishtype_List = value;
                RaisePropertyChanged("DishtypeList");
            }
        }

        private string _SelectItem;
        /// <summary>
        /// 菜品销售统计选择方式绑定
        /// </summary>
        public string SelectItem
        {
            // When nothing has been chosen yet, the getter falls back to the last entry of
            // ItemSource and stores it.
            get { return _SelectItem ?? (_SelectItem = ItemSource.Last()); }
            set
            {
                _SelectItem = value;
                RaisePropertyChanged("SelectItem");
            }
        }

        ObservableCollection<string> _ItemSource;
        /// <summary>
        /// 菜品销售统计选择方式数据源
        /// </summary>
        public ObservableCollection<string> ItemSource
        {
            get
            {
                // Built lazily with two entries, so SelectItem's fallback always finds a last
                // element unless a setter replaces the list.
                if (_ItemSource == null)
                {
                    _ItemSource = new ObservableCollection<string>();
                    _ItemSource.Add("按菜品");
                    _ItemSource.Add("按菜类");
                }
                return _ItemSource;
            }
            set
            {
                _ItemSource = value;
                RaisePropertyChanged("ItemSource");
            }
        }

        private bool _IsChecked = true;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        #endregion


        #region 方法

        /// <summary>
        /// 初始化数据
        /// </summary>
        void InitData()
        {
            // Fallback value, replaced at once by the T_HTIME constant; Single throws unless
            // exactly one row has that code.
            Time = "06:00";
            string HotelCode = StockUsers.GetStockUser().HotelCode;
            List<THSysConstant> sysConstantList = MarketingConnect.LS_SearchHSysConstant(new THSysConstant() { HotelCode = HotelCode });
            THSysConstant data = sysConstantList.Where(x => x.Code == "T_HTIME").ToList().Single();
            Time = data.FirstValue;

            // Example: with "06:00" and today as the 10th, BgTime becomes the 8th at 06:00 and
            // EndTime the 9th at 06:00, so the default window is the day before yesterday.
            string[] time = Time.Split(new char[] { ':' });
            BgTime = DateTime.Now.Date.AddDays(-2).AddHours(Convert.ToInt32(time[0])).AddMinutes(Convert.ToInt32(time[1]));
            EndTime = DateTime.Now.Date.AddDays(-1).AddHours(Convert.ToInt32(time[0])).AddMinutes(Convert.ToInt32(time[1]));


            // 根据酒店号 查询上一营业日时间 查询前默认数据
            YUBusiness businessdate = MarketingConnect.SelectLastDateBusiness(new YUBusiness() { HotelCode = HotelCode });
            // When a last business-day record exists, its stored begin and end replace the
            // computed window, and Time is taken from its end time.
            if (businessdate != null)
            {
                BgTime = businessdate.BusinessBeginDate.Value;
                EndTime = businessdate.BusinessEndDate.Value;
                Time = EndTime.ToString("HH:mm");
            }
            // The first delegate runs the queries; the second runs when loading is done and clears
            // IsBusy.
            new AsyncLoadData().LoadData(() =>
            {
                //多线程

                // 2  营业收入统计
                YUBusiness yUBusiness = MarketingConnect.SearchYUBusinessForList(new YUBusiness { HotelCode = HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode, BusinessBeginDate = BgTime, BusinessEndDate = EndTime }).FirstOrDefault();
                // With no business row in the window, every figure is shown as zero instead of
                // being left at its previous value.
                if (yUBusiness == null)
                {
                    decimal? number100 = 0.00M;
                    BusinessIncome = new YMBusinessIncomeDataModel()
                    {
                        ActualAmount = number100, // 实际营业额
                        PreferentialAmount = number100,// 优惠金额
                        AmountReceivable = number100,// 应收金额
                        TotalOrders = 0,   // 消费单数
                        TotalPeoples = 0,  // 消费人数
                        UnitPrice = number100, // 桌均价
                        AveragePrice = number100, // 人均价
                    };
                }
                else
                {
                    // Nullable arithmetic: if any operand is null, the sum is null, and that null
                    // carries through to amountReceivable.
                    decimal? d1 = yUBusiness.YGivingMoney + yUBusiness.YDiscountMoney;
                    decimal? preferentialAmount = d1 + yUBusiness.YSystemDiscount;



                    // The sales side comes from the last business day record, or from the queried
                    // business row when there is none. The discount side comes from the queried
                    // business row.
                    YUBusiness salesSource = businessdate ?? yUBusiness;
                    // Example: dish 1000 + service 100 + box fee 20 + group difference 0 gives
                    // 1120; adding minimum-charge balance 30 gives 1150. With giving 100, discount
                    // 50 and system discount 10, preferentialAmount is 160, so amountReceivable is
                    // 990.
                    decimal? d3 = salesSource.YDishConsume + salesSource.YServiceCharge;
                    decimal? d4 = d3 + salesSource.YBoxFee;
                    decimal? actualAmount = d4 + salesSource.YGroupDishBuCha;
                    decimal? shouldAmount = actualAmount + salesSource.YBalanceMinCharge;



                    decimal? amountReceivable = shouldAmount - preferentialAmount;


                    // The subtracted total goes into ActualAmount and the total before discounts
                    // into AmountReceivable, while order and people counts come from the queried
                    // row.
                    BusinessIncome = new YMBusinessIncomeDataModel()
                    {
                        PreferentialAmount = preferentialAmount, // 优惠金额
                        ActualAmount = amountReceivable,// 实际营业额
                        AmountReceivable = shouldAmount,// 应收金额
                        TotalOrders = (Int32)yUBusiness.YConsumeNumber,   // 消费单数
                        TotalPeoples = (Int32)yUBusiness.YConsumePeopel,  // 消费人数
                        UnitPrice = salesSource.YAverageConsume, // 桌均价
                        AveragePrice = salesSource.YPerCapitaConsume, // 人均价
                    };
                }
                // 1. 消费会员统计
                Member = MarketingConnect.SelectMemberAcc(new MemberAccModel() { HotelCode = HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode, Bgtime = BgTime, Endtime = EndTime });


                // 3. 前台现金提成
                ProcessCashData();


                // 4. 菜品销售统计
                ProcessOrderDishData();
            },
            () =>
            {
                // Runs after the whole work delegate, including the cash and dish processing.
                IsBusy = false;
            });
        }

        private void ProcessCashData()
        {
            // Queries payment totals by payment type within the window, then computes each row's
            // share and adds a pie slice for it.
            FrontCashList = MarketingConnect.SelectFrontSkAcc(new FrontCashModel() { HotelCode = StockUsers.GetStockUser().HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode, Bgtime = BgTime, Endtime = EndTime }).ToObservableCollection();   // 消费统计查询数据 
            // Nullable Sum skips null values and returns 0 for an empty list, so Value is safe
            // here; the loop below does not run when the list is empty.
            Int64 Sum = FrontCashList.Sum(x => x.Money).Value;
            for (int i = 0; i < FrontCashList.Count; i++)
            {
                // Dispatcher.Invoke blocks until the delegate has run on the UI thread, so the
                // captured loop variable i still holds the current index.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    // Example: money 2500 and 7500 give a sum of 10000, so the rows show "25%" and
                    // "75%", and the slices show 25 and 75 after division by 100.
                    FrontCashList[i].Percent = Math.Round(FrontCashList[i].Money.Value * 100d / Sum, 2) + "%";
                    // Rows with zero or negative money still get a percent but no pie slice.
                    if (FrontCashList[i].Money > 0)
                    {
                        PieSeries pie = new PieSeries()
                        {
                            Title = FrontCashList[i].PayName,
                            Values = new ChartValues<ObservableValue> { new ObservableValue(FrontCashList[i].Money.Value / 100d) { } },
                            DataLabels = true
                        };
                        SeriesCollection.Add(pie);
                    }
                }));
            }
        }

        private void ProcessOrderDishData()
        {
            // Loads dish rows for the window, aggregates them by dish type into DishtypeList, then
            // draws the default pie.
            OrderDishList = MarketingConnect.SelectOrderDishDataForList(new OrderDishListModel() { HotelCode = StockUsers.GetStockUser().HotelCode, SiteCode = StockUsers.GetStockUser().SiteCode, Bgtime = BgTime, Endtime = EndTime });// 菜品消费统计
            List<string> dishtypeList = OrderDishList.Select(x => x.TypeName).Distinct().ToList();
            // Each type's percent is its discounted total over this overall discounted total.
            long? sumMoney = OrderDishList.Sum(s => s.DiscountPrice);
            foreach (string item in dishtypeList)
            {

                // Each type re-filters the full list three times, once each for amount, price and
                // discounted price.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    DishTypeDataModel DishType = new DishTypeDataModel();
                    DishType.DishType = item;
                    DishType.Amount = OrderDishList.Where(x => x.TypeName == item).Sum(a => a.Amount);
                    DishType.Money = OrderDishList.Where(x => x.TypeName == item).Sum(a => a.Price);
                    DishType.DiscountMoney = OrderDishList.Where(x => x.TypeName == item).Sum(a => a.DiscountPrice);
                    DishType.Percent = Math.Round(DishType.DiscountMoney.Value * 100d / sumMoney.Value, 2) + "%";
                    DishtypeList.Add(DishType);
                }));
            }

            // Flag 3 draws the pie by money and by dish type, one of the two entries offered in
            // ItemSource.
            ProcessDishByMoneyOrNum(3);
        }

        /// <summary>
        /// Adds the merged slice for every item past the first ten; callers pass i == 10 when they
        /// reach the eleventh item.
        /// </summary>
        private void SetDishPieChartByCountLimit(int flag, int i, List<string> typeList = null)
        {
            // Guard for indexes 0 to 9, which already have slices of their own.
            if (i <= 9)
                return;
            double amount = 0;
            if (flag == 0 || flag == 2)
            {
                // GetRange(10, Count - 10) covers the rest of the list; the caller reached i == 10
                // only because Count is at least 11.
                List<OrderDishListModel> tmpList = OrderDishList.GetRange(10, OrderDishList.Count - 10);
                if (flag == 0)
                    tmpList.ForEach(x => { amount += (double)x.Amount.Value; });
                else if (flag == 2)
                    tmpList.ForEach(x => { amount += (double)x.DiscountPrice.Value / 100; });
            }
            else
            {
                // For flags 1 and 3 the items past ten are dish types, and each is summed again
                // over all dish rows of that type.
                List<string> tmpTypeList = typeList.GetRange(10, typeList.Count - 10);
                if (flag == 1)
                    tmpTypeList.ForEach(x => { amount = amount + (double)(double)OrderDishList.Where(m => m.TypeName == x).Sum(a => a.Amount).Value; });
                else if (flag == 3)
                    tmpTypeList.ForEach(x => { amount = amount + OrderDishList.Where(m => m.TypeName == x).Sum(a => a.DiscountPrice).Value / 100; });
            }
            // Example: with 14 dishes and flag 0, slices 1 to 10 are single dishes and this slice
            // holds the summed amount of dishes 11 to 14.
            PieSeries pieSeries = new PieSeries()
            {
                Title = "其他",
                Values = new ChartValues<ObservableValue> { new ObservableValue((double)amount) },
                DataLabels = true
            };
            DishSeriesList.Add(pieSeries);
        }

        // flag == 0 按数量 按菜品  flag == 1 按数量 按菜类  flag == 2 按金额 按菜品  flag == 3 按金额 按菜类
        public void ProcessDishByMoneyOrNum(int flag)
        {
            // Clearing happens on the calling thread before the dispatcher call, so the chart is
            // empty until the new slices are added.
            DishSeriesList.Clear();

            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                // Type names appear in the order each type is first seen in OrderDishList.
                var typeList = OrderDishList.Select(x => x.TypeName).Distinct().ToList();
                switch (flag)
                {
                    // By quantity per dish: each of the first ten rows becomes a slice valued by
                    // its Amount.
                    case 0:
                        for (int i = 0; i < OrderDishList.Count; i++)
                        {
                            if (i > 9)
                            {
                                SetDishPieChartByCountLimit(0, i);
                                break;
                            }
                            PieSeries pieSeries = new PieSeries()
                            {
                                Title = OrderDishList[i].DishName,
                                Values = new ChartValues<ObservableValue> { new ObservableValue((double)(double)OrderDishList[i].Amount.Value) },
                                DataLabels = true
                            };
                            DishSeriesList.Add(pieSeries);
                        }
                        break;
                    // By quantity per type: each slice is the summed Amount of all rows of that
                    // type.
                    case 1:
                        for (int i = 0; i < typeList.Count; i++)
                        {
                            if (i > 9)
                            {
                                SetDishPieChartByCountLimit(1, i, typeList);
                                break;
                            }
                            PieSeries pieSeries = new PieSeries()
                            {
                                Title = typeList[i],
                                Values = new ChartValues<ObservableValue> { new ObservableValue((double)(double)OrderDishList.Where(x => x.TypeName == typeList[i]).Sum(a => a.Amount).Value) },
                                DataLabels = true
                            };
                            DishSeriesList.Add(pieSeries);
                        }
                        break;
                    // By money per dish: DiscountPrice is divided by 100 for the slice value, as
                    // the cash chart does.
                    case 2:
                        for (int i = 0; i < OrderDishList.Count; i++)
                        {
                            if (i > 9)
                            {
                                SetDishPieChartByCountLimit(2, i);
                                break;
                            }
                            PieSeries pieSeries = new PieSeries()
                            {
                                Title = OrderDishList[i].DishName,
                                Values = new ChartValues<ObservableValue> { new ObservableValue((OrderDishList[i].DiscountPrice.Value / 100d)) },
                                DataLabels = true
                            };
                            DishSeriesList.Add(pieSeries);
                        }
                        break;
                    // By money per type: the type's summed DiscountPrice divided by 100; a flag
                    // outside 0 to 3 matches no case and leaves the chart empty.
                    case 3:
                        for (int i = 0; i < typeList.Count; i++)
                        {
                            if (i > 9)
                            {
                                SetDishPieChartByCountLimit(3, i, typeList);
                                break;
                            }
                            PieSeries pieSeries = new PieSeries()
                            {
                                Title = typeList[i],
                                Values = new ChartValues<ObservableValue> { new ObservableValue((OrderDishList.Where(x => x.TypeName == typeList[i]).Sum(a => a.DiscountPrice).Value / 100d)) },
                                DataLabels = true
                            };
                            DishSeriesList.Add(pieSeries);
                        }
                        break;
                }
            }));
        }
        
        #endregion


    }

}
