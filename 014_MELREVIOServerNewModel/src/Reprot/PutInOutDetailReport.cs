/*
 * Holds one stock movement line: when, which store, in or out type, goods, unit price, quantity
 * and document number. Each value is a field behind a pass-through property.
 */
using System;

namespace MELREVIO.Server.NewModel.Reprot
{
   public class PutInOutDetailReport
    {
       /// <summary>
       /// This is nullable, so a line without a time stays null.
       /// </summary>
       private DateTime? putInOutTime;

       public DateTime? PutInOutTime
       {
           get { return putInOutTime; }
           set { putInOutTime = value; }
       }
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
       private decimal price;

       public decimal Price
       {
           get { return price; }
           set { price = value; }
       }
       /// <summary>
       /// Quantity is a float while Price is a decimal, and C# has no implicit conversion between
       /// them. A line total therefore needs a cast, for example Price * (decimal)Num.
       /// </summary>
       private float num;

       public float Num
       {
           get { return num; }
           set { num = value; }
       }
       private string putInOutNo;

       public string PutInOutNo
       {
           get { return putInOutNo; }
           set { putInOutNo = value; }
       }

    }
}
