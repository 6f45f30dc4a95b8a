/*
 * Holds one hotel user account with a nullable id and sex, department and mobile details, and a
 * selection flag for list views. The setters enforce length limits: HotelCode, UserId and Name
 * accept at most 32 characters and Password at most 64. Longer input throws
 * ArgumentOutOfRangeException before the field changes, and null is always accepted. Only
 * IsChecked raises a property-change notification.
 */
using System;

namespace MELREVIO.Shared
{
    [Serializable]
    public sealed class StockUser : BaseModel.BaseViewModel
    {
        /// <summary>
        /// Backing fields are assigned directly, so no length check or notification runs during
        /// construction.
        /// </summary>
        public StockUser()
        {
            _id = null;
            _hotel_code = null;
            _user_id = null;
            _password = null;
            _name = null;
            _sex = null;
            _dept_code = null;
            _dept_name = null;
            _mobile = null;
            _is_checked = false;
        }

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        private string _hotel_code;
        public string HotelCode
        {
            get { return _hotel_code; }
            set
            {
                // Exactly 32 characters are stored, while 33 throw and keep the previous value.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }

                _hotel_code = value;
            }
        }

        private string _user_id;
        public string UserId
        {
            get { return _user_id; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
                }

                _user_id = value;
            }
        }

        private string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                if (value != null && value.Length > 64)
                {
                    // Unlike the other length checks, this exception does not carry the rejected
                    // value.
                    throw new ArgumentOutOfRangeException("Invalid value for Password", "Password exceeds 64 characters.");
                }

                _password = value;
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());
                }

                _name = value;
            }
        }

        private short? _sex;
        public short? Sex
        {
            get { return _sex; }
            set
            {
                _sex = value;
            }
        }

        /// <summary>
        /// DeptCode, DeptName and Mobile have neither a length check nor a notification.
        /// </summary>
        private string _dept_code;
        public string DeptCode
        {
            get { return _dept_code; }
            set { _dept_code = value; }
        }
        private string _dept_name;
        public string DeptName
        {
            get { return _dept_name; }
            set { _dept_name = value; }
        }
        private string _mobile;
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        private bool _is_checked;
        public bool IsChecked
        {
            get { return _is_checked; }
            set
            {
                _is_checked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }
    }
}
