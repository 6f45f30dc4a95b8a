/*
 * A change-tracking view model for one report row: a few text fields and eight nullable decimal
 * amounts. Every setter ORs whether the value differs into _isChanged, stores it and raises a
 * property-change notification. Only SalesmanName is length-checked, at 32 characters.
 * MarkAsDeleted sets both flags, and nothing in the class resets them.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// Every private field, flags included, is part of the runtime-serialized form, so a
    /// deserialized copy keeps its IsChanged and IsDeleted state.
    /// </summary>
    [Serializable]
    public class UnitGuaModel : BaseViewModel
    {
        private bool _isChanged;

        private bool _isDeleted;

        /// <summary>
        /// Strings are set to null and amounts to default(decimal?), which is also null, so a new
        /// row has no values and IsChanged is false.
        /// </summary>
        public UnitGuaModel()
        {
            _archives_no = null;
            _unitname = null;
            _dwgz = default(Decimal?);
            _dwgzyj = default(Decimal?);
            _dwgzwj = default(Decimal?);
            _jsysk = default(Decimal?);
            _yskye = default(Decimal?);
            _sk = default(Decimal?);
            _uqk = default(Decimal?);
            _salesman_name = null;
            _classify_name = null;
        }

        private string _classify_name;

        public string ClassifyName
        {
            get
            {
                return _classify_name;
            }
            set
            {
                // String != compares contents, so reassigning an equal string does not mark the
                // row changed.
                _isChanged |= _classify_name != value;
                _classify_name = value;
                RaisePropertyChanged("ClassifyName");
            }
        }

        private string _archives_no;

        public string ArchivesNo
        {
            get
            {
                return _archives_no;
            }
            set
            {
                _isChanged |= _archives_no != value;
                _archives_no = value;
                RaisePropertyChanged("ArchivesNo");
            }
        }

        private string _unitname;

        public string Unitname
        {
            get
            {
                return _unitname;
            }
            set
            {
                _isChanged |= _unitname != value;
                _unitname = value;
                RaisePropertyChanged("Unitname");
            }
        }

        private decimal? _dwgz;

        public decimal? DWGZ
        {
            get
            {
                return _dwgz;
            }
            set
            {
                // Decimal equality is numeric, so replacing 1.0 with 1.00 does not set the flag
                // even though the scale differs. Null to 0 does set it.
                _isChanged |= _dwgz != value;
                _dwgz = value;
                RaisePropertyChanged("DWGZ");
            }
        }

        private decimal? _dwgzyj;

        public decimal? DWGZYJ
        {
            get
            {
                return _dwgzyj;
            }
            set
            {
                _isChanged |= _dwgzyj != value;
                _dwgzyj = value;
                RaisePropertyChanged("DWGZYJ");
            }
        }

        private decimal? _dwgzwj;

        public decimal? DWGZWJ
        {
            get
            {
                return _dwgzwj;
            }
            set
            {
                _isChanged |= _dwgzwj != value;
                _dwgzwj = value;
                RaisePropertyChanged("DWGZWJ");
            }
        }

        private decimal? _jsysk;

        public decimal? JSYSK
        {
            get
            {
                return _jsysk;
            }
            set
            {
                _isChanged |= _jsysk != value;
                _jsysk = value;
                RaisePropertyChanged("JSYSK");
            }
        }

        private decimal? _yskye;

        public decimal? YskYe
        {
            get
            {
                return _yskye;
            }
            set
            {
                _isChanged |= _yskye != value;
                _yskye = value;
                RaisePropertyChanged("YskYe");
            }
        }

        private decimal? _sk;

        public decimal? SK
        {
            get
            {
                return _sk;
            }
            set
            {
                _isChanged |= _sk != value;
                _sk = value;
                RaisePropertyChanged("SK");
            }
        }

        private string _salesman_name;

        public string SalesmanName
        {
            get
            {
                return _salesman_name;
            }
            set
            {
                // The only length check in this class: null or up to 32 characters pass, and 33
                // throws before the field or flag changes.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SalesmanName", value, value.ToString());
                }
                _isChanged |= _salesman_name != value;
                _salesman_name = value;
                RaisePropertyChanged("SalesmanName");
            }
        }

        private decimal? _uqk;

        public decimal? Uqk
        {
            get
            {
                return _uqk;
            }
            set
            {
                // Same pattern as the other amounts, with no sign or range check; a negative value
                // is stored as given.
                _isChanged |= _uqk != value;
                _uqk = value;
                RaisePropertyChanged("Uqk");
            }
        }

        /// <summary>
        /// Stays true once any setter has seen a differing value or MarkAsDeleted has run.
        /// </summary>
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
        /// Does not clear the amounts or raise a notification; the row keeps its data and is only
        /// flagged.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
