/*
 * Backs the member consumption query screen. The filter properties (card number, name, member type
 * and date range) are copied into a TUMember criteria object, which ExcuteSearchCommand and
 * SearchPage send to the member service; each returned record is wrapped in a MemberConsumer for
 * the bound list. Choosing a preset in SelectOrderDate rewrites BeginDate and EndDate.
 * ExcuteSearchCommand keeps its criteria in the tuMember field, which the Excel export and the
 * server-side totals reuse, so both follow the last search started that way rather than SearchPage
 * calls. The constructor loads the member types and date presets, then runs a first search.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using static Common.Event.CustomShowMessage;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using Model.Member;
using Model.UserModels;

namespace MemberManagement.ViewModel
{
    /// <summary>
    /// 会员消费查询视图模型
    /// </summary>
    public class MemberConsumeViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the last page returned by the service, including PageUtil.TotalCount, which
        /// QuerySummary compares with the list size; the getter never returns null.
        /// </summary>
        private DataPage<TMemberCousume> _page;
        public DataPage<TMemberCousume> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<TMemberCousume>();
                }
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 会员消费明细
        /// </summary>
        private ObservableCollection<MemberConsumer> _tMemberCousumeObc;
        /// <summary>
        /// Each search clears this collection and then swaps in a newly built one, so the setter
        /// raises a change notification for the bound list.
        /// </summary>
        public ObservableCollection<MemberConsumer> TmemberCousumeObc
        {
            get { return _tMemberCousumeObc ?? (_tMemberCousumeObc = new ObservableCollection<MemberConsumer>()); }
            set
            {
                _tMemberCousumeObc = value;
                RaisePropertyChanged("TmemberCousumeObc");
            }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        private DateTime? _beginDate;
        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;
                RaisePropertyChanged("BeginDate");
            }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        private DateTime? _endDate = null;
        /// <summary>
        /// This is the end day as the user picked it. Searches send it one day later, so an EndDate
        /// of the 5th at 00:00 goes out as the 6th at 00:00.
        /// </summary>
        public DateTime? EndDate{
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged("EndDate");
            }
        }

        /// <summary>
        /// 会员姓名
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        private string _cardNo;
        public string CardNo
        {
            get { return _cardNo; }
            set
            {
                _cardNo = value;
                RaisePropertyChanged("CardNo");
            }
        }

        /// <summary>
        /// 会员卡类别
        /// </summary>
        private TUMemberType _tuMemberType;
        public TUMemberType TuMemberType
        {
            // Falls back to a fresh TUMemberType, so TypeCode can be read even before Refresh
            // selects an entry.
            get { return _tuMemberType ?? (_tuMemberType = new TUMemberType()); }
            set
            {
                _tuMemberType = value;
                RaisePropertyChanged("TuMemberType");
            }
        }

        /// <summary>
        /// 会员卡类别集合
        /// </summary>
        private ObservableCollection<TUMemberType> _tuMemberTypeObc;
        public ObservableCollection<TUMemberType> TuMemberTypeObc
        {
            get
            {
                return _tuMemberTypeObc ?? (_tuMemberTypeObc = new ObservableCollection<TUMemberType>());
            }
            set
            {
                _tuMemberTypeObc = value;
                RaisePropertyChanged("TuMemberTypeObc");
            }
        }

        /// <summary>
        /// 日期集合
        /// </summary>
        private ObservableCollection<OrderInquiryDate> orderdateList = null;

        /// <summary>
        /// Refresh fills this with seven presets in a fixed order, Constants.Orderdate1 to
        /// Orderdate7; SelectOrderDate maps each one to a begin and end date.
        /// </summary>
        public ObservableCollection<OrderInquiryDate> _OrderDateList
        {
            get
            {
                if (orderdateList == null)
                {
                    orderdateList = new ObservableCollection<OrderInquiryDate>();
                }
                return orderdateList;
            }
            set
            {
                orderdateList = value;
                RaisePropertyChanged("_OrderDateList");
            }
        }

        /// <summary>
        ///预订日期
        /// </summary>
        private OrderInquiryDate _selectOrderDate;
        public OrderInquiryDate SelectOrderDate
        {
            get { return _selectOrderDate ?? (_selectOrderDate = new OrderInquiryDate()); }
            set
            {
                _selectOrderDate = value;
                RaisePropertyChanged("SelectOrderDate");

                // Presets are computed from today with the time stripped. With today = 15 March:
                // preset 1 gives 15 to 15 March, preset 2 gives 14 to 14, preset 3 gives 13 to 15,
                // preset 4 gives 9 to 15 (seven days), preset 5 gives 1 to 15 March, and preset 6
                // gives 1 February to the last day of February.
                DateTime dateNow = System.DateTime.Now.Date;
                if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate1))
                {
                    BeginDate = dateNow;
                    EndDate = dateNow;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate2))
                {
                    BeginDate = dateNow.AddDays(-1);
                    EndDate = dateNow.AddDays(-1);
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate3))
                {
                    BeginDate = dateNow.AddDays(-2);
                    EndDate = dateNow;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate4))
                {
                    BeginDate = dateNow.AddDays(-6);
                    EndDate = dateNow;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate5))
                {
                    // Stepping back Day - 1 days reaches the first of the current month; for
                    // example, day 15 goes back 14 days.
                    BeginDate = dateNow.AddDays(-(dateNow.Day - 1));
                    EndDate = dateNow;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate6))
                {
                    BeginDate = dateNow.AddDays(-(dateNow.Day - 1)).AddMonths(-1);
                    // AddDays(-Day) from today lands on the last day of the previous month,
                    // whatever that month's length.
                    EndDate = dateNow.AddDays(-dateNow.Day);
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate7))
                {
                    // Both searches then send null WhereBeginTime and WhereEndTime; a value
                    // matching no preset leaves the dates as they were.
                    BeginDate = null;
                    EndDate = null;
                }
            }
        }

        /// <summary>
        /// 查询按钮命令
        /// </summary>
        private ICommand _searchCommand;
        public ICommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    // Created once and cached. Its can-execute check reads IsSearch, which always
                    // returns true, so the command is always enabled.
                    _searchCommand = new RelayCommand(
                        param =>
                        {
                            ExcuteSearchCommand();
                        },
                        param =>
                        {
                            return IsSearch;
                        }
                    );
                }
                return _searchCommand;
            }
        }

        /// <summary>
        /// 显示查询按钮
        /// </summary>
        public bool IsSearch
        {
            get { return true; }
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        public void ExcuteSearchCommand()
        {
            // Works on a copy, so the one-day extension affects only the query and the bound
            // EndDate keeps the day the user picked.
            DateTime? endDate = EndDate;
            if (endDate != null)
                endDate = Convert.ToDateTime(endDate).AddDays(1);
            // The completion callback clears IsBusy and only then runs QuerySummary, so the totals
            // see the Page stored by this search.
            this.IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // Stored in the field rather than a local because CreateExportDataSoure and the
                // server branch of QuerySummary reuse these exact criteria. The field stays null
                // until this load delegate first runs.
                tuMember = new TUMember
                {
                    CardNo = CardNo,
                    MemberType = TuMemberType.TypeCode,
                    Name = Name,
                    WhereBeginTime = BeginDate,
                    WhereEndTime = endDate
                };

                // HotelCode is copied only when the current user has a non-blank one; otherwise it
                // is left unset on the criteria.
                if (!string.IsNullOrWhiteSpace((Common.User.GetUser() as THUser).HotelCode))
                {
                    tuMember.HotelCode = (Common.User.GetUser() as THUser).HotelCode;
                }

                // Always requests the page given by Constants.PageIndex and Constants.Pagesize, so
                // every new search restarts paging.
                Page = ServiceConnect.MemberConnect.SearchMemberCousume(tuMember, new PageUtil
                {
                    PageIndex = Constants.PageIndex,
                    Pagesize = Constants.Pagesize
                });

                TmemberCousumeObc.Clear();
                var memberCousumers = new ObservableCollection<MemberConsumer>();
                foreach (var x in Page.List)
                {
                    var memberCousumer = new MemberConsumer();
                    memberCousumer.TuMemberCousume = x;
                    memberCousumers.Add(memberCousumer);
                }
                TmemberCousumeObc = memberCousumers;
            }, () =>
            {
                IsBusy = false;
                QuerySummary();
            });
        }

        /// <summary>
        /// Runs the same query as ExcuteSearchCommand for a caller-chosen page, synchronously on
        /// the calling thread, without IsBusy or totals. Its criteria stay local, so export and
        /// server totals still use the criteria of the last ExcuteSearchCommand.
        /// </summary>
        public void SearchPage(int pageIndex, int pageSize)
        {
            DateTime? endDate = EndDate;
            if (endDate != null)
                endDate = Convert.ToDateTime(endDate).AddDays(1);
            try
            {
              var uMember = new TUMember
              {
                  CardNo = CardNo,
                  MemberType = TuMemberType.TypeCode,
                  Name = Name,
                  WhereBeginTime = BeginDate,
                  WhereEndTime = endDate
              };

              if (!string.IsNullOrWhiteSpace((Common.User.GetUser() as THUser).HotelCode))
              {
                  uMember.HotelCode = (Common.User.GetUser() as THUser).HotelCode;
              }

              Page = ServiceConnect.MemberConnect.SearchMemberCousume(uMember, new PageUtil
              {
                  PageIndex = pageIndex,
                  Pagesize = pageSize
              });

              TmemberCousumeObc.Clear();
              var memberCousumers = new ObservableCollection<MemberConsumer>();
              foreach (var x in Page.List)
              {
                  var memberCousumer = new MemberConsumer();
                  memberCousumer.TuMemberCousume = x;
                  memberCousumers.Add(memberCousumer);
              }
              TmemberCousumeObc = memberCousumers;
            }
            catch (Exception)
            {
              // Rethrows unchanged, so service errors reach the caller of SearchPage.
              throw;
            }
        }

        //导出excel
        public DelegateCommand<Object> ExportCommand
        {
            // A new DelegateCommand is built on every read, and export is always allowed.
            get { return new DelegateCommand<Object>(ExecExport, CanExecExport); }
        }

        private bool CanExecExport(object o)
        {
            return true;
        }

        private void ExecExport(object o)
        {
            ExportData();
        }

        private void ExportData()
        {
            // Headers come from CreateDic. The integer handed to the row callback becomes the page
            // index in CreateExportDataSoure. Values pass through DataTransformFunc, and the extra
            // callback shows a background-export notice through ShowMessage.
            ExportToExcel.ExcelPartial<MemberConsumer, List<MemberConsumer>>("会员消费查询", CreateDic(), i => CreateExportDataSoure(i),
                            (name, value) => DataTransformFunc(name, value), () => {
                                ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "正在后台导出中，请稍后" });
                            }, null);
        }
        private object DataTransformFunc(string name, object value)
        {
            // Each value is returned as it is, so cells carry the raw property values with no
            // formatting.
            object realValue = null;
            realValue = value;
            return realValue;
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys are property paths through MemberConsumer.TuMemberCousume, and values are the
            // twelve column headers, in export order.
            return new Dictionary<string, string>{
                {"TuMemberCousume.ConsumeTime", "消费时间"},
                {"TuMemberCousume.CardNo", "会员卡号"},
                {"TuMemberCousume.MemberTypeCode", "会员类型"},
                {"TuMemberCousume.ConsumeName", "客人姓名"},
                {"TuMemberCousume.RoomNo", "房号"},
                {"TuMemberCousume.RoomConsume", "房费"},
                {"TuMemberCousume.GoodConsume", "商品"},
                {"TuMemberCousume.CashAccount", "现金"},
                {"TuMemberCousume.BnkcardAccount", "银行卡"},
                {"TuMemberCousume.CardsAccount", "储值卡"},
                {"TuMemberCousume.OtherAccount", "其他"},
                {"TuMemberCousume.Remark", "备注"},
            };
        }

        private List<MemberConsumer> CreateExportDataSoure(int exeCount)
        {
            // Fetches pages of 1000 records using the criteria of the last ExcuteSearchCommand.
            // The newest-first sort on ConsumeTime applies within one page only.
            var memberCousumers = ServiceConnect.MemberConnect.SearchMemberCousume(tuMember, new PageUtil
            {
                PageIndex = exeCount,
                Pagesize = 1000
            }).List;

            var list = memberCousumers.OrderByDescending(x => x.ConsumeTime);
            var memberCousumersObc = new ObservableCollection<MemberConsumer>();
            foreach (var x in list)
            {
                var memberCousumer = new MemberConsumer();
                memberCousumer.TuMemberCousume = x;
                memberCousumersObc.Add(memberCousumer);
            }
            return memberCousumersObc.ToList();
        }

        /// <summary>
        /// Criteria shared by ExcuteSearchCommand, the export and the server-side totals.
        /// </summary>
        private TUMember tuMember;

        //计算当前查询条件下的总消费
        private void QuerySummary()
        {
            // When the page already holds every match, totals are summed locally, with missing
            // amounts counted as 0. For example, TotalCount 30 with 30 rows is summed here, while
            // TotalCount 120 with 50 rows asks the server to total the full criteria.
            if (Page.PageUtil.TotalCount == Page.List.Count)
            {
                SumFf = Page.List.Sum(cc => cc.RoomConsume ?? 0);
                SumSp = Page.List.Sum(cc => cc.GoodConsume ?? 0);
                SumXj = Page.List.Sum(cc => cc.CashAccount ?? 0);
                SumYhk = Page.List.Sum(cc => cc.BnkcardAccount ?? 0);
                SumCzk = Page.List.Sum(cc => cc.CardsAccount ?? 0);
                SumQt = Page.List.Sum(cc => cc.OtherAccount ?? 0);
            }
            else
            {
                // This load has an empty completion callback and never touches IsBusy.
                new AsyncLoadData().LoadData(() =>
                {
                    var sum = ServiceConnect.MemberConnect.SearchMemberCousumeSummary(tuMember);
                    SumFf = sum.RoomConsume ?? 0;
                    SumSp = sum.GoodConsume ?? 0;
                    SumXj = sum.CashAccount ?? 0;
                    SumYhk = sum.BnkcardAccount ?? 0;
                    SumCzk = sum.CardsAccount ?? 0;
                    SumQt = sum.OtherAccount ?? 0;
                }, () => { });
            }
        }

        /// <summary>
        /// SumFf and SumSp start at 0, while the other totals stay null until the first
        /// QuerySummary. Refresh runs before the search so that TuMemberType and the preset dates
        /// are already set.
        /// </summary>
        public MemberConsumeViewModel()
        {
            SumFf = 0;
            SumSp = 0;
            base.DisPlayName = "会员消费查询";
            Refresh();
            ExcuteSearchCommand();
        }
        /// <summary>
        /// 查询操作之前的相关操作
        /// </summary>
        public void Refresh()
        {
            // Loads member types synchronously from the user service, then inserts the "all"
            // entry, which has an empty TypeCode, at index 0; that entry is the one selected.
            TuMemberTypeObc = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
            TuMemberTypeObc.Insert(0, new TUMemberType { TypeCode = "", TypeName = Constants.Ordertype7 });//增加全部这一个
            if (TuMemberTypeObc.Any())
            {
                TuMemberType = TuMemberTypeObc[0];
            }
            _OrderDateList.Clear();
            _OrderDateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate1 });
            _OrderDateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate2 });
            _OrderDateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate3 });
            _OrderDateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate4 });
            _OrderDateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate5 });
            _OrderDateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate6 });
            _OrderDateList.Add(new OrderInquiryDate() { OrderDate = Constants.Orderdate7 });
            // Assigning the first preset runs the SelectOrderDate setter, which sets BeginDate and
            // EndDate to today.
            SelectOrderDate = _OrderDateList[0];
        }

        /// <summary>
        /// Fills a row's ThAccountsObc from the hotel service, looking the accounts up by the row's
        /// OrderNo; the call is synchronous and changes the row in place.
        /// </summary>
        public void GetAccounts(MemberConsumer memberConsumer)
        {
            memberConsumer.ThAccountsObc = ServiceConnect.HotelConnect
                .QueryHAccounts(new THAccounts
                {
                    No = memberConsumer.TuMemberCousume.OrderNo
                });
        }

        /// <summary>
        /// Totals filled by QuerySummary: SumFf holds RoomConsume, SumSp holds GoodConsume, SumXj
        /// holds CashAccount, SumYhk holds BnkcardAccount, SumCzk holds CardsAccount and SumQt
        /// holds OtherAccount.
        /// </summary>
        private decimal? _sumFf;
        public decimal? SumFf
        {
            get { return _sumFf; }
            set
            {
                _sumFf = value;
                RaisePropertyChanged("SumFf");
            }
        }

        private decimal? _sumSp;
        public decimal? SumSp
        {
            get { return _sumSp; }
            set
            {
                _sumSp = value;
                RaisePropertyChanged("SumSp");
            }
        }

        private decimal? _sumXj;
        public decimal? SumXj
        {
            get { return _sumXj; }
            set
            {
                _sumXj = value;
                RaisePropertyChanged("SumXj");
            }
        }

        private decimal? _sumYhk;
        public decimal? SumYhk
        {
            get { return _sumYhk; }
            set
            {
                _sumYhk = value;
                RaisePropertyChanged("SumYhk");
            }
        }

        private decimal? _sumCzk;
        public decimal? SumCzk
        {
            get { return _sumCzk; }
            set
            {
                _sumCzk = value;
                RaisePropertyChanged("SumCzk");
            }
        }

        private decimal? _sumQt;
        public decimal? SumQt
        {
            get { return _sumQt; }
            set
            {
                _sumQt = value;
                RaisePropertyChanged("SumQt");
            }
        }

    }
}
