// 补写：首次提交缺少 ReportCenterVM，按调用方（ReportCenter.xaml.cs：构造 ReportCenterVM(container, regionManager)、DataContext、
// 报表项按钮调 ExecCollect；XAML 的 TxtHotel、Btn_SelectHotel、报表项 ItemsControl）写出，形照 025 的 SynthesisReportVM。
// 无从得知的：门店报表原有的清单、编码、分组与权限——清单取 040 ReportViews 中由 ReportViewPairList 指向 Reports.View 的报表
// （标题即 Description，编码即成员名；“集团”开头的归集团报表中心，不列），各区再去掉本区的页表里没有的，不分组、不按权限筛；收藏存处——ReportCollectView
// 只有 1（报表）与 2（综合，025 用）两处，取 1；点报表项打开报表照 025 的 ClickReportItemCommand：按当前模块
// （容器里的 CurrentModule 中选中的一项）发 Add??SysTabReportItem 消息，项名即报表标题，由 040 各模块的导航视图模型按
// 枚举 Description 打开；025 另按报表名加的参数（isAll、type）只对“综合-”报表，门店报表不加；regionManager 无处可用，不存。
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common.Utils;
using Common.CommonView;
using Common.CommonViewModel;
using Common.ViewModelBase;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.View;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using GalaSoft.MvvmLight.Messaging;
using ItemParamsMsg = MELREVIO.Shared.BaseModel.ItemParamsMsg;
using ALMERO.SvcModel.SpecialModel;

namespace Reception.ViewModel
{
    /// <summary>
    /// 门店报表中心：报表酒店（CommonEnums.ReportHotelCode，052 的报表按它取数）、报表清单与报表收藏
    /// </summary>
    public class ReportCenterVM : BaseViewModel
    {
        private string _HotelName;
        private DelegateCommand _selectHotelCommand;
        /// <summary>
        /// 收藏的报表编码（按存的原样，交给收藏窗体）
        /// </summary>
        private List<string> CollectCodeList = new List<string>();
        private ObservableCollection<ReportType> _AllRptList = new ObservableCollection<ReportType>();
        private IUnityContainer _unity;
        private static readonly string[] ChainOnlyReports = { "微网站预订汇总表", "官网预订汇总表", "中央预订汇总表" };

        /// <summary>
        /// regionManager is accepted but never stored or used. The container is kept because the
        /// area filter below and every later click ask it for the selected module. The container
        /// must therefore already hold the collection registered under
        /// Common.Constants.CURRENT_MODULE when this runs.
        /// </summary>
        public ReportCenterVM(IUnityContainer container, IRegionManager regionManager)
        {
            _unity = container;
            // Init runs first and writes the shared ReportHotelCode. Opening the report center
            // therefore resets the report hotel to the user's own hotel and drops any hotel chosen
            // earlier.
            Init();
            ReportList = GetDataSource();
            // 各区只列本区打得开的报表（040 的 QTViews、FinanceViews、RoomsViews、MarketViews 按标题开页，没有的落到空的 PopWndAction）：
            // 三张预订汇总表只在连锁报表中心的 ReportViews 里，业主盈利分成报表营销管理里没有
            var area = CurrentModuleName();
            // The ToList snapshot is needed because removing from ReportList while enumerating a
            // Where over it would throw a collection-modified InvalidOperationException.
            foreach (var rpt in ReportList.Where(x => (area != "报表中心" && ChainOnlyReports.Contains(x.RptName))
                || (area == "营销管理" && x.RptName == "业主盈利分成报表")).ToList())
            {
                ReportList.Remove(rpt);
            }
            // The saved favourites are loaded once the list is final. ExecCollect reloads them
            // each time its window closes.
            CollectCodeList = GetCollectCodeList();
        }

        /// <summary>
        /// 报表酒店取当前酒店
        /// </summary>
        private void Init()
        {
            // ReportHotelCode is static shared state. Report views read it when they are
            // constructed, so this value decides which hotel reports opened afterwards query.
            var hotel = Common.User.GetHotel();
            Common.CommonEnums.ReportHotelCode = hotel.HotelCode;
            HotelName = hotel.Name;
        }

        #region 数据加载

