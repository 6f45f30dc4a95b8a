/*
 * Carries one row of an account-transfer query result: the entry's id and hotel, a number, the
 * room, consume time, business detail and type, operator, amount and name, plus the transfer
 * number, check-in time, planned check-out time and transfer state. Each public property reads and
 * writes its own private field directly. There is no validation, conversion or change
 * notification, so a caller gets back exactly what was assigned.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 账务转移反结账查询模型
    /// </summary>
    public class AccountTransferModel
    {
        private long id;

        private string hotel_code;

        private string no;

        private string room_no;

        /// <summary>
        /// This is non-nullable, so a row whose time was never assigned reads back as
        /// DateTime.MinValue rather than null; the same holds for checkIntime and duecheckouttime.
        /// </summary>
        private DateTime consume_time;

        private string business_detail;

        private string creater;

        private string business_type;

        /// <summary>
        /// Decimal keeps the amount exact, and a row that was never filled in reports 0.
        /// </summary>
        private decimal money;

        private string name;

        /// <summary>
        /// This is separate from id. Both are long and start at 0, so a stored 0 looks the same as
        /// a value that was never assigned.
        /// </summary>
        private long transferId;

        private DateTime checkIntime;

        private DateTime duecheckouttime;

        /// <summary>
        /// The state is held as free text; the class does not limit which strings may be stored.
        /// </summary>
        private string transferState;

        public long Id
        {
            get { return id;}
            set { id = value; }
        }

        public string HotelCode
        {
            get { return hotel_code; }
            set { hotel_code = value; }
        }

        public string No
        {
            get { return no; }
            set { no = value; }
        }

        public string RoomNo
        {
            get { return room_no; }
            set { room_no = value; }
        }

        public DateTime ConsumeTime
        {
            get { return consume_time; }
            set { consume_time = value; }
        }

        public string BusinessDetail
        {
            get { return business_detail; }
            set { business_detail = value; }
        }

        public string Creater
        {
            get { return creater; }
            set { creater = value; }
        }

        public string BusinessType
        {
            get { return business_type; }
            set { business_type = value; }
        }

        public decimal Money
        {
            get { return money; }
            set { money = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }



        /// <summary>
        /// 转移单号
        /// </summary>
        public long TransferId
        {
            get { return transferId; }
            set { transferId = value; }
        }

        /// <summary>
        /// 入住时间
        /// </summary>
        public DateTime CheckIntime
        {
            get { return checkIntime; }
            set { checkIntime = value; }
        }

        /// <summary>
        /// 计划离店时间
        /// </summary>
        public DateTime Duecheckouttime
        {
            get { return duecheckouttime; }
            set { duecheckouttime = value; }
        }

        /// <summary>
        /// 转移状态
        /// </summary>
        public string TransferState
        {
            get { return transferState; }
            set { transferState = value; }
        }
    }
}
