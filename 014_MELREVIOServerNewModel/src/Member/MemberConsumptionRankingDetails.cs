/*
 * Carries one row of member consumption: room, name, business type and name, amount, time and
 * class number. Each property reads and writes its own private field with no checks. Strings may
 * be null, Money reads 0 until set, and ConsumeTime reads DateTime.MinValue until set.
 */
using System;

namespace MELREVIO.Server.NewModel.Member
{
    public class MemberConsumptionRankingDetails
    {
        private string roomno;

        public string RoomNo
        {
            get { return roomno; }
            set { roomno = value; }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string businesstype;

        public string BusinessType
        {
            get { return businesstype; }
            set { businesstype = value; }
        }

        private string businessname;

        public string BusinessName
        {
            get { return businessname; }
            set { businessname = value; }
        }

        private decimal money;

        public decimal Money
        {
            get { return money; }
            set { money = value; }
        }

        /// <summary>
        /// ConsumeTime is not nullable, so "no time" cannot be told apart from DateTime.MinValue.
        /// </summary>
        private DateTime consumetime;

        public DateTime ConsumeTime
        {
            get { return consumetime; }
            set { consumetime = value; }
        }

        private string classno;

        public string ClassNo
        {
            get { return classno; }
            set { classno = value; }
        }
    }
}