        /// <summary>
        /// GetDataSource returns a new, fixed list each call, and its order is the display order.
        /// RptType is never set here, so every item keeps the type's default, and ExecCollect
        /// copies that default as is.
        /// </summary>
        private ObservableCollection<ReportComModel> GetDataSource()
        {
            return new ObservableCollection<ReportComModel>()
            {
                new ReportComModel() { RptCode = "AnomalyReport", RptName = "异动报表" },
                new ReportComModel() { RptCode = "AccountRedReport", RptName = "冲调报表" },
                new ReportComModel() { RptCode = "AccountMDReport", RptName = "免单报表" },
                new ReportComModel() { RptCode = "AccountFFZKReport", RptName = "房租折扣报表" },
                new ReportComModel() { RptCode = "GoodsSelaReport", RptName = "商品销售汇总" },
                new ReportComModel() { RptCode = "GoodSealDetailReport", RptName = "商品销售明细" },
                new ReportComModel() { RptCode = "MemberSellingDetailReport", RptName = "销售员-会员业绩明细表" },
                new ReportComModel() { RptCode = "MemberSellingSummaryReport", RptName = "销售员-会员业绩汇总表" },
                new ReportComModel() { RptCode = "UnitSalesDetailReport", RptName = "销售员-单位业绩明细表" },
                new ReportComModel() { RptCode = "UnitSalesSummaryReport", RptName = "销售员-单位业绩汇总表" },
                new ReportComModel() { RptCode = "UnitCommoditySalesSummaryRpt", RptName = "销售员-单位商品业绩汇总表" },
                new ReportComModel() { RptCode = "MediFeatDetailReport", RptName = "销售员-中介业绩明细表" },
                new ReportComModel() { RptCode = "MediFeatSummaryReport", RptName = "销售员-中介业绩汇总表" },
                new ReportComModel() { RptCode = "CheckinFeatDetailReport", RptName = "前台业绩明细表" },
                new ReportComModel() { RptCode = "CheckinFeatSummaryReport", RptName = "前台业绩汇总表" },
                new ReportComModel() { RptCode = "CheckinAnalysisByGuestSourceReport", RptName = "入住分析表(按客源)" },
                new ReportComModel() { RptCode = "CheckinAnalysisByGuestSourcePeriodReport", RptName = "入住时间段分析表(客源)" },
                new ReportComModel() { RptCode = "CheckinAnalysisByRoomtypePeriodRpt", RptName = "入住时间段分析表(房型)" },
                new ReportComModel() { RptCode = "CheckinAnalysisByRoomReport", RptName = "入住时间段分析表(房间)" },
                new ReportComModel() { RptCode = "CheckinAnalysisByRoomtypeReport", RptName = "入住分析表(按房型)" },
                new ReportComModel() { RptCode = "AccountDetailReport", RptName = "结账明细表" },
                new ReportComModel() { RptCode = "AccountSummaryReport", RptName = "结账汇总表" },
                new ReportComModel() { RptCode = "AccountSummaryCustomizedReport", RptName = "结账日报定制表" },
                new ReportComModel() { RptCode = "OtherAccountDetailReport", RptName = "结账汇总表-自定义类明细" },
                new ReportComModel() { RptCode = "DailyReceiveableDetailReport", RptName = "应收日报" },
                new ReportComModel() { RptCode = "BusinessByDay", RptName = "营业日报" },
                new ReportComModel() { RptCode = "BusinessByMonth", RptName = "营业月报" },
                new ReportComModel() { RptCode = "BusinessReportByYear", RptName = "营业年报" },
                new ReportComModel() { RptCode = "CustomBusinessDetailRpt", RptName = "总台营业收入明细报表" },
                new ReportComModel() { RptCode = "BusinessPeriodReport", RptName = "营业时间段报表" },
                new ReportComModel() { RptCode = "CashReceiveDetailByShiftReport", RptName = "交班明细表(已结-按项目)" },
                new ReportComModel() { RptCode = "RightsAndResponseDetailByShiftReport", RptName = "交班明细表(发生-按项目)" },
                new ReportComModel() { RptCode = "ShiftSchedueByOrderReport", RptName = "交班明细表(已结-按订单)" },
                new ReportComModel() { RptCode = "CheckoutShiftSchedueByOrderReport", RptName = "交班明细表(发生-按订单)" },
                new ReportComModel() { RptCode = "RoomCleanDetailReport", RptName = "房扫业绩明细表" },
                new ReportComModel() { RptCode = "RoomCleanSummaryReport", RptName = "房扫业绩汇总表" },
                new ReportComModel() { RptCode = "CheckinAnalysisByCheckinStandand", RptName = "入住分析表(按入住标准)" },
                new ReportComModel() { RptCode = "CheckinAnalysisByCheckinStandandPeriodRpt", RptName = "入住时间段分析表(入住标准)" },
                new ReportComModel() { RptCode = "CheckinAnalysisByMember", RptName = "会员入住分析表" },
                new ReportComModel() { RptCode = "ManagerDaily", RptName = "经理日报" },
                new ReportComModel() { RptCode = "ManagerPeriodRpt", RptName = "经理时间段报表" },
                new ReportComModel() { RptCode = "CheckinAnalysisByUnitReport", RptName = "单位入住分析表" },
                new ReportComModel() { RptCode = "CheckinAnalysisByMediReport", RptName = "中介入住分析表" },
                new ReportComModel() { RptCode = "MemberConsumptionRanking", RptName = "会员入住消费排行表" },
                new ReportComModel() { RptCode = "GuestConsumptionRanking", RptName = "客人入住消费排行表" },
                new ReportComModel() { RptCode = "FrontSettlementDetailReport", RptName = "前台结算明细表" },
                new ReportComModel() { RptCode = "CashFlowDetailsReport", RptName = "现金流明细表" },
                new ReportComModel() { RptCode = "UnitPerformanceTotalReport", RptName = "单位业绩汇总表" },
                new ReportComModel() { RptCode = "SalesStaffPerformanceReport", RptName = "销售员业绩汇总表" },
                new ReportComModel() { RptCode = "UnitBillSummaryReport", RptName = "单位挂账汇总表" },
                new ReportComModel() { RptCode = "MediBillSummaryReport", RptName = "中介挂账汇总表" },
                new ReportComModel() { RptCode = "UnitConsumeSummaryReport", RptName = "单位消费汇总表" },
                new ReportComModel() { RptCode = "MediConsumeSummaryReport", RptName = "中介消费汇总表" },
                new ReportComModel() { RptCode = "MemberSettlementMonthReport", RptName = "会员结算月报" },
                new ReportComModel() { RptCode = "UnitGuaDetailReport", RptName = "单位挂账明细表" },
                new ReportComModel() { RptCode = "MediGuaDetailReport", RptName = "中介挂账明细表" },
                new ReportComModel() { RptCode = "CheckinAnalysisByChannel", RptName = "入住分析表-按渠道" },
                new ReportComModel() { RptCode = "WechatReserverSummaryReport", RptName = "微网站预订汇总表" },
                new ReportComModel() { RptCode = "WebsiteReserverSummaryReport", RptName = "官网预订汇总表" },
                new ReportComModel() { RptCode = "CentralReserverSummaryReport", RptName = "中央预订汇总表" },
                new ReportComModel() { RptCode = "ReceptionistReport", RptName = "接单员业绩汇总表" },
                new ReportComModel() { RptCode = "OrderByCheckinAlldayReport", RptName = "全天房订单明细表" },
                new ReportComModel() { RptCode = "OrderByCheckinHourReport", RptName = "钟点房订单明细表" },
                new ReportComModel() { RptCode = "OrderByCheckinSpecialReport", RptName = "特殊房订单明细表" },
                new ReportComModel() { RptCode = "OrderByCheckinFreeReport", RptName = "免费房订单明细表" },
                new ReportComModel() { RptCode = "FjOrderReport", RptName = "反结订单明细表" },
                new ReportComModel() { RptCode = "CheckInOrderTotalReport", RptName = "入住订单汇总表" },
                new ReportComModel() { RptCode = "MemberCardSalesReprot", RptName = "会员卡销售明细表" },
                new ReportComModel() { RptCode = "MemberCardConsumptionDetailsReport", RptName = "会员卡支付明细表" },
                new ReportComModel() { RptCode = "PointDetailRpt", RptName = "会员积分明细表" },
                new ReportComModel() { RptCode = "ShiftSummarizeReport", RptName = "班结汇总表" },
                new ReportComModel() { RptCode = "ReceivingReprot", RptName = "接单员业绩明细表" },
                new ReportComModel() { RptCode = "BreakFastDayReport", RptName = "早餐券发放日报" },
                new ReportComModel() { RptCode = "BreakFastSendReport", RptName = "早餐券发放明细表" },
                new ReportComModel() { RptCode = "BreakFastRecycleRpt", RptName = "早餐券回收明细表" },
                new ReportComModel() { RptCode = "MemberConsumeTotal", RptName = "会员卡消费统计表" },
                new ReportComModel() { RptCode = "TodayYLOrder", RptName = "今日预离订单明细表" },
                new ReportComModel() { RptCode = "WeChatSummaryByReport", RptName = "微订房支付汇总表" },
                new ReportComModel() { RptCode = "AccountsTransferDetailReport", RptName = "转账账务明细表" },
                new ReportComModel() { RptCode = "SplitAccDetailsReport", RptName = "拆分账务明细表" },
                new ReportComModel() { RptCode = "MergeAccDetailsReport", RptName = "合并账务明细表" },
                new ReportComModel() { RptCode = "SettledAfterLeaveReport", RptName = "走结已结报表" },
                new ReportComModel() { RptCode = "WeChatPayByDetailReport", RptName = "微订房支付统计明细表" },
                new ReportComModel() { RptCode = "MediCollectionReport", RptName = "中介收款汇总表" },
                new ReportComModel() { RptCode = "FrontRevenueDetailRpt", RptName = "前台财务营收明细表" },
                new ReportComModel() { RptCode = "TelFeeDetailReport", RptName = "电话计费明细" },
                new ReportComModel() { RptCode = "DetailsOfTodayReserveRpt", RptName = "今日预订明细表" },
                new ReportComModel() { RptCode = "RoomStateDetailRpt", RptName = "房态明细表" },
                new ReportComModel() { RptCode = "AccountByThirdReport", RptName = "第三方应收明细表" },
                new ReportComModel() { RptCode = "TeamSummarizeRpt", RptName = "团队账务汇总表" },
                new ReportComModel() { RptCode = "TeamSummarizeByOrderRpt", RptName = "团队账务统计表（按订单）" },
                new ReportComModel() { RptCode = "TeamSummarizeByConsumeRpt", RptName = "团队账务统计表（按消费）" },
                new ReportComModel() { RptCode = "InvoicDetailAccountRpt", RptName = "结账明细表（按营业项目）" },
                new ReportComModel() { RptCode = "PointExchRoomRpt", RptName = "会员积分换房明细表" },
                new ReportComModel() { RptCode = "PointExchGiftRpt", RptName = "会员积分兑换明细表" },
                new ReportComModel() { RptCode = "MediGuaYearReport", RptName = "中介挂账年报" },
                new ReportComModel() { RptCode = "CustomOwnerRoomDivideReport", RptName = "业主盈利分成报表" },
                new ReportComModel() { RptCode = "CustomShiftByReceiveDetailReport", RptName = "交班明细--本班权责表" },
            };
        }

