/*
 * Turns a menu caption string into the WPF view or dialog that the caption stands for.
 * GetModuleView picks a top-level module view, and GetHTView, GetStockView, GetSmsView, GetQTView,
 * GetCWView and GetYXView each map one module's item captions to a newly built view object.
 * GetZHReportView(string) does the same for captions carrying the "综合-" prefix. GetQTView,
 * GetCWView and GetYXView hand any caption they don't list to TabReportCenter, so report captions
 * resolve through any of those three. PopAction opens a modal dialog itself and reports whether it
 * knew the caption. Matching is exact, no state is kept, and an unmatched caption yields null (or
 * false).
 */
using ALMERO.Client.Main.View;
using ALMERO.Client.Main.View.ModuleView;
using ALMERO.FrontManage.AccountsView;
using ALMERO.FrontManage.View;
using ALMERO.Services;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.View;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SysConfig.View;
using Report.View;
using MELREVIO.CommonBusiness.View;
using MELREVIO.CommonWindows.View;
using MELREVIO.MarketingManagement.View;
using MELREVIO.MemberManagement.View;
using MELREVIO.UnitManagement.View;
using MELREVIO.UserManagement.View;
using SmsManage.View;
using SynthesisReport.View;
using System.Windows;

namespace ALMERO.Client.Main.Navigate
{
    /// <summary>
    /// Holds only static members and no fields, so nothing is cached: every call constructs a new
    /// view, and two calls with the same caption return two separate objects.
    /// </summary>
    public class NavigateToView
    {
        /// <summary>
        /// 显示模块界面
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public static object GetModuleView(string moduleName)
        {
            // Stays null for any unmatched name. A null string matches no case label and falls to
            // default, so a null argument returns null rather than throwing.
            object obj = null;
            switch (moduleName)
            {
                // Only these six exact captions are recognised. Matching is ordinal, so a caption
                // with extra whitespace or a different character misses and returns null.
                case "后台配置":
                    obj = new SysConfigView();
                    break;
                case "库存管理":
                    obj = new StockManagementView();
                    break;
                case "前台营业":
                    obj = new QTManagementView();
                    break;
                case "财务管理":
                    obj = new CWManagementView();
                    break;
                case "小飞鸽":
                    obj = new SmsManagementView();
                    break;
                case "营销管理":
                    obj = new YXManagementView();
                    break;
                default:
                    break;

            }
            // The caller receives null for an unknown module and has to handle it before using the
            // result.
            return obj;
        }



        /// <summary>
        /// 弹出界面
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool PopAction(string name)
        {
            // Starts true and is cleared only in the default branch. The result therefore says
            // whether the name was recognised, not how the dialog was closed, because the value
            // ShowDialog returns is discarded in every case.
            bool blReturn = true;
            switch (name)
            {
                // Each case builds a fresh window and calls ShowDialog, which blocks until that
                // window closes. PopAction therefore returns only after the user has dismissed the
                // dialog.
                case "交班":
                    {
                        ShiftWindowView view = new ShiftWindowView();
                        view.ShowDialog();
                    }
                    break;
                case "软件注册":
                    {
                        Registered view = new Registered();
                        view.ShowDialog();
                    }
                    break;
                case "短信群发":
                    {
                        Window view = new MassSms();
                        // Setting Owner ties the dialog to the application's main window. An owned
                        // WPF window stays in front of its owner and is minimised and closed
                        // together with it.
                        view.Owner = Application.Current.MainWindow;
                        view.ShowDialog();
                    }
                    break;
                case "小程序码":
                    {
                        // Follows the same pattern as the previous case: new window, Owner set to
                        // the main window, then a blocking ShowDialog.
                        Window view = new MiniProgramDownLoad();
                        view.Owner = Application.Current.MainWindow;
                        view.ShowDialog();
                    }
                    break;
                case "打印设置":
                    {
                        Window view = new PrintSettingView();
                        view.Owner = Application.Current.MainWindow;
                        view.ShowDialog();
                    }
                    break;
                 case "平板图片上传":
                    {
                        Window view = new UploadImagePackageDlg();
                        view.Owner = Application.Current.MainWindow;
                        view.ShowDialog();
                    }
                    break;
                // An unrecognised name opens no window, so returning false lets the caller tell
                // that nothing was shown.
                default:
                    blReturn = false;
                    break;
            }
            return blReturn;
        }

