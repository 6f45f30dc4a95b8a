/*
 * Makes a department a tree node. Each HDepts holds its child departments in an observable
 * collection, plus UI flags for visibility, selection and adding, and keeps an earlier name. All
 * setters notify by property name.
 */
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;

namespace Model
{
    public class HDepts : THDept
    {
        /// <summary>
        /// Starts with an empty child collection so callers can add without a null check, and sets
        /// the base ParentId to "-1" before any caller assigns one.
        /// </summary>
        public HDepts()
        {
            this.ThDeptses = new ObservableCollection<HDepts>();
            base.ParentId = "-1";
        }

        private ObservableCollection<HDepts> _ThDeptses;

        /// <summary>
        /// Replacing the whole collection raises ThDeptses so bound views switch to the new one;
        /// adding items to it notifies through the collection itself.
        /// </summary>
        public ObservableCollection<HDepts> ThDeptses
        {
            get
            {
                return this._ThDeptses;
            }
            set
            {
                this._ThDeptses = value;
                this.RaisePropertyChanged("ThDeptses");
            }
        }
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

        string _old_dept_name;
        public string Old_Dept_Name
        {
            get
            {
                return this._old_dept_name;
            }
            set
            {
                this._old_dept_name = value;
                this.RaisePropertyChanged("Old_Dept_Name");
            }
        }
    }
}
