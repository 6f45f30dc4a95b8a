/*
 * Holds one template line that pairs a template code with a room type code and a price. It uses
 * the same setter pattern as the other hotel models: length checks on strings, a sticky change
 * flag, and a property-changed notification on every assignment.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
	[Serializable]
	public sealed class THTemplateDetail : BaseViewModel
	{
		private bool _isChanged;
		private bool _isDeleted;
		private long? _id;
		private string _template_code;
		private string _roomtype_code;
		private decimal? _price;
		private string _remark;
		public THTemplateDetail()
		{			
			_id = null;
			_template_code = null;
			_roomtype_code = null;
			_price = null;
			_remark = null;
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

		public string TemplateCode
		{
			get { return _template_code; }
			set 
			{ 
				if ((value != null) && (value.Length > 32))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for TemplateCode", value, value.ToString());
				}  
				_isChanged |= _template_code != value;  
				_template_code = value;
				RaisePropertyChanged("TemplateCode");
			}
		}

		public string RoomtypeCode
		{
			get { return _roomtype_code; }
			set 
			{ 
				if ((value != null) && (value.Length > 32))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for RoomtypeCode", value, value.ToString());
				}  
				_isChanged |= _roomtype_code != value;  
				_roomtype_code = value;
				RaisePropertyChanged("RoomtypeCode");
			}
		}

		public decimal? Price
		{
			get { return _price; }
			set 
			{ 
				// Decimals compare by value, not scale, so changing 10.0 to 10.00 does not set the
				// change flag, even though the stored scale does change.
				_isChanged |= _price != value;  
				_price = value;
				RaisePropertyChanged("Price");
			}
		}

		public string Remark
		{
			get { return _remark; }
			set 
			{ 
				if ((value != null) && (value.Length > 512))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
				}  
				_isChanged |= _remark != value;  
				_remark = value;
				RaisePropertyChanged("Remark");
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
		/// Deleting also marks the line as changed, so code that reads only IsChanged still sees
		/// it; both flags stay set.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
	}
}
