namespace StockModels.PrintModel
{
    /// <summary>
    /// Slip for goods drawn out of a warehouse by a staff member.
    /// </summary>
    public class DrawingOutPrintModel:StockPrintModelBase
    {
        /// <summary>
        /// 部门
        /// </summary>
        public string SiteName { get; set; }

        /// <summary>
        /// 岗位
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// 领用人
        /// </summary>
        public string UserName { get; set; }
    }
}
