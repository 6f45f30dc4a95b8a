/*
 * Holds one dining-table area record as nullable fields behind properties, and tracks whether it
 * was changed or marked deleted. Each setter compares the incoming value with the stored one and
 * ORs the result into one shared nullable change flag, so IsChanged stays null until some setter
 * really alters a value and then stays true. Most string setters reject text over a fixed length
 * before touching any state. MarkAsDeleted sets a separate deletion flag and forces the change
 * flag, but leaves the IsDelete value alone.
 */
using System;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 数据表:餐厅餐桌区域
    /// 基本功能:
    /// 1:用于定义各分餐厅的餐桌区域
    /// </summary>
	[Serializable]
	public sealed class  TableAreaModel 
	{
		#region Properties
			/// <summary>
			/// Starts null; the lifted bool? OR gives null | false = null and null | true = true,
			/// and no code here sets it back, so it only moves from null to true.
			/// </summary>
			private Nullable<bool> _isChanged;
			private Nullable<bool> _isDeleted;
			
			
			private Nullable<long> _id;
			private string _area_code;
			private string _area_name;
			private Nullable<int> _serial_no;
			private string _surcharge_code;
			private string _creater = null;
			private Nullable<DateTime> _create_time;
			private string _modifier = null;
			private Nullable<DateTime> _update_time;
			private string _remark;
			/// <summary>
			/// Defaults to 0 rather than null, so a new record reads IsDelete 0 while its other
			/// numbers read null.
			/// </summary>
			private Nullable<int> _is_delete = 0;
			private Nullable<DateTime> _delete_time;
			private string _site_code;
			private string _site_name;
			private string _hotel_code;
            private Nullable<bool> _isSelected = false;
            private string _whereSietCode;
            private string _surcharge_name;
		#endregion
		
		#region Methods
			/// <summary>
			/// Sets each field to the same value its initializer or type default already gives, so
			/// every new instance starts with null change and deletion flags, IsDelete 0 and
			/// IsSelected false.
			/// </summary>
			public TableAreaModel()	{
				_id = null;
				_area_code = null;
				_area_name = null;
				_serial_no = null;
				_surcharge_code = null;
				_creater = null;
				_remark = null;
				_create_time = null;
				_modifier = null;
				_update_time = null;
				_is_delete = 0;
				_delete_time = null;
				_site_code = null;
				_site_name = null;
				_hotel_code = null;
                _isSelected = false;
                _whereSietCode = null;
                _surcharge_name = null;
			}
            public Nullable<Boolean> IsSelected
            {
                get { return _isSelected; }
				set
                {
                    // Selection feeds the same change flag as the data fields, so toggling it from
                    // false to true makes IsChanged true.
                    _isChanged |= (_isSelected != value);
                    _isSelected = value;
                }
            }
		#endregion
				
		#region Public Properties
			public Nullable<Int64> Id
			{
				get
				{
					return _id;
				}
				set
				{
					// Lifted comparison: null != null is false, so assigning null to a fresh
					// record leaves IsChanged null, while assigning 5 makes it true; assigning 5
					// again keeps it true because true | false is true.
					_isChanged |= (_id != value);
					_id = value;
				}
			}
			public string AreaCode
			{
				get
				{
					return _area_code;
				}
				set
				{
					// Limit is inclusive: a 32-character code is accepted and 33 throws, and the
					// throw comes before the flag or field is touched, so a rejected value leaves
					// the record as it was.
					if(value != null && value.Length > 32)
						throw new ArgumentOutOfRangeException("Invalid value for AreaCode", value, value.ToString());
					
					_isChanged |= (_area_code != value); _area_code = value;
				}
			}

            public string SurchargeName
            {
                get { return _surcharge_name; }
                set
                {
                    if (value != null && value.Length > 64)
                        throw new ArgumentOutOfRangeException("Invalid value for SurchargeName", value, value.ToString());

                    _isChanged |= (_surcharge_name != value); _surcharge_name = value;
                }
            }

            public string WhereSietCode
            {
                get
                {
                    return _whereSietCode;
                }
                set
                {
                    // Unlike the other string setters, this one has no length limit.
                    _isChanged |= (_whereSietCode != value);
                    _whereSietCode = value;
                }
            }

			public string AreaName
			{
				get
				{
					return _area_name;
				}
				set
				{
					if(value != null && value.Length > 64)
						throw new ArgumentOutOfRangeException("Invalid value for AreaName", value, value.ToString());
					
					_isChanged |= (_area_name != value); _area_name = value;
				}
			}
			public string SurchargeCode
			{
				get
				{
					return _surcharge_code;
				}
				set
				{
					if(value != null && value.Length > 32)
						throw new ArgumentOutOfRangeException("Invalid value for SurchargeCode", value, value.ToString());
					
					_isChanged |= (_surcharge_code != value); _surcharge_code = value;
				}
			}
			public Nullable<Int32> SerialNo
			{
				get
				{
					return _serial_no;
				}
				set
				{
					_isChanged |= (_serial_no != value);
					_serial_no = value;
				}
			}
			public string Creater
			{
				get
				{
					return _creater;
				}
				set
				{
					if(value != null && value.Length > 32)
						throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
					
					_isChanged |= (_creater != value); _creater = value;
				}
			}
			public string Remark
			{
				get
				{
					return _remark;
				}
				set
				{
					// Remark allows up to 512 characters, names allow 64 and codes allow 32.
					if(value != null && value.Length > 512)
						throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
					
					_isChanged |= (_remark != value); _remark = value;
				}
			}
			public Nullable<DateTime> CreateTime
			{
				get
				{
					return _create_time;
				}
				set
				{
					_isChanged |= (_create_time != value);
					_create_time = value;
				}
			}
			public string Modifier
			{
				get
				{
					return _modifier;
				}
				set
				{
					if(value != null && value.Length > 32)
						throw new ArgumentOutOfRangeException("Invalid value for Modifier", value, value.ToString());
					
					_isChanged |= (_modifier != value); _modifier = value;
				}
			}
			public Nullable<DateTime> UpdateTime
			{
				get
				{
					return _update_time;
				}
				set
				{
					_isChanged |= (_update_time != value);
					_update_time = value;
				}
			}
			public Nullable<Int32> IsDelete
			{
				get
				{
					return _is_delete;
				}
				set
				{
					// Setting this to 1 only counts as a change; it does not set IsDeleted, and
					// MarkAsDeleted does not set this.
					_isChanged |= (_is_delete != value);
					_is_delete = value;
				}
			}
			public Nullable<DateTime> DeleteTime
			{
				get
				{
					return _delete_time;
				}
				set
				{
					_isChanged |= (_delete_time != value);
					_delete_time = value;
				}
			}
			public string SiteCode
			{
				get
				{
					return _site_code;
				}
				set
				{
					if(value != null && value.Length > 32)
						throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
					
					_isChanged |= (_site_code != value); _site_code = value;
				}
			}
			public string SiteName
			{
				get
				{
					return _site_name;
				}
				set
				{
					if(value != null && value.Length > 64)
						throw new ArgumentOutOfRangeException("Invalid value for SiteName", value, value.ToString());
					
					_isChanged |= (_site_name != value); _site_name = value;
				}
			}
			public string HotelCode
			{
				get
				{
					return _hotel_code;
				}
				set
				{
					if(value != null && value.Length > 32)
						throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
					
					_isChanged |= (_hotel_code != value); _hotel_code = value;
				}
			}
			/// <summary>
			/// Three states: null means no setter has altered a value, true means at least one has
			/// or the record was marked deleted; this code never sets it to false.
			/// </summary>
			public Nullable<Boolean> IsChanged { get { return _isChanged; } }
			public Nullable<Boolean> IsDeleted { get { return _isDeleted; } }
			
			/// <summary>
			/// Sets both flags to true without checking their prior values, so calling it twice has
			/// the same effect as once.
			/// </summary>
			public void MarkAsDeleted()
			{
				_isDeleted = true;
				_isChanged = true;
			}
		#endregion
	}
	
}
