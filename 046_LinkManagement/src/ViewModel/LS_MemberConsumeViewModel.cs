/*
 * Backs a member-consumption query screen. The constructor fills the member-type and date-range
 * pickers through Refresh, then runs a first search. Choosing a date option rewrites BeginDate and
 * EndDate. A search packs the filter fields into the shared tuMember field, fetches one page of
 * records from the member service, and wraps each record in a MemberConsumer for display;
 * afterwards QuerySummary fills the six totals. Export and the server-side summary reuse the
 * stored tuMember, so they follow the criteria of the last ExcuteSearchCommand call rather than
 * whatever the filter fields hold now.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using Model.UserModels;

namespace LinkManagement.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Common;
    using Common.CommonView;
    using Common.CommonViewModel;
    using Common.Command;
    using Common.Event;
    using Common.ViewModelBase;
    using MELREVIO.Client.Services;
    using Model.Member;
    using MELREVIO.Shared.Utils;


    /// <summary>
    ///     会员消费查询
    /// </summary>
    public class LS_MemberConsumeViewModel : BaseViewModel
    {
        #region 参数定义
        /// <summary>
        ///     数据查询分页对象
        /// </summary>
        private DataPage<TMemberCousume> _page;

        /// <summary>
        ///     会员消费集合
        /// </summary>
        private ObservableCollection<MemberConsumer> _tMemberCousumeObc;
        /// <summary>
        ///     开始时间
        /// </summary>
        private DateTime? _beginDate;

        /// <summary>
        ///     结束时间
        /// </summary>
        private DateTime? _endDate;

        /// <summary>
        ///     会员姓名
        /// </summary>
        private string _name;

        /// <summary>
        ///     会员卡号
        /// </summary>
        private string _cardNo;

        /// <summary>
        /// 酒店ID
        /// </summary>
        private string _HotelCode;

        /// <summary>
        /// 酒店名称
        /// </summary>
        private string _HotelName;

        /// <summary>
        /// 会员类型
        /// </summary>
        private TUMemberType _tuMemberType;

        /// <summary>
        /// 会员类型
        /// </summary>
        private ObservableCollection<TUMemberType> _tuMemberTypeObc;

        /// <summary>
        ///     日期集合
        /// </summary>
        private ObservableCollection<OrderInquiryDate> orderdateList;

        /// <summary>
        ///     选择的日期
        /// </summary>
        private OrderInquiryDate _selectOrderDate;

        /// <summary>
        ///     查询 按钮
        /// </summary>
        private ICommand _searchCommand;
        #endregion

        #region 构造方法
        /// <summary>
        ///     构造方法
        /// </summary>
        public LS_MemberConsumeViewModel()
        {

            // Refresh has to run before the search, because selecting the first date option inside
            // it sets the BeginDate and EndDate values that the search reads.
            base.DisPlayName = "会员消费查询";
            Refresh();
            // Starts the first query, which is what assigns tuMember for later export and summary
            // calls.
            ExcuteSearchCommand();
        }
        #endregion
        #region 命令
        /// <summary>
        ///     刷新查询条件
        /// </summary>
        public void Refresh()
        {
            // Reloads the member types from the service; the collection is replaced through the
            // setter, so bindings get a change notification.
            TuMemberTypeObc = ServiceConnect.UserConnect.LS_SearchUMemberType(new TUMemberType());
            // An entry with an empty TypeCode goes to the front; as the default selection it sends
            // an empty MemberType in the search criteria.
            TuMemberTypeObc.Insert(0, new TUMemberType() { TypeCode = "", TypeName = Constants.Ordertype7 });
            // After the insert the list holds at least one item, so the first entry, the
            // empty-code one, becomes the selection.
            if (TuMemberTypeObc.Any())
            {
                TuMemberType = TuMemberTypeObc[0];
            }
            // Clearing first keeps repeated Refresh calls from stacking duplicate date options;
            // the seven entries correspond to the seven branches in the SelectOrderDate setter.
            _OrderDateList.Clear();
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate1 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate2 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate3 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate4 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate5 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate6 });
            _OrderDateList.Add(new OrderInquiryDate{OrderDate = Constants.Orderdate7});
            // Assigning through the property rather than the field runs the date-range logic, so
            // BeginDate and EndDate match the first option.
            SelectOrderDate = _OrderDateList[0];
        }


        /// <summary>
        /// 消费账户信息
        /// </summary>
        /// <param name="memberConsumer">会员消费</param>
        public void GetAccounts(MemberConsumer memberConsumer)
        {
            //根据消费单号查询账户信息
            memberConsumer.ThAccountsObc = ServiceConnect.HotelConnect.LS_QueryHAccounts(new THAccounts
            {
                No = memberConsumer.TuMemberCousume.OrderNo,
            });
        }       
       
        /// <summary>
        ///     会员消费集合分页对象
        /// </summary>
        public DataPage<TMemberCousume> Page
        {
            get
            {
                // Created on first read so Page is never null, even before the first search has
                // filled it.
                return _page ?? (_page = new DataPage<TMemberCousume>());
            }

            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        ///     会员消费查询集合
        /// </summary>
        public ObservableCollection<MemberConsumer> TmemberCousumeObc
        {
            get
            {
                return _tMemberCousumeObc ?? (_tMemberCousumeObc = new ObservableCollection<MemberConsumer>());
            }

            set
            {
                _tMemberCousumeObc = value;
                RaisePropertyChanged("TmemberCousumeObc");
            }
        }

        /// <summary>
        ///     开始时间
        /// </summary>
        public DateTime? BeginDate
        {
            get
            {
                return _beginDate;
            }

            set
            {
                _beginDate = value;
                RaisePropertyChanged("BeginDate");
            }
        }

        /// <summary>
        ///     结束时间
        /// </summary>
        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }

            set
            {
                _endDate = value;
                RaisePropertyChanged("EndDate");
            }
        }

        /// <summary>
        ///     会员姓名
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        ///     会员卡号
        /// </summary>
        public string CardNo
        {
            get
            {
                return _cardNo;
            }

            set
            {
                _cardNo = value;
                RaisePropertyChanged("CardNo");
            }
        }

        /// <summary>
        /// 酒店ID
        /// </summary>
        public string HotelCode
        {
            get
            {
                // When HotelName is null the stored code is dropped on read, so clearing the name
                // through ExecHotelClearCommand also removes the hotel from the next search's
                // criteria; no HotelCode change notification is raised by this.
                if (this.HotelName == null)
                {
                    this._HotelCode = null;
                }

                return this._HotelCode;
            }
            set
            {
                this._HotelCode = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>
        /// 酒店名称
        /// </summary>
        public string HotelName
        {
            get { return this._HotelName; }
            set
            {
                this._HotelName = value;
                this.RaisePropertyChanged("HotelName");
            }
        }

        /// <summary>
        /// 会员类型
        /// </summary>
        public TUMemberType TuMemberType
        {
            get
            {
                // Never returns null: a blank TUMemberType is made on demand, so
                // TuMemberType.TypeCode can be read by the search even before Refresh assigns one.
                if (this._tuMemberType == null)
                {
                    this._tuMemberType = new TUMemberType();
                }

                return this._tuMemberType;
            }
            set
            {
                this._tuMemberType = value;
                this.RaisePropertyChanged("TuMemberType");
            }
        }

        /// <summary>
        /// 会员类型
        /// </summary>
        public ObservableCollection<TUMemberType> TuMemberTypeObc
        {
            get
            {
                return this._tuMemberTypeObc ?? (this._tuMemberTypeObc = new ObservableCollection<TUMemberType>());
            }
            set
            {
                this._tuMemberTypeObc = value;
                this.RaisePropertyChanged("TuMemberTypeObc");
            }
        }

        /// <summary>
        ///     日期集合
        /// </summary>
        public ObservableCollection<OrderInquiryDate> _OrderDateList
        {
            get
            {
                if (this.orderdateList == null)
                {
                    this.orderdateList = new ObservableCollection<OrderInquiryDate>();
                }

                return this.orderdateList;
            }
            set
            {
                this.orderdateList = value;
                this.RaisePropertyChanged("_OrderDateList");
            }
        }

        /// <summary>
        ///     选择的日期
        /// </summary>
        public OrderInquiryDate SelectOrderDate
        {
            get
            {
                // Reading after a null assignment yields a fresh blank option rather than null.
                return this._selectOrderDate ?? (this._selectOrderDate = new OrderInquiryDate());
            }
            set
            {
                this._selectOrderDate = value;
                this.RaisePropertyChanged("SelectOrderDate");
                // Time of day is dropped, so every bound set below is a midnight; EndDate is
                // widened by a day later, in the search, not here.
                var now = DateTime.Now.Date;
                // Each branch sets a day range; an OrderDate that matches none of the seven
                // constants leaves both dates as they were.
                if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate1))
                {
                    //当天开始时间　——当天开始时间
                    BeginDate = now;
                    EndDate = now;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate2))
                {
                    //前一天开始时间--前一天结束时间
                    BeginDate = now.AddDays(-1);
                    EndDate = now.AddDays(-1);
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate3))
                {
                    //前两天开始时间 -= 当天开始时间
                    BeginDate = now.AddDays(-2);
                    EndDate = now;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate4))
                {
                    //开始时间　= 当前时间的前六天
                    //结束时间　= 当天开始时间
                    BeginDate = now.AddDays(-6);
                    EndDate = now;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate5))
                {
                    // Going back (Day - 1) days lands on the 1st of the current month: on the
                    // 15th, AddDays(-14) gives the 1st, and the range runs from there to today.
                    var now1 =
                        now.AddDays(-1 * now.Day + 1);
                    BeginDate = now1;
                    EndDate = now;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate6))
                {
                    // First day of the previous month: on the 15th, go back 14 days to the 1st of
                    // this month, then one month back.
                    var monthF =
                        now.AddDays(-1 * now.Day + 1).AddMonths(-1);
                    // Going back Day days from today gives the last day of the previous month
                    // whatever its length: on the 15th, AddDays(-15) is the final day of last
                    // month.
                    var monthE =
                                            now.AddDays(-1 * now.Day);
                    BeginDate = monthF;
                    EndDate = monthE;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate7))
                {
                    // Both bounds become null and are passed on as null WhereBeginTime and
                    // WhereEndTime, so the criteria carry no date values.
                    BeginDate = null;
                    EndDate = null;
                }
            }
        }
        /// <summary>
        ///     查询 按钮
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    // Built once and cached; the can-execute check reads IsSearch, which returns
                    // true.
                    _searchCommand = new RelayCommand(param =>
                    {
                        ExcuteSearchCommand();

                    }, param => IsSearch);
                }
                return _searchCommand;
            }
        }
        /// <summary>
        /// 酒店清空命令
        /// </summary>
        public Telerik.Windows.Controls.DelegateCommand HotelClearCommand
        {
            // A new command object is returned on every read of this property.
            get { return new Telerik.Windows.Controls.DelegateCommand(ExecHotelClearCommand, CanExecHotelClearCommand); }
        }
        /// <summary>
        /// 酒店清空命令
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanExecHotelClearCommand(object obj)
        {
            return true;
        }
        /// <summary>
        /// 酒店清空命令
        /// </summary>
        /// <param name="obj"></param>
        private void ExecHotelClearCommand(object obj)
        {
            // Only the name is cleared; HotelCode's getter then reports null because HotelName is
            // null.
            HotelName = null;

        }

        /// <summary>
        /// 查询按钮是否可用
        /// </summary>
        public bool IsSearch
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        ///     查询方法实现
        /// </summary>
        public void ExcuteSearchCommand()
        {
            // The end bound sent is the midnight after EndDate, so the whole EndDate day lies
            // before it: EndDate on the 10th is sent as the 11th at 00:00.
            DateTime? endTime = EndDate;
            if (endTime != null)
            {
                endTime = Convert.ToDateTime(endTime).AddDays(1);
            }
            // IsBusy stays true until the completion delegate below resets it.
            IsBusy = true;
            var asyncLoadData = new AsyncLoadData();
            // The first delegate does the service work and stores the criteria in tuMember; the
            // second is the completion step, which clears IsBusy and then computes the totals from
            // the page just loaded.
            asyncLoadData.LoadData(() =>
            {
                //查询条件
                tuMember = new TUMember
                {
                    CardNo = CardNo,
                    MemberType = TuMemberType.TypeCode,
                    Name = Name,
                    WhereBeginTime = BeginDate,
                    WhereEndTime = endTime,
                    HotelCode = HotelCode
                };
                //分页设置
                PageUtil page = new PageUtil(1)
                {
                    PageIndex = Constants.PageIndex,
                    Pagesize = Constants.Pagesize
                };

                //查询
                Page = ServiceConnect.MemberConnect.SearchMemberCousume(tuMember, page);
                // The collection bindings currently hold is emptied, then a fresh one is assigned
                // through the setter, which raises the change notification.
                TmemberCousumeObc.Clear();
                ObservableCollection<MemberConsumer> memberConsumers = new ObservableCollection<MemberConsumer>();
                // Each service row is wrapped in a MemberConsumer so GetAccounts can later attach
                // its account entries by order number.
                foreach (var item in Page.List)
                {
                    MemberConsumer member = new MemberConsumer();
                    member.TuMemberCousume = item;
                    memberConsumers.Add(member);
                }
                TmemberCousumeObc = memberConsumers; 

            }, () =>
            {
                IsBusy = false;
                QuerySummary();
            });

        }

        /// <summary>
        ///     查询全部数据
        /// </summary>
        public void SearchPage(int pageIndex, int pageSize)
        {
            DateTime? endTime;
            endTime = EndDate;
            // Same one-day widening of EndDate as in ExcuteSearchCommand.
            if (endTime != null)
            {
                endTime = Convert.ToDateTime(endTime).AddDays(1);
            }
            try
            {
                // Criteria are built locally and not stored in tuMember, so export and summaries
                // keep using the criteria of the last ExcuteSearchCommand call; this path runs
                // synchronously and touches neither IsBusy nor the totals.
                var d = new TUMember
                {
                    CardNo = CardNo,
                    MemberType = TuMemberType.TypeCode,
                    Name = Name,
                    WhereBeginTime = BeginDate,
                    WhereEndTime = endTime,
                    HotelCode = HotelCode
                };
                //查询
                Page = ServiceConnect.MemberConnect.SearchMemberCousume(d, new PageUtil(1) { PageIndex = pageIndex, Pagesize = pageSize });
                TmemberCousumeObc.Clear();
                ObservableCollection<MemberConsumer> memberConsumers = new ObservableCollection<MemberConsumer>();
                foreach (var item in Page.List)
                {
                    MemberConsumer member = new MemberConsumer();
                    member.TuMemberCousume = item;
                    memberConsumers.Add(member);
                }
                TmemberCousumeObc = memberConsumers;
            }
            catch (Exception)
            {
                throw;
            }
        }




        /// <summary>
        /// 选择酒店操作
        /// </summary>
        public DelegateCommand SelectHotelCommand
        {
            get { return new DelegateCommand(ExecSelectHotel, CanExecSelectHotel); }
        }

        /// <summary>
        /// 选择酒店操作
        /// </summary>
        private void ExecSelectHotel()
        {
            //弹出选择酒店窗口
            SelectHotel selectHotel = new SelectHotel();
            // ShowDialog blocks until the hotel dialog closes; its view model is read afterwards.
            selectHotel.ShowDialog();

            if (selectHotel != null)
            {
                SelectHotelVm selectHotelVm = selectHotel.DataContext as SelectHotelVm;
                // If the dialog's DataContext is not a SelectHotelVm, the filter is left
                // unchanged.
                if (selectHotelVm != null)
                {
                    // Only a pick with a non-null HotelCode updates the filter; closing without
                    // one keeps the previous hotel.
                    if (selectHotelVm.SelectHotel.HotelCode != null)
                    {
                        //绑定选择的酒店
                        HotelCode = selectHotelVm.SelectHotel.HotelCode;
                        // HotelCode reads back as null whenever HotelName is null, so the name set
                        // here decides whether the code takes effect in the next search.
                        HotelName = selectHotelVm.SelectHotel.Name;
                    }

                }
            }
        }

        /// <summary>
        /// 选择酒店是否可用
        /// </summary>
        /// <returns></returns>
        private bool CanExecSelectHotel()
        {
            return true;
        }


        #region 导出数据命令
        /// <summary>
        ///     导出数据命令
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }
        /// <summary>
        ///     导出方法是否可用
        /// </summary>
        /// <param name="o">导出参数</param>
        /// <returns></returns>
        private bool CanExecExport(object o)
        {
            return true;
        }

        /// <summary>
        ///     导出方法
        /// </summary>
        /// <param name="o">导出数据参数</param>
        private void ExecExport(object o)
        {
            ExportData();
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        private void ExportData()
        {
            // Hands the export to ExcelPartial with the sheet title, the column map, the page
            // loader, the value transform, and a callback that tells the user the export is
            // running in the background.
            ExportToExcel.ExcelPartial<MemberConsumer, List<MemberConsumer>>(
                 "会员消费查询",
                 CreateDic(),
                 CreateExportDataSoure,
                 DataTransformFunc,
                 () =>
                 {
                     CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "正在后台导出中，请稍后" });
                 },
                 null,
                 1000,
                 10000
                 );
        }

        /// <summary>
        /// 数据转换方法
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            // Values go into the export unchanged.
            object result = null;
            result = value;

            return result;
        }




        /// <summary>
        /// 生成表头
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            Dictionary<string, string> dicColumnWithHeadName = new Dictionary<string, string>();

            //通过总部登录时显示消费酒店
            var youngUser = (THUser)Common.User.GetUser();
            // The consuming-hotel column is added only when the logged-in user has a blank
            // HotelCode; the cast throws if GetUser returns something other than a THUser.
            if (string.IsNullOrWhiteSpace(youngUser.HotelCode))
            {
                dicColumnWithHeadName.Add("TuMemberCousume.HotelName", "消费酒店");
            }
            // Keys are property paths into each MemberConsumer's TuMemberCousume; values are the
            // header text.
            dicColumnWithHeadName.Add("TuMemberCousume.ConsumeTime", "消费时间");
            dicColumnWithHeadName.Add("TuMemberCousume.CardNo", "会员卡号");
            dicColumnWithHeadName.Add("TuMemberCousume.MemberTypeCode", "会员类型");
            dicColumnWithHeadName.Add("TuMemberCousume.ConsumeName", "客人姓名");
            dicColumnWithHeadName.Add("TuMemberCousume.RoomNo", "房号");
            dicColumnWithHeadName.Add("TuMemberCousume.RoomConsume", "房费");
            dicColumnWithHeadName.Add("TuMemberCousume.GoodConsume", "商品");
            dicColumnWithHeadName.Add("TuMemberCousume.CashAccount", "现金");
            dicColumnWithHeadName.Add("TuMemberCousume.BnkcardAccount", "银行卡");
            dicColumnWithHeadName.Add("TuMemberCousume.CardsAccount", "储值卡");
            dicColumnWithHeadName.Add("TuMemberCousume.OtherAccount", "其他");
            dicColumnWithHeadName.Add("TuMemberCousume.Remark", "备注");

            return dicColumnWithHeadName;
        }



        /// <summary>
        /// 生成数据源
        /// </summary>
        /// <param name="exeCount"></param>
        /// <returns></returns>
        List<MemberConsumer> CreateExportDataSoure(int exeCount)
        {
            // exeCount is passed straight in as the page index, with 1000 rows per page and the
            // criteria stored by the last ExcuteSearchCommand, so each call fetches one slice of
            // the result.
            var serviceResult = ServiceConnect.MemberConnect.SearchMemberCousume(tuMember, new PageUtil(1) { PageIndex = exeCount, Pagesize = 1000 }).List;
            // Sorting happens within the fetched page only, newest consumption first; rows are not
            // reordered across pages.
            var memberConsumers = serviceResult.OrderByDescending(x => x.ConsumeTime);
            ObservableCollection<MemberConsumer> members = new ObservableCollection<MemberConsumer>();
            foreach (var item in memberConsumers)
            {
                MemberConsumer member = new MemberConsumer();
                member.TuMemberCousume = item;
                members.Add(member);
            }

            // The ObservableCollection is only a staging list; a plain List is returned to match
            // the exporter's data type.
            return members.ToList();
        }


        #endregion



        #region 住房 招待 商品 现金 银行卡 储值卡 其他消费总计
        /// <summary>
        /// 查询会员消费汇总
        /// </summary>
        private void QuerySummary()
        {
            // When the loaded page holds every matching row (TotalCount 30 with 30 rows in List),
            // the totals are summed locally with missing amounts counted as 0. Otherwise, say
            // TotalCount 250 with 50 rows loaded, the page is incomplete and the service sums
            // tuMember's full result.
            if (Page.PageUtil.TotalCount == Page.List.Count)
            {
                SumFf = Page.List.Sum(cc => cc.RoomConsume ?? 0 );
                SumSp = Page.List.Sum(cc => cc.GoodConsume ?? 0);
                SumXj = Page.List.Sum(cc => cc.CashAccount ?? 0);
                SumYhk = Page.List.Sum(cc => cc.BnkcardAccount ?? 0);
                SumCzk = Page.List.Sum(cc => cc.CardsAccount ?? 0);
                SumQt = Page.List.Sum(cc => cc.OtherAccount ?? 0);
            }
            else
            {
                var asyncLoadData = new AsyncLoadData();
                asyncLoadData.LoadData(() =>
                {
                    // The summary runs through AsyncLoadData like the search, and its completion
                    // step does nothing; each total updates the view as its property is set.
                    var memberConsume = ServiceConnect.MemberConnect.SearchMemberCousumeSummary(tuMember);
                    SumFf = memberConsume.RoomConsume ?? 0;
                    SumSp = memberConsume.GoodConsume ?? 0;
                    SumXj = memberConsume.CashAccount ?? 0;
                    SumYhk = memberConsume.BnkcardAccount ?? 0;
                    SumCzk = memberConsume.CardsAccount ?? 0;
                    SumQt = memberConsume.OtherAccount ?? 0;

                }, () =>
                {
                });

            }
        }

        #region
        /// <summary>
        /// 住房消费合计
        /// </summary>
        public decimal? SumFf
        {
            get
            {
                return this._sumFf;
            }

            set
            {
                _sumFf = value;
                this.RaisePropertyChanged("SumFf");
            }
        }

        /// <summary>
        /// 商品消费合计
        /// </summary>
        public decimal? SumSp
        {
            get
            {
                return this._sumSp;
            }

            set
            {
                this._sumSp = value;
                this.RaisePropertyChanged("SumSp");
            }
        }

        /// <summary>
        /// 现金消费合计
        /// </summary>
        public decimal? SumXj
        {
            get
            {
                return this._sumXj;
            }

            set
            {
                this._sumXj = value;
                this.RaisePropertyChanged("SumXj");
            }
        }

        /// <summary>
        /// 银行卡消费合计
        /// </summary>
        public decimal? SumYhk
        {
            get
            {
                return this._sumYhk;
            }

            set
            {
                this._sumYhk = value;
                this.RaisePropertyChanged("SumYhk");
            }
        }

        /// <summary>
        /// 储值卡消费合计
        /// </summary>
        public decimal? SumCzk
        {
            get
            {
                return this._sumCzk;
            }

            set
            {
                this._sumCzk = value;
                this.RaisePropertyChanged("SumCzk");
            }
        }

        /// <summary>
        /// 其他消费合计
        /// </summary>
        public decimal? SumQt
        {
            get
            {
                return this._sumQt;
            }

            set
            {
                this._sumQt = value;
                this.RaisePropertyChanged("SumQt");
            }
        }
        #endregion

        /// <summary>
        /// Criteria of the last ExcuteSearchCommand, shared with export and the server-side
        /// summary; null until that search's work delegate has run.
        /// </summary>
        private TUMember tuMember;
        /// <summary>
        /// Only the room and goods totals start at 0; the other four stay null until the first
        /// summary sets them.
        /// </summary>
        private decimal? _sumFf = 0;
        private decimal? _sumSp = 0;
        private decimal? _sumXj;
        private decimal? _sumYhk;
        private decimal? _sumCzk;
        private decimal? _sumQt;
        #endregion
        #endregion
    }
}