		/// <summary>
        /// 系统配置模块界面
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public static object GetHTView(string itemName)
        {
            // Null for any unmatched caption. Unlike GetQTView, this method has no fallback table.
            object obj = null;
            switch (itemName)
            {
                case "首页":
                    obj = new SysHomeView();
                    break;
                case "营业点信息":
                    obj = new BusinessSiteView();
                    break;
                case "收银班次设置":
                    obj = new CashierShiftView();
                    break;
                case "角色管理":
                    obj = new RoleMainView();
                    break;
                case "用户管理":
                    obj = new UserMainView();
                    break;
                case "附加费管理":
                    obj = new SurchargeManageView();
                    break;
                case "区域管理":
                    obj = new AreaManageView();
                    break;
                case "桌台管理":
                    obj = new TableManageView();
                    break;
                case "菜品分类设置":
                    obj = new DishTypeManageView();
                    break;
                case "菜品管理":
                    obj = new DishManageView();
                    break;
                case "必选菜品":
                    obj = new RequiredDishManageView();
                    break;
                // "会员级别设置" is only here, but the rule captions that follow also appear in
                // GetYXView, and that method builds the same view types for them.
                case "会员级别设置":
                    obj = new MemTypeManageView();
                    break;
                case "充值赠送规则":
                    obj = new RechargeRuleView();
                    break;
                case "积分兑换规则":
                    obj = new PointExchangeRuleView();
                    break;
                case "升级规则":
                    obj = new MemPromotionRuleView();
                    break;
                // "挂账单位管理" also appears in GetQTView and GetCWView. Each of those calls returns
                // its own new GuaUnitManageView.
                case "挂账单位管理":
                    obj = new GuaUnitManageView();
                    break;
                case "单位类别维护":
                    obj = new UnitClassifyMaintenance();
                    break;
                // "参数配置" and "点单配置" both build GlobalSettingView and differ only in the
                // constructor argument (0 here, 1 for "点单配置"). GetStockView maps the same "参数配置"
                // caption to a different type, so the captions are scoped per method.
                case "参数配置":
                    obj = new GlobalSettingView(0);
                    break;
                case "原因备注配置":
                    obj = new ReasonRemarkView();
                    break;
                case "厨打配置":
                    obj = new KitchenprintView();
                    break;
                case "支付方式配置":
                    obj = new PayMethodView();
                    break;
                case "初始化":
                    obj = new DataInitView();
                    break;
                case "团餐设置":
                    obj = new GroupDinnerSettingView();
                    break;
               case "包厢计费规则":
                    obj = new BillingMethodManageView();
                    break;
               case "做法分类":
                    obj = new DishCookTypeManageView();
                    break;
               case "做法管理":
                     obj = new DishCookingManageView();
                    break;
                case "点单配置":
                    // Same view type as "参数配置" above, built with argument 1 instead of 0.
                    obj = new GlobalSettingView(1);
                    break;
                case "菜品图片上传":
                    obj = new DishImageUploadView();
                    break;
                case "结账单多联设置":
                    obj = new BillSettingsView();
                    break;

               //标准成本卡
                case "标准成本卡":
                    obj = new StandardCostCardManagementView();
                    break;

                default:
                    break;
            }
            // Returns the view built by the matched case, or null when no case matched.
            return obj;
        }

