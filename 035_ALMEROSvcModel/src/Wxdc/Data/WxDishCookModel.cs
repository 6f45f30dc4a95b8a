/*
 * Describes one cooking option for a dish, keyed by DishCode, TypeCode and CookCode. It carries
 * type and cook numbers and names, plus an extra price and an Int16 AddPriceType.
 */
using System;

namespace ALMERO.SvcModel.Wxdc.Data
{
    public class WxDishCookModel
    {
        public string DishCode { get; set; }
        public string TypeCode { get; set; }
        public string CookCode { get; set; }
        public int TypeNumber { get; set; }
        public string TypeName { get; set; }
        public int CookNumber { get; set; }
        public string CookName { get; set; }
        public int AddPrice { get; set; }
        public Int16 AddPriceType { get; set; }
    }
}
