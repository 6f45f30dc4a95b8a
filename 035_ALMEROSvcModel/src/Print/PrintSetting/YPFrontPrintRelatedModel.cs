/*
 * A change-tracking view model that holds an id, a related code, a bill number, and site and hotel
 * codes. Each setter ORs "value differs from stored" into _isChanged, stores the value and
 * notifies through the base class's RaisePropertyChanged. BillNo, SiteCode and HotelCode are
 * capped at 32 characters and throw before any state changes, while RelatedCode has no length
 * check. MarkAsDeleted turns on both flags, and nothing here turns them off.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Print.PrintSetting
{
    public class YPFrontPrintRelatedModel : BaseViewModel
    {
        /// <summary>
        /// Set only by setters that see a different value and by MarkAsDeleted. String != compares
        /// contents, so assigning an equal string leaves it false.
        /// </summary>
        private bool _isChanged;

        private bool _isDeleted;

        public YPFrontPrintRelatedModel()
        {
            _id = default(Int64?);
            _related_code = default(String);
            _bill_no = default(String);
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
                RaisePropertyChanged("Id");
            }
        }

        private String _related_code;

        public String RelatedCode
        {
            get
            {
                return _related_code;
            }
            // Accepts any length, unlike the other three strings in this class.
            set
            {
                _isChanged |= _related_code != value;
                _related_code = value;
                RaisePropertyChanged("RelatedCode");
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
                // The check runs before the flag and field are updated, so a rejected 40-character
                // value leaves the object exactly as it was.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for BillNo", value, value.ToString());
                }
                _isChanged |= _bill_no != value;
                _bill_no = value;
                RaisePropertyChanged("BillNo");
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
        /// Setting _isChanged here makes a deleted record count as changed even if no property was
        /// ever assigned.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
