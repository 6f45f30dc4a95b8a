using System.Runtime.Serialization;

namespace PelleRia.Models
{
    /// <summary>
    /// 餐厅包房数据实体
    /// </summary>
    [DataContract]
    public class CTableDataModel
    {
        #region 表中字段属性

        /// <summary>
        /// 餐台代码(主键)
        /// </summary>
        [DataMember]
        public string TableCode { get; set; }


        /// <summary>
        /// 餐台名称
        /// </summary>
        [DataMember]
        public string TableName { get; set; }


        /// <summary>
        /// 餐厅区域代码
        /// </summary>
        [DataMember]
        public string TableAreaCode { get; set; }


        /// <summary>
        /// 区域名称
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }


        /// <summary>
        /// 餐桌号
        /// </summary>
        [DataMember]
        public string TableNumber { get; set; }


        /// <summary>
        /// 开台日期时间
        /// </summary>
        [DataMember]
        public string OpenTableTime { get; set; }


        /// <summary>
        /// 人数
        /// </summary>
        [DataMember]
        public int? PeopleNum { get; set; }


        /// <summary>
        /// 显示状态（0关闭 1开启）
        /// </summary>
        [DataMember]
        public short? ShowTableState { get; set; }


        /// <summary>
        /// 预约账单号
        /// </summary>
        [DataMember]
        public string ReserveOrderNo { get; set; }


        /// <summary>
        /// 预约人名称
        /// </summary>
        [DataMember]
        public string ReserveName { get; set; }


        /// <summary>
        /// 预约到店时间
        /// </summary>
        [DataMember]
        public string ReserveInTime { get; set; }


        /// <summary>
        /// 关联桌台代码
        /// </summary>
        [DataMember]
        public string RelaCode { get; set; }


        /// <summary>
        /// 账单号
        /// </summary>
        [DataMember]
        public string OrderNo { get; set; }


        /// <summary>
        /// 是否已撤单
        /// </summary>
        [DataMember]
        public short? IsUndoCheckout { get; set; }


        /// <summary>
        /// 已消费金额
        /// </summary>
        [DataMember]
        public int? DishConsume { get; set; }


        /// <summary>
        ///酒店代码
        /// </summary>
        [DataMember]
        public string HotelCode { get; set; }


        /// <summary>
        /// 经营点代码
        /// </summary>
        [DataMember]
        public string SiteCode { get; set; }


        /// <summary>
        /// 订单类型
        /// </summary>
        [DataMember]
        public short? OrderType { get; set; }


        /// <summary>
        /// 是否合并餐台
        /// </summary>
        [DataMember]
        public short? IsLink { get; set; }


        /// <summary>
        /// 教室代码
        /// </summary>
        [DataMember]
        public string InTableCode { get; set; }


        /// <summary>
        /// 餐台lable显示时间
        /// </summary>
        [DataMember]
        public string ShowTime { get; set; }

        /// <summary>
        /// 用餐人数
        /// </summary>
        [DataMember]
        public int? MealsNum { get; set; }

        #endregion

    }
}
