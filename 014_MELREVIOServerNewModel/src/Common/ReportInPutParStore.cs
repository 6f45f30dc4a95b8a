/*
 * Adds a goods name and a warehouse code to ReportInPutPar, so one object carries the shared
 * report filters plus these store fields.
 */
namespace MELREVIO.Server.NewModel.Common
{
    public class ReportInPutParStore : ReportInPutPar
    {
        private string goodsName;
        private string wareHouseCode;
        public string GoodsName
        {
            get { return goodsName; }
            set { goodsName = value; }
        }
        public string WareHouseCode
        {
            get { return wareHouseCode; }
            set { wareHouseCode = value; }
        }
    }
}
