namespace ALMERO.SvcModel.Wxdc.Base
{
    /// <summary>
    ///  门店实体
    /// </summary>
    public  class  SiteModel
    {
        /// <summary>
        /// 连锁编码
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string SiteCode { get; set; }
    }
}
