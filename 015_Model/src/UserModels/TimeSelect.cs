/*
 * Plain holder for an optional start and end time plus a name, with no notification and no check
 * that the start precedes the end.
 */
using System;

namespace Model.UserModels
{
    public class TimeSelect
    {
        public DateTime? StartTime
        {
            get;
            set;
        }
        public DateTime? EndTime
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
    }
}
