/*
 * Holds one line of a print history record: dish type, dish, quantity, unit and remark, plus a
 * PrintId. Every setter follows the same pattern. String values are length-checked first, then
 * _isChanged is raised if the new value differs, the field is stored, and RaisePropertyChanged
 * from BaseViewModel is called with the property name. The change flag only ever goes from false
 * to true. MarkAsDeleted is the sole way to set IsDeleted, so callers read IsChanged and IsDeleted
 * to tell which items were edited or removed.
 */
using System;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Print.PrintSetting
{
    [System.Serializable]
    public sealed class YPPrintHistoryDetailsModel : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// Sets every data field to null; _isChanged and _isDeleted keep their false default, so a
        /// freshly built item reports neither changed nor deleted.
        /// </summary>
        public YPPrintHistoryDetailsModel()
        {
            this._id = default(System.Nullable<long>);
            this._print_id = default(System.Nullable<long>);
            this._dish_type_code = default(string);
            this._dish_type_name = default(string);
            this._dish_code = default(string);
            this._dish_name = default(string);
            this._number = default(System.Nullable<decimal>);
            this._unit_code = default(string);
            this._unit_name = default(string);
            this._remark = default(string);
        }


        // Private fields
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted; no property setter touches it.
        /// </summary>
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private System.Nullable<long> _print_id;
        private string _dish_type_code;
        private string _dish_type_name;
        private string _dish_code;
        private string _dish_name;
        private System.Nullable<decimal> _number;
        private string _unit_code;
        private string _unit_name;
        private string _remark;
        
        public System.Nullable<long> Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // Nullable != is lifted: null against null counts as equal and null against a
                // value as different, so assigning the current value leaves the flag alone, while
                // RaisePropertyChanged below still runs on every assignment. Once true, the OR
                // keeps it true: setting Id from 5 to 6 and back to 5 still leaves the item
                // changed.
                this._isChanged = this._isChanged || (this._id != value);
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }
        /// <summary>
        /// PrintId is stored as given; nothing here checks it against any history record's Id.
        /// </summary>
        public System.Nullable<long> PrintId
        {
            get
            {
                return this._print_id;
            }
            set
            {
                this._isChanged = this._isChanged || (this._print_id != value);
                this._print_id = value;
                this.RaisePropertyChanged("PrintId");
            }
        }

        public string DishTypeCode
        {
            get
            {
                return this._dish_type_code;
            }
            set
            {
                // Length counts UTF-16 characters; null and empty pass, 32 characters pass, and 33
                // throw before anything is stored, so the old value, the flag and the notification
                // are all left as they were. The other string setters repeat this check with their
                // own limits.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for DishTypeCode", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._dish_type_code != value);
                    this._dish_type_code = value;
                    this.RaisePropertyChanged("DishTypeCode");
                }
            }
        }

        public string DishTypeName
        {
            get
            {
                return this._dish_type_name;
            }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for DishTypeName", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._dish_type_name != value);
                    this._dish_type_name = value;
                    this.RaisePropertyChanged("DishTypeName");
                }
            }
        }

        public string DishCode
        {
            get
            {
                return this._dish_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for DishCode", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._dish_code != value);
                    this._dish_code = value;
                    this.RaisePropertyChanged("DishCode");
                }
            }
        }

        public string DishName
        {
            get
            {
                return this._dish_name;
            }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for DishName", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._dish_name != value);
                    this._dish_name = value;
                    this.RaisePropertyChanged("DishName");
                }
            }
        }

        /// <summary>
        /// No range or sign check is made, so zero and negative quantities are stored as given.
        /// </summary>
        public System.Nullable<decimal> Number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._isChanged = this._isChanged || (this._number != value);
                this._number = value;
                this.RaisePropertyChanged("Number");
            }
        }

        public string UnitCode
        {
            get
            {
                return this._unit_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for UnitCode", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._unit_code != value);
                    this._unit_code = value;
                    this.RaisePropertyChanged("UnitCode");
                }
            }
        }

        public string UnitName
        {
            get
            {
                return this._unit_name;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for UnitName", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._unit_name != value);
                    this._unit_name = value;
                    this.RaisePropertyChanged("UnitName");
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
                // Remark allows up to 512 characters, the widest limit in this class; 513 throws.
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
        /// Read-only; true once any setter has changed a value or MarkAsDeleted has run since
        /// construction, and it never returns to false.
        /// </summary>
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
        /// Sets both flags but calls no RaisePropertyChanged, so bound views are not told that
        /// IsDeleted or IsChanged moved here; nothing in the class undoes it.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
