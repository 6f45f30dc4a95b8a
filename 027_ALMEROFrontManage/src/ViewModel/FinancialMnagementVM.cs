/*
 * Loads financial figures for the current hotel site over one business day and turns them into
 * table rows and pie-chart series for a WPF view. The constructor runs InitData, which fixes
 * BgTime and EndTime from the T_HTIME system constant, or from the last recorded business day when
 * the report service returns one. It then hands a delegate to AsyncLoadData that queries member,
 * unit, shift, cash and ordered-dish data for that period. Cash rows feed a payment pie chart with
 * per-row percentages. Dish rows feed a per-type table and a second pie chart, which
 * ProcessDishByMoneyOrNum can rebuild by dish or type and by count or amount, with list and chart
 * changes made through the UI dispatcher.
 */
using GalaSoft.MvvmLight.Command;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using log4net;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ALMERO.Common;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using ALMERO.Services;
using MELREVIO.Server.Models.Hotel;

namespace ALMERO.FrontManage.ViewModel
{
    public class FinancialMnagementVM : BaseViewModel
    {
        /// <summary>
        /// BgTime and EndTime bound the period passed to every service query; InitData sets both
        /// before the load delegate starts.
        /// </summary>
        private DateTime bgTime;
        private DateTime endTime;
        /// <summary>
        /// Holds the business-day boundary as "HH:mm", first from the T_HTIME constant and then
        /// from EndTime when a last business day exists.
        /// </summary>
        private string time;

        public DateTime BgTime
        {
            get { return bgTime; }
            set
            {
                bgTime = value;
                RaisePropertyChanged("BgTime");
            }
        }

