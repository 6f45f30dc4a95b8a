namespace Report.ReportModels
{
    /// <summary>
    /// 报表业务类型
    /// </summary>
    public enum RptType
    {
        Business,                           //前台业务
        Shift,                              //班次
        Analysis,                           //销售统计
        /// <summary>
        /// Values count up from 0 in declared order, so Business is 0 and Seal is 3; reordering
        /// changes every stored number.
        /// </summary>
        Seal,                               //销售统计
        Account,                            //授信账户
        /// <summary>
        /// The explicit 5 matches the implicit position, and the members after it continue as Unit
        /// 6, Goods 7, Order 8.
        /// </summary>
        Member = 5,                         //会员
        Unit,                               //往来单位
        Goods,                              //菜品分析
        Order                               //菜品汇总
    }

    /// <summary>
    /// 报表种类
    /// </summary>
    public enum RptCategory
    {
        Ordinary,                           //普通
        Common,                             //常用
        Custom                              //自定义
    }
}
