/*
 * Holds one price row for an order and room: the order number, room number, title and type, a Sum,
 * and three pairs of decimal prices named Bef, Tod and Next, each pair with a new and a standard
 * price. Unlike the neighbouring models it derives from BaseViewModel, so its change notifications
 * come from that base. Every setter stores the value, then raises PropertyChanged with the
 * property's own name.
 */
using Common.ViewModelBase;

namespace RoomManager.Bussiness
{
    public class RoomPriceModel : BaseViewModel
    {
        private string orderno;
        public string OrderNo
        {
            get { return orderno; }
            set
            {
                orderno = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        private string roomno;
        public string RoomNo
        {
            get { return roomno; }
            set
            {
                roomno = value;
                RaisePropertyChanged("RoomNo");
            }
        }
        private string roomtitle;
        public string RoomTitle
        {
            get { return roomtitle; }
            set
            {
                roomtitle = value;
                RaisePropertyChanged("RoomTitle");
            }
        }
        private string roomtype;
        public string RoomType
        {
            get { return roomtype; }
            set
            {
                roomtype = value;
                RaisePropertyChanged("RoomType");
            }
        }
        /// <summary>
        /// Stored independently: nothing here recomputes Sum when any of the six prices changes, so
        /// whoever fills the row must keep it consistent.
        /// </summary>
        private decimal sum;
        public decimal Sum
        {
            get { return sum; }
            set
            {
                sum = value;
                RaisePropertyChanged("Sum");
            }
        }
        /// <summary>
        /// The six price fields are plain decimals that start at 0m until assigned, so an unfilled
        /// row reads as zero prices rather than missing ones.
        /// </summary>
        private decimal befnewprice;
        public decimal BefNewPrice
        {
            get { return befnewprice; }
            set
            {
                befnewprice = value;
                RaisePropertyChanged("BefNewPrice");
            }
        }
        private decimal befstandprice;
        public decimal BefStandPrice
        {
            get { return befstandprice; }
            set
            {
                befstandprice = value;
                RaisePropertyChanged("BefStandPrice");
            }
        }
        private decimal todnewprice;
        public decimal TodNewPrice
        {
            get { return todnewprice; }
            set
            {
                todnewprice = value;
                RaisePropertyChanged("TodNewPrice");
            }
        }
        private decimal todstandprice;
        public decimal TodStandPrice
        {
            get { return todstandprice; }
            set
            {
                todstandprice = value;
                RaisePropertyChanged("TodStandPrice");
            }
        }
        /// <summary>
        /// Notification names must match the property names exactly for bound cells to refresh.
        /// </summary>
        private decimal nextnewprice;
        public decimal NextNewPrice
        {
            get { return nextnewprice; }
            set
            {
                nextnewprice = value;
                RaisePropertyChanged("NextNewPrice");
            }
        }
        private decimal nextstandprice;
        public decimal NextStandPrice
        {
            get { return nextstandprice; }
            set
            {
                nextstandprice = value;
                RaisePropertyChanged("NextStandPrice");
            }
        }


    }
}