        public DateTime EndTime
        {
            get { return endTime; }
            set
            {
                endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public string Time
        {
            get { return time; }
            set
            {
                time = value;
                RaisePropertyChanged("Time");
            }
        }

        /// <summary>
        /// Only the completion callback in InitData sets this, clearing it once the background load
        /// finishes.
        /// </summary>
        bool _IsBusy;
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
        /// Payment pie chart, appended to by ProcessCashData with one slice per cash row whose
        /// Money is above zero.
        /// </summary>
        public SeriesCollection _SeriesCollection = new SeriesCollection();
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
        /// Dish pie chart, cleared and refilled by each ProcessDishByMoneyOrNum call.
        /// </summary>
        public SeriesCollection _dishSeriesList = new SeriesCollection();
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

        public MemberAccModel Member
        {
            get { return _memberAccModel; }
            set
            {
                _memberAccModel = value;
                RaisePropertyChanged("Member");
            }
        }

        UnitAccModel _unitAcc = new UnitAccModel();

        public UnitAccModel UnitAcc
        {
            get { return _unitAcc; }
            set
            {
                _unitAcc = value;
                RaisePropertyChanged("UnitAcc");
            }
        }

        /// <summary>
        /// Rows from SelectFrontSkAcc; ProcessCashData writes each row's Percent after loading.
        /// </summary>
        ObservableCollection<FrontCashModel> _FrontCashList;
        public ObservableCollection<FrontCashModel> FrontCashList
        {
            get { return _FrontCashList; }
            set
            {
                _FrontCashList = value;
                RaisePropertyChanged("FrontCashList");
            }
        }

        ShiftDataModel _ShiftModel;
        public ShiftDataModel ShiftModel
        {
            get { return _ShiftModel; }
            set
            {
                _ShiftModel = value;
                RaisePropertyChanged("ShiftModel");
            }
        }


        /// <summary>
        /// Raw ordered-dish rows; no sorting is applied, so the first ten rows in server order get
        /// their own slices in the dish chart.
        /// </summary>
        List<OrderDishListModel> _orderDishList;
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
        /// Per-type summary rows appended by ProcessOrderDishData, one per distinct TypeName.
        /// </summary>
        ObservableCollection<DishTypeDataModel> _dishtype_List = new ObservableCollection<DishTypeDataModel>();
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

        public string SelectItem
        {
            get
            {
                // On first read with nothing selected, falls back to the last ItemSource entry,
                // which is "按菜类" unless ItemSource has been replaced.
                if (_SelectItem == null)
                {
                    _SelectItem = ItemSource.Last();
                }
                return _SelectItem;
            }
            set
            {
                _SelectItem = value;
                RaisePropertyChanged("SelectItem");
            }
        }

        ObservableCollection<string> _ItemSource;
        public ObservableCollection<string> ItemSource
        {
            get
            {
                // Built lazily on first read with two fixed entries; SelectItem's default depends
                // on this order.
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

        bool _IsChecked = true;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        public FinancialMnagementVM()
        {
            InitData();
        }


        private void InitData()
        {
            // Fallback value, overwritten below by the T_HTIME constant.
            Time = "06:00";

            //获取营业时间
            var sysConstant = new THSysConstant();
            sysConstant.HotelCode = User.GetUser().HotelCode;
            var sysConstantList = ServiceConnect.SysConnect.LS_SearchHSysConstant(sysConstant);
            // Single() throws unless exactly one T_HTIME constant comes back, so construction
            // fails when it is missing or duplicated.
            var Result = sysConstantList.Where(x => x.Code == "T_HTIME").ToList();

            var model = Result.Single(); ;
            Time = model.FirstValue;
            // Expects "hours:minutes"; a value without a colon makes tempTime[1] throw, and
            // non-numeric parts make Convert.ToInt32 throw.
            string[] tempTime = Time.Split(':');

            //取业务日最后一日
            BgTime = DateTime.Now.Date.AddDays(-2).AddHours(Convert.ToInt32(tempTime[0])).AddMinutes(Convert.ToInt32(tempTime[1]));
            // With T_HTIME "06:00" and today the 10th, BgTime (set just above) becomes the 8th at
            // 06:00 and EndTime the 9th at 06:00, a 24-hour window ending yesterday.
            EndTime = DateTime.Now.Date.AddDays(-1).AddHours(Convert.ToInt32(tempTime[0])).AddMinutes(Convert.ToInt32(tempTime[1]));

            // A last business day record replaces both bounds and Time is re-derived from EndTime;
            // .Value throws if either of its dates is null.
            YUBusiness ybModel = ServiceConnect.ReportConnect.SelectLastDateBusiness(new YUBusiness() { HotelCode = User.GetUser().HotelCode });
            if (ybModel != null)
            {
                BgTime = ybModel.BusinessBeginDate.Value;
                EndTime = ybModel.BusinessEndDate.Value;
                Time = EndTime.ToString("HH:mm");
            }

            // The first delegate runs the queries in order, each assignment raising its change
            // notification; the second clears IsBusy.
            new AsyncLoadData().LoadData(() =>
            {
                Member = ServiceConnect.HotelConnect.SelectMemberAcc(new MemberAccModel()
                {
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode,
                    Bgtime = BgTime,
                    Endtime = EndTime
                });

                UnitAcc = ServiceConnect.HotelConnect.SelectManageUnitAcc(new UnitAccModel()
                {
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode,
                    Bgtime = BgTime,
                    Endtime = EndTime
                });
                ShiftModel = ServiceConnect.FrontConnect.SelectShiftData(new ShiftDataModel()
                {
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode,
                    Bgtime = BgTime,
                    Endtime = EndTime
                });

                // Both helpers read BgTime and EndTime as fixed above, so the period must not
                // change while the load runs.
                ProcessCashData();
                ProcessOrderDishData();

            }, () =>
            {
                IsBusy = false;
            });
        }

        private void ProcessCashData()
        {
            FrontCashList = ServiceConnect.HotelConnect.SelectFrontSkAcc(new FrontCashModel()
            {
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                Bgtime = BgTime,
                Endtime = EndTime
            }).ToObservableCollection();

            // Null Money values are left out of the sum, and GetValueOrDefault gives 0 when the
            // list is empty or every Money is null.
            long Sum = FrontCashList.Sum(x => x.Money).GetValueOrDefault();

            for (int i = 0; i < FrontCashList.Count; i++)
            {
                // Invoke blocks until the delegate has run, so the captured loop variable i still
                // holds this iteration's index inside it.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Share of the total, rounded to two places: Money 2500 against Sum 10000
                    // gives "25%". Money.Value throws on a row with null Money.
                    FrontCashList[i].Percent = Math.Round(FrontCashList[i].Money.Value * 100.0 / Sum, 2) + "%";

                    if (FrontCashList[i].Money > 0)
                    {
                        // The slice value is Money divided by 100.0, so 12345 shows as 123.45;
                        // rows at zero or below keep their Percent but get no slice.
                        PieSeries pieSeries = new PieSeries()
                        {
                            Title = FrontCashList[i].PayName,
                            Values = new ChartValues<ObservableValue>{
                              new ObservableValue(FrontCashList[i].Money.Value/100.0)
                        },
                            DataLabels = true,
                        };
                        SeriesCollection.Add(pieSeries);
                    }
                });
            }
        }

        private void ProcessOrderDishData()
        {
            OrderDishList = ServiceConnect.FrontConnect.SelectOrderDishDataForList(new OrderDishListModel()
            {
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                Bgtime = BgTime,
                Endtime = EndTime
            });

            // Distinct keeps first-appearance order, so type rows and type slices follow the order
            // in which types first occur in OrderDishList.
            List<string> typeList = OrderDishList.Select(x => x.TypeName).Distinct().ToList();

            // Null DiscountPrice values are skipped, and this total is the denominator for every
            // type's Percent below.
            long? sumMoney = OrderDishList.Sum(s => s.DiscountPrice);
            foreach (string item in typeList)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DishTypeDataModel model = new DishTypeDataModel();
                    model.DishType = item;
                    // Amount, Money and DiscountMoney are sums over that type's rows of Amount,
                    // Price and DiscountPrice, kept in the units the service returns.
                    model.Amount = OrderDishList.Where(x => x.TypeName == item).Sum(a => a.Amount);
                    model.Money = OrderDishList.Where(x => x.TypeName == item).Sum(a => a.Price);
                    model.DiscountMoney = OrderDishList.Where(x => x.TypeName == item).Sum(a => a.DiscountPrice);
                    // DiscountMoney 3000 against sumMoney 12000 gives "25%"; .Value throws if the
                    // type's or the overall discounted sum is null.
                    model.Percent = Math.Round(model.DiscountMoney.Value * 100.0 / sumMoney.Value, 2) + "%";
                    DishtypeList.Add(model);
                });
            }
            // The dish chart starts in by-type-amount mode (flag 3).
            ProcessDishByMoneyOrNum(3);
        }


