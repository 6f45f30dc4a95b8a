using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ALMERO.QTDY.PrintModel
{
    /// <summary>
    /// 接口用出单数据的类
    /// </summary>
    [DataContract]
    public class PrintOrderInfo
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        [DataMember]
        public string OrderNo { get; set; }

        /// <summary>
        /// 菜肴数量
        /// </summary>
        [DataMember]
        public int DishNumber { get; set; }

        /// <summary>
        /// 桌台号
        /// </summary>
        [DataMember]
        public string TableNo { get; set; }



        /// <summary>
        /// 下单时间
        /// </summary>
        [DataMember]
        public string SubmitTime { get; set; }

        /// <summary>
        /// 服务员姓名
        /// </summary>
        [DataMember]
        public string WaiterName { get; set; }

        /// <summary>
        /// 整单备注
        /// </summary>
        [DataMember]
        public string AllRemark { get; set; }


        /// <summary>
        /// 是否重新打印,true为重新打印,false为新打印
        /// </summary>
        [DataMember]
        public bool IsPrintAgain { get; set; }

        /// <summary>
        /// 出单菜肴明细
        /// </summary>
        [DataMember]
        public List<PrintDishInfo> PrintDetailList { get; set; }
    }
}
