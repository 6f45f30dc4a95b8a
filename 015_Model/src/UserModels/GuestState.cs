/*
 * Carries filter values for a lookup: a single State, a StateList for several states, account and
 * hotel codes, a consumption amount, a bill-only switch and a list selection mode. All members are
 * plain, with no change notification.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Model.UserModels
{
    public class GuestState
    {
        public int State { get; set; }
        public string AccNo { get; set; }
        public string Code { get; set; }

        /// <summary>
        /// 公众客户单位消费金额
        /// </summary>
        public decimal ComsumeMoney { get; set; }

        /// <summary>
        /// 只查挂账单
        /// </summary>
        public bool IsGz { get; set; }
        /// <summary>
        /// 多选还是单选
        /// </summary>
        public SelectionMode SelectionMode { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null; the setter accepts null, which then reaches
        /// readers as is.
        /// </summary>
        private List<int> _StateList = new List<int>();
        /// <summary>
        /// 多状态过滤
        /// </summary>
        public List<int> StateList { get { return _StateList; } set { _StateList = value; } }
        /// <summary>
        /// 酒店code
        /// </summary>
        public string HotelCode { get; set; }
    }
}
