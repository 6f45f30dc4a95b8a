/*
 * Holds the header of a print history record (table, order, bill type, times, printer code and
 * site) together with a list of YPPrintHistoryDetailsModel items. Scalar setters follow the detail
 * class's pattern: string length check, sticky change flag, store, then RaisePropertyChanged. The
 * detail list differs: its getter creates an empty list on first read, and its setter compares by
 * reference and sends no notification. The header's IsChanged covers only its own fields and the
 * list reference. Edits inside detail items or to the list's contents show up only in each item's
 * own IsChanged.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Print.PrintSetting
{
    [System.Serializable]
    public sealed class YPPrintHistoryModel : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// Leaves _PrintHistoryDetailsList null; the getter fills it lazily, so callers never see
        /// null through the property.
        /// </summary>
        public YPPrintHistoryModel()
        {
            this._id = default(System.Nullable<long>);
            this._table_no = default(string);
            this._bill_type = default(System.Nullable<short>);
            this._order_no = default(string);
            this._submit_time = default(System.Nullable<System.DateTime>);
            this._begintime = default(System.Nullable<System.DateTime>);
            this._endtime = default(System.Nullable<System.DateTime>);
            this._print_code = default(string);
            this._remark = default(string);
            this._site_code = default(string);
            this._site_name = default(string);
            this._PrintHistoryDetailsList = default(List<YPPrintHistoryDetailsModel>);

        }

        public System.Nullable<long> Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._isChanged = this._isChanged || (this._id != value);
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        public string TableNo
        {
            get
            {
                return this._table_no;
            }
            set
            {
                // TableNo is capped at 32 characters; a 33-character value throws before the
                // field, the flag or the notification is touched.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for TableNo", value, value.ToString());
                }
                else
                {
                    // Once _isChanged is true the OR short-circuits, so later assignments cannot
                    // reset it even if they restore the first value.
                    this._isChanged = this._isChanged || (this._table_no != value);
                    this._table_no = value;
                    this.RaisePropertyChanged("TableNo");
                }
            }
        }
        public string SiteName
        {
            get
            {
                return this._site_name;
            }
            set
            {
                // SiteName allows 64 characters, twice the 32 used by the code fields here.
                if (value != null && value.Length > 64)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SiteName", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._site_name != value);
                    this._site_name = value;
                    this.RaisePropertyChanged("SiteName");
                }
            }
        }

        public System.Nullable<short> BillType
        {
            get
            {
                return this._bill_type;
            }
            set
            {
                // This spelled-out HasValue comparison behaves like a lifted !=: null to null is
                // no change, null to 3 or 3 to null is a change, and 3 to 4 is a change. The same
                // form is used for every nullable short and DateTime setter in this class.
                this._isChanged = this._isChanged || ((this._bill_type.HasValue == value.HasValue) ? ((this._bill_type.HasValue) ? this._bill_type.GetValueOrDefault() != value.GetValueOrDefault() : false) : true);
                this._bill_type = value;
                this.RaisePropertyChanged("BillType");
            }
        }

        public string OrderNo
        {
            get
            {
                return this._order_no;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for OrderNo", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._order_no != value);
                    this._order_no = value;
                    this.RaisePropertyChanged("OrderNo");
                }
            }
        }

        public System.Nullable<System.DateTime> SubmitTime
        {
            get
            {
                return this._submit_time;
            }
            set
            {
                // DateTime equality compares Ticks only, so two values for the same instant with
                // different Kind count as equal and do not raise the flag.
                this._isChanged = this._isChanged || ((this._submit_time.HasValue == value.HasValue) ? ((this._submit_time.HasValue) ? this._submit_time.GetValueOrDefault() != value.GetValueOrDefault() : false) : true);
                this._submit_time = value;
                this.RaisePropertyChanged("SubmitTime");
            }
        }

        public string PrintCode
        {
            get
            {
                return this._print_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for PrintCode", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._print_code != value);
                    this._print_code = value;
                    this.RaisePropertyChanged("PrintCode");
                }
            }
        }

        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                if (value != null && value.Length > 512)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._remark != value);
                    this._remark = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }

        /// <summary>
        /// No check keeps BeginTime before EndTime; each is stored independently.
        /// </summary>
        public System.Nullable<System.DateTime> BeginTime
        {
            get
            {
                return this._begintime;
            }
            set
            {
                this._isChanged = this._isChanged || ((this._begintime.HasValue == value.HasValue) ? ((this._begintime.HasValue) ? this._begintime.GetValueOrDefault() != value.GetValueOrDefault() : false) : true);
                this._begintime = value;
                this.RaisePropertyChanged("BeginTime");
            }
        }

        public System.Nullable<System.DateTime> EndTime
        {
            get
            {
                return this._endtime;
            }
            set
            {
                this._isChanged = this._isChanged || ((this._endtime.HasValue == value.HasValue) ? ((this._endtime.HasValue) ? this._endtime.GetValueOrDefault() != value.GetValueOrDefault() : false) : true);
                this._endtime = value;
                this.RaisePropertyChanged("EndTime");
            }
        }

        public string SiteCode
        {
            get
            {
                return this._site_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._site_code != value);
                    this._site_code = value;
                    this.RaisePropertyChanged("SiteCode");
                }
            }
        }
        public System.Collections.Generic.List<YPPrintHistoryDetailsModel> PrintHistoryDetailsList
        {
            get
            {
                // When the field is null, the getter stores a new empty list and returns it; that
                // assignment does not touch _isChanged. Items added through the returned list do
                // not mark this record changed either.
                return this._PrintHistoryDetailsList ?? (this._PrintHistoryDetailsList = new System.Collections.Generic.List<YPPrintHistoryDetailsModel>());
            }
            set
            {
                // object.Equals on List<T> compares references, so assigning a different list with
                // the same items marks the record changed, while reassigning the same instance
                // does not; no RaisePropertyChanged follows, unlike the other setters.
                this._isChanged = this._isChanged || !object.Equals(this._PrintHistoryDetailsList, value);
                this._PrintHistoryDetailsList = value;
            }
        }

        public bool IsChanged
        {
            get
            {
                return this._isChanged;
            }
        }

        public bool IsDeleted
        {
            get
            {
                return this._isDeleted;
            }
        }

        /// <summary>
        /// Flags the header only; each item in PrintHistoryDetailsList keeps its own IsDeleted
        /// false unless marked separately.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }

        // Private fields
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted.
        /// </summary>
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _table_no;
        private System.Nullable<short> _bill_type;
        private string _order_no;
        private System.Nullable<System.DateTime> _begintime;
        private System.Nullable<System.DateTime> _submit_time;
        private System.Nullable<System.DateTime> _endtime;
        private string _print_code;
        private string _remark;
        private string _site_code;
        private string _site_name;
        /// <summary>
        /// The backing list is public, so code writing to it directly skips the setter and leaves
        /// _isChanged as it was.
        /// </summary>
        public System.Collections.Generic.List<YPPrintHistoryDetailsModel> _PrintHistoryDetailsList;
    }

}
