/*
 * Holds five nullable decimal amounts, a begin and end time, a hotel code and a site code, and
 * tracks whether any has been edited. Every setter flags a real change, stores the value, then
 * calls RaisePropertyChanged with the property name.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Hotel
{
    public class UnitAccModel: BaseViewModel
    {
        /// <summary>
        /// The amounts start at 0 rather than null, so assigning null to one counts as a change;
        /// the dates and codes start null, so assigning null to those does not.
        /// </summary>
        private decimal? _gz = 0;
        private decimal? _ysk = 0;
        private decimal? _xjsk = 0;
        private decimal? _yhksk = 0;
        private decimal? _qt = 0;
        private DateTime? _endtime = null;
        private DateTime? _bgtime = null;
        private string _hotel_code = null;
        private string _site_code = null;
        /// <summary>
        /// Any setter sets this when its new value differs from the old one, and nothing in this
        /// class clears it, so once true it stays true.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;

        public decimal? Gz
        {
            get { return _gz; }
            // The store and the notification run even when the value is unchanged: setting Gz to 0
            // on a fresh object notifies but leaves IsChanged false.
            set { if (_gz != value) { _isChanged = true; } _gz = value; RaisePropertyChanged("Gz"); }
        }
        public decimal? Ysk
        {
            get { return _ysk; }
            set { if (_ysk != value) { _isChanged = true; } _ysk = value; RaisePropertyChanged("Ysk"); }
        }
        public decimal? Xjsk
        {
            get { return _xjsk; }
            set { if (_xjsk != value) { _isChanged = true; } _xjsk = value; RaisePropertyChanged("Xjsk"); }
        }
        public decimal? Yhksk
        {
            get { return _yhksk; }
            set { if (_yhksk != value) { _isChanged = true; } _yhksk = value; RaisePropertyChanged("Yhksk"); }
        }
        public decimal? Qt
        {
            get { return _qt; }
            set { if (_qt != value) { _isChanged = true; } _qt = value; RaisePropertyChanged("Qt"); }
        }
        public DateTime? Endtime
        {
            get { return _endtime; }
            set { if (_endtime != value) { _isChanged = true; } _endtime = value; RaisePropertyChanged("Endtime"); }
        }
        public DateTime? Bgtime
        {
            get { return _bgtime; }
            set { if (_bgtime != value) { _isChanged = true; } _bgtime = value; RaisePropertyChanged("Bgtime"); }
        }
        public string HotelCode
        {
            get { return _hotel_code; }
            // String != compares contents, so assigning an equal but separate string is not a
            // change.
            set { if (_hotel_code != value) { _isChanged = true; } _hotel_code = value; RaisePropertyChanged("HotelCode"); }
        }
        public string SiteCode
        {
            get { return _site_code; }
            set { if (_site_code != value) { _isChanged = true; } _site_code = value; RaisePropertyChanged("SiteCode"); }
        }
        public bool IsChanged
        {
            get { return _isChanged; }
        }
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
    }
}
