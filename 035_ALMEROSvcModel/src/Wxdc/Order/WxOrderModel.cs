/*
 * Adds an order list to PageModel's paging fields. The constructor creates the list empty, so it
 * starts non-null.
 */
using ALMERO.SvcModel.Wxdc.Base;
using ALMERO.SvcModel.Wxdc.Data;
using System.Collections.Generic;

namespace ALMERO.SvcModel.Wxdc.Order
{
    public class WxOrderModel:PageModel
    {
        public List<WxOrderDataModel> order { get; set; }

        public WxOrderModel()
        {
            order = new List<WxOrderDataModel>();
        }
    }
}
