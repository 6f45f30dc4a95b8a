/*
 * WxDishModel adds a dishes list to PageModel's Start, Count and Total, and its constructor
 * creates that list empty so it starts non-null. WxDishTypeModel names one dish type.
 */
using ALMERO.SvcModel.Wxdc.Base;
using ALMERO.SvcModel.Wxdc.Data;
using System;
using System.Collections.Generic;

namespace ALMERO.SvcModel.Wxdc.Order
{
    public class WxDishModel:PageModel
    {
        public List<WxDishDataModel> dishes { get; set; }

        public WxDishModel()
        {
            dishes = new List<WxDishDataModel>();
        }
    }
    public class WxDishTypeModel
    {
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
        /// <summary>
        /// 0菜式，1重做菜式
        /// </summary>
        public string IsSet { get; set; }
    }
}
