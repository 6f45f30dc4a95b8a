using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 客栈批量退房
    /// </summary>
    public class CheckOutResponse
    {
        /// <summary>
        /// 第三方响应编码
        /// </summary>
        public ResultCodeEnum ResultCode { get; set; }

        /// <summary>
        /// 第三方响应备注
        /// </summary>
        public string ResultRemark { get; set; }

        /// <summary>
        /// ISV退房成功的订单信息
        /// </summary>
        public List<OrderInfoManage> SuccessOrderInfoList { get; set; }

        /// <summary>
        /// ISV退房失败的订单信息
        /// </summary>
        public List<OrderInfoManage> FailOrderInfoList { get; set; }

    }

    /// <summary>
    /// //ISV退房成功的订单信息
    /// </summary>
    public class OrderInfoManage
    {
        /// <summary>
        /// 入住单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { get; set; }
        /// <summary>
        /// 房间编号
        /// </summary>
        public string RoomCode { get; set; }
        /// <summary>
        /// 判断房间是否成功
        /// </summary>
        public Boolean ThirdSuccess { get; set; }
        /// <summary>
        /// 房间状态的备注
        /// </summary>
        public string ThirdRemark { get; set; }
    }
}
