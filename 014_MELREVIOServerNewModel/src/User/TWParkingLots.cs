// Stand-in: TWParkingLots (车位) was missing from the first commit. Written from its callers (022
// IUParkingManagementService, 041 UserConnect, 003 CarRegistrationVM and CarRenewalVM, which name it
// MELREVIO.Server.NewModel.User.TWParkingLots) with the members they use.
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
        private bool _isChanged;
        private string _hotel_code;
        private string _space_code;
        private string _space_title;

        public TWParkingLots()
        {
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
                _isChanged |= _space_title != value;
                _space_title = value;
                RaisePropertyChanged("SpaceTitle");
            }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
