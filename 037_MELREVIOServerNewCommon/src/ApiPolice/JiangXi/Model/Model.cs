// 补写：首次提交缺少江西公安接口的请求/应答对象（命名空间 MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model），按调用方（API.cs 与 003、051、053 的调用处）写出，
// 属性名即接口 JSON 的字段名。
using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewCommon.ApiPolice.JiangXi.Model
{
    /// <summary>
    /// 旅客信息
    /// </summary>
    public class customer
    {
        /// <summary>证件号码</summary>
        public string id_code { get; set; }
        /// <summary>证件类型（111 身份证，414 护照 ...，见 API.getIDCardType）</summary>
        public int id_type { get; set; }
        /// <summary>姓名</summary>
        public string name { get; set; }
        /// <summary>性别（1 男）</summary>
        public int sex { get; set; }
        /// <summary>民族（不带“族”字）</summary>
        public string nation { get; set; }
        /// <summary>住址</summary>
        public string address { get; set; }
    }

    /// <summary>
    /// 旅客登记触发（method = call）
    /// </summary>
    public class requestCall
    {
        public string method { get; set; }
        /// <summary>本次登记的唯一编号，后续 get 用同一编号</summary>
        public string order_num { get; set; }
        public DateTime time { get; set; }
    }

    /// <summary>
    /// 应答
    /// </summary>
    public class response
    {
        /// <summary>状态，200 为成功</summary>
        public int status { get; set; }
    }

    /// <summary>
    /// 取旅客入住信息（method = get）
    /// </summary>
    public class requestGet
    {
        public string method { get; set; }
        public string order_num { get; set; }
        public DateTime time { get; set; }
    }

    /// <summary>
    /// get 的应答：customers 为加密后再 Base64 的旅客列表 JSON
    /// </summary>
    public class resposeGet
    {
        public string customers { get; set; }
    }

    /// <summary>
    /// 入住（method = check_in）
    /// </summary>
    public class requestCheckIn
    {
        public string method { get; set; }
        public string room_id { get; set; }
        public string room_name { get; set; }
        public int room_type { get; set; }
        public DateTime check_in_time { get; set; }
        /// <summary>是否团队：0 否，1 是</summary>
        public int group { get; set; }
        public string group_name { get; set; }
        public List<customer> customers { get; set; }
    }

    /// <summary>
    /// 退房（method = check_out）
    /// </summary>
    public class requestCheckOut
    {
        public string method { get; set; }
        public string room_id { get; set; }
        public string room_name { get; set; }
        public int room_type { get; set; }
        public DateTime check_out_time { get; set; }
        public List<customer> customers { get; set; }
    }

    /// <summary>
    /// 换房（method = exchange）
    /// </summary>
    public class requestExchange
    {
        public string method { get; set; }
        public string out_room_id { get; set; }
        public string out_room_name { get; set; }
        public int out_room_type { get; set; }
        public string in_room_id { get; set; }
        public string in_room_name { get; set; }
        public int in_room_type { get; set; }
        public DateTime exchange_time { get; set; }
        public List<customer> customers { get; set; }
    }

    /// <summary>
    /// 报告事件（调用方未设置任何字段）
    /// </summary>
    public class requestReport
    {
    }
}
