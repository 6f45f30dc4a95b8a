/*
 * Holds one departed guest's report row: store, guest, room, stay times, room and miscellaneous
 * charges, invoice details and order number. Every property passes straight through to a private
 * field with no checks or derived values. Several property names differ from their fields, as
 * noted at each property. All times and amounts are nullable, so a missing value stays null
 * instead of reading as zero or DateTime.MinValue.
 */
using System;

namespace MELREVIO.Server.NewModel.User
{
    public class AfterLeaveRpt
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        private string hotelcode;

        public string HotelCode
        {
            get { return hotelcode; }
            set { hotelcode = value; }
        }

        /// <summary>
        /// 客人姓名
        /// </summary>
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 房间号
        /// </summary>
        private string roomno;

        public string RoomNo
        {
            get { return roomno; }
            set { roomno = value; }
        }

        /// <summary>
        /// 入住时间
        /// </summary>
        private DateTime? checkIntime;

        /// <summary>
        /// InTime is backed by the field checkIntime.
        /// </summary>
        public DateTime? InTime
        {
            get { return checkIntime; }
            set { checkIntime = value; }
        }

        /// <summary>
        /// 离店时间
        /// </summary>
        private DateTime? out_time;

        /// <summary>
        /// OutTime and LeaveTime are separate fields, and nothing here keeps them in step. Setting
        /// one leaves the other unchanged.
        /// </summary>
        public DateTime? OutTime
        {
            get { return out_time; }
            set { out_time = value; }
        }

        private DateTime? leave_time;
        /// <summary>
        /// 离店日期
        /// </summary>
        public DateTime? LeaveTime
        {
            get { return leave_time; }
            set { leave_time = value; }
        }

        /// <summary>
        /// 房费
        /// </summary>
        private decimal? roomcharge;

        /// <summary>
        /// Ff exposes the room-charge field roomcharge. Null means no amount was given, which is
        /// not the same as 0.
        /// </summary>
        public decimal? Ff
        {
            get { return roomcharge; }
            set { roomcharge = value; }
        }

        /// <summary>
        /// 杂项
        /// </summary>
        private decimal? other;

        /// <summary>
        /// Xf exposes the miscellaneous-charge field other.
        /// </summary>
        public decimal? Xf
        {
            get { return other; }
            set { other = value; }
        }

        /// <summary>
        /// 开票时间
        /// </summary>
        private DateTime? invoic_time;

        public DateTime? InvoicTime
        {
            get { return invoic_time; }
            set { invoic_time = value; }
        }

        /// <summary>
        /// 开票班次
        /// </summary>
        private string invoic_shift;

        /// <summary>
        /// InvoicClass is backed by the shift field invoic_shift.
        /// </summary>
        public string InvoicClass
        {
            get { return invoic_shift; }
            set { invoic_shift = value; }
        }

        /// <summary>
        /// 开票人
        /// </summary>
        private string invoic_creater;

        public string InvoicCreater
        {
            get { return invoic_creater; }
            set { invoic_creater = value; }
        }

        private string checkInno;

        /// <summary>
        /// OrderNo reads and writes the field checkInno.
        /// </summary>
        public string OrderNo
        {
            get { return checkInno; }
            set { checkInno = value; }
        }


    }
}
