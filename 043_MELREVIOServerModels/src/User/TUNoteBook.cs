// 补写：首次提交缺少此类（MELREVIO.Server.Models.User.TUNoteBook，记事本：酒店对各平台账号的记事），按调用方（022 IUNoteBookService、041 UserConnect、
// 040 NoteBookVM 与 AddNoteBookVM）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    /// <summary>
    /// 记事本: one platform (Platform, Adress) with its account, password, phone and remark, kept per hotel.
    /// Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TUNoteBook : BaseViewModel
    {
        /// <summary>
        /// _isChanged is only ever OR-ed with a comparison, so once any setter sees a different
        /// value it stays true for the life of the object; for example, Platform set from null to
        /// "A" and back to null still leaves IsChanged true.
        /// </summary>
        private bool _isChanged;
        private long? _id;
        private string _hotel_code;
        private string _platform;
        private string _adress;
        private string _account;
        private string _password;
        private string _tel;
        private string _remark;

        /// <summary>
        /// The constructor writes the fields directly instead of through the setters, so a new
        /// object reports IsChanged false and raises no notifications.
        /// </summary>
        public TUNoteBook()
        {
            _id = null;
            _hotel_code = null;
            _platform = null;
            _adress = null;
            _account = null;
            _password = null;
            _tel = null;
            _remark = null;
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                // Id compares as a nullable long: null against null counts as unchanged, and null
                // against 5 as changed; the notification is raised in both cases.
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

        public string Platform
        {
            get { return _platform; }
            set
            {
                // String fields compare by value with !=, so assigning an equal string from
                // another instance leaves the flag alone, while null and an empty string count as
                // different.
                _isChanged |= _platform != value;
                _platform = value;
                RaisePropertyChanged("Platform");
            }
        }

        public string Adress
        {
            get { return _adress; }
            set
            {
                _isChanged |= _adress != value;
                _adress = value;
                RaisePropertyChanged("Adress");
            }
        }

        public string Account
        {
            get { return _account; }
            set
            {
                _isChanged |= _account != value;
                _account = value;
                RaisePropertyChanged("Account");
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                _isChanged |= _password != value;
                _password = value;
                RaisePropertyChanged("Password");
            }
        }

        public string Tel
        {
            get { return _tel; }
            set
            {
                _isChanged |= _tel != value;
                _tel = value;
                RaisePropertyChanged("Tel");
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                _isChanged |= _remark != value;
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// IsChanged has no setter and no member here clears _isChanged, so the flag reflects every
        /// edit since construction, not since the last save.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
