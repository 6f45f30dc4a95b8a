namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// The calling operator and client machine, used to scope a request to a chain and site.
    /// </summary>
    public class ClientUser
    {
        /// <summary>
        /// 品牌编码
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// IP
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// 客户端主机名称
        /// </summary>
        public string HostName { get; set; }
    }
}
