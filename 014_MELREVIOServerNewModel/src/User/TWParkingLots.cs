// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.User.TWParkingLots，车位），按调用方（022 IUParkingManagementService、041 UserConnect、
// 003 CarRegistrationVM 与 CarRenewalVM，后两者以 MELREVIO.Server.NewModel.User.TWParkingLots 称呼它）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// 车位: a parking space of a hotel; TUParkingManagement.ParkingLot holds its SpaceCode. Setters record
    /// changes in _isChanged.
    /// </summary>
    [Serializable]
    public class TWParkingLots : BaseViewModel
    {
        /// <summary>
        /// The flag latches true on the first real change to any of the three properties. Setting
        /// an equal value, including null over null, leaves it false.
        /// </summary>
        private bool _isChanged;
        private string _hotel_code;
        private string _space_code;
        private string _space_title;

        public TWParkingLots()
        {
            // Assigning the fields directly raises no notices and leaves the change flag
            // untouched.
            _hotel_code = null;
            _space_code = null;
            _space_title = null;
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

        public string SpaceCode
        {
            get { return _space_code; }
            set
            {
                // The code is stored as given, with no uniqueness check within its hotel and no
                // trimming.
                _isChanged |= _space_code != value;
                _space_code = value;
                RaisePropertyChanged("SpaceCode");
            }
        }

        public string SpaceTitle
        {
            get { return _space_title; }
            set
            {
                // SpaceTitle is display text only; changing it still counts as a change for
                // IsChanged.
                _isChanged |= _space_title != value;
                _space_title = value;
                RaisePropertyChanged("SpaceTitle");
            }
        }

        /// <summary>
        /// The flag reflects only setter calls made after construction, and nothing shown here
        /// clears it.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
