namespace ALMERO.SvcModel.Wxdc.Base
{
    /// <summary>
    /// Paging window: Start is the first item and Count the page size, e.g. Start 20 with Count 10
    /// gives items 20 to 29 of Total.
    /// </summary>
    public class PageModel
    {
        /// <summary>
        /// 起始编号
        /// </summary>
        public int Start { get; set; }
        /// <summary>
        /// 查询条数
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 总条数
        /// </summary>
        public int Total { get; set; }
    }
}
