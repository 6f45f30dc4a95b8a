/*
 * Describes one check-in row for display, covering room, guest, times, price and states, as a view
 * model. Every setter stores the value and then calls RaisePropertyChanged from BaseViewModel with
 * the property's own name. No value is checked or converted, and the notification fires on every
 * set, even when the new value equals the old one.
 */
using System;
using MELREVIO.Server.Models;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    public class CheckInDetail:BaseViewModel
    {
        #region 声明变量
        /// <summary>
        /// Times and money are nullable, so null stands for "not set" and stays distinct from
        /// DateTime.MinValue or zero.
        /// </summary>
        private DateTime? _checkintime;
        private DateTime? _dueouttime;
        private string _room_no;
        private string _name;
        private decimal? _price;
        private decimal? _total_consume;
        private string _in_state;
        private string _invoic_State;
        private string _standard_name;
        private string _marktype;
        private string _order_no;
        private string _group_mark;
        private string _rela_code;

        #endregion

        /// <summary>
        /// Each field is set to null explicitly, which matches the runtime default. The constructor
        /// calls no setter, so building an instance raises no notifications.
        /// </summary>
        public CheckInDetail()
        {
            _checkintime = null;
            _dueouttime = null;
            _room_no = null;
            _name = null;
            _price = null;
            _total_consume = null;
            _in_state = null;
            _invoic_State = null;
            _standard_name = null;
            _marktype = null;
            _order_no = null;
            _group_mark = null;
            _rela_code = null;
        }

        public string Group_mark
        {
            get { return _group_mark; }
            set
            {
                _group_mark = value;
                RaisePropertyChanged("Group_mark"); 
            }
        }

        public string Rela_code
        {
            get { return _rela_code; }
            set
            {
                _rela_code = value;
                RaisePropertyChanged("Rela_code"); 
            }
        }

        /// <summary>
        /// The notification name is "OrderNo", the property name, not the field name _order_no.
        /// Bindings match on this string, so renaming the property means changing the literal too.
        /// </summary>
        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                _order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// Nothing ties Checkintime to Dueouttime, so a due-out earlier than the check-in is stored
        /// as given.
        /// </summary>
        public DateTime? Checkintime
        {
            get { return _checkintime; }
            set
            {
                _checkintime = value;
                RaisePropertyChanged("Checkintime"); 
            }
        }

        public DateTime? Dueouttime
        {
            get { return _dueouttime; }
            set
            {
                _dueouttime = value;
                RaisePropertyChanged("Dueouttime"); 
            }
        }

        public string Room_no
        {
            get { return _room_no; }
            set
            {
                _room_no = value;
                RaisePropertyChanged("Room_no"); 
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name"); 
            }
        }

        /// <summary>
        /// Price and Total_consume are independent, and setting Price does not recompute
        /// Total_consume.
        /// </summary>
        public decimal? Price
        {
            get { return _price; }
            set
            {
                _price = value;
                RaisePropertyChanged("Price"); 
            }
        }

        public decimal? Total_consume
        {
            get { return _total_consume; }
            set
            {
                _total_consume = value;
                RaisePropertyChanged("Total_consume"); 
            }
        }

        public string In_state
        {
            get { return _in_state; }
            set
            {
                _in_state = value;
                RaisePropertyChanged("In_state"); 
            }
        }

        /// <summary>
        /// The spelling Invoic_State is used in both the property and the notification string, so
        /// bindings must use exactly that spelling.
        /// </summary>
        public string Invoic_State
        {
            get { return _invoic_State; }
            set
            {
                _invoic_State = value;
                RaisePropertyChanged("Invoic_State"); 
            }
        }

        public string Standard_name
        {
            get { return _standard_name; }
            set
            {
                _standard_name = value;
                RaisePropertyChanged("Standard_name"); 
            }
        }

        public string Marktype
        {
            get { return _marktype; }
            set
            {
                _marktype = value;
                RaisePropertyChanged("Marktype"); 
            }
        }
    }
}
