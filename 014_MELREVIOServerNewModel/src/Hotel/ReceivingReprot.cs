/*
 * Plain data row holding names, stay times, room number, card number and three decimal amounts,
 * each kept in a private field behind a get/set property with no validation. The check-in and
 * check-out times are nullable, so a row can have no date. The decimal amounts read as zero when
 * never set.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
  public  class ReceivingReprot
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string unitName;

        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
        private DateTime? checkInTime;

        public DateTime? CheckInTime
        {
            get { return checkInTime; }
            set { checkInTime = value; }
        }
        private DateTime? checkOutTime;

        public DateTime? CheckOutTime
        {
            get { return checkOutTime; }
            set { checkOutTime = value; }
        }
        private string roomNo;

        public string RoomNo
        {
            get { return roomNo; }
            set { roomNo = value; }
        }
        private string orderName;

        public string OrderName
        {
            get { return orderName; }
            set { orderName = value; }
        }
        /// <summary>
        /// RoomMoney, ConsMoney and GzMoney are stored independently, and nothing here sums them or
        /// keeps them consistent.
        /// </summary>
        private decimal roomMoney;

        public decimal RoomMoney
        {
            get { return roomMoney; }
            set { roomMoney = value; }
        }
        private decimal consMoney;
        public decimal ConsMoney
        {
            get { return consMoney; }
            set { consMoney = value; }
        }
        private decimal gzMoney;

        public decimal GzMoney
        {
            get { return gzMoney; }
            set { gzMoney = value; }
        }


        private string mediname;

        public string MediName
        {
            get { return mediname; }
            set { mediname = value; }
        }


        private string cardno;

        public string CardNo
        {
            get { return cardno; }
            set { cardno = value; }
        }



    }
}
