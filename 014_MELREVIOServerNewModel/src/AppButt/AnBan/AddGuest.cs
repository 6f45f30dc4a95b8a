/*
 * Request shapes for guest and order calls under the AnBan namespace. AddGuest attaches one guest
 * to an order number and lock number. Order nests roomOrder entries, and each of those carries a
 * list of guest records. UpdateGuest targets an existing guest by guestId, and UpdateOrder targets
 * an order's lock and check-in and check-out values. The types hold data only and share no state.
 */
using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AppButt.AnBan
{
    public class AddGuest
    {
      public  string orderNo { set; get; }//安伴订单号
      public string lockNo { set; get; }//房间号
      public string guestName { set; get; }//客人姓名
      public string guestPhone { set; get; }//客人手机号
      public long idType { set; get; }  //证件类型
      public string idNo { set; get; } //证件号
    }

    /// <summary>
    /// Check-in and check-out are DateTime values here, while UpdateOrder carries them as Int64.
    /// </summary>
    public class Order
    {
        public string foreignOrderNo { get; set; }
        public string distriOrderNo { get; set; }
        public long distriType { get; set; }
        public DateTime checkIn { get; set; }
        public DateTime checkOut { get; set; }
        public string managerPhone { get; set; }
        public List<roomOrder> roomOrderList { get; set; }
    }
    public class roomOrder
    {
        public string lockNo { get; set; }
        public List<guest> guests { get; set; }
    }
    public class guest
    {
        public string guestName { get; set; }
        public string guestPhone { get; set; }
        public long idType { get; set; }
        public string idNo { get; set; }
    }
    public class UpdateGuest
    {
        public long guestId { get; set; }
        public string guestName { get; set; }
        public string guestPhone { get; set; }
        public long idType { get; set; }
        public string idNo { get; set; }
    }

    public class UpdateOrder
    {
        public string orderNo { get; set; }
        public string lockNo { get; set; }
        /// <summary>
        /// These are 64-bit integers, unlike the DateTime fields on Order, so a time must be
        /// converted before it is assigned.
        /// </summary>
        public Int64 checkIn { get; set; }
        public Int64 checkOut { get; set; }
    }

}
