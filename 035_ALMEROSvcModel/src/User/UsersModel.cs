/*
 * Holds one user account record: login and password, hotel and department codes, staff-role and
 * feature flags, contact details, login session data, and lists of roles and business items. It
 * also records whether anything has changed since construction. Most setters cap string length,
 * throwing ArgumentOutOfRangeException before storing anything, then set one shared nullable
 * change flag when the new value differs from the stored one. Nothing here clears that flag, so it
 * only records that some change happened. MarkAsDeleted adds a deletion flag that a save routine
 * can read together with IsChanged. Equality and hashing depend on Id alone.
 */
using System;
using System.Collections.Generic;
namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// Runtime serialization copies private fields, so _isChanged and _isDeleted travel with the
    /// object along with its values.
    /// </summary>
    [Serializable]
    public sealed class UsersModel
    {
        /// <summary>
        /// Shared change flag for every tracked setter. It stays null until a setter stores a
        /// different value or MarkAsDeleted runs, and then becomes true. No code in this class sets
        /// it to false or back to null.
        /// </summary>
        private Boolean? _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted and null otherwise, so readers should treat null as not
        /// deleted.
        /// </summary>
        private Boolean? _isDeleted;

        //以下属性用于Users实体 票据卡前台功能列表专用
        private Int64? _id;
        private String _link_code;
        private String _hotel_code;
        private String _dept_code;
        private String _dept_name;
        private String _user_id;
        private String _role_name;
        private String _password;
        private String _name;
        private Int16? _sex;
        private DateTime? _birthday;
        private Int16? _forbidden;
        private Int16? _salesman;
        private String _position_id;
        private String _empl_name;
        private String _fingerprint;
        private String _mobile;
        private String _empl_no;
        private DateTime? _create_time;
        private String _remark;
        /// <summary>
        /// May hold null, but the RoleModels getter swaps null for a new empty list on first read.
        /// </summary>
        private List<RoleModel> _RoleModels;
        private List<YUSubjectionBusiness> _BusinessList;
        /// <summary>
        /// Login outcome code as text; the Result remarks list the codes. Writes to it are not
        /// tracked by _isChanged.
        /// </summary>
        private String _result;
        private Int64? _sessionInvalidTime;
        private String _loginTime;
        private String _ip;
        private String _qly_hotel_code;
        /// <summary>
        /// Written only through IsLink, which leaves _isChanged alone, so changing this value by
        /// itself does not make IsChanged true.
        /// </summary>
        private Int32? _isLink;//用于二级账号的权限修改

        private Single? _discount_lower_limit;
        /// <summary>
        /// 折扣的最小值
        /// </summary>
        public Single? DiscountLowerLimit
        {
            get { return _discount_lower_limit; }
            set
            {
                // This pattern repeats in each tracked setter. The comparison uses lifted nullable
                // operators, so null against null counts as equal and leaves the flag as it was,
                // while null against 0.5 is unequal and sets it to true. A matching value keeps
                // the prior flag (null or true) and never resets it.
                _isChanged = _discount_lower_limit != value ? true : _isChanged;
                _discount_lower_limit = value;
            }
        }

        private Int16? _allow_manual_price;
        /// <summary>
        /// 是否允许手动调价
        /// </summary>
        public Int16? AllowManualPrice
        {
            get { return _allow_manual_price; }
            set
            {
                _isChanged = _allow_manual_price != value ? true : _isChanged;
                _allow_manual_price = value;
            }
        }

        /// <summary>
        /// Starts at 0, not null, and the constructor sets 0 again. A fresh object therefore
        /// reports MaxMaleAmount as 0, and assigning 0 does not mark it changed.
        /// </summary>
        private Int32? _max_male_amount = 0;
        ///<summary>
        /// 可挂单最大定额数
        /// </summary>
        public Int32? MaxMaleAmount
        {
            get { return _max_male_amount; }
            set
            {
                // Worked case on a new object: the stored value is 0, so setting 5 flags a change
                // and setting 0 does not. Setting null also flags a change, because 0 != null
                // under lifted comparison.
                _isChanged = _max_male_amount != value ? true : _isChanged;
                _max_male_amount = value;
            }
        }

        private Int16? _is_waiter;
        /// <summary>
        /// 服务员
        /// </summary>
        public Int16? IsWaiter
        {
            get { return _is_waiter; }
            set
            {
                _isChanged = _is_waiter != value ? true : _isChanged;
                _is_waiter = value;
            }
        }
        private Int16? _is_cook;
        /// <summary>
        /// 厨师
        /// </summary>
        public Int16? IsCook
        {
            get { return _is_cook; }
            set
            {
                _isChanged = _is_cook != value ? true : _isChanged;
                _is_cook = value;
            }
        }
        private Int16? _is_buyer;
        /// <summary>
        /// 采购员
        /// </summary>
        public Int16? IsBuyer
        {
            get { return _is_buyer; }
            set
            {
                _isChanged = _is_buyer != value ? true : _isChanged;
                _is_buyer = value;
            }
        }
        private Int16? _is_room_cleaner;
        /// <summary>
        /// 客房卫生员
        /// </summary>
        public Int16? IsRoomCleaner
        {
            get { return _is_room_cleaner; }
            set
            {
                _isChanged = _is_room_cleaner != value ? true : _isChanged;
                _is_room_cleaner = value;
            }
        }
        private Int16? _is_technician;
        /// <summary>
        /// 维修工
        /// </summary>
        public Int16? IsTechnician
        {
            get { return _is_technician; }
            set
            {
                _isChanged = _is_technician != value ? true : _isChanged;
                _is_technician = value;
            }
        }
        private Int16? _is_receptionist;
        /// <summary>
        /// 前台
        /// </summary>
        public Int16? IsReceptionist
        {
            get { return _is_receptionist; }
            set
            {
                _isChanged = _is_receptionist != value ? true : _isChanged;
                _is_receptionist = value;
            }
        }

        private Int16? _is_cy;
        /// <summary>
        /// 锁住餐厅相关功能
        /// </summary>
        public Int16? IsCy
        {
            get { return _is_cy; }
            set
            {
                _isChanged = _is_cy != value ? true : _isChanged;
                _is_cy = value;
            }
        }
        private Int16? _is_pms;
        /// <summary>
        /// 锁住酒店相关功能
        /// </summary>
        public Int16? IsPms
        {
            get { return _is_pms; }
            set
            {
                _isChanged = _is_pms != value ? true : _isChanged;
                _is_pms = value;
            }
        }
        /// <summary>
        /// Holds free text up to 64 characters, not a number. The existing remark treats any
        /// non-empty value as a record of past admin rights.
        /// </summary>
        private String _is_parameter;
        /// <summary>
        /// 是否有参数状态，如果不为空表示拥有过管理员权限（是否可以设置参数）
        /// </summary>
        public String IsParameter
        {
            get { return _is_parameter; }
            set
            {
                // The length check runs before the flag is touched. A rejected value throws and
                // leaves both the stored value and IsChanged unchanged. Null skips the check and
                // is accepted. With this 64-character cap, a 65-character string throws.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for IsParameter", value, value.ToString());

                // String != compares content, not reference, so assigning an equal string built
                // elsewhere does not count as a change.
                _isChanged = _is_parameter != value ? true : _isChanged;
                _is_parameter = value;
            }
        }
        /// <summary>
        /// QQ
        /// </summary>
        private String _qq;
        public String Qq
        {
            get { return _qq; }
            set
            {
                // QQ and Weixin share a 32-character cap; a longer string throws before any state
                // changes.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Qq", value, value.ToString());

                _isChanged = _qq != value ? true : _isChanged;
                _qq = value;
            }
        }
        /// <summary>
        /// 微信
        /// </summary>
        private String _weixin;
        public String Weixin
        {
            get { return _weixin; }
            set
            {
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Weixin", value, value.ToString());

                _isChanged = _weixin != value ? true : _isChanged;
                _weixin = value;
            }
        }

        /// <summary>
        /// Plain auto-property, left out of change tracking and out of Equals.
        /// </summary>
        public Boolean IsEdit { get; set; }

        /// <summary>
        /// Explicitly sets most fields to null, which is already their default; only
        /// _max_male_amount gets a non-null value (0). _isChanged, _isDeleted, _loginTime, _ip, _qq
        /// and _weixin are not listed and keep their null defaults, so a new object reports
        /// IsChanged as null.
        /// </summary>
        public UsersModel()
        {
            _id = null;

            _link_code = null;

            _hotel_code = null;

            _dept_code = null;

            _dept_name = null;

            _user_id = null;

            _role_name = null;

            _password = null;

            _name = null;

            _sex = null;

            _birthday = null;

            _forbidden = null;

            _salesman = null;

            _position_id = null;

            _empl_name = null;

            _fingerprint = null;

            _mobile = null;

            _empl_no = null;

            _create_time = null;

            _remark = null;

            _RoleModels = null;

            _BusinessList = null;

            _result = null;

            _sessionInvalidTime = null;

            _isLink = null;

            _qly_hotel_code = null;

            _discount_lower_limit = null;

            _allow_manual_price = null;

            // Repeats the field initializer's 0. Removing only one of the two still leaves
            // MaxMaleAmount starting at 0.
            _max_male_amount = 0;

            _is_waiter = null;

            _is_cy = null;
            _is_pms = null;


            _is_parameter = null;

            _is_cook = null;
            _is_buyer = null;
            _is_room_cleaner = null;
            _is_technician = null;
            _is_receptionist = null;
        }


        /// <summary>
        /// Untracked: the setter stores the value without touching _isChanged.
        /// </summary>
        public Int32? IsLink
        {
            get { return _isLink; }
            set { _isLink = value; }
        }
        
        //用于业务员时间线
        public Int64? SessionInvalidTime
        {
            get { return _sessionInvalidTime; }
            set
            {
                // Tracked like the profile fields, so updating the session timeout also marks the
                // whole object changed.
                _isChanged = _sessionInvalidTime != value ? true : _isChanged;
                _sessionInvalidTime = value;
            }
        }

        public List<RoleModel> RoleModels
        {
            get
            {
                // Lazy creation: reading RoleModels when no list is held stores and returns a new
                // empty list without setting IsChanged. Callers can add items directly and never
                // receive null from the getter.
                return _RoleModels ?? (_RoleModels = new List<RoleModel>());
            }
            set
            {
                // Compares references, not contents. Adding or removing items in the current list
                // never marks the object changed. Only assigning a different list instance, or
                // null in place of a list, does.
                _isChanged = _RoleModels != value ? true : _isChanged;
                _RoleModels = value;
            }
        }
        public List<YUSubjectionBusiness> BusinessList
        {
            get
            {
                // Same lazy empty-list rule as RoleModels: a read never returns null and never
                // marks the object changed.
                return _BusinessList ?? (_BusinessList = new List<YUSubjectionBusiness>());
            }
            set
            {
                // Reference check only; in-place edits to the list are invisible to IsChanged.
                _isChanged = _BusinessList != value ? true : _isChanged;
                _BusinessList = value;
            }
        }

        /// <summary>
        /// Result
        /// </summary>
        /// <remarks>
        /// -1参数为空；-2登录用户名不正确；-3密码不正确；-4用户被封锁；1操作成功
        /// </remarks> 
        public String Result
        {
            // Plain accessor with no tracking, so recording a login result does not make the
            // object look edited.
            get { return _result; }
            set { _result = value; }
        }
        
        /// <summary>
        /// LoginTime
        /// </summary>
        /// <remarks>
        /// 登录时间
        /// </remarks> 
        public String LoginTime
        {
            // LoginTime, QlyHotelCode and Ip are also untracked plain accessors with no length
            // check.
            get { return _loginTime; }
            set { _loginTime = value; }
        }

        public String QlyHotelCode
        {
            get { return _qly_hotel_code; }
            set { _qly_hotel_code = value; }
        }

        /// <summary>
        /// Ip
        /// </summary>
        /// <remarks>
        /// 用户登录IP
        /// </remarks> 
        public String Ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        /// <summary>
        /// Id
        /// </summary>
        public Int64? Id
        {
            // Id drives both change tracking and Equals/GetHashCode.
            get { return _id; }
            set
            {
                // Changing Id on an object already stored in a hash-based collection changes its
                // hash code, so lookups for it in that collection can then fail.
                _isChanged = _id != value ? true : _isChanged;
                _id = value;
            }
        }

        /// <summary>
        /// LinkCode
        /// </summary>
        /// <remarks>
        /// 连锁官方标示码
        /// </remarks> 
        public String LinkCode
        {
            // LinkCode has no length cap, unlike HotelCode below.
            get { return _link_code; }
            set
            {
                _isChanged = _link_code != value ? true : _isChanged;
                _link_code = value;
            }
        }
        /// <summary>
        /// 酒店名称
        /// </summary>
        public String HotelName { get; set; }

        /// <summary>
        /// HotelCode
        /// </summary>
        /// <remarks>
        /// 自己编码的酒店代码（该代码与连锁代码无关联）
        /// </remarks> 
        public String HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // Capped at 32 characters: a four-character code passes, and a 33-character code
                // throws before the stored value or flag changes.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());

                _isChanged = _hotel_code != value ? true : _isChanged;
                _hotel_code = value;
            }
        }

        /// <summary>
        /// DeptCode
        /// </summary>
        /// <remarks>
        /// 部门代码（常规设置）
        /// </remarks> 
        public String DeptCode
        {
            get { return _dept_code; }
            set
            {
                // DeptCode uses the same 32-character cap; DeptName below allows 128.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for DeptCode", value, value.ToString());

                _isChanged = _dept_code != value ? true : _isChanged;
                _dept_code = value;
            }
        }

        /// <summary>
        /// DeptName
        /// </summary>
        public String DeptName
        {
            get { return _dept_name; }
            set
            {
                if (value != null && value.Length > 128)
                    throw new ArgumentOutOfRangeException("Invalid value for DeptName", value, value.ToString());

                _isChanged = _dept_name != value ? true : _isChanged;
                _dept_name = value;
            }
        }

        /// <summary>
        /// UserId
        /// </summary>
        /// <remarks>
        /// 用户编码（登陆代码）
        /// </remarks> 
        public String UserId
        {
            get { return _user_id; }
            set
            {
                // The login code is capped at 32 characters. As with every capped setter, null is
                // accepted and clears the stored value, and that counts as a change if a value was
                // held.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());

                _isChanged = _user_id != value ? true : _isChanged;
                _user_id = value;
            }
        }

        /// <summary>
        /// RoleName
        /// </summary>
        /// <remarks>
        /// 用户描述
        /// </remarks> 
        public String RoleName
        {
            get { return _role_name; }
            set
            {
                // RoleName, like DeptName and EmplName, allows up to 128 characters.
                if (value != null && value.Length > 128)
                    throw new ArgumentOutOfRangeException("Invalid value for RoleName", value, value.ToString());

                _isChanged = _role_name != value ? true : _isChanged;
                _role_name = value;
            }
        }

        /// <summary>
        /// Password
        /// </summary>
        /// <remarks>
        /// 密码
        /// </remarks> 
        public String Password
        {
            get { return _password; }
            set
            {
                // Unlike the other capped setters, this passes one string, which
                // ArgumentOutOfRangeException takes as the parameter name. The thrown exception
                // therefore carries neither the rejected password nor any text built from it.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for Password");

                // Tracked like any other field, so a password change alone is enough to mark the
                // object changed.
                _isChanged = _password != value ? true : _isChanged;
                _password = value;
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        /// <remarks>
        /// 姓名
        /// </remarks> 
        public String Name
        {
            get { return _name; }
            set
            {
                // Name allows only 32 characters, fewer than EmplName's 128, although both hold
                // person names.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());

                _isChanged = _name != value ? true : _isChanged;
                _name = value;
            }
        }

        /// <summary>
        /// Sex
        /// </summary>
        /// <remarks>
        /// 性别（1男 2女）
        /// </remarks> 
        public Int16? Sex
        {
            get { return _sex; }
            set
            {
                // No range check: any Int16 or null is stored, not just the codes listed in the
                // remarks.
                _isChanged = _sex != value ? true : _isChanged;
                _sex = value;
            }
        }

        /// <summary>
        /// Birthday
        /// </summary>
        /// <remarks>
        /// 生日
        /// </remarks> 
        public DateTime? Birthday
        {
            get { return _birthday; }
            set
            {
                // DateTime? comparison is lifted, so null against a date marks a change, and two
                // equal dates do not.
                _isChanged = _birthday != value ? true : _isChanged;
                _birthday = value;
            }
        }

        /// <summary>
        /// Forbidden
        /// </summary>
        /// <remarks>
        /// 是否禁用（0否  1启用）
        /// </remarks> 
        public Int16? Forbidden
        {
            get { return _forbidden; }
            set
            {
                // Forbidden takes any Int16 without validation; the meaning of each value is given
                // only by the remark.
                _isChanged = _forbidden != value ? true : _isChanged;
                _forbidden = value;
            }
        }

        /// <summary>
        /// Salesman
        /// </summary>
        /// <remarks>
        /// 是否业务员（0否  1是 权限控制用户显示单位）
        /// </remarks> 
        public Int16? Salesman
        {
            get { return _salesman; }
            set
            {
                _isChanged = _salesman != value ? true : _isChanged;
                _salesman = value;
            }
        }

        /// <summary>
        /// PositionId
        /// </summary>
        /// <remarks>
        /// 职位ID
        /// </remarks> 
        public String PositionId
        {
            get { return _position_id; }
            set
            {
                // PositionId has no length check, unlike most other string setters here.
                _isChanged = _position_id != value ? true : _isChanged;
                _position_id = value;
            }
        }

        /// <summary>
        /// EmplName
        /// </summary>
        /// <remarks>
        /// 经办姓名（显示中文姓名，打印使用）
        /// </remarks> 
        public String EmplName
        {
            get { return _empl_name; }
            set
            {
                if (value != null && value.Length > 128)
                    throw new ArgumentOutOfRangeException("Invalid value for EmplName", value, value.ToString());

                _isChanged = _empl_name != value ? true : _isChanged;
                _empl_name = value;
            }
        }

        /// <summary>
        /// Fingerprint
        /// </summary>
        /// <remarks>
        /// 指纹算法识别码
        /// </remarks> 
        public String Fingerprint
        {
            get { return _fingerprint; }
            set
            {
                // Fingerprint and Remark have the largest cap, 512 characters.
                if (value != null && value.Length > 512)
                    throw new ArgumentOutOfRangeException("Invalid value for Fingerprint", value, value.ToString());

                _isChanged = _fingerprint != value ? true : _isChanged;
                _fingerprint = value;
            }
        }

        /// <summary>
        /// Mobile
        /// </summary>
        /// <remarks>
        /// 手机
        /// </remarks> 
        public String Mobile
        {
            get { return _mobile; }
            set
            {
                // Mobile has the tightest string cap in the class, 16 characters.
                if (value != null && value.Length > 16)
                    throw new ArgumentOutOfRangeException("Invalid value for Mobile", value, value.ToString());

                _isChanged = _mobile != value ? true : _isChanged;
                _mobile = value;
            }
        }

        /// <summary>
        /// EmplNo
        /// </summary>
        /// <remarks>
        /// 员工号
        /// </remarks> 
        public String EmplNo
        {
            get { return _empl_no; }
            set
            {
                // EmplNo is capped at 32 characters, the same as UserId.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for EmplNo", value, value.ToString());

                _isChanged = _empl_no != value ? true : _isChanged;
                _empl_no = value;
            }
        }

        /// <summary>
        /// CreateTime
        /// </summary>
        /// <remarks>
        /// 用户建立时间
        /// </remarks> 
        public DateTime? CreateTime
        {
            get { return _create_time; }
            set
            {
                _isChanged = _create_time != value ? true : _isChanged;
                _create_time = value;
            }
        }

        /// <summary>
        /// Remark
        /// </summary>
        /// <remarks>
        /// 备注
        /// </remarks> 
        public String Remark
        {
            get { return _remark; }
            set
            {
                // Same 512 cap as Fingerprint; longer text throws before anything is stored.
                if (value != null && value.Length > 512)
                    throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());

                _isChanged = _remark != value ? true : _isChanged;
                _remark = value;
            }
        }


        /// <summary>
        /// IsChanged property
        /// </summary>
        /// <remarks>
        /// lets the user class know whether the object needs to be hit 
        /// when doing a save
        /// </remarks> 
        public Boolean? IsChanged
        {
            // Read-only view with no setter. Null means no tracked setter has stored a different
            // value and MarkAsDeleted has not run. True means a save should handle this object.
            // This class never produces false.
            get { return _isChanged; }
        }

        /// <summary>
        /// IsDeleted property
        /// </summary>
        /// <remarks>
        /// lets the user class know whether the row needs to be deleted
        /// when doing a save
        /// </remarks> 
        public Boolean? IsDeleted
        {
            // Read-only; the only way to set it is MarkAsDeleted, and nothing here sets it back.
            get { return _isDeleted; }
        }

        /// <summary>
        /// MarkAsDeleted method
        /// </summary>
        /// <remarks>
        /// sets deleted to true and IsChanged to true
        /// when doing a save the object will know that is should by deleted 
        /// </remarks> 
        public void MarkAsDeleted()
        {
            // Sets both flags, so a save that only checks IsChanged still picks the object up,
            // while IsDeleted tells it to delete rather than update. Calling it again has the same
            // result.
            _isDeleted = true;
            _isChanged = true;
        }


        /// <summary>
        /// Two models are equal when they have the same exact type and the same Id; all other
        /// fields are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Object's == compares references here, giving a quick true for the same instance.
            if (this == obj) return true;
            // A null argument or any other runtime type returns false before the cast below can
            // fail.
            if (obj == null || obj.GetType() != GetType()) return false;

            var p = (UsersModel)obj;
            // Lifted comparison: two models with null Id compare equal, null against 3 does not,
            // and two objects loaded with Id 3 are equal even if every other field differs.
            return (Id == p.Id);
        }


        /// <summary>
        /// Uses only _id, matching Equals, so models that are equal always get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            var result = 57;
            // Worked values: 27 * 57 is 1539. A null Id hashes to 0, so the result is 0. Id 2
            // hashes to 2, giving 3078.
            result = 27 * result * _id.GetHashCode();

            return result;
        }
    }
}
