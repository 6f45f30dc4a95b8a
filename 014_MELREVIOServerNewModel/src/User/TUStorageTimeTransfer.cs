// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.User.TUStorageTimeTransfer，累计储值时长转移），
// 按调用方（022 IUAccumulateStorageTimeService、041、039 CheckInGuestInfoVM）用到的成员写出；它放在 TUAccumulateStorageTime 旁边。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// Moves a guest's accumulated storage time from one archive (FromArchivesNo) to another
    /// (ToArchivesNo). Setters record changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TUStorageTimeTransfer : BaseViewModel
    {
        /// <summary>
        /// The flag turns on once either archive number is set to a different value, and it stays
        /// on because nothing here resets it.
        /// </summary>
        private bool _isChanged;
        private string _from_archives_no;
        private string _to_archives_no;

        public TUStorageTimeTransfer()
        {
            // These direct writes bypass the setters, so building the object leaves IsChanged
            // false.
            _from_archives_no = null;
            _to_archives_no = null;
        }

        public string FromArchivesNo
        {
            get { return _from_archives_no; }
            set
            {
                // Nothing checks that FromArchivesNo and ToArchivesNo differ or are non-empty; the
                // same number in both is stored as given.
                _isChanged |= _from_archives_no != value;
                _from_archives_no = value;
                RaisePropertyChanged("FromArchivesNo");
            }
        }

        public string ToArchivesNo
        {
            get { return _to_archives_no; }
            set
            {
                _isChanged |= _to_archives_no != value;
                _to_archives_no = value;
                RaisePropertyChanged("ToArchivesNo");
            }
        }

        /// <summary>
        /// The getter exposes the latched flag only; the property-changed events cannot show
        /// whether a value really changed, because they fire on every set.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
