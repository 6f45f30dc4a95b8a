/*
 * Adds a use date, guest name, room number, in and out times, remark and creator to the fields of
 * BasePrintModel. Each property is a plain wrapper over its private field, with no length limit,
 * no change tracking and no notification, and nulls are stored as given.
 */
namespace ALMERO.SvcModel.Print.RealPrint
{
    public class BreakFastPrintMode : BasePrintModel
    {
        /// <summary>
        /// UserDate, InTime and OutTime are nullable, so an unset time stays null instead of
        /// DateTime.MinValue; nothing orders InTime against OutTime.
        /// </summary>
        private System.DateTime? userDate;

        public System.DateTime? UserDate
        {
            get
            {
                return userDate;
            }
            set
            {
                userDate = value;
            }
        }

        private string guestName;

        public string GuestName
        {
            get
            {
                return guestName;
            }
            set
            {
                guestName = value;
            }
        }

        private string roomNo;

        public string RoomNo
        {
            get
            {
                return roomNo;
            }
            set
            {
                roomNo = value;
            }
        }

        private System.DateTime? inTime;

        public System.DateTime? InTime
        {
            get
            {
                return inTime;
            }
            set
            {
                inTime = value;
            }
        }

        private System.DateTime? outTime;

        public System.DateTime? OutTime
        {
            get
            {
                return outTime;
            }
            set
            {
                outTime = value;
            }
        }

        private string remark;

        public string Remark
        {
            get
            {
                return remark;
            }
            set
            {
                remark = value;
            }
        }

        private string creater;

        public string Creater
        {
            get
            {
                return creater;
            }
            set
            {
                creater = value;
            }
        }
    }
}
