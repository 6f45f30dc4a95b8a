/*
 * Holds a guest profile record as a bindable data object. It covers identity, certificate,
 * contact, address, blacklist and remark fields, photo and picture bytes, birth-date parts and a
 * total storage time. Most setters follow one order: a string length check that throws before
 * anything changes, then merging the comparison into a shared change flag, storing the value, and
 * raising a property-changed notification through the base view model. TotalStorageTime is the
 * exception: its setter only stores the value. Birthday and the separate BirthYear, BirthMonth,
 * BirthDate and BirthQuery values are each set on their own, and no setter derives one from
 * another.
 */
using System;
using System.ServiceModel;
using System.Security.Cryptography;

using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User {
    /// <summary>
    /// 客人档案
    /// </summary>
    [Serializable]
    public class TUGuest : MELREVIO.Shared.BaseModel.BaseViewModel {
        

        /// <summary>
        /// Sticky dirty flag shared by every notifying setter. Each setter ORs its comparison into
        /// it, so once true it stays true even if a value is later set back to what it was. Nothing
        /// in this class resets it.
        /// </summary>
        bool _isChanged;

        /// <summary>
        /// Assigned only by MarkAsDeleted, and only to true.
        /// </summary>
        bool _isDeleted;

        System.Nullable<long> _id;

        string _archives_no;

        string _name;

        string _spell;

        string _cert_type;

        string _cert_no;

        string _nationality;

        System.Nullable<short> _sex;

        System.Nullable<System.DateTime> _birthday;

        string _mobile;

        string _email;

        string _qq;

        string _weixin;

        string _creater;

        System.Nullable<System.DateTime> _create_time;

        string _regions;

        string _address;

        string _hobby;

        string _company;

        string _car_no;

        string _need;

        System.Nullable<short> _black;

        string _black_reason;

        System.Nullable<System.DateTime> _black_time;

        string _black_creater;

        string _remark;

        /// <summary>
        /// Photo and picture bytes. The constructor sets them to empty arrays rather than null.
        /// </summary>
        byte[] _photo;

        byte[] _picture;

        string _nation;

        /// <summary>
        /// Decimal, not nullable, so it reads as zero until assigned.
        /// </summary>
        decimal _total_storage_time;

        System.Nullable<short> _birth_year;

        System.Nullable<short> _birth_month;

        System.Nullable<short> _birth_date;

        /// <summary>
        /// Nullable int. Its setter does no range check, so any int or null is accepted.
        /// </summary>
        System.Nullable<int> _birth_query;
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public TUGuest () {
            // Unlike the other reference fields, Photo and Picture start as zero-length arrays, so
            // their getters return non-null until a caller assigns null. TotalStorageTime starts
            // at zero. Both flags stay false, so a new instance reports IsChanged false.
            _id = null;
            _archives_no = null;
            _name = null;
            _spell = null;
            _cert_type = null;
            _cert_no = null;
            _nationality = null;
            _sex = null;
            _birthday = null;
            _mobile = null;
            _email = null;
            _qq = null;
            _weixin = null;
            _creater = null;
            _create_time = null;
            _regions = null;
            _address = null;
            _hobby = null;
            _company = null;
            _car_no = null;
            _need = null;
            _black = null;
            _black_reason = null;
            _black_time = null;
            _black_creater = null;
            _remark = null;
            _photo = new byte[0];
            _picture = new byte[0];
            _nation = null;
            _total_storage_time = new decimal();
            _birth_year = null;
            _birth_month = null;
            _birth_date = null;
            _birth_query = null;
        }

        public System.Nullable<short> BirthYear {
            get {
                return _birth_year;
            }
            set {
                // Lifted != on short? treats null and null as equal: null over null is not a
                // change, while 1990 over null is. No range check applies, so any short value is
                // accepted as a year.
                _isChanged = _isChanged || _birth_year != value;
                _birth_year = value;
                RaisePropertyChanged("BirthYear");
            }
        }
        
        public System.Nullable<short> BirthMonth {
            get {
                return _birth_month;
            }
            set {
                _isChanged = _isChanged || _birth_month != value;
                _birth_month = value;
                RaisePropertyChanged("BirthMonth");
            }
        }
        
        public System.Nullable<short> BirthDate {
            get {
                return _birth_date;
            }
            set {
                _isChanged = _isChanged || _birth_date != value;
                _birth_date = value;
                RaisePropertyChanged("BirthDate");
            }
        }
        
        public System.Nullable<int> BirthQuery {
            get {
                return _birth_query;
            }
            set {
                _isChanged = _isChanged || _birth_query != value;
                _birth_query = value;
                RaisePropertyChanged("BirthQuery");
            }
        }
        
        public decimal TotalStorageTime {
            get {
                return _total_storage_time;
            }
            set {
                // This only stores the value. It does not touch the change flag or raise a
                // notification, so IsChanged does not reflect edits here and bound listeners are
                // not told about them.
                _total_storage_time = value;
            }
        }
        
        public byte[] Photo {
            get {
                return _photo;
            }
            set {
                // Arrays are compared by reference. Assigning a new array with the same bytes
                // counts as a change, while editing the bytes of the returned array in place
                // neither sets the flag nor raises a notification.
                _isChanged = _isChanged || _photo != value;
                _photo = value;
                RaisePropertyChanged("Photo");
            }
        }
        
        public byte[] Picture {
            get {
                return _picture;
            }
            set {
                // Uses the same reference comparison as Photo: only a different array instance, or
                // a switch to or from null, counts as a change.
                _isChanged = _isChanged || _picture != value;
                _picture = value;
                RaisePropertyChanged("Picture");
            }
        }
        
        public System.Nullable<long> Id {
            get {
                return _id;
            }
            set {
                _isChanged = _isChanged || _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        
        public string ArchivesNo {
            get {
                return _archives_no;
            }
            set {
                // The check runs before any state change, so a rejected value leaves the field,
                // the flag and the listeners untouched. A value of 32 characters passes and one of
                // 33 throws. Null skips the check.
                if ((value != null) &&
                    (value.Length > 32)) {
                    // With this overload, the first argument becomes ParamName, the rejected value
                    // becomes ActualValue, and the value text becomes Message.
                    throw new System.ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
                }
                _isChanged = _isChanged || _archives_no != value;
                _archives_no = value;
                RaisePropertyChanged("ArchivesNo");
            }
        }
        
        public string Nation {
            get {
                return _nation;
            }
            set {
                // Nation has no length check, so a string of any length is accepted here.
                _isChanged = _isChanged || _nation != value;
                _nation = value;
                RaisePropertyChanged("Nation");
            }
        }
        
        public string Name {
            get {
                return _name;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }
                // String != compares content ordinally: an equal string is not a change, but
                // replacing null with the empty string is.
                _isChanged = _isChanged || _name != value;
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        
        public string Spell {
            get {
                return _spell;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Spell", value, value.ToString());
                }
                _isChanged = _isChanged || _spell != value;
                _spell = value;
                RaisePropertyChanged("Spell");
            }
        }
        
        public string CertType {
            get {
                return _cert_type;
            }
            set {
                // CertType has the tightest limit in this class, at 16 characters: 16 pass and 17
                // throw.
                if ((value != null) &&
                    (value.Length > 16)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for CertType", value, value.ToString());
                }
                _isChanged = _isChanged || _cert_type != value;
                _cert_type = value;
                RaisePropertyChanged("CertType");
            }
        }
        
        public string CertNo {
            get {
                return _cert_no;
            }
            set {
                // CertNo allows up to 64 characters.
                if ((value != null) &&
                    (value.Length > 64)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for CertNo", value, value.ToString());
                }
                _isChanged = _isChanged || _cert_no != value;
                _cert_no = value;
                RaisePropertyChanged("CertNo");
            }
        }
        
        public string Nationality {
            get {
                return _nationality;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Nationality", value, value.ToString());
                }
                _isChanged = _isChanged || _nationality != value;
                _nationality = value;
                RaisePropertyChanged("Nationality");
            }
        }
        
        public System.Nullable<short> Sex {
            get {
                return _sex;
            }
            set {
                _isChanged = _isChanged || _sex != value;
                _sex = value;
                RaisePropertyChanged("Sex");
            }
        }
        
        public System.Nullable<System.DateTime> Birthday {
            get {
                return _birthday;
            }
            set {
                // Null on either side counts as a change, so setting null over null still marks
                // the record changed. Only two non-null values with equal ticks leave the flag
                // alone. Setting Birthday does not update BirthYear, BirthMonth or BirthDate.
                _isChanged = _isChanged || (_birthday == null || value == null ||_birthday.Value != value.Value);
                _birthday = value;
                RaisePropertyChanged("Birthday");
            }
        }
        
        public string Mobile {
            get {
                return _mobile;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Mobile", value, value.ToString());
                }
                _isChanged = _isChanged || _mobile != value;
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }
        
        public string Email {
            get {
                return _email;
            }
            set {
                // Only the length is checked, up to 64 characters, and the content is not
                // otherwise validated.
                if ((value != null) &&
                    (value.Length > 64)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Email", value, value.ToString());
                }
                _isChanged = _isChanged || _email != value;
                _email = value;
                RaisePropertyChanged("Email");
            }
        }
        
        public string Qq {
            get {
                return _qq;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Qq", value, value.ToString());
                }
                _isChanged = _isChanged || _qq != value;
                _qq = value;
                RaisePropertyChanged("Qq");
            }
        }
        
        public string Weixin {
            get {
                return _weixin;
            }
            set {
                // Weixin allows 64 characters, double the 32 allowed for Qq and Mobile.
                if ((value != null) &&
                    (value.Length > 64)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Weixin", value, value.ToString());
                }
                _isChanged = _isChanged || _weixin != value;
                _weixin = value;
                RaisePropertyChanged("Weixin");
            }
        }
        
        public string Creater {
            get {
                return _creater;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                _isChanged = _isChanged || _creater != value;
                _creater = value;
                RaisePropertyChanged("Creater");
            }
        }
        
        public System.Nullable<System.DateTime> CreateTime {
            get {
                return _create_time;
            }
            set {
                // Uses the same null-means-changed rule as Birthday: null assigned over null still
                // sets the flag.
                _isChanged = _isChanged || (_create_time == null || value == null ||_create_time.Value != value.Value);
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }
        
        public string Regions {
            get {
                return _regions;
            }
            set {
                // Regions allows up to 128 characters, and Address allows 256.
                if ((value != null) &&
                    (value.Length > 128)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Regions", value, value.ToString());
                }
                _isChanged = _isChanged || _regions != value;
                _regions = value;
                RaisePropertyChanged("Regions");
            }
        }
        
        public string Address {
            get {
                return _address;
            }
            set {
                if ((value != null) &&
                    (value.Length > 256)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());
                }
                _isChanged = _isChanged || _address != value;
                _address = value;
                RaisePropertyChanged("Address");
            }
        }
        
        public string Hobby {
            get {
                return _hobby;
            }
            set {
                // Hobby, Company, Need, BlackReason and Remark all share the widest limit, 512
                // characters.
                if ((value != null) &&
                    (value.Length > 512)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Hobby", value, value.ToString());
                }
                _isChanged = _isChanged || _hobby != value;
                _hobby = value;
                RaisePropertyChanged("Hobby");
            }
        }
        
        public string Company {
            get {
                return _company;
            }
            set {
                if ((value != null) &&
                    (value.Length > 512)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Company", value, value.ToString());
                }
                _isChanged = _isChanged || _company != value;
                _company = value;
                RaisePropertyChanged("Company");
            }
        }
        
        public string CarNo {
            get {
                return _car_no;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for CarNo", value, value.ToString());
                }
                _isChanged = _isChanged || _car_no != value;
                _car_no = value;
                RaisePropertyChanged("CarNo");
            }
        }
        
        public string Need {
            get {
                return _need;
            }
            set {
                if ((value != null) &&
                    (value.Length > 512)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Need", value, value.ToString());
                }
                _isChanged = _isChanged || _need != value;
                _need = value;
                RaisePropertyChanged("Need");
            }
        }
        
        public System.Nullable<short> Black {
            get {
                return _black;
            }
            set {
                // Accepts any short value or null. Setting it does not fill or clear BlackReason,
                // BlackTime or BlackCreater, which are each set through their own setters.
                _isChanged = _isChanged || _black != value;
                _black = value;
                RaisePropertyChanged("Black");
            }
        }
        
        public string BlackReason {
            get {
                return _black_reason;
            }
            set {
                if ((value != null) &&
                    (value.Length > 512)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for BlackReason", value, value.ToString());
                }
                _isChanged = _isChanged || _black_reason != value;
                _black_reason = value;
                RaisePropertyChanged("BlackReason");
            }
        }
        
        public System.Nullable<System.DateTime> BlackTime {
            get {
                return _black_time;
            }
            set {
                // Uses the same null-means-changed rule as the other DateTime setters.
                _isChanged = _isChanged || (_black_time == null || value == null ||_black_time.Value != value.Value);
                _black_time = value;
                RaisePropertyChanged("BlackTime");
            }
        }
        
        public string BlackCreater {
            get {
                return _black_creater;
            }
            set {
                if ((value != null) &&
                    (value.Length > 32)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for BlackCreater", value, value.ToString());
                }
                _isChanged = _isChanged || _black_creater != value;
                _black_creater = value;
                RaisePropertyChanged("BlackCreater");
            }
        }
        
        public string Remark {
            get {
                return _remark;
            }
            set {
                // A value of 512 characters passes and one of 513 throws before the field changes.
                if ((value != null) &&
                    (value.Length > 512)) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                _isChanged = _isChanged || _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        
        /// <summary>
        /// True once any notifying setter has seen a differing value, or MarkAsDeleted has run.
        /// Changes to TotalStorageTime never affect it.
        /// </summary>
        public bool IsChanged {
            get { return _isChanged; }
        }
        
        public bool IsDeleted {
            get { return _isDeleted; }
        }
        
        public void MarkAsDeleted () {
            // Setting the change flag too means a deleted guest reads as changed even when no
            // property was modified.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
