/*
 * Extends THMsg with a nullable second creation time and a guest name. Both are plain pass-through
 * properties that the constructor starts at null.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class CkLogMsg : THMsg
    {
        public CkLogMsg()
        {
            this.create_time1 = default(System.Nullable<DateTime>);
            this.guest_name = null;
        }

        private System.Nullable<System.DateTime> create_time1;
        private string guest_name;

        public System.Nullable<System.DateTime> CreateTime1
        {
            get { return this.create_time1; }
            set
            {
                this.create_time1 = value;
            }
        }

        public string GuestName
        {
            get { return this.guest_name; }
            set
            {
                this.guest_name = value;
            }
        }

    }
}
