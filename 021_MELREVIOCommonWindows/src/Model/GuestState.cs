using System.Collections.Generic;

namespace MELREVIO.CommonWindows.Model
{
    /// <summary>
    /// 临时来宾状态.
    /// </summary>
    public class GuestState
    {
        /// <summary>
        /// The list starts empty rather than null, but the setter accepts null, so readers of
        /// StateList must not assume it is present.
        /// </summary>
        private List<int> _StateList = new List<int>();
        /// <summary>
        /// 状态.
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 账户编码
        /// </summary>
        public string AccNo { get; set; }
        
        /// <summary>
        /// 编码.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 消费金额.
        /// </summary>
        public decimal ComsumeMoney { get; set; }
        /// <summary>
        /// 自动打印状态
        /// </summary>
        public List<int> StateList
        {
            get
            {
                return _StateList;
            }

            set
            {
                _StateList = value;
            }
        }

        /// <summary>
        /// 酒店编码.
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 1房单,2散客,3中介,4酒单,5会员.
        /// </summary>
        public int UseType { get; set; }
    }
}
