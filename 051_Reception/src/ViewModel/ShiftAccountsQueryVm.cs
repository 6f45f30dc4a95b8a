/*
 * Queries a hotel shift's account entries for a WPF screen, through ServiceConnect.HotelConnect,
 * or through MemberConnect for business codes containing "YW-CZ-SR". The constructor sets the
 * permission visibilities, then Refresh builds the three selector lists (shift, type and grouping)
 * and runs a first query. QueryData turns the bound criteria into a THAccounts filter and,
 * according to SelectBy.Creator, fetches one page into the list for that grouping and sets
 * TotalRows. For every grouping but "订单" it also fetches a second list, which GetStatistics
 * reduces to four net sums. The detail methods store their results in Page or TMemberCardConsumes
 * and then attach them to the selected summary row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Common.ViewModelBase;
using System.Windows;
using System.Windows.Input;
using Common.Command;
using Common;
using static Common.Event.CustomShowMessage;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Model.HotelModels;
using Model;
using Reception.ViewModel;
using MELREVIO.Shared.Utils;
using log4net;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;

namespace Reception.ViewModel
{
    /// <summary>
    /// View model for the "交班账务查询" screen. Three THShift lists serve as selectors: Creator holds
    /// the display label and No holds a shift number. The chosen labels steer every query and
    /// detail lookup.
    /// </summary>
    public class ShiftAccountsQueryVm : BaseViewModel
    {
        private IUnityContainer _unity;
        private IRegionManager _region;

        /// <summary>
        /// CheckRolePerm must run before Refresh, because the query that Refresh starts reads
        /// IsShowSumInfor to decide whether the totals are computed.
        /// </summary>
        public ShiftAccountsQueryVm(IUnityContainer unity, IRegionManager region)
        {
            this.DisPlayName = "交班账务查询";
            _unity = unity;
            _region = region;
            CheckRolePerm();
            Refresh();
        }

        /// <summary>
        /// Clears each selector list before refilling it, so calling Refresh again rebuilds the
        /// entries instead of appending duplicates. After that it resets the three selections to
        /// their defaults and queries again.
        /// </summary>
        public void Refresh()
        {
            try
            {
                ShiftList.Clear();
                TypeList.Clear();
                ByList.Clear();
                // The shift number from SearchHShiftNo becomes the No of the "本班" entry, which is
                // the default shift.
                string shiftNo = ServiceConnect.HotelConnect.SearchHShiftNo();

                //查交班 
                PageUtil pageUtil = new PageUtil(1) { Pagesize = Constants.Pagesize, PageIndex = Constants.PageIndex };
                // Asks for one page of shifts with Whether = 1, using the default page size and
                // index. Only the first row's No is used, for the "上班" entry.
                THShift shift = new THShift() { Whether = 1 };
                DataPage<THShift> thList = ServiceConnect.HotelConnect.SearchHShiftPage(shift, pageUtil);
                // If the server returns no matching shift, the "上班" entry gets the No "0".
                string lastNo = "0";
                if (thList.List.Count > 0)
                {
                    lastNo = thList.List[0].No;
                }

                ShiftList.Add(new THShift() { Creator = "上班", No = lastNo });
                ShiftList.Add(new THShift() { Creator = "本班", No = shiftNo });
                // Default selections are "本班", "权责" and "营业项目". Every branch in QueryData and in
                // the detail methods compares against these exact label strings, so renaming a
                // label here changes which branch runs.
                SelectShift = ShiftList.FirstOrDefault(x => x.Creator == "本班");

                TypeList.Add(new THShift() { Creator = "权责" });
                TypeList.Add(new THShift() { Creator = "收付" });
                SelectType = TypeList.FirstOrDefault(x => x.Creator == "权责");
                ByList.Add(new THShift() { Creator = "消费时间" });
                ByList.Add(new THShift() { Creator = "营业项目" });
                ByList.Add(new THShift() { Creator = "订单" });
                ByList.Add(new THShift() { Creator = "操作员" });
                SelectBy = ByList.FirstOrDefault(x => x.Creator == "营业项目");
                //账务查询
                this.QueryBybusiness(this.SelectShift, this.SelectType, this.SelectBy, this.SelectShift, Constants.Pagesize, Constants.PageIndex);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        private void CheckRolePerm()
        {
            // Each permission constant switches one part of the screen. IsShowSumInfor also gates
            // the work in both GetStatistics overloads.
            IsShowQuery = User.VerifyRolePerm(Constants.TSQX00JBZWCX) ? Visibility.Visible : Visibility.Collapsed;
            IsShowSumInfor = User.VerifyRolePerm(Constants.TSQX00JBZWHJ) ? Visibility.Visible : Visibility.Collapsed;
        }
        /// <summary>
        /// Computes the four Sum properties from raw account rows. Each sum is the Money of rows
        /// whose BusinessType matches one of four codes, minus the Money of rows matching one
        /// further code. For example, if the first set totals 500 and the subtracted code totals
        /// 120, SumWX becomes 380. If nothing matches, the sum is 0. When the totals are hidden the
        /// method returns early and the sums keep their previous values, which are null before any
        /// run.
        /// </summary>
        private void GetStatistics(ObservableCollection<Accounts> wholeList)
        {
            if (IsShowSumInfor == System.Windows.Visibility.Collapsed)
            {
                return;
            }
            // Every element is cast to THAccounts, so the list passed in is expected to hold
            // THAccounts instances.
            var wx = wholeList.Where(p => ((THAccounts)p).BusinessType == Constants.YYXM_JS_SK_WXinPay || ((THAccounts)p).BusinessType == Constants.YYXM_JS_YJ_WXinPay || ((THAccounts)p).BusinessType == Constants.YWCZSRWXin || ((THAccounts)p).BusinessType == "YW-JS-DJ-WXinPay").ToObservableCollection().Sum(s => ((THAccounts)s).Money);
            var wxtk = wholeList.Where(p => ((THAccounts)p).BusinessType == "YW-JS-TK-WeChatPay").ToObservableCollection().Sum(s => ((THAccounts)s).Money);
            this.SumWX = wx - wxtk;

            var yhk = wholeList.Where(p => ((THAccounts)p).BusinessType == Constants.YYXM_JS_SK_YHK || ((THAccounts)p).BusinessType == Constants.YYXM_JS_YJ_YHK || ((THAccounts)p).BusinessType == Constants.YWCZSRYHK || ((THAccounts)p).BusinessType == "YW-JS-DJ-YHK").ToObservableCollection().Sum(s => ((THAccounts)s).Money);
            var yhktk = wholeList.Where(p => ((THAccounts)p).BusinessType == Constants.YYXM_JS_TK_YHK).ToObservableCollection().Sum(s => ((THAccounts)s).Money);
            this.SumYHK = yhk - yhktk;

            var xj = wholeList.Where(p => ((THAccounts)p).BusinessType == Constants.YYXM_JS_SK_XJ || ((THAccounts)p).BusinessType == Constants.YYXM_JS_YJ_XJ || ((THAccounts)p).BusinessType == Constants.YWCZCODE || ((THAccounts)p).BusinessType == "YW-JS-DJ-XJ").ToObservableCollection().Sum(s => ((THAccounts)s).Money);
            var xjtk = wholeList.Where(p => ((THAccounts)p).BusinessType == Constants.YYXM_JS_TK_XJ).ToObservableCollection().Sum(s => ((THAccounts)s).Money);
            this.SumXJ = xj - xjtk;

            var zfb = wholeList.Where(p => ((THAccounts)p).BusinessType == Constants.YYXM_JS_SK_AliPay || ((THAccounts)p).BusinessType == Constants.YYXM_JS_YJ_AliPay || ((THAccounts)p).BusinessType == Constants.YWCZSRAli || ((THAccounts)p).BusinessType == "YW-JS-DJ-AliPay").ToObservableCollection().Sum(s => ((THAccounts)s).Money);
            var zfbtk = wholeList.Where(p => ((THAccounts)p).BusinessType == "YW-JS-TK-AliPay").ToObservableCollection().Sum(s => ((THAccounts)s).Money);
            this.SumZFB = zfb - zfbtk;
        }
        /// <summary>
        /// Same netting as the other overload, but over summary rows that are already grouped. Each
        /// matching row adds its TotalMoney, not one entry's Money.
        /// </summary>
        private void GetStatistics(ObservableCollection<QueryShiftByBusinessModel> wholeList, THAccounts uo)
        {
            if (IsShowSumInfor == System.Windows.Visibility.Collapsed)
            {
                return;
            }
            var wx = wholeList.Where(p => p.BusinessTypeCode == Constants.YYXM_JS_SK_WXinPay || p.BusinessTypeCode == Constants.YYXM_JS_YJ_WXinPay || p.BusinessTypeCode == Constants.YWCZSRWXin || p.BusinessTypeCode == "YW-JS-DJ-WXinPay").Sum(s => s.TotalMoney);
            var wxtk = wholeList.Where(p => p.BusinessTypeCode == "YW-JS-TK-WeChatPay").ToObservableCollection().Sum(s => s.TotalMoney);
            this.SumWX = wx - wxtk;

            var yhk = wholeList.Where(p => p.BusinessTypeCode == Constants.YYXM_JS_SK_YHK || p.BusinessTypeCode == Constants.YYXM_JS_YJ_YHK || p.BusinessTypeCode == Constants.YWCZSRYHK || p.BusinessTypeCode == "YW-JS-DJ-YHK").Sum(s => s.TotalMoney);
            var yhktk = wholeList.Where(p => p.BusinessTypeCode == Constants.YYXM_JS_TK_YHK).Sum(s => s.TotalMoney);
            this.SumYHK = yhk - yhktk;

            var xj = wholeList.Where(p => p.BusinessTypeCode == Constants.YYXM_JS_SK_XJ || p.BusinessTypeCode == Constants.YYXM_JS_YJ_XJ || p.BusinessTypeCode == Constants.YWCZCODE || p.BusinessTypeCode == "YW-JS-DJ-XJ").Sum(s => s.TotalMoney);
            var xjtk = wholeList.Where(p => p.BusinessTypeCode == Constants.YYXM_JS_TK_XJ).Sum(s => s.TotalMoney);
            this.SumXJ = xj - xjtk;

            var zfb = wholeList.Where(p => p.BusinessTypeCode == Constants.YYXM_JS_SK_AliPay || p.BusinessTypeCode == Constants.YYXM_JS_YJ_AliPay || p.BusinessTypeCode == Constants.YWCZSRAli || p.BusinessTypeCode == "YW-JS-DJ-AliPay").Sum(s => s.TotalMoney);
            var zfbtk = wholeList.Where(p => p.BusinessTypeCode == "YW-JS-TK-AliPay").Sum(s => s.TotalMoney);
            this.SumZFB = zfb - zfbtk;
        }
        /// <summary>
        /// 账务查询
        /// </summary>
        /// <param name="no"></param>
        /// <param name="type"></param>
        /// <param name="by"></param>
        /// <param name="shift"></param>
        public void QueryBybusiness(THShift no, THShift type, THShift by, THShift shift, int pagesize, int pageindex)
        {
            // Only pagesize and pageindex reach QueryData. Any exception caught here is shown to
            // the user as Common.Constants.EXCEPTION through ShowMessage instead of being
            // rethrown.
            try
            {
                this.QueryData(pagesize, pageindex);
            }
            catch (Exception ex)
            {
                ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Common.Constants.EXCEPTION });
            }
        }
        /// <summary>
        /// 按操作员查询
        /// </summary>
        /// <param name="uo"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        private void GetCreaterAccs(THAccounts uo, int pagesize, int pageindex)
        {
            // A shift range applies only when both ClassNameBegin and ClassNameEnd are non-blank:
            // ClassNo takes the start and NoforTeam the end. If only one is filled, both take
            // SelectShift.No, which limits the query to a single shift.
            if (!string.IsNullOrWhiteSpace(ClassNameBegin) && !string.IsNullOrWhiteSpace(ClassNameEnd))
            {
                uo.ClassNo = ClassNameBegin;
                uo.NoforTeam = ClassNameEnd;
            }
            else
            {
                uo.ClassNo = SelectShift.No;
                uo.NoforTeam = SelectShift.No;
            }
            // The paged call fills the grid and TotalRows with the grouped rows for each operator.
            DataPage<QueryShiftByBusinessModel> accountsPage = ServiceConnect.HotelConnect.SelectShiftAccountsByCreaterAcc(uo, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            this.CreaterSummaryList = accountsPage.List;
            this.TotalRows = accountsPage.PageUtil.TotalCount;
            // A second call with no PageUtil supplies the list the totals are computed from, not
            // the grid page.
            DataPage<QueryShiftByBusinessModel> wholePage = ServiceConnect.HotelConnect.SelectShiftAccountsByCreaterAcc(uo, null);
            this.GetStatistics(wholePage.List, uo);
        }
        /// <summary>
        /// 查询对应营业项目下对账明细
        /// </summary>
        /// <param name="selection"></param>
        public void QueryHAccountsDetailByBusiness(QueryShiftByBusinessModel selection)
        {
            // Builds the filter from the clicked summary row's business code and its own ShiftNo,
            // not from the Begin/End range. Operator goes into InvoicCreater for "收付" or into
            // Creater for "权责". Any other type adds neither.
            string businessTypeCode = selection.BusinessTypeCode;
            string shiftNo = selection.ShiftNo;
            THAccounts uo = new THAccounts();
            uo.BusinessType = businessTypeCode;
            uo.ClassNo = shiftNo;
            if (SelectType.Creator.Equals("收付"))
            {
                uo.Received = "1";
                uo.InvoicCreater = Operator;
            }
            if (SelectType.Creator.Equals("权责"))
            {
                uo.Creater = Operator;
            }
            if (uo.NoforTeam != null)
            {
                uo.NoforTeam = null;
            }

            // Codes containing "YW-CZ-SR" are looked up as member-card consumption through
            // MemberConnect. All other codes read hotel accounts into Page.
            if (businessTypeCode.Contains("YW-CZ-SR"))///充值
            {
                var paramers = new TUMember { ProjectName = businessTypeCode, ClassNo = shiftNo };
                // The current user is cast to THUser. HotelCode narrows the member query only when
                // it is non-blank.
                var hotelCode = ((THUser)User.GetUser()).HotelCode;
                if (!string.IsNullOrWhiteSpace(hotelCode))
                {
                    paramers.HotelCode = hotelCode;
                }
                ObservableCollection<TMemberCardConsume> tMemberCardConsumes = ServiceConnect.MemberConnect.QueryTuMembeCardConsume(paramers, null).List;
                // The existing collection is cleared and refilled instead of replaced.
                // GetDetailsByType hands this same instance to the summary row, so the row and the
                // bindings see the refreshed contents.
                TMemberCardConsumes.Clear();
                foreach (var item in tMemberCardConsumes)
                {
                    // Skips an entry only when its Source is blank, its Money is negative and its
                    // Red is null or 0. For example, Source "", Money -50, Red null is skipped,
                    // but the same entry with Red 1 is kept. Any entry with a non-blank Source is
                    // kept whatever its Money.
                    if (string.IsNullOrWhiteSpace((item.Source)))
                    {
                        if (item.Money < 0 && (item.Red == null || (int?)item.Red == 0))
                        {
                            continue;
                        }
                    }
                    TMemberCardConsumes.Add(item);
                }
            }
            else
            {
                Page = ServiceConnect.HotelConnect.QueryHAccountsForShift(uo, null);
            }
            // The grouping decides whether the row is stored as BusinessSummary or as
            // CreaterSummary before its details are attached.
            if (this.SelectBy.Creator == "营业项目")
            {
                this.BusinessSummary = selection;
                GetDetailsByType(false, BusinessSummary);
            }
            else
            {
                this.CreaterSummary = selection;
                GetDetailsByType(true, CreaterSummary);
            }

        }
        /// <summary>
        /// Reads TMemberCardConsumes or Page, so it has to run after the fetch in
        /// QueryHAccountsDetailByBusiness. It attaches either the member-card list or the account
        /// list to the row. It keeps SelectHyk/ShowHyk and SelectNotHyk/ShowNotHyk opposite, so
        /// only one detail view is visible.
        /// </summary>
        private void GetDetailsByType(bool isCreater, QueryShiftByBusinessModel Selection)
        {
            var businessTypeCode = Selection.BusinessTypeCode;
            if (Selection != null)
            {
                if (businessTypeCode.Contains("YW-CZ-SR"))///充值
                {
                    Selection.TMemberCardConsumes = TMemberCardConsumes;
                    Selection.SelectHyk = true;
                    Selection.ShowHyk = Visibility.Visible;
                    Selection.SelectNotHyk = false;
                    Selection.ShowNotHyk = Visibility.Collapsed;
                    return;
                }
                // Drops any "YW-CZ-SR" rows from the hotel accounts page. Each row is cast to
                // THAccounts to read BusinessType.
                ObservableCollection<Accounts> accountlist = Page.List.Where(p => !((THAccounts)p).BusinessType.Contains("YW-CZ-SR")).ToObservableCollection();
                Selection.AccountDetailList = accountlist;
                Selection.SelectHyk = false;
                Selection.ShowHyk = Visibility.Collapsed;
                Selection.SelectNotHyk = true;
                Selection.ShowNotHyk = Visibility.Visible;
            }
        }
        /// <summary>
        /// 按订单查询详情
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="classNo"></param>
        public void QueryHAccountsDetailByOrder(string orderNo, string classNo)
        {
            // Filters by order number. For "收付" the shift goes into InvoicShift along with
            // Received "1". For "权责" the shift goes into ClassNo.
            THAccounts uo = new THAccounts();
            uo.No = orderNo;
            if (SelectType.Creator.Equals("收付"))
            {
                uo.Received = "1";
                uo.InvoicShift = classNo;
            }
            if (SelectType.Creator.Equals("权责"))
            {
                uo.ClassNo = classNo;
            }
            if (uo.NoforTeam != null)
            {
                uo.NoforTeam = null;
            }
            // Page is overwritten here too, so it always holds the result of the most recent
            // detail or "消费时间" query.
            Page = ServiceConnect.HotelConnect.QueryHAccountsForShift(uo, null);
            // IndexOf finds OrderSummary in OrderSummaryList using the model's equality. If it is
            // not found (-1), Page is still updated but no row gets the details.
            var orderIndex = this.OrderSummaryList.IndexOf(this.OrderSummary);
            if (orderIndex > -1)
            {
                this.OrderSummaryList[orderIndex].AccountDetailList = this.Page.List;
            }
        }

        #region 属性
        private RelayCommand _queryCommand;
        /// <summary>
        /// 查询
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                // The command is created on first access and reused after that.
                if (_queryCommand == null)
                {
                    _queryCommand = new RelayCommand(param => this.QueryCom());
                }
                return _queryCommand;
            }
        }
        public void QueryCom()
        {
            // Always restarts from the default page size and index, so a new search goes back to
            // the first page.
            this.QueryData(Constants.Pagesize, Constants.PageIndex);
        }
        public void QueryData(int pagesize, int pageindex)
        {
            // IsBusy stays true until LoadData runs the second delegate, which clears it after the
            // query work.
            this.IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // The flat account list is reset on every query, including for groupings that
                // never refill it.
                ThAccountsList = new ObservableCollection<Accounts>();
                // Empty Name and Roomn become null, so the filter sends null instead of an empty
                // string.
                if (string.IsNullOrEmpty(this.Name))
                {
                    this.Name = null;
                }
                if (string.IsNullOrEmpty(this.Roomn))
                {
                    this.Roomn = null;
                }
                THAccounts uo = new THAccounts();
                // ClassNo starts as the selected shift, and a non-empty ClassName overrides it.
                // The "营业项目", "订单" and "操作员" branches overwrite ClassNo again, so ClassName only
                // affects the "消费时间" grouping.
                uo.ClassNo = SelectShift.No;
                if (!string.IsNullOrEmpty(ClassName))
                {
                    uo.ClassNo = ClassName;
                }
                if (SelectType.Creator.Equals("收付"))
                {
                    uo.Received = "1";
                    uo.InvoicCreater = Operator;
                }
                if (SelectType.Creator.Equals("权责"))
                {
                    uo.Creater = Operator;
                }

                // Filters by consumption time. ByTime "1" is set only for this grouping, and this
                // is the only branch that refills ThAccountsList.
                if (SelectBy.Creator.Equals("消费时间"))
                {
                    uo.ConsumeTime = BeginDateTime;
                    uo.ConsumeTime2 = EndDateTime;
                    // Moves the upper bound one day later. For example, an EndDateTime at midnight
                    // on the 5th gives a bound of midnight on the 6th, which takes in entries made
                    // later on the 5th.
                    if (EndDateTime != null)
                    {
                        uo.ConsumeTime2 = Convert.ToDateTime(EndDateTime.Value).AddDays(1);
                    }
                    uo.Name = Name;
                    uo.RoomNo = Roomn;
                    uo.ByTime = "1";
                    Page = ServiceConnect.HotelConnect.QueryHAccountsForShift(uo, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                    ThAccountsList = Page.List;
                    this.TotalRows = Page.PageUtil.TotalCount;
                    DataPage<Accounts> wholeList = ServiceConnect.HotelConnect.QueryHAccountsForShift(uo, null);
                    GetStatistics(wholeList.List);
                }
                else if (SelectBy.Creator.Equals("营业项目"))
                {
                    // Same range rule as in GetCreaterAccs: both ends must be non-blank, or else
                    // the selected shift is used for both.
                    if (!string.IsNullOrWhiteSpace(ClassNameBegin) && !string.IsNullOrWhiteSpace(ClassNameEnd))
                    {
                        uo.ClassNo = ClassNameBegin;
                        uo.NoforTeam = ClassNameEnd;
                    }
                    else
                    {
                        uo.ClassNo = SelectShift.No;
                        uo.NoforTeam = SelectShift.No;
                    }
                    this.PageByBusiness = ServiceConnect.HotelConnect.QueryHAccountsByBusinessTypePage(uo, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                    this.BusinessSummaryList = PageByBusiness.List;
                    this.TotalRows = PageByBusiness.PageUtil.TotalCount;
                    DataPage<QueryShiftByBusinessModel> wholePage = ServiceConnect.HotelConnect.QueryHAccountsByBusinessTypePage(uo, null);
                    this.GetStatistics(wholePage.List, uo);
                }
                else if (SelectBy.Creator.Equals("订单"))
                {
                    uo.Name = Name;
                    uo.RoomNo = Roomn;
                    if (!string.IsNullOrWhiteSpace(ClassNameBegin) && !string.IsNullOrWhiteSpace(ClassNameEnd))
                    {
                        uo.ClassNo = ClassNameBegin;
                        uo.NoforTeam = ClassNameEnd;
                    }
                    else
                    {
                        uo.ClassNo = SelectShift.No;
                        uo.NoforTeam = SelectShift.No;
                    }
                    this.PageByOrder = ServiceConnect.HotelConnect.QueryHAccountsByOrderPage(uo, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
                    this.OrderSummaryList = PageByOrder.List;
                    this.TotalRows = PageByOrder.PageUtil.TotalCount;
                }
                else if (SelectBy.Creator.Equals("操作员"))
                {
                    // The "操作员" grouping reuses the filter built so far. GetCreaterAccs sets the
                    // range itself and updates the list, TotalRows and the sums.
                    this.GetCreaterAccs(uo, pagesize, pageindex);
                }
            }, () => this.IsBusy = false);
        }

        private RelayCommand _cleanCommand;
        /// <summary>
        /// 清空
        /// </summary>
        public ICommand CleanCommand
        {
            get
            {
                if (_cleanCommand == null)
                {
                    _cleanCommand = new RelayCommand(param => this.CleanCom());
                }
                return _cleanCommand;
            }
        }
        /// <summary>
        /// Only clears the criteria. It neither re-queries nor empties the current results.
        /// </summary>
        private void CleanCom()
        {
            ButtonCollapsed();
        }
        #endregion

        #region 按钮集合
        /// <summary>
        /// Resets every text and date criterion and Operator to null. The shift, type and grouping
        /// selections are left as they are.
        /// </summary>
        public void ButtonCollapsed()
        {
            BeginDateTime = null;
            EndDateTime = null;
            Name = null;
            Roomn = null;
            ClassName = null;
            ClassNameBegin = null;
            ClassNameEnd = null;
            Operator = null;

        }
        #endregion

        /// <summary>
        /// These two visibilities raise no PropertyChanged, unlike the other properties. They are
        /// set only in CheckRolePerm.
        /// </summary>
        public Visibility IsShowQuery { get; set; }
        public Visibility IsShowSumInfor { get; set; }
        /// <summary>
        /// The four Sum properties are null until GetStatistics first runs with the totals
        /// permission. After that, each holds a net amount that can be negative.
        /// </summary>
        private decimal? _sumXJ;
        public decimal? SumXJ
        {
            get { return _sumXJ; }
            set
            {
                _sumXJ = value;
                this.RaisePropertyChanged("SumXJ");
            }
        }
        private decimal? _sumYHK;
        public decimal? SumYHK
        {
            get { return _sumYHK; }
            set
            {
                _sumYHK = value;
                this.RaisePropertyChanged("SumYHK");
            }
        }
        private decimal? _sumWX;
        public decimal? SumWX
        {
            get { return _sumWX; }
            set
            {
                _sumWX = value;
                this.RaisePropertyChanged("SumWX");
            }
        }
        private decimal? _sumZFB;
        public decimal? SumZFB
        {
            get { return _sumZFB; }
            set
            {
                _sumZFB = value;
                this.RaisePropertyChanged("SumZFB");
            }
        }
        private bool _isInquiry;
        public bool IsInquiry
        {
            get { return _isInquiry; }
            set
            {
                _isInquiry = value;
                this.RaisePropertyChanged("IsInquiry");
            }
        }
        private string _isremark = "高级查询>>";
        public string IsRemark
        {
            get { return _isremark; }
            set
            {
                _isremark = value;
                this.RaisePropertyChanged("IsRemark");
            }
        }
        #region 查询条件
        /// <summary>
        /// Search criteria bound to the form. QueryData reads them on each run and ButtonCollapsed
        /// resets them.
        /// </summary>
        private DateTime? _begindatetime;
        public DateTime? BeginDateTime
        {
            get { return _begindatetime; }
            set
            {
                _begindatetime = value;
                this.RaisePropertyChanged("BeginDateTime");
            }
        }

        private DateTime? _enddatetime;
        public DateTime? EndDateTime
        {
            get { return _enddatetime; }
            set
            {
                _enddatetime = value;
                this.RaisePropertyChanged("EndDateTime");
            }
        }

        /// <summary>
        /// Name and Roomn are sent only by the "消费时间" and "订单" groupings.
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        private string _roomn;
        public string Roomn
        {
            get { return _roomn; }
            set
            {
                _roomn = value;
                this.RaisePropertyChanged("Roomn");
            }
        }

        /// <summary>
        /// A single shift number. Only the "消费时间" grouping uses it, as ClassNo.
        /// </summary>
        private string _classname;
        public string ClassName
        {
            get { return _classname; }
            set
            {
                _classname = value;
                this.RaisePropertyChanged("ClassName");
            }
        }
        /// <summary>
        /// Start of the shift range. It takes effect only when ClassNameEnd is also non-blank.
        /// </summary>
        private string _classnameBegin;
        public string ClassNameBegin
        {
            get { return _classnameBegin; }
            set
            {
                _classnameBegin = value;
                this.RaisePropertyChanged("ClassNameBegin");
            }
        }
        private string _classnameEnd;
        public string ClassNameEnd
        {
            get { return _classnameEnd; }
            set
            {
                _classnameEnd = value;
                this.RaisePropertyChanged("ClassNameEnd");
            }
        }


        /// <summary>
        /// The getter creates an empty collection on demand, so bindings never receive null.
        /// </summary>
        private ObservableCollection<Accounts> _thAccounts;
        public ObservableCollection<Accounts> ThAccountsList
        {
            get
            {
                if (_thAccounts == null) _thAccounts = new ObservableCollection<Accounts>();
                return _thAccounts;
            }
            set
            {
                _thAccounts = value;
                this.RaisePropertyChanged("ThAccountsList");
            }
        }
        private ObservableCollection<TMemberCardConsume> _tMemberCardConsumeObc;
        /// <summary>
        /// Replaced only through the setter. QueryHAccountsDetailByBusiness clears and refills it
        /// in place, and the same instance is shared with summary rows.
        /// </summary>
        public ObservableCollection<TMemberCardConsume> TMemberCardConsumes
        {
            get
            {
                if (_tMemberCardConsumeObc == null)
                {
                    _tMemberCardConsumeObc = new ObservableCollection<TMemberCardConsume>();
                }
                return _tMemberCardConsumeObc;
            }
            set
            {
                _tMemberCardConsumeObc = value;
                this.RaisePropertyChanged("TMemberCardConsumes");
            }
        }
        /// <summary>
        /// These backing fields start as empty objects, so the views bind to non-null values before
        /// any query has run.
        /// </summary>
        private ObservableCollection<QueryShiftByBusinessModel> _businessSummaryList = new ObservableCollection<QueryShiftByBusinessModel>();
        private ObservableCollection<QueryShiftByBusinessModel> _CreaterSummaryList = new ObservableCollection<QueryShiftByBusinessModel>();
        private QueryShiftByBusinessModel _businessSummary = new QueryShiftByBusinessModel();
        private QueryShiftByBusinessModel _CreaterSummary = new QueryShiftByBusinessModel();
        private DataPage<QueryShiftByBusinessModel> _pageByBusiness = new DataPage<QueryShiftByBusinessModel>();
        private DataPage<QueryShiftByOrderModel> _pageByOrder = new DataPage<QueryShiftByOrderModel>();
        private ObservableCollection<QueryShiftByOrderModel> _orderSummaryList = new ObservableCollection<QueryShiftByOrderModel>();
        private QueryShiftByOrderModel _orderSummary = new QueryShiftByOrderModel();
        private ObservableCollection<THShift> _shiftList;
        private THShift _selectShift;
        private ObservableCollection<THShift> _typeList;
        private THShift _selectType;
        private ObservableCollection<THShift> _byList;
        private THShift _selectBy;
        private DataPage<Accounts> _page;
        private int _totalRows;
        private string _Operator;
        public ObservableCollection<QueryShiftByBusinessModel> BusinessSummaryList
        {
            get { return _businessSummaryList; }
            set
            {
                _businessSummaryList = value;
                this.RaisePropertyChanged("BusinessSummaryList");
            }
        }
        public ObservableCollection<QueryShiftByBusinessModel> CreaterSummaryList
        {
            get { return _CreaterSummaryList; }
            set
            {
                _CreaterSummaryList = value;
                this.RaisePropertyChanged("CreaterSummaryList");
            }
        }
        public QueryShiftByBusinessModel BusinessSummary
        {
            get { return _businessSummary; }
            set
            {
                _businessSummary = value;
                this.RaisePropertyChanged("BusinessSummary");
            }
        }
        public QueryShiftByBusinessModel CreaterSummary
        {
            get { return _CreaterSummary; }
            set
            {
                _CreaterSummary = value;
                this.RaisePropertyChanged("CreaterSummary");
            }
        }
        public DataPage<QueryShiftByBusinessModel> PageByBusiness
        {
            get { return _pageByBusiness; }
            set
            {
                _pageByBusiness = value;
                this.RaisePropertyChanged("PageByBusiness");
            }
        }
        public DataPage<QueryShiftByOrderModel> PageByOrder
        {
            get { return _pageByOrder; }
            set
            {
                _pageByOrder = value;
                this.RaisePropertyChanged("PageByOrder");
            }
        }
        public ObservableCollection<QueryShiftByOrderModel> OrderSummaryList
        {
            get { return _orderSummaryList; }
            set
            {
                _orderSummaryList = value;
                this.RaisePropertyChanged("OrderSummaryList");
            }
        }
        public QueryShiftByOrderModel OrderSummary
        {
            get { return _orderSummary; }
            set
            {
                _orderSummary = value;
                this.RaisePropertyChanged("OrderSummary");
            }
        }
        /// <summary>
        /// Built by Refresh with the "上班" and "本班" entries. The getter creates the list on demand.
        /// </summary>
        public ObservableCollection<THShift> ShiftList
        {
            get
            {
                if (_shiftList == null) _shiftList = new ObservableCollection<THShift>();
                return _shiftList;
            }
            set
            {
                _shiftList = value;
                this.RaisePropertyChanged("ShiftList");
            }
        }
        /// <summary>
        /// If nothing is selected, the getter substitutes an empty THShift, so SelectShift.No reads
        /// as null instead of failing.
        /// </summary>
        public THShift SelectShift
        {
            get
            {
                if (_selectShift == null) _selectShift = new THShift();
                return _selectShift;
            }
            set
            {
                _selectShift = value;
                this.RaisePropertyChanged("SelectShift");
            }
        }
        public ObservableCollection<THShift> TypeList
        {
            get
            {
                if (_typeList == null) _typeList = new ObservableCollection<THShift>();
                return _typeList;
            }
            set
            {
                _typeList = value;
                this.RaisePropertyChanged("TypeList");
            }
        }
        /// <summary>
        /// Its Creator must be "收付" or "权责" for the filters to include Operator. Any other label
        /// leaves Operator out.
        /// </summary>
        public THShift SelectType
        {
            get
            {
                if (_selectType == null) _selectType = new THShift();
                return _selectType;
            }
            set
            {
                _selectType = value;
                this.RaisePropertyChanged("SelectType");
            }
        }
        public ObservableCollection<THShift> ByList
        {
            get
            {
                if (_byList == null) _byList = new ObservableCollection<THShift>();
                return _byList;
            }
            set
            {
                _byList = value;
                this.RaisePropertyChanged("ByList");
            }
        }
        /// <summary>
        /// Its Creator label picks the branch in QueryData. A label matching no branch fetches
        /// nothing.
        /// </summary>
        public THShift SelectBy
        {
            get
            {
                if (_selectBy == null) _selectBy = new THShift();
                return _selectBy;
            }
            set
            {
                _selectBy = value;
                this.RaisePropertyChanged("SelectBy");
            }
        }
        /// <summary>
        /// Shared result page. It is written by the "消费时间" query and by both detail methods, and
        /// read by GetDetailsByType.
        /// </summary>
        public DataPage<Accounts> Page
        {
            get
            {
                if (_page == null) _page = new DataPage<Accounts>();
                return _page;
            }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// Row count from whichever grouping ran last, taken from that call's PageUtil.TotalCount.
        /// </summary>
        public int TotalRows
        {
            get { return _totalRows; }
            set
            {
                _totalRows = value;
                this.RaisePropertyChanged("TotalRows");
            }
        }
        /// <summary>
        /// Operator filter. Depending on SelectType it fills Creater for "权责" or InvoicCreater for
        /// "收付".
        /// </summary>
        public string Operator
        {
            get { return _Operator; }
            set
            {
                _Operator = value;
                this.RaisePropertyChanged("Operator");
            }
        }
        #endregion
    }
}
