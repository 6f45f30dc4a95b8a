/*
 * Describes one card-sale row in a detail report: the seller, card number and type, holder name
 * and phone, sale date, a No value, nights, and room and other fees. Each property is a plain
 * field pass-through.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class MemberSellingDetailReport
    {
        private string sales;
        private string cardNo;
        /// <summary>
        /// Nights is a float and the fees are decimal, so both part nights and exact money amounts
        /// fit.
        /// </summary>
        private float nights;
        private decimal roomFee;
        private decimal other;
        private string name;
        private string tel;
        private string cardType;
        /// <summary>
        /// SellDate is a non-nullable DateTime, so a date that was never set reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime sellDate;
        private string no;

        public string Sales
        {
            get { return sales; }
            set { sales = value; }
        }
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
        public float Nights
        {
            get { return nights; }
            set { nights = value; }
        }
        public decimal RoomFee
        {
            get { return roomFee; }
            set { roomFee = value; }
        }
        public decimal Other
        {
            get { return other; }
            set { other = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }
        public string CardType
        {
            get { return cardType; }
            set { cardType = value; }
        }
        public DateTime SellDate
        {
            get { return sellDate; }
            set { sellDate = value; }
        }
        public string No
        {
            get { return no; }
            set { no = value; }
        }
    }
}
