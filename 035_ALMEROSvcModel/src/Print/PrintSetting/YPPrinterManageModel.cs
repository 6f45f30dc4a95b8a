/*
 * Describes one printer setting: codes and names, device name, interface type, print format and
 * state, creation time, network address and port, a common type and a printer state text. The data
 * fields use the same setter pattern as the print history models. Strings are length-checked, the
 * sticky _isChanged flag is raised on a real change, and then RaisePropertyChanged fires.
 * SiteCode, HotelCode and BackupDeviceName are plain auto-properties outside that pattern.
 * IsChanged, IsDeleted and MarkAsDeleted let callers decide whether the setting was edited or
 * removed.
 */
using System.Collections.Generic;
using System;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;


namespace ALMERO.SvcModel.Print.PrintSetting
{
    [System.Serializable]
    public sealed class YPPrinterManageModel : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// Sets the twelve backing data fields to null; the two flags and the three auto-properties
        /// keep their defaults, so a new instance is unchanged and not deleted, and SiteCode,
        /// HotelCode and BackupDeviceName are null.
        /// </summary>
        public YPPrinterManageModel()
        {
            this._id = default(System.Nullable<long>);
            this._print_code = default(string);
            this._print_name = default(string);
            this._device_name = default(string);
            this._interface_type = default(System.Nullable<short>);
            this._print_format = default(System.Nullable<short>);
            this._print_state = default(System.Nullable<short>);
            this._create_time = default(System.Nullable<System.DateTime>);
            this._ip = default(string);
            this._port = default(string);
            this._common_type = default(System.Nullable<short>);
            this._printer_state = default(string);
        }


        // Private fields
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted.
        /// </summary>
        private bool _isDeleted;

        private System.Nullable<long> _id;
        private string _print_code;
        private string _print_name;
        private string _device_name;
        private System.Nullable<short> _interface_type;
        private System.Nullable<short> _print_format;
        private System.Nullable<short> _print_state;
        private System.Nullable<System.DateTime> _create_time;
        private string _ip;
        private string _port;
        private System.Nullable<short> _common_type;
        private string _printer_state;

        public System.Nullable<long> Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // Lifted != on long?: assigning the current Id again, or null over null, leaves
                // _isChanged as it was, but RaisePropertyChanged still runs.
                this._isChanged = this._isChanged || (this._id != value);
                this._id = value;
                this.RaisePropertyChanged("Id");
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
                // A 33-character PrintCode throws before storing; 32 or fewer characters, empty
                // and null are accepted.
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

        public string PrintName
        {
            get
            {
                return this._print_name;
            }
            set
            {
                // PrintName and DeviceName allow 64 characters; the other length-checked strings
                // here stop at 32.
                if (value != null && value.Length > 64)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for PrintName", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._print_name != value);
                    this._print_name = value;
                    this.RaisePropertyChanged("PrintName");
                }
            }
        }
        public string PrinterState
        {
            get
            {
                return this._printer_state;
            }
            set
            {
                // PrinterState is free text limited to 32 characters; it is separate from the
                // short PrintState below and nothing keeps the two in step.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for PrinterState", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._printer_state != value);
                    this._printer_state = value;
                    this.RaisePropertyChanged("PrinterState");
                }
            }
        }

        public string DeviceName
        {
            get
            {
                return this._device_name;
            }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for DeviceName", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._device_name != value);
                    this._device_name = value;
                    this.RaisePropertyChanged("DeviceName");
                }
            }
        }

        public System.Nullable<short> InterfaceType
        {
            get
            {
                return this._interface_type;
            }
            set
            {
                // A move between null and a value, or between two different values, sets the flag;
                // the same value, or null twice, does not. InterfaceType, PrintFormat, PrintState
                // and CommonType store any short without a range check.
                this._isChanged = this._isChanged || ((this._interface_type.HasValue == value.HasValue) ? ((this._interface_type.HasValue) ? this._interface_type.GetValueOrDefault() != value.GetValueOrDefault() : false) : true);
                this._interface_type = value;
                this.RaisePropertyChanged("InterfaceType");
            }
        }

        public System.Nullable<short> PrintFormat
        {
            get
            {
                return this._print_format;
            }
            set
            {
                this._isChanged = this._isChanged || ((this._print_format.HasValue == value.HasValue) ? ((this._print_format.HasValue) ? this._print_format.GetValueOrDefault() != value.GetValueOrDefault() : false) : true);
                this._print_format = value;
                this.RaisePropertyChanged("PrintFormat");
            }
        }

        public System.Nullable<short> PrintState
        {
            get
            {
                return this._print_state;
            }
            set
            {
                this._isChanged = this._isChanged || ((this._print_state.HasValue == value.HasValue) ? ((this._print_state.HasValue) ? this._print_state.GetValueOrDefault() != value.GetValueOrDefault() : false) : true);
                this._print_state = value;
                this.RaisePropertyChanged("PrintState");
            }
        }

        public System.Nullable<System.DateTime> CreateTime
        {
            get
            {
                return this._create_time;
            }
            set
            {
                // DateTime equality compares Ticks only, so the same instant with a different Kind
                // is not treated as a change.
                this._isChanged = this._isChanged || ((this._create_time.HasValue == value.HasValue) ? ((this._create_time.HasValue) ? this._create_time.GetValueOrDefault() != value.GetValueOrDefault() : false) : true);
                this._create_time = value;
                this.RaisePropertyChanged("CreateTime");
            }
        }

        public string Ip
        {
            get
            {
                return this._ip;
            }
            set
            {
                // Ip is only length-checked; any string of up to 32 characters is stored, whatever
                // its form.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Ip", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._ip != value);
                    this._ip = value;
                    this.RaisePropertyChanged("Ip");
                }
            }
        }

        public string Port
        {
            get
            {
                return this._port;
            }
            set
            {
                // Port is a string, so any text of up to 32 characters is accepted; nothing checks
                // that it is numeric or within a port range.
                if (value != null && value.Length > 32)
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Port", value, value.ToString());
                }
                else
                {
                    this._isChanged = this._isChanged || (this._port != value);
                    this._port = value;
                    this.RaisePropertyChanged("Port");
                }
            }
        }

        public System.Nullable<short> CommonType
        {
            get
            {
                return this._common_type;
            }
            set
            {
                this._isChanged = this._isChanged || ((this._common_type.HasValue == value.HasValue) ? ((this._common_type.HasValue) ? this._common_type.GetValueOrDefault() != value.GetValueOrDefault() : false) : true);
                this._common_type = value;
                this.RaisePropertyChanged("CommonType");
            }
        }
        /// <summary>
        /// Plain auto-property: writes skip the length check, the change flag and
        /// RaisePropertyChanged, so IsChanged does not reflect edits to SiteCode, HotelCode or
        /// BackupDeviceName.
        /// </summary>
        public string SiteCode { get; set; }

        public string HotelCode { get; set; }
        public string BackupDeviceName { get; set; }
        /// <summary>
        /// True after any value-changing setter of the tracked fields or after MarkAsDeleted; stays
        /// true for the life of the instance.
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
        /// Sets both flags without any property-change notification; nothing in this class clears
        /// them again.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
