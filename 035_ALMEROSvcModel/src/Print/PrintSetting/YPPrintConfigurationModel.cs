/*
 * A change-tracking view model for one print configuration row. It holds settings as nullable
 * shorts, code and name strings, a creation time, and a list of printer models plus the one
 * currently selected. Each setter ORs whether the new value differs into _isChanged and stores it.
 * Most setters also raise a property-change notification, but SelectPrintManage, PrintManageList
 * and AreaName do not. Most strings are capped at 32 or 64 characters, with the check done before
 * any state changes. MarkAsDeleted sets both flags, and nothing in the class resets them.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Print.PrintSetting
{
    /// <summary>
    /// [Serializable] puts every private field of this class, both flags and the printer list
    /// included, into its runtime-serialized form.
    /// </summary>
    [Serializable]
    public sealed class YPPrintConfigurationModel : BaseViewModel
    {
        /// <summary>
        /// Only ever turned on: a later assignment back to the original value does not clear it.
        /// </summary>
        private bool _isChanged;

        private bool _isDeleted;

        /// <summary>
        /// These explicit defaults equal the ones fields get anyway, so a new instance has every
        /// property null, PrintManageList included. Callers must assign a list before adding to it.
        /// </summary>
        public YPPrintConfigurationModel()
        {
            _id = default(Int64?);
            _bill_type = default(Int16?);
            _print_method = default(Int16?);
            _is_print_all = default(Int16?);
            _print_number = default(Int16?);
            _print_code = default(String);
            _area_code = default(String);
            _dish_code = default(String);
            _create_time = default(DateTime?);
            _print_name = default(String);
            _area_name = default(String);
            _dish_name = default(String);
            _dish_type_code = default(String);
            _dish_number = default(String);
            _PrintManage_List = default(List<YPPrinterManageModel>);
            _select_PrintManage = default(YPPrinterManageModel);
            _dish_codeStr = default(String);
            _print_state = default(Int16?);
            _device_name = default(String);
            _print_format = default(Int16?);
            _dish_type_name = default(String);
            _area_codeStr = default(String);
            _site_name = default(String);
            _select_name = default(String);
        }

        private YPPrinterManageModel _select_PrintManage;

        public YPPrinterManageModel SelectPrintManage
        {
            get
            {
                return _select_PrintManage;
            }
            set
            {
                // Compared with the != that the printer model type provides. This setter raises no
                // notification, so a view bound to SelectPrintManage is not updated by it.
                _isChanged |= _select_PrintManage != value;
                _select_PrintManage = value;
            }
        }

        private List<YPPrinterManageModel> _PrintManage_List;

        public List<YPPrinterManageModel> PrintManageList
        {
            get
            {
                return _PrintManage_List;
            }
            set
            {
                // List != is a reference comparison. Assigning a different list instance flags a
                // change even with identical items, while adding or removing items in the current
                // list flags nothing.
                _isChanged |= _PrintManage_List != value;
                _PrintManage_List = value;
            }
        }

        private String _dish_number;

        public String DishNumber
        {
            get
            {
                return _dish_number;
            }
            set
            {
                // The limit is 32 characters here, while name strings such as SelectName allow 64.
                // Null skips the check.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DishNumber", value, value.ToString());
                }
                _isChanged |= _dish_number != value;
                _dish_number = value;
                RaisePropertyChanged("DishNumber");
            }
        }

        private String _select_name;

        public String SelectName
        {
            get
            {
                return _select_name;
            }
            set
            {
                // A 64-character value is stored. At 65 the exception is thrown and the previous
                // value remains.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SelectName", value, value.ToString());
                }
                _isChanged |= _select_name != value;
                _select_name = value;
                RaisePropertyChanged("SelectName");
            }
        }

        private String _site_name;

        public String SiteName
        {
            get
            {
                return _site_name;
            }
            set
            {
                // An empty string passes, since its length 0 is within the 64-character limit.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for SiteName", value, value.ToString());
                }
                _isChanged |= _site_name != value;
                _site_name = value;
                RaisePropertyChanged("SiteName");
            }
        }

        private String _dish_type_code;

        public String DishTypeCode
        {
            get
            {
                return _dish_type_code;
            }
            set
            {
                // DishTypeCode follows the 32-character rule, while DishTypeName below takes 64.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DishTypeCode", value, value.ToString());
                }
                _isChanged |= _dish_type_code != value;
                _dish_type_code = value;
                RaisePropertyChanged("DishTypeCode");
            }
        }

        private String _area_name;

        public String AreaName
        {
            get
            {
                return _area_name;
            }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AreaName", value, value.ToString());
                }
                // Unlike its neighbours, this setter updates the flag and field but calls no
                // RaisePropertyChanged.
                _isChanged |= _area_name != value;
                _area_name = value;
            }
        }

        private String _print_name;

        public String PrintName
        {
            get
            {
                return _print_name;
            }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for PrintName", value, value.ToString());
                }
                _isChanged |= _print_name != value;
                _print_name = value;
                RaisePropertyChanged("PrintName");
            }
        }

        private String _dish_name;

        public String DishName
        {
            get
            {
                return _dish_name;
            }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DishName", value, value.ToString());
                }
                _isChanged |= _dish_name != value;
                _dish_name = value;
                RaisePropertyChanged("DishName");
            }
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
                // Id has no check, so a null or negative id is stored like any other.
                _isChanged |= _id != value;
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        private Int16? _bill_type;

        public Int16? BillType
        {
            get
            {
                return _bill_type;
            }
            set
            {
                // Nullable short with no range check, so any Int16 value or null is accepted. Null
                // to 0 counts as a change because the lifted != treats null as different from
                // every value.
                _isChanged |= _bill_type != value;
                _bill_type = value;
                RaisePropertyChanged("BillType");
            }
        }

        private Int16? _print_method;

        public Int16? PrintMethod
        {
            get
            {
                return _print_method;
            }
            set
            {
                _isChanged |= _print_method != value;
                _print_method = value;
                RaisePropertyChanged("PrintMethod");
            }
        }

        /// <summary>
        /// Stored as a nullable short rather than a bool, so values other than 0 and 1 pass through
        /// unchecked.
        /// </summary>
        private Int16? _is_print_all;

        public Int16? IsPrintAll
        {
            get
            {
                return _is_print_all;
            }
            set
            {
                _isChanged |= _is_print_all != value;
                _is_print_all = value;
                RaisePropertyChanged("IsPrintAll");
            }
        }

        /// <summary>
        /// No check for zero or negative counts; -1 is stored like any other value.
        /// </summary>
        private Int16? _print_number;

        public Int16? PrintNumber
        {
            get
            {
                return _print_number;
            }
            set
            {
                _isChanged |= _print_number != value;
                _print_number = value;
                RaisePropertyChanged("PrintNumber");
            }
        }

        private String _print_code;

        public String PrintCode
        {
            get
            {
                return _print_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for PrintCode", value, value.ToString());
                }
                _isChanged |= _print_code != value;
                _print_code = value;
                RaisePropertyChanged("PrintCode");
            }
        }

        private String _area_code;

        public String AreaCode
        {
            get
            {
                return _area_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for AreaCode", value, value.ToString());
                }
                _isChanged |= _area_code != value;
                _area_code = value;
                RaisePropertyChanged("AreaCode");
            }
        }

        private String _dish_code;

        public String DishCode
        {
            get
            {
                return _dish_code;
            }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DishCode", value, value.ToString());
                }
                _isChanged |= _dish_code != value;
                _dish_code = value;
                RaisePropertyChanged("DishCode");
            }
        }

        /// <summary>
        /// Held as given: the setter does not stamp the current time, so it stays null until
        /// assigned.
        /// </summary>
        private DateTime? _create_time;

        public DateTime? CreateTime
        {
            get
            {
                return _create_time;
            }
            set
            {
                _isChanged |= _create_time != value;
                _create_time = value;
                RaisePropertyChanged("CreateTime");
            }
        }

        private String _dish_codeStr;

        public String DishCodeStr
        {
            get
            {
                return _dish_codeStr;
            }
            // No length limit here, unlike DishCode's 32, so a value longer than DishCode can hold
            // is accepted.
            set
            {
                _isChanged |= _dish_codeStr != value;
                _dish_codeStr = value;
                RaisePropertyChanged("DishCodeStr");
            }
        }

        private String _area_codeStr;

        public String AreaCodeStr
        {
            get
            {
                return _area_codeStr;
            }
            set
            {
                // Same unlimited pattern as DishCodeStr, while AreaCode itself keeps its own
                // 32-character cap.
                _isChanged |= _area_codeStr != value;
                _area_codeStr = value;
                RaisePropertyChanged("AreaCodeStr");
            }
        }

        private Int16? _print_state;

        public Int16? PrintState
        {
            get
            {
                return _print_state;
            }
            set
            {
                // Another unchecked nullable short. Setting it from 2 to 2 leaves IsChanged
                // untouched but still raises the notification.
                _isChanged |= _print_state != value;
                _print_state = value;
                RaisePropertyChanged("PrintState");
            }
        }

        private String _device_name;

        public String DeviceName
        {
            get
            {
                return _device_name;
            }
            set
            {
                // value.Length counts UTF-16 code units, so each character outside the basic plane
                // uses two units toward the 64.
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DeviceName", value, value.ToString());
                }
                _isChanged |= _device_name != value;
                _device_name = value;
                RaisePropertyChanged("DeviceName");
            }
        }

        private Int16? _print_format;

        public Int16? PrintFormat
        {
            get
            {
                return _print_format;
            }
            set
            {
                // PrintFormat and PrintMethod have the same nullable-short type as PrinterInfo's
                // properties of those names, so values can be assigned across directly.
                _isChanged |= _print_format != value;
                _print_format = value;
                RaisePropertyChanged("PrintFormat");
            }
        }

        private String _dish_type_name;

        public String DishTypeName
        {
            get
            {
                return _dish_type_name;
            }
            set
            {
                if (value != null && value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for DishTypeName", value, value.ToString());
                }
                _isChanged |= _dish_type_name != value;
                _dish_type_name = value;
                RaisePropertyChanged("DishTypeName");
            }
        }

        /// <summary>
        /// Exposed read-only: callers can read the flag, but only setters and MarkAsDeleted can
        /// raise it.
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
        /// Leaves every property value in place and raises no notification, so a deleted row still
        /// reports its last values.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