        /// <summary>
        /// 库存管理模块界面
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public static object GetStockView(string itemName)
        {
            // Null for any unmatched caption. There is no fallback to TabReportCenter, so the
            // stock reports resolve only through the captions listed in this switch.
            object obj = null;
            switch (itemName)
            {
                case "仓库管理":
                    obj = new WarehouseView();
                    break;
                case "供应商管理":
                    obj = new SupplierManagementView();
                    break;
                case "货品管理":
                    obj = new GoodsManageView();
                    break;
                case "入库单":
                    obj = new EnterWarehouseView();
                    break;
                case "退货单":
                    obj = new ReturnGoodsView();
                    break;
                case "调拨单":
                    obj = new AllotView();
                    break;
                case "销售出库单":
                    obj = new SaleOutWarehouseView();
                    break;
                case "库存查询":
                    obj = new StockSearchView();
                    break;
                case "库存变更记录":
                    obj = new StockChangeRecordView();
                    break;
                case "库存调整":
                    obj = new StockAdjustView();
                    break;
                case "盘存管理":
                    obj = new CheckManageView();
                    break;
                case "入库明细表":
                    obj = new InWarhouseDetailRptView();
                    break;
                case "入库汇总表":
                    obj = new InWarehouseSumRptView();
                    break;
                case "出库明细表":
                    obj = new StoreHouseDetailedRptView();
                    break;
                case "出库汇总表":
                    obj = new StoreHouseSummaryRptView();
                    break;
                case "库存报表":
                    obj = new StockRptView();
                    break;
                case "领用出库单":
                    obj = new DrawingOutWarehouseView();
                    break;
                case "库存预警":
                   // InventoryWarningView is the only view in this method whose constructor takes
                   // an argument, here 0.
                   obj = new InventoryWarningView(0);
                    break;
                case "过期预警":
                    obj = new ExpirationWarningView();
                    break;
                case "期初库存":
                    obj = new OpentingStockView();
                    break;
                case "付款登记":
                    obj = new PaymentRegistrationManagementView();
                    break;
                case "应付统计":
                    obj = new PayablesStatisticsManagementView();
                    break;
                case "期初应付款":
                    obj = new OpenningBalanceManagementView();
                    break;
                case "出库仓库设置":
                    obj = new OutWarehouseSettingView();
                    break;
                // Same caption as a GetHTView entry, but it builds WSystemParameterView. A key's
                // meaning therefore depends on which lookup method receives it.
                case "参数配置":
                    obj = new WSystemParameterView();
                    break;
                case "进销存汇总表":
                    obj = new GoodsStockInOutSumRptView();
                    break;
                case "货品销售成本分析表":
                    obj = new GoodsSaleCostAnalyzeRptView();
                    break;
                case "采购价格变动表":
                    obj = new GoodsInPriceChangeRptView();
                    break;
                case "应付余额表":
                    obj = new PayablesBalanceRptView();
                    break;
                default:
                    break;
            }
            // Null is returned for a caption that none of the cases above listed.
            return obj;
        }



        /// <summary>
        /// 短信模块界面
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public static object GetSmsView(string itemName)
        {
            // Null for any unmatched caption, with no fallback.
            object obj = null;
            switch (itemName)
            {
                // "首页" is also a key in GetCWView and GetYXView. Each of those methods returns its
                // own module page type for it.
                case "首页":
                    obj = new SmsMainPage();
                    break;
                case "短信":
                    obj = new SmsSearch();
                    break;
                // "模板" and "模板管理" are distinct keys that build two different types,
                // TemplateManagement and TemplateManage.
                case "模板":
                    obj = new TemplateManagement();
                    break;
                case "模板管理":
                    obj = new TemplateManage();
                    break;
                case "设置":
                    obj = new SmsBussinessSet();
                    break;
                default:
                    break;

            }
            return obj;
        }

