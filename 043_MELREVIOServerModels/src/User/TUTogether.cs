// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TUTogether，同住客人），按调用方（022、041 UserConnect、003 TogetherViewModel、015、019、050、051、053）
// 用到的成员写出；本目录的 TUTogetherNew 派生自它。
namespace MELREVIO.Server.Models.User
{
	using System;
	using MELREVIO.Shared.BaseModel;

	/// <summary>
	/// 同住客人: setters record changes in _isChanged and raise a property-change notification.
	/// </summary>
	[Serializable]
	public class TUTogether : BaseViewModel
	{
		#region Fileds

		/// <summary>
		/// No constructor is declared, so every field starts at its default: the flag is false and
		/// all nullable and reference fields are null.
		/// </summary>
		private bool _isChanged;
		private System.Nullable<Int64> _id;
		private string _hotel_code;
		private string _check_in_no;
		private string _room_code;
		private string _name;
		private System.Nullable<Int16> _sex;
		private System.Nullable<DateTime> _birthday;
		private string _cred_type_code;
		private string _id_number;
		private string _address;
		private string _email;
		/// <summary>
		/// Images are held as byte arrays, and their setters compare the array references, not the
		/// bytes.
		/// </summary>
		private byte[] _photo;
		private byte[] _picture;
		#endregion

		#region Properties

		public System.Nullable<Int64> Id
		{
			get { return _id; }
			set
			{
				_isChanged |= _id != value;
				_id = value;
				RaisePropertyChanged("Id");
			}
		}

		public string HotelCode
		{
			get { return _hotel_code; }
			set
			{
				_isChanged |= _hotel_code != value;
				_hotel_code = value;
				RaisePropertyChanged("HotelCode");
			}
		}

		public string CheckInNo
		{
			get { return _check_in_no; }
			set
			{
				_isChanged |= _check_in_no != value;
				_check_in_no = value;
				RaisePropertyChanged("CheckInNo");
			}
		}

		public string RoomCode
		{
			get { return _room_code; }
			set
			{
				_isChanged |= _room_code != value;
				_room_code = value;
				RaisePropertyChanged("RoomCode");
			}
		}

		public string Name
		{
			get { return _name; }
			set
			{
				_isChanged |= _name != value;
				_name = value;
				RaisePropertyChanged("Name");
			}
		}

		public System.Nullable<Int16> Sex
		{
			get { return _sex; }
			set
			{
				// Lifted comparison on short?: 1 against null counts as a change, and 1 against 1
				// does not.
				_isChanged |= _sex != value;
				_sex = value;
				RaisePropertyChanged("Sex");
			}
		}

		public System.Nullable<DateTime> Birthday
		{
			get { return _birthday; }
			set
			{
				_isChanged |= _birthday != value;
				_birthday = value;
				RaisePropertyChanged("Birthday");
			}
		}

		public string CredTypeCode
		{
			get { return _cred_type_code; }
			set
			{
				_isChanged |= _cred_type_code != value;
				_cred_type_code = value;
				RaisePropertyChanged("CredTypeCode");
			}
		}

		public string IdNumber
		{
			get { return _id_number; }
			set
			{
				_isChanged |= _id_number != value;
				_id_number = value;
				RaisePropertyChanged("IdNumber");
			}
		}

		public string Address
		{
			get { return _address; }
			set
			{
				_isChanged |= _address != value;
				_address = value;
				RaisePropertyChanged("Address");
			}
		}

		public string Email
		{
			get { return _email; }
			set
			{
				_isChanged |= _email != value;
				_email = value;
				RaisePropertyChanged("Email");
			}
		}

		public byte[] Photo
		{
			get { return _photo; }
			set
			{
				// Reference comparison: assigning a new array with identical bytes sets the flag,
				// while editing the current array in place neither sets the flag nor raises a
				// notification.
				_isChanged |= _photo != value;
				_photo = value;
				RaisePropertyChanged("Photo");
			}
		}

		public byte[] Picture
		{
			get { return _picture; }
			set
			{
				_isChanged |= _picture != value;
				_picture = value;
				RaisePropertyChanged("Picture");
			}
		}

		/// <summary>
		/// True once any setter received a value different from the stored one; nothing in this
		/// class clears it.
		/// </summary>
		public bool IsChanged
		{
			get { return _isChanged; }
		}

		#endregion
	}
}
