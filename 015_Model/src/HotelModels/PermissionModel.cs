/*
 * Carries one permission record as a bindable object: a nullable numeric _id, a set of string
 * attributes such as codes, names, tile and background values, and a nullable short _sort. Each
 * public property starts with an underscore and is backed by a private field with the same name
 * plus "Field". Every setter stores the value, then calls RaisePropertyChanged from ModelsBase
 * with the underscored name as a literal string. Nothing is validated, parsed or derived, so any
 * string, including null or empty, is kept exactly as given.
 */
using System;

namespace Model.HotelModels
{
    public class PermissionModel : ModelsBase
    {
        /// <summary>
        /// Nullable, so a missing id stays distinct from an id of 0.
        /// </summary>
        private System.Nullable<long> _idField;
        /// <remarks/>
        public System.Nullable<long> _id
        {
            get
            {
                return this._idField;
            }
            set
            {
                this._idField = value;
                // The literal must match the property name, leading underscore included; nothing
                // ties the two together at compile time, so a renamed property needs this string
                // changed too.
                RaisePropertyChanged("_id");
            }
        }

        private string _perm_codeField;

        /// <remarks/>
        public string _perm_code
        {
            get
            {
                return this._perm_codeField;
            }
            set
            {
                this._perm_codeField = value;
                RaisePropertyChanged("_perm_code");
            }
        }

        private string _perm_nameField;

        /// <remarks/>
        public string _perm_name
        {
            get
            {
                return this._perm_nameField;
            }
            set
            {
                this._perm_nameField = value;
                RaisePropertyChanged("_perm_name");
            }
        }

        private string _file_nameField;

        /// <remarks/>
        public string _file_name
        {
            get
            {
                return this._file_nameField;
            }
            set
            {
                this._file_nameField = value;
                RaisePropertyChanged("_file_name");
            }
        }

        private string _parent_codeField;

        /// <remarks/>
        public string _parent_code
        {
            // Held as a plain string; nothing here checks that it matches the _perm_code of any
            // other PermissionModel.
            get
            {
                return this._parent_codeField;
            }
            set
            {
                this._parent_codeField = value;
                RaisePropertyChanged("_parent_code");
            }
        }

        private string _tile_groupField;

        /// <remarks/>
        public string _tile_group
        {
            get
            {
                return this._tile_groupField;
            }
            set
            {
                this._tile_groupField = value;
                RaisePropertyChanged("_tile_group");
            }
        }

        private string _dataField;

        /// <remarks/>
        public string _data
        {
            // Stored as opaque text; this class doesn't interpret its format.
            get
            {
                return this._dataField;
            }
            set
            {
                this._dataField = value;
                RaisePropertyChanged("_data");
            }
        }

        private string _tile_typeField;

        /// <remarks/>
        public string _tile_type
        {
            get
            {
                return this._tile_typeField;
            }
            set
            {
                this._tile_typeField = value;
                RaisePropertyChanged("_tile_type");
            }
        }

        private string _start_backgroundField;

        /// <remarks/>
        public string _start_background
        {
            // Both background values are kept as text only, and turning them into colours, or
            // handling a value that doesn't parse, is left to whatever reads them.
            get
            {
                return this._start_backgroundField;
            }
            set
            {
                this._start_backgroundField = value;
                RaisePropertyChanged("_start_background");
            }
        }

        private string _end_backgroundField;

        /// <remarks/>
        public string _end_background
        {
            get
            {
                return this._end_backgroundField;
            }
            set
            {
                this._end_backgroundField = value;
                RaisePropertyChanged("_end_background");
            }
        }

        private string _hotel_codeField;

        /// <remarks/>
        public string _hotel_code
        {
            get
            {
                return this._hotel_codeField;
            }
            set
            {
                this._hotel_codeField = value;
                RaisePropertyChanged("_hotel_code");
            }
        }

        private string _remarkField;

        /// <remarks/>
        public string _remark
        {
            get
            {
                return this._remarkField;
            }
            set
            {
                this._remarkField = value;
                RaisePropertyChanged("_remark");
            }
        }

        private System.Nullable<short> _sortField;

        /// <remarks/>
        public System.Nullable<short> _sort
        {
            // Nullable short: null stays distinct from 0, and values are limited to -32768 through
            // 32767. A value from a wider integer needs a cast, and in an unchecked context
            // (short)40000 becomes -25536.
            get
            {
                return this._sortField;
            }
            set
            {
                this._sortField = value;
                RaisePropertyChanged("_sort");
            }
        }
    }
}