		/// <summary>
        /// 前台管理模块界面
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public static object GetQTView(string itemName)
        {
            // Listed captions are checked first. Only when none matches does the default branch
            // consult TabReportCenter.
            object obj = null;
            switch (itemName)
            {
                case "预订管理":
                    obj = new ReserveManagementView();
                    break;
                case "营业":
                    obj = new TableStateView();
                    break;
                case "沽清设置":
                    obj = new OutOfStockView();
                    break;
                case "订单查询":
                    obj = new QueryAccView();
                    break;
                case "操作日志":
                    obj = new QueryOperationLogView();
                    break;
                case "早餐券管理":                  
                    obj = new BreakfastManagement();  
                    break;                   
                case "账务查询":
                    obj = new QueryAccBillView();
                    break;
                case "挂账单位管理":
                    obj = new GuaUnitManageView();
                    break;
                case "账套管理":
                    obj = new AccBookManageView();
                    break;
                case "单位账务处理":
                    obj = new UnitAccHandleView();
                    break;
                case "单位账务查询":
                    obj = new QueryGuaView();
                    break;
                case "单位收款查询":
                    obj = new QueryUnitReceiptsView();
                    break;
                case "会员信息管理":
                    obj = new MemberInfoManageView();
                    break;
                case "卡消费查询":
                    obj = new CardConsumeView();
                    break;
                case "礼品发放日志":
                    obj = new GiftDistributionLogView();
                    break;
                case "交班数据查询":
                    obj = new QueryShiftWindowView();
                    break;
                case "交班账务查询":
                    obj = new QueryShiftAccountView();
                    break;
                case "报表中心":
                    // ReportCenterView gets 1 here, while GetCWView passes 2 and GetYXView passes
                    // 3. The argument is the only difference between the three module entries.
                    obj = new ReportCenterView(1);
                    break;
                case "综合报表":
                    // The argument is the int 1, so overload resolution picks the private
                    // GetZHReportView(int). It returns a SynthesisReportView with VM.Flag set to
                    // 1, not a view from the string overload that maps "综合-" captions.
                    obj = GetZHReportView(1);
                    break;
                case "优惠券管理":
                    // The three coupon entries build the same types as in GetYXView, each call
                    // creating a new instance.
                    obj = new CouponManagementView();
                    break;
                case "发放日志":
                    obj = new SendLogView();
                    break;
                case "核销日志":
                    obj = new VerificateLogView();
                    break;
                case "快餐":
                    // AccountsOrderView is constructed with two null arguments and three zeros,
                    // and no other state is passed in.
                    obj = new AccountsOrderView(null, null, 0, 0, 0);
                    break;
                case "微信订单":
                    obj = new QueryConfirmOrderView();
                    break;
                case "改单":
                    obj = new ChangeOrderManagerView();
                    break;
                default:
                    // Unlisted captions fall through to TabReportCenter. For example, "营业日报"
                    // yields a BusinessByDay here, and the result is null only when neither table
                    // knows the caption.
                    obj = TabReportCenter(itemName);
                    break;
            }
            // Returns either the directly matched view, the TabReportCenter result, or null.
            return obj;
        }

