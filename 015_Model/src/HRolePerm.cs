/*
 * Turns a role-permission record into a node of a tri-state check tree. Setting IsSelected to true
 * or false passes the value down to the children, which pass it on to theirs. It then asks the
 * parent to recompute its state from its children, and this climbs upward while states keep
 * changing; a mixed set of children makes the parent null. The constructor does not set the parent
 * link, so whoever builds the tree must assign parent on each child for upward updates to happen.
 */
using System;
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;

namespace Model
{
    public class HRolePerm : THRolePerm
    {
        public HRolePerm()
        {
            this.ThRolePerms = new ObservableCollection<HRolePerm>();
            // Assigns through this class's own ParentCode property, which notifies.
            this.ParentCode = "0";
        }

        public ObservableCollection<HRolePerm> ThRolePerms { get; set; }

        public HRolePerm parent { get; set; }

        private bool? _isSelected = false;

        public bool? IsSelected
        {
            get { return _isSelected; }
            set { SetIsChecked(value, true, true); }
        }

        /// <summary>
        /// The equality check ends recursion: a node that already holds the value returns at once
        /// and visits neither children nor parent. Children are called with updateParent false so
        /// siblings don't each re-verify the parent; the parent is checked once, after this node
        /// has stored its value. A null value is stored but not pushed down.
        /// </summary>
        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            if (value == _isSelected)
                return;

            _isSelected = value;

            if (updateChildren && _isSelected.HasValue)
                foreach (HRolePerm child in this.ThRolePerms)
                    child.SetIsChecked(_isSelected, true, false);

            if (updateParent && parent != null)
                parent.VerifyCheckState();

            // Raised last, after descendants and ancestors have been updated.
            RaisePropertyChanged("IsSelected");
        }

        /// <summary>
        /// Takes the first child's state and switches to null at the first child that differs. For
        /// example, children true, true give true, and true, false give null; with no children the
        /// state stays null. The result is applied without touching the children and keeps climbing
        /// toward the root.
        /// </summary>
        private void VerifyCheckState()
        {
            bool? state = null;
            for (int i = 0; i < ThRolePerms.Count; ++i)
            {
                bool? current = ThRolePerms[i].IsSelected;
                if (i == 0)
                {
                    state = current;
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            SetIsChecked(state, false, true);
        }

        private string _perm_name;
        public string PermName
        {
            get
            {
                return this._perm_name;
            }
            set
            {
                this._perm_name = value;
                this.RaisePropertyChanged("PermName");
            }
        }

        private string _parent_code;
        public string ParentCode
        {
            get
            {
                return this._parent_code;
            }
            set
            {
                this._parent_code = value;
                this.RaisePropertyChanged("ParentCode");
            }
        }

        private string _remark;
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
                this.RaisePropertyChanged("Remark");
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

        private short? _type_code;
        public short? TypeCode
        {
            get
            {
                return this._type_code;
            }
            set
            {
                this._type_code = value;
                this.RaisePropertyChanged("TypeCode");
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
