/*
 * Describes one report row for a single charge: room and guest, business type and name, Money,
 * ConsumeTime, class number, remark, room nights, creator and order number. Every property is a
 * plain field pass-through with no checks, so the class only moves values between whatever fills
 * it and whatever reads it.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class CommChildReport
    {
        private string roomno;
        private string name;
        private string businesstype;
        private string businessname;
        private decimal money;
        /// <summary>
        /// ConsumeTime is a non-nullable DateTime, unlike the nullable times in CashFlowDetails, so
        /// a row whose time was never set reads as DateTime.MinValue.
        /// </summary>
        private DateTime consumetime;
        private string classno;
        private string remark;
        /// <summary>
        /// Room nights are a float, so part nights such as 0.5 can be stored.
        /// </summary>
        private float room_night_no;
        private string creater;
        private string order_no;

        public string RoomNo
        {
            get { return roomno; }
            set { roomno = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string BusinessType
        {
            get { return businesstype; }
            set { businesstype = value; }
        }
        public string BusinessName
        {
            get { return businessname; }
            set { businessname = value; }
        }
        public decimal Money
        {
            get { return money; }
            set { money = value; }
        }
        public DateTime ConsumeTime
        {
            get { return consumetime; }
            set { consumetime = value; }
        }

        public string ClassNo
        {
            get { return classno; }
            set { classno = value; }
        }

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        public float RoomNightNo
        {
            get { return room_night_no; }
            set { room_night_no = value; }
        }

        public string Creater
        {
            get { return creater; }
            set { creater = value; }
        }

        public string OrderNo
        {
            get { return order_no; }
            set { order_no = value; }
        }
    }
}
