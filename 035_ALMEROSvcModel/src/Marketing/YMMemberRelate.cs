/*
 * A marketing view model for one member relation row that records whether any of its values
 * changed and whether it is marked deleted. Each property setter first checks string length where
 * a limit applies, then ORs a value comparison into the change flag, stores the value and calls
 * RaisePropertyChanged with the property name. IsChanged and IsDeleted expose the two flags
 * read-only, and MarkAsDeleted is the only way to set the delete flag.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
/// <summary>
/// 营销中心要用的VM
/// </summary>	
[Serializable]
public sealed class YMMemberRelate : BaseViewModel {

	#region Fields
	/// <summary>
	/// Once true it stays true: setters only OR into it and nothing here clears it, so setting a
	/// value and then restoring the old one still reports a change.
	/// </summary>
	private bool _isChanged;
	/// <summary>
	/// Set only by MarkAsDeleted, never by a property setter.
	/// </summary>
	private bool _isDeleted;
	
	private System.Nullable<System.Int64> _id;
	private String _sale_code;
	private String _member_card;
	private String _customer_name;
	private String _tel;
	private String _member_no;
	private System.Nullable<System.Int16> _type;
	private String _hotel_code;
	private System.Nullable<System.DateTime> _member_birthday;
	private String _member_type_code;
	#endregion

	#region constructor
	/// <summary>
	/// Writes the backing fields directly rather than through the setters, so a new instance starts
	/// with IsChanged false and raises no property-changed calls.
	/// </summary>
	public YMMemberRelate(){
				
		this._id = null;
		this._sale_code = null;
		this._member_card = null;
		this._customer_name = null;
		this._tel = null;
		this._member_no = null;
		this._type = null;
		this._hotel_code = null;
		this._member_birthday = null;
		this._member_type_code = null;
		}

	/// <summary>
	/// Int64 - 等价于开发工具类型:long sqlType:bigint
	/// nullable:False
	/// length:1
	/// 主键，自增
	/// </summary>
	public System.Nullable<System.Int64> Id{
		get{ 
			return this._id;
		}
		set{
			// The flag is computed before the assignment, comparing old with new; for example 5
			// then 5 adds nothing, while null then 5 marks a change.
			this._isChanged |= this._id != value; this._id=value;
			this.RaisePropertyChanged("Id");
		}
	}
	/// <summary>
	/// String - 等价于开发工具类型:string sqlType:varchar
	/// nullable:False
	/// length:32
	/// 销售单号
	/// </summary>
	public String SaleCode{
		get{ 
			return this._sale_code;
		}
		set{
			// Null skips the length check and is stored; a 33-character value throws before the
			// field, the flag or the event are touched, so the object keeps its previous state.
			if(value != null){
				if(value.Length > 32)
					throw new System.ArgumentOutOfRangeException("Invalid value for SaleCode", value, value.ToString());
			}
			// String inequality compares contents, so assigning an equal string that is a
			// different instance does not mark the row changed.
			this._isChanged |= this._sale_code != value; this._sale_code=value;
			this.RaisePropertyChanged("SaleCode");
		}
	}
	/// <summary>
	/// String - 等价于开发工具类型:string sqlType:varchar
	/// nullable:False
	/// length:32
	/// 会员卡（主账户）
	/// </summary>
	public String MemberCard{
		get{ 
			return this._member_card;
		}
		set{
			if(value != null){
				if(value.Length > 32)
					throw new System.ArgumentOutOfRangeException("Invalid value for MemberCard", value, value.ToString());
			}
			this._isChanged |= this._member_card != value; this._member_card=value;
			this.RaisePropertyChanged("MemberCard");
		}
	}
	/// <summary>
	/// String - 等价于开发工具类型:string sqlType:varchar
	/// nullable:True
	/// length:64
	/// 客户姓名
	/// </summary>
	public String CustomerName{
		get{ 
			return this._customer_name;
		}
		set{
			if(value != null){
				if(value.Length > 64)
					throw new System.ArgumentOutOfRangeException("Invalid value for CustomerName", value, value.ToString());
			}
			this._isChanged |= this._customer_name != value; this._customer_name=value;
			this.RaisePropertyChanged("CustomerName");
		}
	}
	/// <summary>
	/// String - 等价于开发工具类型:string sqlType:varchar
	/// nullable:True
	/// length:32
	/// 电话（手机）
	/// </summary>
	public String Tel{
		get{ 
			return this._tel;
		}
		set{
			if(value != null){
				if(value.Length > 32)
					throw new System.ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());
			}
			this._isChanged |= this._tel != value; this._tel=value;
			this.RaisePropertyChanged("Tel");
		}
	}
	/// <summary>
	/// String - 等价于开发工具类型:string sqlType:varchar
	/// nullable:True
	/// length:32
	/// 会员卡（附属会员）
	/// </summary>
	public String MemberNo{
		get{ 
			return this._member_no;
		}
		set{
			if(value != null){
				if(value.Length > 32)
					throw new System.ArgumentOutOfRangeException("Invalid value for MemberNo", value, value.ToString());
			}
			this._isChanged |= this._member_no != value; this._member_no=value;
			this.RaisePropertyChanged("MemberNo");
		}
	}
	/// <summary>
	/// Int16 - 等价于开发工具类型:short sqlType:smallint
	/// nullable:True
	/// length:3
	/// 1：同销售单号；2：同会员卡；3：同客户姓名；4：同电话
	/// </summary>
	public System.Nullable<System.Int16> Type{
		get{ 
			return this._type;
		}
		set{
			// Any short value is accepted here; the 1 to 4 codes in the summary are not enforced
			// by this setter.
			this._isChanged |= this._type != value; this._type=value;
			this.RaisePropertyChanged("Type");
		}
	}
	/// <summary>
	/// String - 等价于开发工具类型:string sqlType:varchar
	/// nullable:False
	/// length:32
	/// 酒店代码
	/// </summary>
	public String HotelCode{
		get{ 
			return this._hotel_code;
		}
		set{
			if(value != null){
				if(value.Length > 32)
					throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
			}
			this._isChanged |= this._hotel_code != value; this._hotel_code=value;
			this.RaisePropertyChanged("HotelCode");
		}
	}
	/// <summary>
	/// DateTime - 等价于开发工具类型:DateTime sqlType:datetime
	/// nullable:True
	/// length:23
	/// 生日
	/// </summary>
	public System.Nullable<System.DateTime> MemberBirthday{
		get{ 
			return this._member_birthday;
		}
		set{
			// Nullable DateTime comparison treats null against any date as different and two dates
			// as equal when their ticks match.
			this._isChanged |= this._member_birthday != value; this._member_birthday=value;
			this.RaisePropertyChanged("MemberBirthday");
		}
	}
	/// <summary>
	/// String - 等价于开发工具类型:string sqlType:varchar
	/// nullable:True
	/// length:32
	/// 会员类型
	/// </summary>
	public String MemberTypeCode{
		get{ 
			return this._member_type_code;
		}
		set{
			if(value != null){
				if(value.Length > 32)
					throw new System.ArgumentOutOfRangeException("Invalid value for MemberTypeCode", value, value.ToString());
			}
			this._isChanged |= this._member_type_code != value; this._member_type_code=value;
			this.RaisePropertyChanged("MemberTypeCode");
		}
	}
	#endregion
	#region ChangeTracking

	public bool IsChanged{
		get { return _isChanged; }
	}

	public bool IsDeleted{
		get { return _isDeleted; }
	}
	/// <summary>
	/// Sets _isChanged too, so IsChanged reports true for a deleted row even if no property was
	/// ever assigned.
	/// </summary>
	public void MarkAsDeleted(){
		_isDeleted=true; _isChanged=true;
	}
	#endregion
}
}
