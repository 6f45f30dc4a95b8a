namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// One billed item on a checkout slip, as a name and its detail text.
    /// </summary>
    public class CheckOutBusiness
    {
        /// <summary>
        ///消费项目 
        /// </summary>
        public string BusinessItem { get; set; }
        /// <summary>
        /// 消费项目说明
        /// </summary>
        public string BusinessDetail { get; set; }
    }
}
