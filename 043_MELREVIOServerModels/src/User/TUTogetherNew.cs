/*
 * Extends TUTogether with order, archive, room, hotel, remark and creation-time fields. Each
 * setter records whether the value differed, stores it and raises a notification through the
 * inherited RaisePropertyChanged. IsChanged is redeclared with new over a private flag declared
 * here, so code that reads IsChanged through a TUTogether-typed reference does not see this flag.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    public class TUTogetherNew : TUTogether
    {
        public TUTogetherNew()
        {
            _id = null;
            _order_no = null;
            _create_time = null;
            _hotelCode = null;
            _remark = null;
            _room_no = null;
            _archives_no = null;
        }
        private System.Nullable<System.Int64> _id;
        public System.Nullable<System.Int64> Id
        {
            get
            {
                return _id;
            }
            set
            {
                // value.Value is read only when both sides are non-null. For example, 7 to 7 stays
                // unchanged, and null to 7 is a change.
                _isChanged = _isChanged || (((_id == null) != (value == null)) || (_id != null && !_id.Value.Equals(value.Value)));
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        private string _order_no;
        public string OrderNo
        {
            get { return _order_no; }
            // These string setters apply no length limit, so any string is stored, and an equal
            // string is not a change.
            set { _isChanged = _isChanged || _order_no != value; _order_no = value; RaisePropertyChanged("OrderNo"); }
        }

        private string _archives_no;
        public string ArchivesNo
        {
            get { return _archives_no; }
            set { _isChanged = _isChanged || _archives_no != value; _archives_no = value; RaisePropertyChanged("ArchivesNo"); }
        }

        private string _room_no;
        public string RoomNo
        {
            get { return _room_no; }
            set { _isChanged = _isChanged || _room_no != value; _room_no = value; RaisePropertyChanged("RoomNo"); }
        }

        private DateTime? _create_time;
        public DateTime? CreateTime
        {
            get { return _create_time; }
            // The lifted != on DateTime? treats null to a date as a change and equal instants as
            // unchanged.
            set { _isChanged = _isChanged || _create_time != value; _create_time = value; RaisePropertyChanged("CreateTime"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _isChanged = _isChanged || _hotelCode != value; _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _isChanged = _isChanged || _remark != value; _remark = value; RaisePropertyChanged("Remark"); }
        }
        /// <summary>
        /// These setters write to this private field, which IsChanged below reads in place of the
        /// base flag. There is no MarkAsDeleted in this class.
        /// </summary>
        private bool _isChanged;
        public new bool IsChanged { get { return _isChanged; } }

        private bool _isDeleted;
    }
}
