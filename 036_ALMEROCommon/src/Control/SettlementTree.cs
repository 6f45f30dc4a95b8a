/*
 * Tri-state check tree for settlement items. Setting IsSelected pushes a true or false value down
 * to every descendant in SettlementTreeList, then asks SettlementParent to recompute its state
 * from its children, which can climb to the root. The parent link is not filled in here and must
 * be set by whoever builds the tree, or changes never reach ancestors.
 */
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.Common.Control
{
    public class SettlementTree : BaseViewModel
    {
        public ObservableCollection<SettlementTree> SettlementTreeList { get; set; }
        public SettlementTree()
        {
            SettlementTreeList = new ObservableCollection<SettlementTree>();
            ParentCode = "0";
        }
        public long? Id { get; set; }
        public string SettleCode { get; set; }

        private string _settle_name;
        public string SettleName
        {
            get { return _settle_name; }
            set
            {
                _settle_name = value;
                this.RaisePropertyChanged("SettleName");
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
        public SettlementTree SettlementParent { get; set; }

        private bool? _isSelected = false;


        public bool? IsSelected
        {
            get { return _isSelected; }
            set { SetIsChecked(value, true, true); }
        }

        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // Returning early on an unchanged value also ends the back-and-forth between a node
            // and its parent.
            if (value == _isSelected)
            {
                return;
            }
            _isSelected = value;
            // A null, partly checked value is not pushed down, so setting null leaves the children
            // untouched.
            if (updateChildren && _isSelected.HasValue)
            {
                foreach (var c in this.SettlementTreeList)
                {
                    // updateParent is false here so that no child makes this node recheck its
                    // state in the middle of the loop.
                    c.SetIsChecked(_isSelected, true, false);
                }
            }
            if (updateParent && SettlementParent != null)
            {
                SettlementParent.VerifyCheckState();
            }
            this.RaisePropertyChanged("IsSelected");

        }

        /// <summary>
        /// Equal children give their common value and any difference gives null; for false, false,
        /// true the loop breaks at the third child with null. An empty list also gives null.
        /// </summary>
        void VerifyCheckState()
        {
            bool? state = null;
            for (int i = 0; i < this.SettlementTreeList.Count; ++i)
            {
                bool? current = this.SettlementTreeList[i].IsSelected;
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
            // The result is not pushed back to the children, but it is passed on upward to this
            // node's own parent.
            this.SetIsChecked(state, false, true);
        }

    }
}
