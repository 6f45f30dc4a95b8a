using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
    /// <summary>
    /// 插入操作记录表数据实体 
    /// </summary>
    [DataContract]
    public class CYUOperationDataModel
    {

        /// <summary>
        /// 计算机名
        /// </summary>

        [DataMember]
        public string Computer { get; set; }
       
        /// <summary>
        /// Ip地址
        /// </summary>

       [DataMember]
        public string Ip { get; set; }
       
        /// <summary>
        /// 菜品操作类型（"开数","加菜","修改...等类型")           
        /// </summary>

          [DataMember]
        public string OperationType { get; set; }
       
        /// <summary>
        /// 操作人
        /// </summary>

         [DataMember]
        public string Creater { get; set; }
             
        /// <summary>
        /// 经营点代码
        /// </summary>

        [DataMember]
        public string SideCode { get; set; }
       
        /// <summary>
        /// 操作餐桌号
        /// </summary>

        [DataMember]
        public string TableNumber { get; set; }


    }
}
