/*
 * Holds one row of order data (XiaoFei, InState, price, standard name, name, room number, market
 * type, order number, check-in and due check-out times, and a remark) as a bindable model derived
 * from BaseViewModel. Each setter stores the value and passes the property name to
 * RaisePropertyChanged. Unlike the other models in this namespace, it has no length check, no
 * changed or deleted flag and no Serializable attribute.
 */
using System;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.NewModel.User
{
    public class TodayYLOrder : BaseViewModel
    {
        /// <summary>
        /// The class declares no constructor, so decimal fields start at 0 and string fields at
        /// null.
        /// </summary>
        private decimal xiaofei;

        public decimal XiaoFei
        {
            // Setters are written before getters here, which has no effect. The notification fires
            // on every assignment, even when the value is unchanged.
            set { xiaofei = value; RaisePropertyChanged("XiaoFei"); }
            get { return xiaofei; }
        }
        private string in_state;

        public string InState
        {
            set { in_state = value; RaisePropertyChanged("InState"); }
            get { return in_state; }
        }
        private decimal price;

        public decimal Price
        {
            set { price = value; RaisePropertyChanged("Price"); }
            get { return price; }
        }
        private string standard_name;

        public string StandardName
        {
            set { standard_name = value; RaisePropertyChanged("StandardName"); }
            get { return standard_name; }
        }
        private string name;

        public string Name
        {
            set { name = value; RaisePropertyChanged("Name"); }
            get { return name; }
        }
        private string room_no;

        public string RoomNo
        {
            set { room_no = value; RaisePropertyChanged("RoomNo"); }
            get { return room_no; }
        }
        private string market_type;

        public string MarketType
        {
            set { market_type = value; RaisePropertyChanged("MarketType"); }
            get { return market_type; }
        }
        private string order_no;

        public string OrderNo
        {
            set { order_no = value; RaisePropertyChanged("OrderNo"); }
            get { return order_no; }
        }
        private DateTime check_in_time;

        /// <summary>
        /// CheckInTime is a non-nullable DateTime, so an unset time reads default(DateTime) rather
        /// than null, and callers cannot tell it apart from a value explicitly set to that default.
        /// </summary>
        public DateTime CheckInTime
        {
            set { check_in_time = value; RaisePropertyChanged("CheckInTime"); }
            get { return check_in_time; }
        }
        private DateTime due_check_out_time;

        public DateTime DueCheckOutTime
        {
            set { due_check_out_time = value; RaisePropertyChanged("DueCheckOutTime"); }
            get { return due_check_out_time; }
        }
        private string remark;

        public string Remark
        {
            set { remark = value; RaisePropertyChanged("Remark"); }
            get { return remark; }
        }
    }
}
