/*
 * A sealed container that gathers the dish types, dishes, reason remarks, group menu details,
 * swappable dishes, cooking methods and system parameters into one object, so they can be moved as
 * one unit.
 */
using System;
using System.Collections.Generic;
using PelleRia.Models.Order;

namespace PelleRia.Models
{
    /// <summary>
    /// Marked Serializable rather than DataContract; each list starts null until it is assigned.
    /// </summary>
    [Serializable]
    public sealed class DataPackModel
    {

        //门店菜品类型编码
        public List<CDishTypeDataModel> DishTypeList { get; set; }

        //菜品档案信息
        public List<CSelectDishInfoDataModel> DishList { get; set; }

        //原因备注设置
        public List<CReasonRemarkDataModel> ReasonList { get; set; }

        //团体餐菜品明细设置实体
        public List<CGroupMenuDetailDataModel> GroupMenuDishDetailList { get; set; }

        //可更换菜品实体
        public List<CMenuDishChangeDishDataModel> MenuDishDetailList { get; set; }

        //菜品做法明细设置实体
        public List<CDishCookDetailDataModel> DishCookList { get; set; }

        //系统参数
        public List<CSysParaDataModel> Parameters { get; set; }


    }

}
