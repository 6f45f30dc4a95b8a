/*
 * Holds print-count details for an order within a hotel as plain auto-properties. Unlike the other
 * hotel models, its setters raise no change notification, so bound listeners see no updates.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    [Serializable()]
    public class THPrintCount : BaseViewModel
    {
        public long? Id
        {
            get;
            set;
        }
        public string HotelCode
        {
            get;
            set;
        }
        public string OrderNo
        {
            get;
            set;
        }
        public int? Type
        {
            get;
            set;
        }
        public int? PrintCount
        {
            get;
            set;
        }
        public DateTime? CreateTime
        {
            get;
            set;
        }
        public DateTime? LastModTime
        {
            get;
            set;
        }
    }
}
