/*
 * Print data for a bill that moves goods from an out depot to an in depot. It adds a bill number,
 * time, notes, manager, operator, sum and a list of goods rows to the shared print fields.
 */
using System.Collections.Generic;

namespace StockModels.PrintModel
{
    public class AllotBillModel : BasePrintModel
    {
        public AllotBillModel()
        {
            // The goods list starts empty, so rows can be added straight away.
            AllotGoods=new List<AllotGoodModel>();
        }

        public string AlloutNo { get; set; }

        public string OutDepot { get; set; }

        public string InDepot { get; set; }

        public string AllotTime { get; set; }

        public string Comments { get; set; }

        public string Manager { get; set; }

        public List<AllotGoodModel> AllotGoods { get; set; }

        public string Sum { get; set; }

        public string Operator { get; set; }
    }
    public class AllotGoodModel
    {
        public string Name { get; set; }

        public string Number { get; set; }

        public string OutGoingPrice { get; set; }

        public string SubTotal { get; set; }
    }
}
