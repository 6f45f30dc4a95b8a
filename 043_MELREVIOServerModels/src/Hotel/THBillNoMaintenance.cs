/*
 * Models one hotel's bill numbering row: a hotel code, a bill type, the highest bill number and an
 * id. Every setter first checks whether the new value differs from the stored one and ORs that
 * result into a shared changed flag. It then stores the value and raises a notification naming the
 * property. MarkAsDeleted also sets a deleted flag, and IsChanged and IsDeleted expose both flags
 * read-only.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.Server.Models.Hotel
{
    [Serializable]
    public sealed class THBillNoMaintenance : BaseViewModel
    {

        #region Private Variables
        private bool _isChanged;
        private bool _isDeleted;
        private long _id;
        private string _hotelcode;
        private string _billtype;
        private long _billmaxnum;

        #endregion //Private Variables

        #region Constructors
        public THBillNoMaintenance()
        {
            _id = 0;
            _hotelcode = null;
            _billtype = null;
            _billmaxnum = 0;
        }
        #endregion //Constructors


        #region Public Properties
        public long Id
        {
            get { return _id; }
            set
            {
                // The |= keeps the flag sticky: setting Id from 0 to 5 marks the row changed, and
                // setting it back to 0 later leaves it marked.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public string HotelCode
        {
            get { return _hotelcode; }
            set
            {
                if (value != null)
                {
                    // A 51-character code throws here, before any field or flag is touched, so the
                    // object keeps its prior state; null skips the check entirely.
                    if (value.Length > 50)
                        throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotelcode != value;
                _hotelcode = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public string BillType
        {
            get { return _billtype; }
            set
            {
                if (value != null)
                {
                    // BillType allows at most 16 characters, so a 17-character value throws and
                    // leaves the stored type and the flag unchanged.
                    if (value.Length > 16)
                        throw new ArgumentOutOfRangeException("Invalid value for BillType", value, value.ToString());
                }
                _isChanged |= _billtype != value;
                _billtype = value;
                RaisePropertyChanged("BillType");
            }
        }

        public long BillMaxNum
        {
            get { return _billmaxnum; }
            set
            {
                _isChanged |= _billmaxnum != value;
                _billmaxnum = value;
                RaisePropertyChanged("BillMaxNum");
            }
        }


        public bool IsChanged { get { return _isChanged; } }
        public bool IsDeleted { get { return _isDeleted; } }

        #endregion //Public Properties


        #region Public Methods
        public void MarkAsDeleted()
        {
            // Deletion counts as a change, so IsChanged is true for a deleted row even if no
            // property was ever set.
            _isDeleted = true;
            _isChanged = true;
        }
        #endregion //Public Methods

    }

}
