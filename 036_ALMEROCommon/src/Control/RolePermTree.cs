/*
 * Tri-state check tree for role permissions. Setting IsSelected pushes a true or false value down
 * to every descendant, then asks the parent through RolePermParent to recompute its state from its
 * children, which can climb to the root. Children live in RolePermTreeList, but the parent link
 * must be set separately by whoever builds the tree; without it a change never reaches ancestors.
 */
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
namespace ALMERO.Common.Control
{
    public class RolePermTree : BaseViewModel
    {
        public ObservableCollection<RolePermTree> RolePermTreeList { get; set; }
        public RolePermTree()
        {
            RolePermTreeList = new ObservableCollection<RolePermTree>();
            ParentCode = "0";
        }
        public long? Id { get; set; }
        public short? IsLinkRole { get; set; }
        public string PermCode { get; set; }
        private string _perm_name;
        public string PermName
        {
            get { return _perm_name; }
            set
            {
                _perm_name = value;
                this.RaisePropertyChanged("PermName");
            }
        }
        private string _parent_code;
        public string ParentCode
        {
            get { return _parent_code; }
            set
            {
                _parent_code = value;
                this.RaisePropertyChanged("ParentCode");
            }
        }
        public RolePermTree RolePermParent { get; set; }

        private bool? _isSelected = false;


        public bool? IsSelected
        {
            get { return _isSelected; }
            set { SetIsChecked(value, true, true); }
        }

        /// <summary>
        /// Returning early on an unchanged value also ends the back-and-forth between a node and
        /// its parent.
        /// </summary>
        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            if (value == _isSelected)
            {
                return;
            }
            _isSelected = value;
            // A null, partly checked value is not pushed down, so setting null leaves the children
            // as they are.
            if (updateChildren && _isSelected.HasValue)
            {
                foreach (var c in this.RolePermTreeList)
                {
                    // Children get updateParent false so that none of them makes this node recheck
                    // its state while the loop is still running.
                    c.SetIsChecked(_isSelected, true, false);
                }
            }
            if (updateParent && RolePermParent != null)
            {
                RolePermParent.VerifyCheckState();
            }
            this.RaisePropertyChanged("IsSelected");

        }

        /// <summary>
        /// If all children hold the same value the node takes it, and any difference gives null;
        /// for children true, true, false the loop stops at the third and yields null. An empty
        /// list also yields null.
        /// </summary>
        void VerifyCheckState()
        {
            bool? state = null;
            for (int i = 0; i < this.RolePermTreeList.Count; ++i)
            {
                bool? current = this.RolePermTreeList[i].IsSelected;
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
            // updateChildren is false so the computed state is not pushed back down, and
            // updateParent is true so the check continues upward.
            this.SetIsChecked(state, false, true);
        }


        private bool _isvisibility;
        //attribute of node
        public bool IsVisibility
        {
            get { return _isvisibility; }
            set
            {
                _isvisibility = value;
                this.RaisePropertyChanged("IsVisibility");
            }
        }

       
    }
}
