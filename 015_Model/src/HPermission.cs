/*
 * Makes a permission a tree node with an observable child list, UI flags for visibility, selection
 * and adding, and a separate previous name. The flag and name setters notify by property name.
 */
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;

namespace Model
{
    public class HPermission : THPermission
    {
        /// <summary>
        /// Creates an empty child list and clears the base ParentCode to null for a newly
        /// constructed node.
        /// </summary>
        public HPermission()
        {
            this.ThPermissions = new ObservableCollection<HPermission>();
            base.ParentCode = null;
        }

        /// <summary>
        /// Auto-property: replacing the collection raises no PropertyChanged, so a bound view keeps
        /// the old instance. Changes inside the collection still notify through
        /// ObservableCollection.
        /// </summary>
        public ObservableCollection<HPermission> ThPermissions { get; set; }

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

        string _old_perm_name;
        public string Old_Perm_Name
        {
            get
            {
                return this._old_perm_name;
            }
            set
            {
                this._old_perm_name = value;
                this.RaisePropertyChanged("Old_Perm_Name");
            }
        }
    }
}