        ///<summary>
        ///根据统计数量和统计方式设置菜品饼图
        ///</summary>
        ///<param name="flag">统计方式 : 0-按菜品份数；1-按类别份数；2-按菜品金额；3-按类别金额</param>
        ///<param name="i">统计数量</param>
        private void SetDishPieChartByCountLimit(int flag, int i, List<string> typeList = null)
        {
            // Acts only when i exceeds 9; callers pass 10, and the ranges below always start at
            // index 10 whatever i is, folding everything after the first ten into one slice.
            if (i > 9)
            {
                double amount = 0;
                if (flag == 0 || flag == 2)
                {
                    // For 14 dishes this takes indexes 10 to 13, four rows, whose counts or
                    // amounts are added into amount.
                    List<OrderDishListModel> restDish = OrderDishList.GetRange(10, OrderDishList.Count - 10);
                    if (flag == 0)
                    {
                        restDish.ForEach(x =>
                        {
                            amount += (double)x.Amount.Value;
                        });
                    }
                    else if (flag == 2)
                    {
                        restDish.ForEach(x =>
                        {
                            // DiscountPrice is divided by 100.0 so this slice uses the same scale
                            // as the individual amount slices.
                            amount += x.DiscountPrice.Value / 100.0;
                        });
                    }
                }
                else
                {
                    // typeList must be passed for flags 1 and 3; these branches read it without a
                    // null check.
                    List<string> restType = typeList.GetRange(10, typeList.Count - 10);
                    if (flag == 1)
                    {
                        restType.ForEach(x =>
                        {
                            decimal? tempResult = OrderDishList.Where(m => m.TypeName == x).Sum(a => a.Amount);
                            amount = amount + (double)tempResult.Value;
                        });
                    }
                    else if (flag == 3)
                    {
                        restType.ForEach(x =>
                        {
                            double? tempResult = OrderDishList.Where(m => m.TypeName == x).Sum(a => a.DiscountPrice) / 100.0;
                            amount = amount + tempResult.Value;
                        });
                    }
                }

                // The "其他" slice is appended after the ten individual slices, giving at most
                // eleven slices.
                PieSeries pieSeries = new PieSeries()
                {
                    Title = "其他",
                    Values = new ChartValues<ObservableValue>{
                              new ObservableValue(amount)
                        },
                    DataLabels = true
                };
                DishSeriesList.Add(pieSeries);
            }
        }

