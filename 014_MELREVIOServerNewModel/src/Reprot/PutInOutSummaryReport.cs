/*
 * Holds one summarized stock movement per store, type and goods, with its total quantity and
 * money.
 */
namespace MELREVIO.Server.NewModel.Reprot
{
   public class PutInOutSummaryReport
    {
       private string storeName;

       public string StoreName
       {
           get { return storeName; }
           set { storeName = value; }
       }
       private string putInOutType;

       public string PutInOutType
       {
           get { return putInOutType; }
           set { putInOutType = value; }
       }
       private string goodsName;

       public string GoodsName
       {
           get { return goodsName; }
           set { goodsName = value; }
       }
       /// <summary>
       /// Quantity is a float here as well, so mixing it with TotalMoney needs an explicit cast to
       /// decimal.
       /// </summary>
       private float num;

       public float Num
       {
           get { return num; }
           set { num = value; }
       }
       /// <summary>
       /// This value is stored as given. Nothing multiplies Num by a price, so the producer must
       /// supply the total.
       /// </summary>
       private decimal totalMoney;

       public decimal TotalMoney
       {
           get { return totalMoney; }
           set { totalMoney = value; }
       }

    
    }
}
