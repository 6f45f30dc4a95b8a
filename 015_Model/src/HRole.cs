/*
 * Gives THRole an observable child list, UI flags for visibility, selection, add and edit modes,
 * and a stored previous role name. Every flag and name setter raises PropertyChanged.
 */
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;

namespace Model
{
    public class HRole : THRole
    {
        /// <summary>
        /// Only the child list is set up here; all flags start false and the base record keeps its
        /// own defaults.
        /// </summary>
        public HRole()
        {
            this.ThRoles = new ObservableCollection<HRole>();
        }

        /// <summary>
        /// Assigning a new collection raises no notification, unlike the flags; change the existing
        /// list instead to keep views in step.
        /// </summary>
        public ObservableCollection<HRole> ThRoles { get; set; }

        bool _isvisibility = false;
        public bool IsVisibility
        {
            get
            {
                return this._isvisibility;
            }
            set
            {
                this._isvisibility = value;
                this.RaisePropertyChanged("IsVisibility");
            }
        }
        bool _isselected = false;
        public bool IsSelected
        {
            get
            {
                return this._isselected;
            }
            set
            {
                this._isselected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        bool _isaddflag = false;
        public bool IsAddFlag
        {
            get
            {
                return this._isaddflag;
            }
            set
            {
                this._isaddflag = value;
                this.RaisePropertyChanged("IsAddFlag");
            }
        }

        /// <summary>
        /// Separate from IsAddFlag; nothing here keeps the two exclusive, so both can be true at
        /// once.
        /// </summary>
        bool _iseditflag = false;
        public bool IsEditFlag
        {
            get
            {
                return this._iseditflag;
            }
            set
            {
                this._iseditflag = value;
                this.RaisePropertyChanged("IsEditFlag");
            }
        }

        string _old_role_name;
        public string Old_Role_Name
        {
            get
            {
                return this._old_role_name;
            }
            set
            {
                this._old_role_name = value;
                this.RaisePropertyChanged("Old_Role_Name");
            }
        }
    }
}
