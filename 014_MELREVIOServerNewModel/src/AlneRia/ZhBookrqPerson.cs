namespace MELREVIO.Server.NewModel.AlneRia
{
    /// <summary>
    /// 订单--》入住人提信息
    /// </summary>
    public class ZhBookrqPerson
    {
        /// <summary>
        /// 中软订单Id
        /// </summary>
        public string zhOrderId { get; set; }
        /// <summary>
        /// 称谓
        /// </summary>
        public string namePrefix { get; set; }
        /// <summary>
        /// 姓
        /// </summary>
        public string surname { get; set; }
        /// <summary>
        /// 名
        /// </summary>
        public string givenName { get; set; }
    }
}
