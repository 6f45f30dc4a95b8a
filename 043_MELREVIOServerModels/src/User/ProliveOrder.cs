/*
 * Holds one order record as bindable properties over private fields, plus long-stay extras: a
 * room, its price code, a day count, a date, a start marker, an auto-cancel type and a
 * receptionist. Each tracked setter works in the same order. It checks string length where a limit
 * exists, ORs an old-versus-new comparison into the shared _isChanged flag, stores the value, and
 * then raises a property-change notice under a literal name. The flag only ever turns on, and
 * MarkAsDeleted sets it together with _isDeleted. Both flags are exposed read-only through
 * IsChanged and IsDeleted.
 */
using System;
using System.Collections.Generic;



using MELREVIO.Shared.BaseModel;


using MELREVIO.Server.Models.Hotel;


using MELREVIO.Server.Models.Room;

/// <summary>
/// 派生持续房订单类
/// </summary>
namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// Long-stay room order model. Most setters feed one dirty flag, and the setters with a length
    /// rule throw before storing, so an over-long value never replaces the old one and never sets
    /// the flag. Room, RoomPriceCode, PliveDays, Plivedate, Isboot, Cancel_Auto and Receptionist
    /// only raise change notice and leave IsChanged alone.
    /// </summary>
    [Serializable]
    public class ProliveOrder : BaseViewModel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ProliveOrder()
        {

            // The constructor writes fields directly rather than through the setters, so it raises
            // no notices and leaves _isChanged at its default false; a freshly built order reads
            // as unchanged.
            _id = null;

            _order_no = null;

            _hotelcode = null;

            _name = null;

            _spell = null;

            _cred_type_code = null;

            _cred_no = null;

            _email = null;

            _room_no = null;

            _room_type_code = null;

            _standard_type = null;

            _standard = null;

            _is_handprice = null;

            _price = null;

            _market_type = null;

            _channel = null;

            _check_in_time = null;

            _due_check_out_time = null;

            _days = null;

            _secrecy = null;

            _address = null;

            _others = null;

            _call_level = null;

            _account_to = null;

            _free_talk = null;

            _create_time = null;

            _member_acc_no = null;

            _unit_acc_no = null;

            _in_class_no = null;

            _in_creater = null;

            _salesman = null;

            _invoice_no = null;

            _park_no = null;

            _need_breakfast = null;

            _breakfast = null;

            _remark = null;

            _activity_code = null;

            _guarantee_no = null;

            _archives_no = null;

            _medi_code = null;

            _room_manage_state = null;

            _room_manage_remark = null;

            _rela_code = null;

            _room_code = null;

            _trAutoScheme = null;

            _thAccountses = null;

            _in_state1 = null;

            _in_state2 = null;

            _credit_limit = null;

            _order_source = null;

            _order_type = null;

            _group_mark = null;

            _third_order_no = null;

            _room_credit_limit = null;

            _gift_flash_limit = null;

            // Isboot is the only string seeded with a non-null value, the literal 未启. A fresh
            // order reports that marker rather than null until Isboot is assigned.
            _isboot="未启";

            _receptionist = null;

            _cancel_auto = null;

            // _plivedays is a plain int, so this repeats its default. PliveDays can never read
            // null, and an order that never had PliveDays set cannot be told apart from one set to
            // 0.
            _plivedays = 0;

            _plivedate = null;

            _inOrderNo = null;

            _room = null;

            _room_price_code = null;

        }
        /// <summary>
        /// RoomPriceCode has no length check and no dirty-flag update. Any string is stored, even
        /// one longer than the 32 characters the other code fields allow, and editing it leaves
        /// IsChanged as it was.
        /// </summary>
        public string RoomPriceCode
        {
            get { return _room_price_code; }
            set
            {
                _room_price_code = value;
                // The notice is raised on every set, even when the new value equals the old one.
                // The name is a string literal, so renaming the property means updating this text
                // as well.
                RaisePropertyChanged("RoomPriceCode");
            }
        }
        /// <summary>
        /// 订单房间
        /// </summary>
        public TRRoom Room
        {
            get { return _room; }
            // The setter stores the TRRoom reference as given. Later edits made through that
            // TRRoom object are not seen here and raise nothing on this order.
            set
            {
                _room = value;
                RaisePropertyChanged("Room");
            }
        }
        /// <summary>
        /// 持续房天数
        /// </summary>
        public int PliveDays
        {
            get { return _plivedays; }
            // There is no range check: zero or negative day counts are stored as given. This count
            // is separate from Days and does not feed IsChanged.
            set
            {
                _plivedays = value;
                RaisePropertyChanged("PliveDays");
            }
        }

        /// <summary>
        /// 持续房日期
        /// </summary>
        public DateTime? Plivedate
        {
            get { return _plivedate; }
            set
            {
                // Null is accepted and clears the date. Nothing here checks the date against
                // CheckInTime or DueCheckOutTime.
                _plivedate = value;
                RaisePropertyChanged("Plivedate");
            }
        }

        /// <summary>
        /// 入住订单是否已启用 “未启”为未启用，启用后为长包房订单定单号
        /// </summary>
        public string Isboot
        {
            get { return _isboot; }
            set
            {
                // Assigning null replaces the 未启 seed, after which Isboot reads null rather than
                // the marker.
                _isboot = value;
                RaisePropertyChanged("Isboot");
            }
        }

        /// <summary>
        /// 自动取消类型
        /// </summary>
        public string Cancel_Auto
        {
            get { return _cancel_auto; }
            set
            {
                _cancel_auto = value;
                RaisePropertyChanged("Cancel_Auto");
            }
        }
        /// <summary>
        /// 接待员
        /// </summary>
        public string Receptionist
        {
            get { return _receptionist; }
            set
            {
                _receptionist = value;
                RaisePropertyChanged("Receptionist");
            }
        }

        /// <summary>
        /// 赠送限额
        /// </summary>
        public decimal? Gift_flash_limit
        {
            get { return _gift_flash_limit; }
            set
            {
                // The decimal? comparison is lifted. Going from null to 0 counts as a change.
                // Going from 5.0m to 5.00m does not, because decimal equality ignores trailing
                // zeros, yet the stored value still takes the new scale.
                _isChanged |= _gift_flash_limit != value;
                _gift_flash_limit = value;
                RaisePropertyChanged("Gift_flash_limit");
            }
        }
        /// <summary>
        /// Model property
        /// </summary>
        public TRAutoScheme TrAutoScheme
        {
            get { return _trAutoScheme; }
            set
            {
                // Reference identity decides the flag, not value equality. Assigning a different
                // TRAutoScheme instance sets IsChanged even if its contents match, and reassigning
                // the same instance leaves the flag alone.
                _isChanged |= !ReferenceEquals(this._trAutoScheme, value);
                _trAutoScheme = value;
                RaisePropertyChanged("TrAutoScheme");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public List<THAccounts> ThAccountses
        {
            // On first read the getter creates an empty list and keeps it, raising no notice and
            // not touching _isChanged, so it never returns null. After the list is set to null,
            // the next read creates a fresh one.
            get { return _thAccountses ?? (_thAccountses = new List<THAccounts>()); }
            set
            {
                // List<T> has no equality operator, so != compares references. Adding or removing
                // items on the existing list never sets IsChanged; only swapping in another list
                // object does. Setting null after a read has created the list also counts as a
                // change.
                _isChanged |= this._thAccountses != value;
                _thAccountses = value;
                RaisePropertyChanged("ThAccountses");
            }
        }

        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomCode
        {
            get { return _room_code; }
            set
            {
                // The limit is inclusive: a 32-character value passes and a 33-character one
                // throws. Null skips the check, and an empty string has length 0, so both are
                // accepted.
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        // The arguments map to ArgumentOutOfRangeException(paramName, actualValue,
                        // message). The "Invalid value for" text lands in ParamName, while the
                        // rejected string becomes both ActualValue and the message.
                        throw new ArgumentOutOfRangeException("Invalid value for RoomCode", value, value.ToString());
                    }
                }

                // This comparison must run before the assignment below because it needs the old
                // value. String != compares contents, so setting an equal string built elsewhere
                // does not set the flag.
                _isChanged |= this._room_code != value;

                _room_code = value;

                RaisePropertyChanged("RoomCode");
            }
        }

        /// <summary>
        /// 入住状态1
        /// </summary>
        public string InState1
        {
            get { return _in_state1; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for InState1", value, value.ToString());
                    }
                }

                // Once true, _isChanged stays true. Changing InState1 from "A" to "B" and back to
                // "A" still leaves IsChanged set.
                _isChanged |= this._in_state1 != value;

                _in_state1 = value;

                RaisePropertyChanged("InState1");
            }
        }

        /// <summary>
        /// 入住状态2
        /// </summary>
        public string InState2
        {
            get { return _in_state2; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for InState2", value, value.ToString());
                    }
                }

                // InState2 is validated and tracked on its own. Nothing here relates it to
                // InState1.
                _isChanged |= this._in_state2 != value;

                _in_state2 = value;

                RaisePropertyChanged("InState2");
            }
        }

        /// <summary>
        /// 关系户编号
        /// </summary>
        public string RelaCode
        {
            get { return _rela_code; }
            set
            {
                if (value != null)
                {
                    // Length counts UTF-16 code units. A character outside the Basic Multilingual
                    // Plane counts as two toward the 32 limit.
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for RelaCode", value, value.ToString());
                    }
                }

                _isChanged |= this._rela_code != value;

                _rela_code = value;

                RaisePropertyChanged("RelaCode");
            }
        }

        /// <summary>
        /// 信用额度
        /// </summary>
        public decimal? CreditLimit
        {
            get { return _credit_limit; }
            set
            {
                // There is no sign or range check on the limit, so a negative amount is stored and
                // flagged like any other.
                _isChanged |= this._credit_limit != value;

                _credit_limit = value;

                RaisePropertyChanged("CreditLimit");
            }
        }

        /// <summary>
        /// 房价信用限额
        /// </summary>
        public decimal? RoomCreditLimit
        {
            get { return _room_credit_limit; }
            set
            {
                // Nothing here ties RoomCreditLimit to CreditLimit. The room limit may exceed the
                // overall one, and each is flagged independently.
                _isChanged |= this._room_credit_limit != value;

                _room_credit_limit = value;

                RaisePropertyChanged("RoomCreditLimit");
            }
        }

        /// <summary>
        /// 房控备注
        /// </summary>
        public string RoomManageRemark
        {
            get { return _room_manage_remark; }
            set
            {
                if (value != null)
                {
                    // Free-text notes get 512 characters instead of the 32 used by code fields. A
                    // 512-character note passes and a 513-character one throws.
                    if (value.Length > 512)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for RoomManageRemark", value, value.ToString());
                    }
                }

                _isChanged |= this._room_manage_remark != value;

                _room_manage_remark = value;

                RaisePropertyChanged("RoomManageRemark");
            }
        }

        /// <summary>
        /// 房控状态
        /// </summary>
        public string RoomManageState
        {
            get { return _room_manage_state; }
            set
            {
                if (value != null)
                {
                    // RoomManageState is checked against 32, unlike its 512-character companion
                    // RoomManageRemark.
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for RoomManageState", value, value.ToString());
                    }
                }

                _isChanged |= this._room_manage_state != value;

                _room_manage_state = value;

                RaisePropertyChanged("RoomManageState");
            }
        }

        /// <summary>
        /// 体检条码
        /// </summary>
        public string MediCode
        {
            get { return _medi_code; }
            set
            {
                if (value != null)
                {
                    // As with the other code fields, only the length is checked, never the
                    // content. A 32-character value of spaces is stored like any other.
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for MediCode", value, value.ToString());
                    }
                }

                _isChanged |= this._medi_code != value;

                _medi_code = value;

                RaisePropertyChanged("MediCode");
            }
        }








        /// <summary>
        /// Model property
        /// </summary>
        public long? Id
        {
            get { return _id; }
            set
            {
                // The long? comparison is lifted, so both null to 0 and 0 to null count as
                // changes.
                _isChanged |= this._id != value;

                _id = value;

                RaisePropertyChanged("Id");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string OrderNo
        {
            get { return _order_no; }
            set
            {
                if (value != null)
                {
                    // Only the length is enforced here. Nothing checks OrderNo for uniqueness or
                    // format, and an empty string is accepted.
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                    }
                }

                _isChanged |= this._order_no != value;

                _order_no = value;

                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Hotelcode
        {
            get { return _hotelcode; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Hotelcode", value, value.ToString());
                    }
                }

                _isChanged |= this._hotelcode != value;

                _hotelcode = value;

                RaisePropertyChanged("Hotelcode");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (value != null)
                {
                    // Name allows up to 50 characters, a limit no other field here uses. A
                    // 51-character name throws before anything is stored.
                    if (value.Length > 50)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                    }
                }

                _isChanged |= this._name != value;

                _name = value;

                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Spell
        {
            get { return _spell; }
            set
            {
                if (value != null)
                {
                    // Spell allows 128 characters, four times the usual code-field limit.
                    if (value.Length > 128)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Spell", value, value.ToString());
                    }
                }

                _isChanged |= this._spell != value;

                _spell = value;

                RaisePropertyChanged("Spell");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string CredTypeCode
        {
            get { return _cred_type_code; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for CredTypeCode", value, value.ToString());
                    }
                }

                _isChanged |= this._cred_type_code != value;

                _cred_type_code = value;

                RaisePropertyChanged("CredTypeCode");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string CredNo
        {
            get { return _cred_no; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for CredNo", value, value.ToString());
                    }
                }

                _isChanged |= this._cred_no != value;

                _cred_no = value;

                RaisePropertyChanged("CredNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                if (value != null)
                {
                    // Only the length is checked against 64; the address format is never examined.
                    if (value.Length > 64)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Email", value, value.ToString());
                    }
                }

                _isChanged |= this._email != value;

                _email = value;

                RaisePropertyChanged("Email");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string RoomNo
        {
            get { return _room_no; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for RoomNo", value, value.ToString());
                    }
                }

                _isChanged |= this._room_no != value;

                _room_no = value;

                RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string RoomTypeCode
        {
            get { return _room_type_code; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
                    }
                }

                _isChanged |= this._room_type_code != value;

                _room_type_code = value;

                RaisePropertyChanged("RoomTypeCode");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public short? StandardType
        {
            get { return _standard_type; }
            set
            {
                // The short? comparison works like the other lifted numeric ones: null and 0
                // differ.
                _isChanged |= this._standard_type != value;

                _standard_type = value;

                RaisePropertyChanged("StandardType");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Standard
        {
            get { return _standard; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Standard", value, value.ToString());
                    }
                }

                _isChanged |= this._standard != value;

                _standard = value;

                RaisePropertyChanged("Standard");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public int? IsHandPrice
        {
            get { return _is_handprice; }
            set
            {
                // Any int is accepted. Nothing restricts the value to a flag-like range such as 0
                // and 1.
                _isChanged |= this._is_handprice != value;

                _is_handprice = value;

                RaisePropertyChanged("IsHandPrice");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public decimal? Price
        {
            get { return _price; }
            set
            {
                // There is no sign or range check; a negative price is stored and sets the flag
                // like any other change.
                _isChanged |= this._price != value;

                _price = value;

                RaisePropertyChanged("Price");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string MarketType
        {
            get { return _market_type; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for MarketType", value, value.ToString());
                    }
                }

                _isChanged |= this._market_type != value;

                _market_type = value;

                RaisePropertyChanged("MarketType");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Channel
        {
            get { return _channel; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Channel", value, value.ToString());
                    }
                }

                _isChanged |= this._channel != value;

                _channel = value;

                RaisePropertyChanged("Channel");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public DateTime? CheckInTime
        {
            get { return _check_in_time; }
            set
            {
                // DateTime equality compares ticks only. A value with the same ticks but a
                // different Kind, for example Local instead of Utc, does not set the flag, yet it
                // still replaces the stored Kind.
                _isChanged |= this._check_in_time != value;

                _check_in_time = value;

                RaisePropertyChanged("CheckInTime");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public DateTime? DueCheckOutTime
        {
            get { return _due_check_out_time; }
            set
            {
                // Nothing compares this with CheckInTime or Days. A check-out earlier than
                // check-in is accepted.
                _isChanged |= this._due_check_out_time != value;

                _due_check_out_time = value;

                RaisePropertyChanged("DueCheckOutTime");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public int? Days
        {
            get { return _days; }
            set
            {
                // Unlike PliveDays, this nullable count feeds the dirty flag and can hold null.
                _isChanged |= this._days != value;

                _days = value;

                RaisePropertyChanged("Days");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public short? Secrecy
        {
            get { return _secrecy; }
            set
            {
                _isChanged |= this._secrecy != value;

                _secrecy = value;

                RaisePropertyChanged("Secrecy");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Address
        {
            get { return _address; }
            set
            {
                if (value != null)
                {
                    // Address allows up to 256 characters, the same as Others.
                    if (value.Length > 256)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
                    }
                }

                _isChanged |= this._address != value;

                _address = value;

                RaisePropertyChanged("Address");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Others
        {
            get { return _others; }
            set
            {
                if (value != null)
                {
                    // Others shares Address's 256-character limit; 257 characters throws.
                    if (value.Length > 256)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Others", value, value.ToString());
                    }
                }

                _isChanged |= this._others != value;

                _others = value;

                RaisePropertyChanged("Others");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public short? CallLevel
        {
            get { return _call_level; }
            set
            {
                _isChanged |= this._call_level != value;

                _call_level = value;

                RaisePropertyChanged("CallLevel");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public short? AccountTo
        {
            get { return _account_to; }
            set
            {
                _isChanged |= this._account_to != value;

                _account_to = value;

                RaisePropertyChanged("AccountTo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public short? FreeTalk
        {
            get { return _free_talk; }
            set
            {
                _isChanged |= this._free_talk != value;

                _free_talk = value;

                RaisePropertyChanged("FreeTalk");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public DateTime? CreateTime
        {
            get { return _create_time; }
            set
            {
                // CreateTime goes through the same tracked setter, so assigning it after
                // construction marks the order changed.
                _isChanged |= this._create_time != value;

                _create_time = value;

                RaisePropertyChanged("CreateTime");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string MemberAccNo
        {
            get { return _member_acc_no; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for MemberAccNo", value, value.ToString());
                    }
                }

                _isChanged |= this._member_acc_no != value;

                _member_acc_no = value;

                RaisePropertyChanged("MemberAccNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string UnitAccNo
        {
            get { return _unit_acc_no; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for UnitAccNo", value, value.ToString());
                    }
                }

                _isChanged |= this._unit_acc_no != value;

                _unit_acc_no = value;

                RaisePropertyChanged("UnitAccNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string InClassNo
        {
            get { return _in_class_no; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for InClassNo", value, value.ToString());
                    }
                }

                _isChanged |= this._in_class_no != value;

                _in_class_no = value;

                RaisePropertyChanged("InClassNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string InCreater
        {
            get { return _in_creater; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for InCreater", value, value.ToString());
                    }
                }

                _isChanged |= this._in_creater != value;

                _in_creater = value;

                RaisePropertyChanged("InCreater");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Salesman
        {
            get { return _salesman; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Salesman", value, value.ToString());
                    }
                }

                _isChanged |= this._salesman != value;

                _salesman = value;

                RaisePropertyChanged("Salesman");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string InvoiceNo
        {
            get { return _invoice_no; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for InvoiceNo", value, value.ToString());
                    }
                }

                _isChanged |= this._invoice_no != value;

                _invoice_no = value;

                RaisePropertyChanged("InvoiceNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string ParkNo
        {
            get { return _park_no; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for ParkNo", value, value.ToString());
                    }
                }

                _isChanged |= this._park_no != value;

                _park_no = value;

                RaisePropertyChanged("ParkNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public short? NeedBreakfast
        {
            get { return _need_breakfast; }
            set
            {
                // NeedBreakfast is tracked separately from the Breakfast text. Nothing keeps the
                // two consistent.
                _isChanged |= this._need_breakfast != value;

                _need_breakfast = value;

                RaisePropertyChanged("NeedBreakfast");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Breakfast
        {
            get { return _breakfast; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Breakfast", value, value.ToString());
                    }
                }

                _isChanged |= this._breakfast != value;

                _breakfast = value;

                RaisePropertyChanged("Breakfast");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                if (value != null)
                {
                    // Remark allows 512 characters, matching RoomManageRemark.
                    if (value.Length > 512)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                    }
                }

                _isChanged |= this._remark != value;

                _remark = value;

                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string ActivityCode
        {
            get { return _activity_code; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for ActivityCode", value, value.ToString());
                    }
                }

                _isChanged |= this._activity_code != value;

                _activity_code = value;

                RaisePropertyChanged("ActivityCode");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string GuaranteeNo
        {
            get { return _guarantee_no; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for GuaranteeNo", value, value.ToString());
                    }
                }

                _isChanged |= this._guarantee_no != value;

                _guarantee_no = value;

                RaisePropertyChanged("GuaranteeNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string ArchivesNo
        {
            get { return _archives_no; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
                    }
                }

                _isChanged |= this._archives_no != value;

                _archives_no = value;

                RaisePropertyChanged("ArchivesNo");
            }
        }

        #region Is Changed property and methods

        /// <summary>
        /// This property is read-only. Inside this class only the setters and MarkAsDeleted write
        /// _isChanged, and none of them set it back to false.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        /// <summary>
        /// IsDeleted turns true only through MarkAsDeleted, and nothing in this class clears it.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        #endregion Is Changed property and methods





        /// <summary>
        /// Model property
        /// </summary>
        public string ThirdOrderNo
        {
            get { return _third_order_no; }
            set
            {
                // ThirdOrderNo keeps the 32-character limit. The OrderSource, OrderType, GroupMark
                // and InOrderNo setters below have no length check at all.
                if (value != null)
                {
                    if (value.Length > 32)
                    {
                        throw new ArgumentOutOfRangeException("Invalid value for ThirdOrderNo", value, value.ToString());
                    }
                }

                _isChanged |= this._third_order_no != value;

                _third_order_no = value;

                RaisePropertyChanged("ThirdOrderNo");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string OrderSource
        {
            get { return _order_source; }
            set
            {
                // No length check applies here, but the dirty flag is still updated, unlike the
                // untracked long-stay setters above.
                _isChanged |= this._order_source != value;

                _order_source = value;

                RaisePropertyChanged("OrderSource");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string OrderType
        {
            get { return _order_type; }
            set
            {
                _isChanged |= this._order_type != value;

                _order_type = value;

                RaisePropertyChanged("OrderType");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string GroupMark
        {
            get { return _group_mark; }
            set
            {
                _isChanged |= this._group_mark != value;

                _group_mark = value;

                RaisePropertyChanged("GroupMark");
            }
        }
        /// <summary>
        /// 绑定入住订单号
        /// </summary>
        public string InOrderNo
        {
            get { return _inOrderNo; }
            set
            {
                // InOrderNo is tracked by the dirty flag like the validated fields, yet has no
                // length limit. Null, empty and long strings are all stored.
                _isChanged |= this._inOrderNo != value;

                _inOrderNo = value;

                RaisePropertyChanged("InOrderNo");
            }
        }
        #region Is Deleted property and methods

        /// <summary>
        /// MarkAsDeleted sets both flags without raising any property-change notice. Calling it
        /// again changes nothing further, and no method here reverses it.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;

            _isChanged = true;
        }

        #endregion




        #region Private fields

        /// <summary>
        /// The dirty flag is shared by all tracked setters. Apart from its false default, it is
        /// only ever OR-ed toward true or set true by MarkAsDeleted.
        /// </summary>
        private bool _isChanged;

        private bool _isDeleted;

        private long? _id;

        private string _order_no;

        private string _hotelcode;

        private string _name;

        private string _spell;

        private string _cred_type_code;

        private string _cred_no;

        private string _email;

        private string _room_no;

        private string _room_type_code;

        private short? _standard_type;

        private string _standard;

        private int? _is_handprice;

        private decimal? _price;

        private string _market_type;

        private string _channel;

        private DateTime? _check_in_time;

        private DateTime? _due_check_out_time;

        private int? _days;

        private short? _secrecy;

        private string _address;

        private string _others;

        private short? _call_level;

        private short? _account_to;

        private short? _free_talk;

        private DateTime? _create_time;

        private string _member_acc_no;

        private string _unit_acc_no;

        private string _in_class_no;

        private string _in_creater;

        private string _salesman;

        private string _invoice_no;

        private string _park_no;

        private short? _need_breakfast;

        private string _breakfast;

        private string _remark;

        private string _activity_code;

        private string _guarantee_no;

        private string _archives_no;

        private string _medi_code;

        private string _room_manage_state;

        private string _room_manage_remark;

        private string _rela_code;

        private string _room_code;

        private decimal? _credit_limit;

        private string _in_state1;

        private string _in_state2;

        private TRAutoScheme _trAutoScheme;
        /// <summary>
        /// _thAccountses stays null until the ThAccountses getter first creates it or a list is
        /// assigned.
        /// </summary>
        private List<THAccounts> _thAccountses;

        private string _cancel_auto;

        private string _order_source;

        private string _order_type;

        private string _group_mark;

        private string _third_order_no;

        private decimal? _room_credit_limit;

        private decimal? _gift_flash_limit;

        private string _receptionist;
        /// <summary>
        /// _isboot is seeded with 未启 by the constructor rather than left null.
        /// </summary>
        private string _isboot;
        private string _inOrderNo;
        /// <summary>
        /// This is a non-nullable int, so it holds 0 by default rather than null.
        /// </summary>
        private int _plivedays;

        private DateTime? _plivedate;
        /// <summary>
        /// _room and _room_price_code are declared public. Code outside the class can assign them
        /// directly, which skips the Room and RoomPriceCode setters and their notices.
        /// </summary>
        public TRRoom _room;
        public string _room_price_code;
        #endregion Private fields
    }
}
