/*
 * Holds one rake-back record as a serializable view model with nullable fields for codes, prices,
 * a remark and a last-modified time. Every setter compares the incoming value with the stored one,
 * folds the result into a private change flag, stores the value and then raises a change
 * notification under the property's name. String setters check the length before storing anything.
 * Callers read IsChanged and IsDeleted to see whether the record was edited or marked for
 * deletion.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
	[Serializable]
	public class TUMedRakeBack : BaseViewModel
	{
		/// <summary>
		/// Sticky dirty flag: any setter that receives a differing value sets it, and no member of
		/// this class clears it again.
		/// </summary>
		private bool _isChanged;
		private bool _isDeleted;
		
		private long? _id;
		private string _medi_code;
        
        private string _room_type_code;
        private decimal? _room_price;
		private string _remark;
		private string _hotel_code;
		private decimal? _first_deposit;
		private decimal? _start_price;
		private decimal? _add_unit_time_price;
		private decimal? _add_top_money;
		private DateTime? _last_mod_time;


		/// <summary>
		/// Because every field starts null, a fresh instance reports IsChanged false until a setter
		/// receives a non-null value.
		/// </summary>
		public TUMedRakeBack()
		{
			_id=null;
			_medi_code=null;
            _room_type_code = null;
            _room_price = null;
			_remark=null;
			_hotel_code=null;
			_first_deposit=null;
			_start_price=null;
			_add_unit_time_price=null;
			_add_top_money=null;
			_last_mod_time=null;
		}

		public decimal? StartPrice
		{
			get { return _start_price; }
			set 
			{ 
			// The |= keeps the flag true once it is set. The lifted != treats null to 0 as a
			// change but null to null as none. The notification is raised even when the value is
			// the same.
			_isChanged |= _start_price != value;
			_start_price = value;
			RaisePropertyChanged("StartPrice");
			}
		}

		public decimal? AddUnitTimePrice
		{
			get { return _add_unit_time_price; }
			set 
			{ 
			_isChanged |= _add_unit_time_price != value;
			_add_unit_time_price = value;
			RaisePropertyChanged("AddUnitTimePrice");
			}
		}

		public decimal? AddTopMoney
		{
			get { return _add_top_money; }
			set 
			{ 
			_isChanged |= _add_top_money != value;
			_add_top_money = value;
			RaisePropertyChanged("AddTopMoney");
			}
		}

		public DateTime? LastModTime
		{
			get { return _last_mod_time; }
			set 
			{ 
			_isChanged |= _last_mod_time != value;
			_last_mod_time = value;
			RaisePropertyChanged("LastModTime");
			}
		}

		public long? Id
		{
			get { return _id; }
			set 
			{ 
			_isChanged |= _id != value;
			_id = value;
			RaisePropertyChanged("Id");
			}
		}

		public string MediCode
		{
			get { return _medi_code; }
			set 
			{ 
				// Null passes. A 32-character code is accepted, while 33 characters throw before
				// the field or flag is touched, so the object keeps its previous state.
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for MediCode", value, value.ToString());
				_isChanged |= _medi_code != value;
				_medi_code = value;
				RaisePropertyChanged("MediCode");
			}
        }

        public string RoomTypeCode
        {
            get { return _room_type_code; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
                _isChanged |= _room_type_code != value;
                _room_type_code = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        public decimal? RoomPrice
        {
            get { return _room_price; }
            set
            {
                _isChanged |= _room_price != value;
                _room_price = value;
                RaisePropertyChanged("RoomPrice");
            }
        }

		public string Remark
		{
			get { return _remark; }
			set 
			{ 
				// Remark allows up to 256 characters rather than the 32 that the code fields
				// allow.
				if (value != null && value.Length > 256)
					throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				_isChanged |= _remark != value;
				_remark = value;
				RaisePropertyChanged("Remark");
			}
		}

		public string HotelCode
		{
			get { return _hotel_code; }
			set 
			{ 
				if (value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
				_isChanged |= _hotel_code != value;
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}

		public decimal? FirstDeposit
		{
			get { return _first_deposit; }
			set 
			{ 
			_isChanged |= _first_deposit != value;
			_first_deposit = value;
			RaisePropertyChanged("FirstDeposit");
			}
		}
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }


        /// <summary>
        /// Setting both flags lets a record that was deleted but never edited still read as
        /// changed.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
	}
}
