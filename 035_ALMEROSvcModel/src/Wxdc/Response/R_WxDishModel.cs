/*
 * Groups dishes under one dish type for a response: TypeCode, TypeName and IsSet, with that type's
 * dishes in MyProperty, which starts null.
 */
using ALMERO.SvcModel.Wxdc.Data;
using System;
using System.Collections.Generic;

namespace ALMERO.SvcModel.Wxdc.Response
{
    public class R_WxDishModel
    {
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
        /// <summary>
        /// 0菜式，1重做菜式
        /// </summary>
        public string IsSet { get; set; }

        public List<WxDishDataModel> MyProperty { get; set; }
    }
}
