using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelleRia.Models.Order
{
    /// <summary>
    /// 团体餐菜品明细设置实体
    /// </summary>
    [DataContract]
    public class CGroupMenuDetailDataModel
    {
        #region 表中字段属性
        /// <summary>
        /// 菜单代码
        /// </summary>
        [DataMember]
        public string MenuCode { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        [DataMember]
        public int? ChildOrderNumber { get; set; }

        /// <summary>
        /// 套餐子对象
        /// </summary>
        [DataMember]
        public string ChildName { get; set; }

        /// <summary>
        /// 子对象所有数量
        /// </summary>
        [DataMember]
        public int? AllCount { get; set; }

        /// <summary>
        /// 子对象可选数量
        /// </summary>
        [DataMember]
        public int? ChoiceCount { get; set; }

        /// <summary>
        /// 是否允许重复点菜（0：允许，1：不允许）
        /// </summary>
        [DataMember]
        public int? IsRepeat { get; set; }

        /// <summary>
        /// 当前套餐子项中可替换菜品集合
        /// </summary>
        [DataMember]
        public List<CMenuDishChangeDishDataModel> ListDishs { get; set; }

        #endregion

    }
}
