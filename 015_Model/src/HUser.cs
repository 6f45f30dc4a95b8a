/*
 * Extends THUser with a session id, department, employee, hotel and role names, and several
 * boolean flags. Each setter except IsSex raises PropertyChanged under the property's name.
 */
using MELREVIO.Server.Models.Hotel;

namespace Model
{
    public class HUser : THUser
    {   
        /// <summary>
        /// Stored as given; nothing here creates or checks it.
        /// </summary>
        private string _SessionId;
        public string SessionId
        {
            get
            {
                return this._SessionId;
            }
            set
            {
                this._SessionId = value;
                this.RaisePropertyChanged("SessionId");
            }
        }

        /// <summary>
        /// Names are kept as plain strings beside the base record; the setter changes only this
        /// field, not any value in THUser.
        /// </summary>
        private string _dept_name;
        public string DeptName
        {
            get
            {
                return this._dept_name;
            }
            set
            {
                this._dept_name = value;
                this.RaisePropertyChanged("DeptName");
            }
        }

        private string _empl_name;
        public string EmplName
        {
            get
            {
                return this._empl_name;
            }
            set
            {
                this._empl_name = value;
                this.RaisePropertyChanged("EmplName");
            }
        }

        private string _hotel_name;
        public string HotelName
        {
            get
            {
                return this._hotel_name;
            }
            set
            {
                this._hotel_name = value;
                this.RaisePropertyChanged("HotelName");
            }
        }

        /// <summary>
        /// Display text only; no role lookup happens in the setter.
        /// </summary>
        private string _role_name;
        public string RoleName
        {
            get
            {
                return this._role_name;
            }
            set
            {
                this._role_name = value;
                this.RaisePropertyChanged("RoleName");
            }
        }

       
        /// <summary>
        /// Notifies as _IsChangeHotel, the property's spelling with a leading underscore.
        /// </summary>
        private bool _ischangehotel;
        public bool _IsChangeHotel
        {
            get
            {
                return this._ischangehotel;
            }
            set
            {
                this._ischangehotel = value;
                this.RaisePropertyChanged("_IsChangeHotel");
            }
        }

        /// <summary>
        /// Set by callers; this class never sets it itself.
        /// </summary>
        private bool _isSuccess;
        public bool IsSuccess
        {
            get
            {
                return this._isSuccess;
            }
            set
            {
                this._isSuccess = value;
                this.RaisePropertyChanged("IsSuccess");
            }
        }

        /// <summary>
        /// The only flag initialized to true; IsSuccess and _IsChangeHotel start false.
        /// </summary>
        private bool _iscan = true;
        public bool Iscan
        {
            get
            {
                return this._iscan;
            }
            set
            {
                this._iscan = value;
                this.RaisePropertyChanged("Iscan");
            }
        }

     

        /// <summary>
        /// Auto-property without notification, so a view bound to it won't see later changes.
        /// </summary>
        public bool IsSex { get; set; }
    }
}
