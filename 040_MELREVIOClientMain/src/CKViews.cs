using System.ComponentModel;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 模块视图分类
    /// </summary>
    public enum CKViews
    {
        /// <summary>
        /// 顶部导航栏
        /// </summary>
        TopNavCK = 1,
        /// <summary>
        /// 次级顶部导航菜单
        /// </summary>
        TopTwoNavCK = 2,
        /// <summary>
        /// 底部状态栏
        /// </summary>
        BottomStatusBarCK = 3,
        /// <summary>
        /// 仓库管理
        /// </summary>
        [Description("仓库管理")]
        WarehouseView = 4,
        /// <summary>
        /// 供应商管理
        /// </summary>
        [Description("供应商管理")]
        SupplierManagementView = 5,
        /// <summary>
        /// 货品管理
        /// </summary>
        [Description("货品管理")]
        GoodsManageView = 6,
        /// <summary>
        /// 入库单
        /// </summary>
        [Description("入库单")]
        EnterWarehouseView = 7,
        /// <summary>
        /// 退货单
        /// </summary>
        [Description("退货单")]
        ReturnGoodsView = 8,
        /// <summary>
        /// 调拨单
        /// </summary>
        [Description("调拨单")]
        AllotView = 9,
        /// <summary>
        /// 销售出库单
        /// </summary>
        [Description("销售出库单")]
        SaleOutWarehouseView = 10,
        /// <summary>
        /// 库存查询
        /// </summary>
        [Description("库存查询")]
        StockSearchView = 11,
        /// <summary>
        /// 库存变更记录
        /// </summary>
        [Description("库存变更记录")]
        StockChangeRecordView = 12,
        /// <summary>
        /// 库存调整
        /// </summary>
        [Description("库存调整")]
        StockAdjustView = 13,
        /// <summary>
        /// 盘存管理
        /// </summary>
        [Description("盘存管理")]
        CheckManageView = 14,
        /// <summary>
        /// 库存报表
        /// </summary>
        [Description("库存报表")]
        StockRptView = 15,
        /// <summary>
        /// 入库明细表
        /// </summary>
        [Description("入库明细表")]
        InWarhouseDetailRptView = 16,
        /// <summary>
        /// 入库汇总表
        /// </summary>
        [Description("入库汇总表")]
        InWarehouseSumRptView = 17,
        /// <summary>
        /// 出库明细表
        /// </summary>
        [Description("出库明细表")]
        StoreHouseDetailedRptView = 18,
        /// <summary>
        /// 出库汇总表
        /// </summary>
        [Description("出库汇总表")]
        StoreHouseSummaryRptView = 19,
        /// <summary>
        /// 出库仓库设置
        /// </summary>
        [Description("出库仓库设置")]
        OutWarehouseSettingView = 20,
        /// <summary>
        /// 参数配置
        /// </summary>
        [Description("参数配置")]
        WSystemParameterView = 21,

        #region 进销存管理模块

        /// <summary>
        /// 领用出库单
        /// </summary>
        [Description("领用出库单")]
        DrawingOutWarehouseView = 22,
        /// <summary>
        /// 期初库存
        /// </summary>
        [Description("期初库存")]
        OpentingStockView = 23,
        /// <summary>
        /// 库存预警
        /// </summary>
        [Description("库存预警")]
        InventoryWarningView = 24,
        /// <summary>
        /// 过期预警
        /// </summary>
        [Description("过期预警")]
        ExpirationWarningView = 25,


        /// <summary>
        /// 进销存汇总表
        /// </summary>
        [Description("进销存汇总表")]
        GoodsStockInOutSumRptView = 26,
        /// <summary>
        /// 货品销售成本分析表
        /// </summary>
        [Description("货品销售成本分析表")]
        GoodsSaleCostAnalyzeRptView = 27,

        /// <summary>
        /// 采购价格变动表
        /// </summary>
        [Description("采购价格变动表")]
        GoodsInPriceChangeRptView = 28,
        #endregion

        #region 付款管理模块

        /// <summary>
        /// 付款登记
        /// </summary>
        [Description("付款登记")]
        PaymentRegistrationManagementView = 29,

        /// <summary>
        /// 应付统计
        /// </summary>
        [Description("应付统计")]
        PayablesStatisticsManagementView = 30,

        /// <summary>
        /// 期初应付款
        /// </summary>
         [Description("期初应付款")]
        OpenningBalanceManagementView = 31,

        /// <summary>
        /// 应付余额表
        /// </summary>
        [Description("应付余额表")]
         PayablesBalanceRptView = 32,
        #endregion



    }
}
