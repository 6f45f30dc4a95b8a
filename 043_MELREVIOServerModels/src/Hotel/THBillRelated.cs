/*
 * Links a bill number to a related code within a hotel, with an id. Each setter first checks
 * string length where a limit applies. It then folds whether the value differs into a sticky
 * changed flag, stores the value and raises a notification naming the property. MarkAsDeleted sets
 * both the deleted and changed flags, IsChanged and IsDeleted expose them read-only, and no member
 * here clears either flag.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.Server.Models.Hotel
{
    [Serializable]
    public sealed class THBillRelated : BaseViewModel
    {

        #region Private Variables
        private bool _isChanged;
        private bool _isDeleted;
        private long _id;
        private string _billno;
        private string _relatedcode;
        private string _hotelcode;

        #endregion //Private Variables

        #region Constructors
        public THBillRelated()
        {
            _id = 0;
            _billno = null;
            _relatedcode = null;
            _hotelcode = null;
        }
        #endregion //Constructors


        #region Public Properties
        public long Id
        {
            get { return _id; }
            set
            {
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string BillNo
        {
            get { return _billno; }
            set
            {
                if (value != null)
                {
                    // BillNo and RelatedCode share a 32-character limit and HotelCode allows 50.
                    // All three accept null, and null counts as a change when the stored value was
                    // not null.
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for BillNo", value, value.ToString());
                }
                // String != compares contents, so assigning an equal string from another source,
                // such as a second copy of "B12", leaves the flag as it was.
                _isChanged |= _billno != value;
                _billno = value;
                RaisePropertyChanged("BillNo");
            }
        }

        public string RelatedCode
        {
            get { return _relatedcode; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 32)
                        throw new ArgumentOutOfRangeException("Invalid value for RelatedCode", value, value.ToString());
                }
                _isChanged |= _relatedcode != value;
                _relatedcode = value;
                RaisePropertyChanged("RelatedCode");
            }
        }

        public string HotelCode
        {
            get { return _hotelcode; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 50)
                        throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotelcode != value;
                _hotelcode = value;
                RaisePropertyChanged("HotelCode");
            }
        }


        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }

        #endregion //Public Properties


        #region Public Methods
        public void MarkAsDeleted()
        {
            // Marks the row deleted without clearing any field values, so its data can still be
            // read afterwards.
            _isDeleted = true;
            _isChanged = true;
        }
        #endregion //Public Methods

    }

}
