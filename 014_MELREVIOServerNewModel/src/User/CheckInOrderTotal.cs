/*
 * Groups check-in counts under one CheckInTime value: all-day, long-stay, free, special and hourly
 * rooms. Each count is an int that starts at 0. Nothing here totals the counts or checks that they
 * are not negative.
 */
namespace MELREVIO.Server.NewModel.User
{
    public class CheckInOrderTotal
    {
        /// <summary>
        /// The time is stored as text, so ordering by it compares characters, not dates. For
        /// example, "9" sorts after "10".
        /// </summary>
        private string checkintime;

        public string CheckInTime
        {
            get { return checkintime; }
            set { checkintime = value; }
        }

        private int alldayroom;

        public int AllDayRoom
        {
            get { return alldayroom; }
            set { alldayroom = value; }
        }

        private int longtimeroom;

        public int LongTimeRoom
        {
            get { return longtimeroom; }
            set { longtimeroom = value; }
        }

        private int freeroom;

        public int FreeRoom
        {
            get { return freeroom; }
            set { freeroom = value; }
        }

        private int specialroom;

        public int SpecialRoom
        {
            get { return specialroom; }
            set { specialroom = value; }
        }

        private int hourroom;

        public int HourRoom
        {
            get { return hourroom; }
            set { hourroom = value; }
        }
    }
}
