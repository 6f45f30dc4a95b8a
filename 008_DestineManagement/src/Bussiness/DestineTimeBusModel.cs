/*
 * A bindable item that pairs a reservation time with a checked flag, a room reservation text and a
 * related code; each setter stores the value and then calls RaisePropertyChanged from ModelsBase.
 */
using Model;
using System;

namespace DestineManagement.Bussiness
{
    public class DestineTimeBusModel : ModelsBase
    {
        private string _rela_codeField;
        private Boolean _ischecked;
        private DateTime _destinetime;
        private String _roomdestine;

        public string _rela_code
        {
            get { return this._rela_codeField; }
            set
            {
                this._rela_codeField = value;
                // The name is passed as a literal string, so renaming a property means updating it
                // here too; setters notify even when the value is unchanged.
                RaisePropertyChanged("_rela_code");
            }
        }

        public Boolean _IsChecked
        {
            get { return this._ischecked; }
            set
            {
                this._ischecked = value;
                RaisePropertyChanged("_IsChecked");
            }
        }

        public DateTime _DestineTime
        {
            get { return this._destinetime; }
            set
            {
                this._destinetime = value;
                RaisePropertyChanged("_DestineTime");
            }
        }

        public String _RoomDestine
        {
            get { return this._roomdestine; }
            set
            {
                this._roomdestine = value;
                RaisePropertyChanged("_RoomDestine");
            }
        }

    }
}
