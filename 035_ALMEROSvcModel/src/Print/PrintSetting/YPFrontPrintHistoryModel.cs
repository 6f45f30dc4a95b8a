/*
 * A change-tracking view model for one print-history record: an id, a bill type and number, a
 * print time, and two code strings. Every setter compares the incoming value with the stored one,
 * ORs the result into _isChanged, stores the value, and then raises a property-change notification
 * through the base class. BillNo, SiteCode and HotelCode reject strings longer than 32 characters
 * before any state changes. MarkAsDeleted sets both flags, and nothing in this class clears them
 * again.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Print.PrintSetting
{
    public class YPFrontPrintHistoryModel : BaseViewModel
    {
        /// <summary>
        /// Sticky dirty flag: setters OR into it, so changing Id from 5 to 6 and then back to 5
        /// still leaves it true.
        /// </summary>
        private bool _isChanged;

        private bool _isDeleted;

        /// <summary>
        /// Each assignment writes the value the field already has, so a new instance starts with
        /// every property null and both flags false.
        /// </summary>
        public YPFrontPrintHistoryModel()
        {
            _id = default(Int64?);
            _bill_type = default(String);
            _bill_no = default(String);
            _print_time = default(DateTime?);
            _site_code = default(String);
            _hotel_code = default(String);
        }

        private Int64? _id;

        public Int64? Id
        {
            get
            {
                return _id;
            }
            set
            {
                _isChanged |= _id != value;
                _id = value;
                // Raised even when the value was equal, so listeners can get a notification while
                // IsChanged stays false.
                RaisePropertyChanged("Id");
            }
        }

        private String _bill_type;

        public String BillType
        {
            get
            {
                return _bill_type;
            }
            set
            {
                _isChanged |= _bill_type != value;
                _bill_type = value;
                RaisePropertyChanged("BillType");
            }
        }

        private String _bill_no;

        public String BillNo
        {
            get
            {
                return _bill_no;
            }
            set
            {
                // Null passes. A 32-character string is kept, while a 33-character one throws here
                // and leaves the old value and the flag unchanged.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for BillNo", value, value.ToString());
                }
                _isChanged |= _bill_no != value;
                _bill_no = value;
                RaisePropertyChanged("BillNo");
            }
        }

        private DateTime? _print_time;

        public DateTime? PrintTime
        {
            get
            {
                return _print_time;
            }
            set
            {
                // The lifted comparison on DateTime? counts null to a time, or one time to
                // another, as a change. Null to null does not count.
                _isChanged |= _print_time != value;
                _print_time = value;
                RaisePropertyChanged("PrintTime");
            }
        }

        private String _site_code;

        public String SiteCode
        {
            get
            {
                return _site_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }
                _isChanged |= _site_code != value;
                _site_code = value;
                RaisePropertyChanged("SiteCode");
            }
        }

        private String _hotel_code;

        public String HotelCode
        {
            get
            {
                return _hotel_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
                RaisePropertyChanged("HotelCode");
            }
        }

        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
        }

        /// <summary>
        /// Raises no notification, so bound views are not told that IsDeleted or IsChanged became
        /// true.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