        /// <summary>
        /// 综合报表
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public static object GetZHReportView(string itemName)
        {
            // Every key carries the "综合-" prefix and there is no fallback. An unprefixed caption
            // such as "营业日报" therefore returns null here, even though TabReportCenter knows it.
            object obj = null;
            switch (itemName)
            {
                case "综合-综合日报":
                    obj = new GenerateComprechensiveDayRpt();
                    break;
                case "综合-会员消费汇总表":
                    // Several types here are the same classes TabReportCenter builds, but with 1
                    // where that table passes 0. This covers MemberConsumeSummary,
                    // MemberConsumeDetail, MemberCardPaySummary, MemberCardPayDetail,
                    // UnitConsumeCollectRptView, MemberChangeCardDetailRptView and
                    // FrontSettlementSummaryReport.
                    obj = new MemberConsumeSummary(1);
                    break;
                case "综合-会员消费明细表":
                    obj = new MemberConsumeDetail(1);
                    break;
                case "综合-会员卡支付汇总表":
                    obj = new MemberCardPaySummary(1);
                    break;
                case "综合-会员卡支付明细表":
                    obj = new MemberCardPayDetail(1);
                    break;
                case "综合-单位挂账汇总表":
                    // The two unit credit views take true here and false in TabReportCenter, so
                    // that flag is the only difference between the two entries.
                    obj = new UnitGuaRptView(true);
                    break;
                case "综合-单位挂账明细表":
                    obj = new UnitGuaDetailRptView(true);
                    break;
                case "综合-单位收款汇总表":
                    // UnitCollectionRptView and CouponSummaryRptView have no entry in
                    // TabReportCenter and are reachable only through this prefixed table.
                    obj = new UnitCollectionRptView();
                    break;
                case "综合-优惠券汇总表":
                    obj = new CouponSummaryRptView();
                    break;
                case "综合-会员升级明细表":
                    // The promotion, yearly, recharge and cash-out entries use their own Com-named
                    // types rather than the classes TabReportCenter builds for the unprefixed
                    // captions.
                    obj = new MemPromDetailComReport(1);
                    break;
                case "综合-会员消费年报":
                    obj = new MemberConsumeYearComReport(1);
                    break;
                case "综合-单位消费汇总表":
                    obj = new UnitConsumeCollectRptView(1);
                    break;
                case "综合-会员卡支付年报":
                    obj = new MemberCardYearComReport(1);
                    break;
                case "综合-单位消费年报":
                    obj = new UnitConsumeYearComReport(1);
                    break;
                case "综合-单位挂账年报":
                    obj = new UnitGuaYearComReport(1);
                    break;
                case "综合-早餐券发放日报":
                    // The three breakfast-voucher reports take no constructor argument and appear
                    // only in this table.
                    obj = new SynthesisBreakFastDayReport();
                    break;
                case "综合-早餐券发放明细表":
                    obj = new SynthesisBreakFastSendReport();
                    break;
                case "综合-早餐券回收明细表":
                    obj = new SynthesisBreakFastRecycleRpt();
                    break;
                case "综合-会员换卡明细表":
                    obj = new MemberChangeCardDetailRptView(1);
                    break;
                case "综合-会员卡充值明细表":
                    obj = new MemberChargeDetailComRptView(1);
                    break;
                case "综合-前台结算分类汇总表":
                    obj = new FrontSettlementSummaryReport(1);
                    break;
                case "综合-会员卡提现明细表":
                    obj = new MemberCashOutComReport(1);
                    break;
                default:
                    break;
            }
            // Null for any caption without the prefix or not listed here.
            return obj;
        }

        /// <summary>
        /// 财务管理模块界面
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public static object GetCWView(string itemName)
        {
            // Lists a subset of the GetQTView captions and builds the same types for them, except
            // for its own "首页" and the report-centre arguments. Anything else falls through to
            // TabReportCenter.
            object obj = null;
            switch (itemName)
            {
                case "首页":
                    obj = new FinancialManagementView();
                    break;
                case "订单查询":
                    obj = new QueryAccView();
                    break;
                case "账务查询":
                    obj = new QueryAccBillView();
                    break;
                case "挂账单位管理":
                    obj = new GuaUnitManageView();
                    break;
                case "账套管理":
                    obj = new AccBookManageView();
                    break;
                case "单位账务处理":
                    obj = new UnitAccHandleView();
                    break;
                case "单位账务查询":
                    obj = new QueryGuaView();
                    break;
                case "单位收款查询":
                    obj = new QueryUnitReceiptsView();
                    break;
                case "会员信息管理":
                    obj = new MemberInfoManageView();
                    break;
                case "卡消费查询":
                    obj = new CardConsumeView();
                    break;
                case "交班数据查询":
                    obj = new QueryShiftWindowView();
                    break;
                case "报表中心":
                    // Argument 2 for the report centre, matching the flag passed to the synthesis
                    // view two cases below.
                    obj = new ReportCenterView(2);
                    break;
                case "综合报表":
                    // An int argument, so this calls the private overload and sets VM.Flag to 2.
                    obj = GetZHReportView(2);
                    break;
                default:
                    // Same fallback as GetQTView: the shared report table is consulted only for
                    // unlisted captions.
                    obj = TabReportCenter(itemName);
                    break;
            }
            return obj;
        }

        /// <summary>
        /// Private helper called only with 1, 2 and 3, from GetQTView, GetCWView and GetYXView
        /// respectively.
        /// </summary>
        private static SynthesisReportView GetZHReportView(int flag)
        {
            // The nested initializer assigns Flag on the VM object the view already holds after
            // construction; it does not create a new VM. VM must therefore be non-null once the
            // constructor returns, or this line throws NullReferenceException.
            return new SynthesisReportView { VM = { Flag = flag } };
        }

