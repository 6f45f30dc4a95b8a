/*
 * Flattens a THUnitAccount together with room, hotel, guest, credential, unit, business type,
 * order, room type and stay times into one bindable row. Each setter stores the value and raises a
 * change notification using the underscored property name, which in several cases differs from the
 * backing field's spelling, such as _business_type over businesstype. The times are nullable and
 * stored as given, so nothing relates _out_time to _check_in_time.
 */
using MELREVIO.Server.Models.Hotel;
using System;

namespace Model.HotelModels
{
    public class UnitAccountQueryModel:ModelsBase
    {
        private THUnitAccount unitaccount;
        public THUnitAccount _UnitAccount
        {
            get
            {
                // Lazily creates an empty THUnitAccount, so reads never see null even after null
                // is assigned, and that replacement raises no notification.
                if (unitaccount == null) { unitaccount = new THUnitAccount(); }
                return unitaccount;
            }
            set
            {
                unitaccount = value;
                this.RaisePropertyChanged("_UnitAccount");
            }
        }

        private string roomno;

        /// <summary>
        /// Listeners must use the underscored name; the private field roomno is not what
        /// RaisePropertyChanged reports.
        /// </summary>
        public string _room_no
        {
            get { return roomno; }
            set 
            {
                roomno = value;
                this.RaisePropertyChanged("_room_no");
            }
        }
        private string hotelname;

        public string _hotelname
        {
            get { return hotelname; }
            set 
            {
                hotelname = value;
                this.RaisePropertyChanged("_hotelname");
            }
        }
        private string name;

        public string _name
        {
            get { return name; }
            set 
            {
                name = value;
                this.RaisePropertyChanged("_name");
            }
        }
        private string cred_no;

        public string _cred_no
        {
            get { return cred_no; }
            set 
            {
                cred_no = value;
                this.RaisePropertyChanged("_cred_no");
            }
        }
        private string medi_name;

        public string _medi_name
        {
            get { return medi_name; }
            set 
            {
                medi_name = value;
                this.RaisePropertyChanged("_medi_name");
            }
        }
        private string unit_name;

        public string _unit_name
        {
            get { return unit_name; }
            set 
            {
                unit_name = value;
                this.RaisePropertyChanged("_unit_name");
            }
        }
        private string businesstype;

        public string _business_type
        {
            get { return businesstype; }
            set 
            {
                businesstype = value;
                this.RaisePropertyChanged("_business_type");
            }
        }
        private string third_order_no;

        public string _third_order_no
        {
            get { return third_order_no; }
            set 
            {
                third_order_no = value;
                this.RaisePropertyChanged("_third_order_no");
            }
        }
        private string room_type_title;

        public string _room_type_title
        {
            get { return room_type_title; }
            set 
            {
                room_type_title = value;
                this.RaisePropertyChanged("_room_type_title");
            }
        }
        private DateTime? check_in_time;

        /// <summary>
        /// Null stays distinct from DateTime.MinValue, so a missing time isn't mistaken for a real
        /// one.
        /// </summary>
        public DateTime? _check_in_time
        {
            get { return check_in_time; }
            set 
            {
                check_in_time = value;
                this.RaisePropertyChanged("_check_in_time");
            }
        }

        private DateTime? out_time;

        /// <summary>
        /// Not compared with _check_in_time; an out time earlier than the check-in time is stored
        /// unchanged.
        /// </summary>
        public DateTime? _out_time
        {
            get { return out_time; }
            set 
            {
                out_time = value;
                this.RaisePropertyChanged("_out_time");
            }
        }
    }
}
