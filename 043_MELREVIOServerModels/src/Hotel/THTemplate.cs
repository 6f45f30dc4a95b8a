/*
 * Holds one template record with a code, name, remark, creation time and creator, following the
 * same pattern as the other hotel models. Each setter rejects over-long strings, sets a sticky
 * change flag when the stored value differs, and raises a property-changed notification. This
 * class declares no Equals or GetHashCode override.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
	[Serializable]
	public sealed class THTemplate : BaseViewModel
	{
		/// <summary>
		/// Set by any setter that stores a different value or by MarkAsDeleted, and never cleared
		/// inside the class.
		/// </summary>
		private bool _isChanged;
		private bool _isDeleted;
		private long? _id;
		private string _template_code;
		private string _template_name;
		private string _remark;
		private DateTime? _create_time;
		private string _creater;
		public THTemplate()
		{			
			_id = null;
			_template_code = null;
			_template_name = null;
			_remark = null;
			_create_time = null;
			_creater = null;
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

		public string TemplateName
		{
			get { return _template_name; }
			set 
			{ 
				// TemplateName shares the 32-character limit of TemplateCode; a 33-character name
				// throws and leaves the current name and the flag unchanged.
				if ((value != null) && (value.Length > 32))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for TemplateName", value, value.ToString());
				}  
				_isChanged |= _template_name != value;  
				_template_name = value;
				RaisePropertyChanged("TemplateName");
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

		public DateTime? CreateTime
		{
			get { return _create_time; }
			set 
			{ 
				// Assigning the same date again, or null over null, leaves the flag unchanged; any
				// other assignment sets it.
				_isChanged |= (_create_time.HasValue != value.HasValue)
					|| (_create_time.HasValue && (_create_time.Value != value.Value));  
				_create_time = value;
				RaisePropertyChanged("CreateTime");
			}
		}

		public string Creater
		{
			get { return _creater; }
			set 
			{ 
				if ((value != null) && (value.Length > 32))
				{
					throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
				}  
				_isChanged |= _creater != value;  
				_creater = value;
				RaisePropertyChanged("Creater");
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

		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
	}
}