        /// <summary>
        /// 营销管理模块界面
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public static object GetYXView(string itemName)
        {
            // Shares its coupon, member and gift captions with GetQTView, and its three rule
            // captions with GetHTView, building the same types. Like GetQTView, it falls back to
            // TabReportCenter for anything else.
            object obj = null;
            switch (itemName)
            {
                case "首页":
                    obj = new MarketingManagementView();
                    break;
                case "优惠券管理":
                    obj = new CouponManagementView();
                    break;
                case "发放日志":
                    obj = new SendLogView();
                    break;
                case "核销日志":
                    obj = new VerificateLogView();
                    break;
                case "促销活动管理":
                    obj = new SalesActivityView();
                    break;
                case "会员信息管理":
                    obj = new MemberInfoManageView();
                    break;
                case "卡消费查询":
                    obj = new CardConsumeView();
                    break;
                case "礼品管理":
                    obj = new GiftManageView();
                    break;
                case "礼品发放日志":
                    obj = new GiftDistributionLogView();
                    break;
                case "充值赠送规则":
                    obj = new RechargeRuleView();
                    break;
                case "积分兑换规则":
                    obj = new PointExchangeRuleView();
                    break;
                case "升级规则":
                    obj = new MemPromotionRuleView();
                    break;
                case "报表中心":
                    // Argument 3 for the report centre, paired with the flag 3 passed to the
                    // synthesis view below.
                    obj = new ReportCenterView(3);
                    break;
                case "综合报表":
                    // The int argument selects the private overload, giving a SynthesisReportView
                    // whose VM.Flag is 3.
                    obj = GetZHReportView(3);
                    break;
                case "折扣管理":
                    obj = new DiscountSetManagementView();
                    break;
                default:
                    // Unlisted captions are resolved by the shared report table, and null comes
                    // back only if it also misses.
                    obj = TabReportCenter(itemName);
                    break;
            }
            return obj;
        }

