/*
 * Holds a begin date and an end date as yyyy-MM-dd strings for a query filter, with a change
 * notification on each set.
 */
using System;

namespace Model
{
    [System.Serializable]
    public class Chooserq : NotificationChanged
    {
        private string _where_begintime1;
        public string _where_begintime
        {
            get { return _where_begintime1; }
            set
            {
                _where_begintime1 = value;
                RaisePropertyChanged("_where_begintime");
            }
        }

        private string _where_endtime1;
        public string _where_endtime
        {
            get { return _where_endtime1; }
            set
            {
                _where_endtime1 = value;
                RaisePropertyChanged("_where_endtime");
            }
        }


        /// <summary>
        /// Defaults the range to the last five days: begin is today's local date minus five days
        /// and end is today. Writing the backing fields directly means no notification is raised
        /// during construction.
        /// </summary>
        public Chooserq()
        {
            DateTime dt = DateTime.Now;
            dt = dt.AddDays(-5);
            _where_begintime1 = dt.ToString("yyyy-MM-dd");
            dt = DateTime.Now;
            _where_endtime1 = dt.ToString("yyyy-MM-dd");
        }
    }
}
