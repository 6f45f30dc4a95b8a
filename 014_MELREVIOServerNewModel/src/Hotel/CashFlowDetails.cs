/*
 * Holds one cash-flow line: who was charged (Name, RoomNo), when (ConsumeTime and the check-in and
 * check-out times), the kind of business, the Money amount and who entered it. Every property
 * reads and writes its private field directly, with no validation or change tracking, so callers
 * can fill and read it in any order.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class CashFlowDetails
    {
        /// <summary>
        /// The three times are nullable, so a line can carry no consume, check-in or check-out
        /// time, and null stays distinct from DateTime.MinValue.
        /// </summary>
        private DateTime? consume_time;
        public DateTime? ConsumeTime
        {
            get { return consume_time; }
            set { consume_time = value; }
        }

        private string creater;
        public string Creater
        {
            get { return creater; }
            set { creater = value; }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private DateTime? checkin_time;
        public DateTime? CheckInTime
        {
            get { return checkin_time; }
            set { checkin_time = value; }
        }
        private DateTime? checkout_time;
        public DateTime? CheckOutTime
        {
            get { return checkout_time; }
            set { checkout_time = value; }
        }

        private string business_type;
        public string BusinessType
        {
            get { return business_type; }
            set { business_type = value; }
        }

        private string business_name;
        public string BusinessName
        {
            get { return business_name; }
            set { business_name = value; }
        }

        private string business_detail;
        public string BusinessDetail
        {
            get { return business_detail; }
            set { business_detail = value; }
        }

        /// <summary>
        /// Money is a non-nullable decimal, so an amount that was never set reads as 0 rather than
        /// null.
        /// </summary>
        private decimal money;
        public decimal Money
        {
            get { return money; }
            set { money = value; }
        }

        private string remark;
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        private string roomno;
        public string RoomNo
        {
            get { return roomno; }
            set { roomno = value; }
        }
    }
}
