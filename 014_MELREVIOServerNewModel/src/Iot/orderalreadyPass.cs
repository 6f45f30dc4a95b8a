namespace MELREVIO.Server.NewModel.Iot
{
    /// <summary>
    /// Request body that marks an order as already passed to the device side.
    /// </summary>
    public class orderalreadyPass
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderNo { get; set; }
        /// <summary>
        /// 订单类型  main：主订单 child：子订单
        /// </summary>
        public string orderType { get; set; }
    }
}