        /// <summary>
        /// GetCollectCodeList reads the saved favourites as one comma-separated string. Null or
        /// empty gives an empty list rather than a list holding one empty code. "A,B" gives
        /// ["A","B"], and "A,,B" keeps an empty middle entry, because Split is called without
        /// removing empties.
        /// </summary>
        private List<string> GetCollectCodeList()
        {
            var collectCode = ReportCollect.GetCollectReport();
            if (string.IsNullOrEmpty(collectCode))
            {
                return new List<string>();
            }
            return collectCode.Split(',').ToList();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 报表清单
        /// </summary>
        public ObservableCollection<ReportComModel> ReportList { get; private set; }

        /// <summary>
        /// 报表酒店名称
        /// </summary>
        public string HotelName
        {
            get { return _HotelName; }
            // The property name is passed as a literal string, so renaming HotelName without
            // updating this string silently breaks the binding to TxtHotel.
            set { _HotelName = value; RaisePropertyChanged("HotelName"); }
        }

        #endregion

        #region 选择酒店

        public ICommand SelectHotelCommand
        {
            // The command is created on the first read and the same instance is returned
            // afterwards.
            get { return _selectHotelCommand ?? (_selectHotelCommand = new DelegateCommand(ExecSelectHotel)); }
        }

        /// <summary>
        /// 选了酒店才换报表酒店，取消则不变
        /// </summary>
        private void ExecSelectHotel()
        {
            var selectHotel = new SelectHotel();
            // ShowDialog blocks until the picker closes, so the choice can be read from its
            // DataContext right after.
            selectHotel.ShowDialog();
            var vm = selectHotel.DataContext as SelectHotelVm;
            // A cancelled or empty pick leaves HotelCode null, and then neither the report hotel
            // nor the displayed name changes.
            if (vm != null && vm.SelectHotel.HotelCode != null)
            {
                // Only report views created after this point pick up the new code. An already open
                // report keeps the hotel code it copied in its own constructor.
                Common.CommonEnums.ReportHotelCode = vm.SelectHotel.HotelCode;
                HotelName = vm.SelectHotel.Name;
            }
        }

        #endregion

        #region 打开报表

        /// <summary>
        /// 点报表项：参数为报表项（ReportComModel）
        /// </summary>
        public ICommand ClickReportItemCommand
        {
            // Each read builds a new DelegateCommand. This works because the binding normally
            // reads the property once.
            get { return new DelegateCommand<object>(ExecClickReportItem); }
        }

        /// <summary>
        /// 按当前选中的模块发打开报表的消息，项名为报表标题；模块不在下列之中则不打开
        /// </summary>
        private void ExecClickReportItem(object o)
        {
            // Any parameter that is not a ReportComModel, including null, is ignored.
            var rpt = o as ReportComModel;
            if (rpt == null)
            {
                return;
            }
            string cmdstr = null;
            // An area that matches none of these cases, or a null area, leaves cmdstr null, and
            // the click then does nothing.
            switch (CurrentModuleName())
            {
                case "前台营业":
                    cmdstr = "AddQTSysTabReportItem";
                    break;
                case "财务管理":
                    cmdstr = "AddCWSysTabReportItem";
                    break;
                case "房务管理":
                    cmdstr = "AddFWSysTabReportItem";
                    break;
                case "营销管理":
                    cmdstr = "AddYXSysTabReportItem";
                    break;
                case "报表中心":
                    cmdstr = "AddBBSysTabReportItem";
                    break;
            }
            if (cmdstr == null)
            {
                return;
            }
            // cmdstr travels as the notification text, and the receiver opens the page by
            // ItemName, which is the report title. Params is always an empty dictionary here.
            Messenger.Default.Send<NotificationMessage<ItemParamsMsg>>(new NotificationMessage<ItemParamsMsg>(new ItemParamsMsg() { ItemName = rpt.RptName, Params = new Dictionary<string, object>() }, cmdstr));
        }

        /// <summary>
        /// 当前选中的模块名（容器里的 CurrentModule 中选中的一项），没有则为 null
        /// </summary>
        private string CurrentModuleName()
        {
            // If several headers are checked, the first one in collection order wins. If none is
            // checked, the result is null.
            var module = _unity.Resolve<ObservableCollection<NavigtionHeaderModel>>(Common.Constants.CURRENT_MODULE).FirstOrDefault(x => x.IsCheck);
            return module == null ? null : module.ModelName;
        }

        #endregion

        #region Collect

        /// <summary>
        /// 打开报表收藏窗体；关闭后重读收藏
        /// </summary>
        public void ExecCollect()
        {
            // The grouped list is built only on the first call and is reused after that. Changes
            // to ReportList after that first call never reach the collect window.
            if (_AllRptList.Count == 0)
            {
                // All store reports go into one group with RptType 0. There are no subgroups.
                var rt = new ReportType() { RptType = 0, TypeName = "门店报表", RptList = new ObservableCollection<ReportComModel>() };
                ReportList.ToList().ForEach(x =>
                {
                    // The window receives copies, so anything it does to these items leaves the
                    // objects bound in ReportList untouched.
                    rt.RptList.Add(new ReportComModel() { RptCode = x.RptCode, RptName = x.RptName, RptType = x.RptType });
                });
                // RptCount is set to the number of items just copied, which is the report count
                // left after the constructor's filtering.
                rt.RptCount = rt.RptList.Count;
                _AllRptList.Add(rt);
            }

            var w = new ReportCollectView(_AllRptList, CollectCodeList, 1);
            // Setting Owner to the main window keeps the dialog above the main window while it is
            // open.
            w.Owner = Application.Current.MainWindow;
            w.ShowDialog();

            // ShowDialog returns only once the window closes, and the window may have changed the
            // saved favourites, so they are read again here.
            CollectCodeList = GetCollectCodeList();
        }

        #endregion
    }
}
