/*
 * Holds one record linking a model code, a project code and a hotel code under a nullable id,
 * using the same setter pattern as the other models. Strings longer than 32 characters are
 * rejected before anything changes, real changes set a sticky dirty flag, and RaisePropertyChanged
 * is called with the property name.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable]
    public class TUProjectRela: BaseViewModel
    { 
        private bool _isChanged;
        private bool _isDeleted;
        private System.Nullable<long> _id;
        private System.String _model_code;
        private System.String _project_code;
        private System.String _hotelcode;
        public TUProjectRela()
        {
            _id = null;
            _model_code = null;
            _project_code = null;
            _hotelcode = null;
        }
        public System.Nullable<long> Id
        {
            get
            {
                return _id;
            }
            set
            {
                _isChanged |= _id != value;
                _id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        public System.String ModelCode{
            get{
                return _model_code;
            }
            set{
                // The check comes before assignment: a 33-character ModelCode throws and keeps the
                // old value, the flag and listeners untouched, while null clears the code without
                // error.
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for ModelCode", value, value.ToString());
                }
                _isChanged |= _model_code != value;
                _model_code = value;
                this.RaisePropertyChanged("ModelCode");
            }
        }

        public System.String ProjectCode{
            get{
                return _project_code;
            }
            set{
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for ProjectCode", value, value.ToString());
                }
                _isChanged |= _project_code != value;
                _project_code = value;
                this.RaisePropertyChanged("ProjectCode");
            }
        }

        public System.String Hotelcode{
            get{
                return _hotelcode;
            }
            set{
                if( value!=null && value.Length > 32 )
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Hotelcode", value, value.ToString());
                }
                // String inequality compares contents, so assigning an equal but separate string
                // instance does not mark the record changed.
                _isChanged |= _hotelcode != value;
                _hotelcode = value;
                this.RaisePropertyChanged("Hotelcode");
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

        #region ICoreHotelEntity Members

        /// <summary>
        /// Flags the record as both deleted and changed; no member of this class can clear either
        /// flag.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }


        #endregion

    }

}