        /// <summary>
        /// Public so the view can switch the chart; flag uses the codes in
        /// SetDishPieChartByCountLimit's summary, and any other value leaves the chart empty after
        /// the clear.
        /// </summary>
        public void ProcessDishByMoneyOrNum(int flag)
        {
            DishSeriesList.Clear();
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Type names are recomputed on each call in first-appearance order, the same order
                // as DishtypeList.
                List<string> typeList = OrderDishList.Select(x => x.TypeName).Distinct().ToList();
                switch (flag)
                {
                    //按菜品份数统计
                    case 0:
                        for (int i = 0; i < OrderDishList.Count; i++)
                        {
                            // At the eleventh item, the rest go to SetDishPieChartByCountLimit as
                            // one slice and the loop stops.
                            if (i > 9)
                            {
                                SetDishPieChartByCountLimit(0, i);
                                break;
                            }

                            // Count mode uses each row's Amount unscaled; .Value throws when it is
                            // null.
                            PieSeries pieSeries = new PieSeries()
                            {
                                Title = OrderDishList[i].DishName,
                                Values = new ChartValues<ObservableValue>{
                              new ObservableValue((double)OrderDishList[i].Amount.Value)
                        },
                                DataLabels = true
                            };
                            DishSeriesList.Add(pieSeries);
                        }
                        break;
                    //按类别份数统计
                    case 1:
                        for (int i = 0; i < typeList.Count; i++)
                        {
                            if (i > 9)
                            {
                                SetDishPieChartByCountLimit(1, i, typeList);
                                break;
                            }
                            // Each type's slice is the sum of Amount over its rows; types past the
                            // tenth are merged by the helper.
                            PieSeries pieSeries = new PieSeries()
                            {
                                Title = typeList[i],
                                Values = new ChartValues<ObservableValue>{
                              new ObservableValue((double)OrderDishList.Where(x=>x.TypeName==typeList[i]).Sum(a=>a.Amount).Value)
                        },
                                DataLabels = true
                            };
                            DishSeriesList.Add(pieSeries);
                        }
                        break;
                    //按菜品金额统计
                    case 2:
                        for (int i = 0; i < OrderDishList.Count; i++)
                        {
                            if (i > 9)
                            {
                                SetDishPieChartByCountLimit(2, i);
                                break;
                            }
                            // Amount mode divides each row's DiscountPrice by 100.0, matching the
                            // cash chart's scale.
                            PieSeries pieSeries = new PieSeries()
                            {
                                Title = OrderDishList[i].DishName,
                                Values = new ChartValues<ObservableValue>{
                              new ObservableValue(OrderDishList[i].DiscountPrice.Value/100.0)
                        },
                                DataLabels = true
                            };
                            DishSeriesList.Add(pieSeries);
                        }

                        break;
                    //按类别金额统计
                    case 3:
                        for (int i = 0; i < typeList.Count; i++)
                        {
                            if (i > 9)
                            {
                                SetDishPieChartByCountLimit(3, i, typeList);
                                break;
                            }
                            // Each type's slice is its summed DiscountPrice divided by 100.0; a
                            // null sum makes .Value throw.
                            PieSeries pieSeries = new PieSeries()
                            {
                                Title = typeList[i],
                                Values = new ChartValues<ObservableValue>{
                              new ObservableValue(OrderDishList.Where(x=>x.TypeName==typeList[i]).Sum(a=>a.DiscountPrice).Value/100.0)
                        },
                                DataLabels = true
                            };
                            DishSeriesList.Add(pieSeries);
                        }
                        break;
                }
            });
        }
    }


    /// <summary>
    /// One row of the per-type table, filled entirely by ProcessOrderDishData with summed counts,
    /// list and discounted amounts, and the type's share of the discounted total.
    /// </summary>
    public class DishTypeDataModel : BaseViewModel
    {
        private string _dish_type;

        private decimal? _amount;

        /// <summary>
        /// Money and DiscountMoney hold the summed Price and DiscountPrice without the division by
        /// 100 used for the chart slices.
        /// </summary>
        private long? _money;

        private long? _discount_money;

        private string _percent;

        public string DishType
        {
            get { return _dish_type; }
            set
            {
                _dish_type = value;
                RaisePropertyChanged("DishType");
            }
        }
        public decimal? Amount
        {
            set
            {
                _amount = value;
                RaisePropertyChanged("Amount");
            }
            get
            {
                return _amount;
            }
        }
        public long? Money
        {
            set
            {
                _money = value;
                RaisePropertyChanged("Money");
            }
            get
            {
                return _money;
            }
        }
        public long? DiscountMoney
        {
            set
            {
                _discount_money = value;
                RaisePropertyChanged("DiscountMoney");
            }
            get
            {
                return _discount_money;
            }
        }
        public string Percent
        {
            get { return _percent; }
            set
            {
                _percent = value;
                RaisePropertyChanged("Percent");
            }
        }
    }
}