       /// <summary>
       /// Shared report table used as the fallback of GetQTView, GetCWView and GetYXView, and
       /// public for direct calls. It has no default branch, so an unmatched or null caption simply
       /// skips every case and leaves obj null.
       /// </summary>
       public static object TabReportCenter(string itemName)
        {
            object obj = null;
            switch (itemName)
            {
                case "菜类统计报表":

                    obj = new StatisticalVegetablesReports();

                    break;
                case "菜品销量报表":

                    obj = new SalesVegetableProductsReport();

                    break;
                case "赠菜明细表":

                    obj = new GiftDishDetailView();

                    break;
                case "收银汇总表":
                    obj = new CashSummary();

                    break;
                case "收银明细表":

                    obj = new CashDetail();

                    break;
                case "营业日报":

                    obj = new BusinessByDay();
                     
                    break;
                case "营业月报":
                     
                    obj = new BusinessByMonth();
                     
                    break;
                case "会员消费汇总表":
                    
                    // The member and card reports in this table get 0, while the "综合-" table
                    // builds the same classes with 1. A report added to both tables follows that
                    // pairing.
                    obj = new MemberConsumeSummary(0);
                    
                    break;
                case "会员消费明细表":
                    
                    obj = new MemberConsumeDetail(0);
                    
                    break;
                case "会员卡支付汇总表":
                    
                    obj = new MemberCardPaySummary(0);
                    
                    break;
                case "会员卡支付明细表":
                    
                    obj = new MemberCardPayDetail(0);
                    
                    break;
                case "退菜明细表":
                    
                    obj = new RetrunDishDetailView();
                   
                    break;
                case "反结账报表":
                    
                    obj = new UndoCheckout();
                    
                    break;
                case "单位挂账明细表":
                    
                    // False here against true in the "综合-" table for the same unit credit views.
                    obj = new UnitGuaDetailRptView(false);
                    
                    break;
                case "单位挂账汇总表":
                    
                    obj = new UnitGuaRptView(false);
                    
                    break;
                case "免单明细报表":
                    
                    obj = new FreeBillDetailView();
                    
                    break;
                case "附加费明细表":
                    
                    obj = new SurchargeDetailView();
                    
                    break;
                case "时段分析报表":

                    obj = new TimeIntervalRptView();

                    break;
                case "人均分析报表":

                    obj = new PerCapitaAnalysisReportView();

                    break;
                // Keys ending in （按区域） use full-width parentheses and must match character for
                // character. The same text written with ASCII parentheses would miss and return
                // null.
                case "人均分析报表（按区域）":

                    obj = new PerCapitaAnalysisAreaReportView();

                    break;
                case "客单分析报表":

                    obj = new PerOrderAnalysisReportView();

                    break;
                case "客单分析报表（按区域）":

                    obj = new PerOrderAnalysisAreaReportView();

                    break;
                case "团餐统计报表":

                    obj = new GroupMealCountReportView();

                    break;
                case "团餐明细报表":

                    obj = new GroupMealDetailView();

                    break;
                 case "宴席销售报表":

                    obj = new BanquetCountReportView();

                    break;
                case "订单明细表":

                    obj = new AccountDetailsView();

                    break;
                case "临时菜点单报表":

                    obj = new TempDishRptView();

                    break;
                case "套餐销售报表":

                    obj = new DishMenuSellCountRptView();

                    break;
                case "会员升级明细表":

                    obj = new MemberPromotionReport();

                    break;
                case "会员消费年报":

                    // The global:: qualifier makes the compiler resolve Report.View from the root
                    // namespace. This is therefore the MemberConsumeYearReport of the Report.View
                    // namespace imported at the top.
                    obj = new global::Report.View.MemberConsumeYearReport();

                    break;
                case "销售员业绩汇总表":

                    obj = new AchievementSalespersonReport();

                    break;
                case "厨师业绩汇总表":

                    obj = new AchievementCookReport();

                    break;
                case "服务员业绩汇总表（按订单）":

                    obj = new AchievementWaiterOrderReport();

                    break;
                case "下单员业绩汇总表（按菜品）":

                    obj = new AchievementWaiterDishReport();

                    break;
                case "单位消费汇总表":

                    obj = new UnitConsumeCollectRptView(0);

                    break;
                case "会员卡支付年报":

                    // MemberCardYearReport takes 0 here, while the "综合-" table uses the separate
                    // MemberCardYearComReport type with 1.
                    obj = new MemberCardYearReport(0);

                    break;
                case "单位消费年报":

                    // UnitConsumeYearReport receives 2, whereas the other numbered constructors in
                    // this table receive 0.
                    obj = new UnitConsumeYearReport(2);

                    break;
                case "在住客人报表":

                    obj = new CheckInTuGuestInfoRptView();

                    break;
                case "实收汇总表":

                    obj = new RealSummaryView();

                    break;
                case "会员换卡明细表":

                    obj = new MemberChangeCardDetailRptView(0);

                    break;
                case "会员卡充值明细表":

                    // MemberChargeDetailRptView here differs from the "综合-" entry, which builds
                    // MemberChargeDetailComRptView with 1.
                    obj = new MemberChargeDetailRptView(0);

                    break;
                case "前台结算分类汇总表":

                    obj = new FrontSettlementSummaryReport(0);

                    break;
                case "菜品标准成本分析报表":

                    obj = new DishStandardCostAnalyzeRptView();

                    break; 
                case "菜品标准成本明细分析报表":
                    obj = new DishStandardCostDetailAnalyzeRptView();
                    break;
                case "会员卡提现明细表":

                    obj = new MemberCashOutReport(0);

                    break;
                // The last three entries take no constructor arguments and have no counterpart in
                // the "综合-" table.
                case "物料成本差异分析报表":
                    obj = new GoodsCostDifferenceAnalyzeRepView();
                    break;
                case "利润报表":
                    obj = new ProfitRptView();
                    break;
                case "营业时间段报表":
                    obj = new BusinessByTimeSlotRptView();
                    break;

            }
            // Returns null when no case matched. GetQTView, GetCWView and GetYXView pass that null
            // straight back to their own callers.
            return obj;
        }
    }
}
