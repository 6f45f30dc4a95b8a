// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.User.TUOwner，业主），按调用方（022 IOwnerService 与 IROwnerRelatedRoomService、041、053 HomeOwnerVm 与 EditHomeOwnerVm）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// 业主: an owner of rooms the hotel runs (RoomCount of them), with his certificate, phone and archive
    /// number. Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TUOwner : BaseViewModel
    {
        /// <summary>
        /// The flag starts false, and the constructor never touches it. Each setter can only turn
        /// it on, and nothing in this class turns it off, so it means the object was changed at
        /// least once after it was built.
        /// </summary>
        private bool _isChanged;
        private string _hotel_code;
        private string _archives_no;
        private string _name;
        private string _spell;
        private short? _sex;
        private string _cert_no;
        private DateTime? _birthday;
        private string _mobile;
        private int? _room_count;

        public TUOwner()
        {
            // These are direct field writes rather than setter calls, so a newly constructed owner
            // reports IsChanged as false.
            _hotel_code = null;
            _archives_no = null;
            _name = null;
            _spell = null;
            _sex = null;
            _cert_no = null;
            _birthday = null;
            _mobile = null;
            _room_count = null;
        }

        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // The old value is compared before it is overwritten. With HotelCode "A", setting
                // "A" again leaves the flag as it is, and setting "B" turns it on. Setting "A"
                // back afterwards still leaves it on. The string != operator compares text, not
                // references.
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string ArchivesNo
        {
            get { return _archives_no; }
            set
            {
                _isChanged |= _archives_no != value;
                _archives_no = value;
                RaisePropertyChanged("ArchivesNo");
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

        public string Spell
        {
            get { return _spell; }
            set
            {
                _isChanged |= _spell != value;
                _spell = value;
                RaisePropertyChanged("Spell");
            }
        }

        public short? Sex
        {
            get { return _sex; }
            set
            {
                // This is a lifted comparison on short?: going from null to 1 counts as a change,
                // but null to null does not.
                _isChanged |= _sex != value;
                _sex = value;
                RaisePropertyChanged("Sex");
            }
        }

        public string CertNo
        {
            get { return _cert_no; }
            set
            {
                _isChanged |= _cert_no != value;
                _cert_no = value;
                RaisePropertyChanged("CertNo");
            }
        }

        public DateTime? Birthday
        {
            get { return _birthday; }
            set
            {
                // DateTime? compares the full value, so the same day with a different time of day
                // counts as a change.
                _isChanged |= _birthday != value;
                _birthday = value;
                RaisePropertyChanged("Birthday");
            }
        }

        public string Mobile
        {
            get { return _mobile; }
            set
            {
                _isChanged |= _mobile != value;
                _mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }

        public int? RoomCount
        {
            get { return _room_count; }
            set
            {
                // RoomCount is only stored here; nothing in this class derives it from a list of
                // rooms.
                _isChanged |= _room_count != value;
                _room_count = value;
                RaisePropertyChanged("RoomCount");
            }
        }

        /// <summary>
        /// The property is read-only, so callers learn of real edits from it rather than from the
        /// property-changed events, which fire on every set, including a no-op one.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
