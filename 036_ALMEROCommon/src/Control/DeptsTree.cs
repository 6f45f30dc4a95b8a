/*
 * Node of a department tree. Each node holds its children in DeptsTreeList and refers to its
 * parent only through the ParentId string, with no object link back. Only IsVisibility,
 * IsSelected, IsAddFlag and Old_Dept_Name raise change notifications; the other properties are
 * plain auto-properties, so later changes to them are not announced to bindings.
 */
using MELREVIO.Shared.BaseModel;
using System.Collections.ObjectModel;

namespace ALMERO.Common.Control
{
    public class DeptsTree : BaseViewModel
    {

        /// <summary>
        /// Children are added by callers; nothing here sets a child's ParentId or checks that it
        /// matches this node's Id.
        /// </summary>
        public ObservableCollection<DeptsTree> DeptsTreeList { get; set; }
        public DeptsTree()
        {

            DeptsTreeList = new ObservableCollection<DeptsTree>();
            // A new node starts with ParentId "-1" and an empty child list until a caller assigns
            // real values.
            ParentId = "-1";
        }
        public long? Id { get; set; }
        public string DeptCode { get; set; }
        public string DeptName { get; set; }
        public string ParentId { get; set; }
        public string Remark { get; set; }
        public string Number { get; set; }
        public int? SerialNo { get; set; }

        private bool _isvisibility;
        public bool IsVisibility
        {
            get { return _isvisibility; }
            set
            {
                _isvisibility = value;
                this.RaisePropertyChanged("IsVisibility");
            }
        }

        private bool _isselected;
        public bool IsSelected
        {
            get { return _isselected; }
            set
            {
                _isselected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        private bool _isaddflag;
        public bool IsAddFlag
        {
            get { return _isaddflag; }
            set
            {
                _isaddflag = value;
                this.RaisePropertyChanged("IsAddFlag");
            }
        }

        private string _old_dept_name;
        public string Old_Dept_Name
        {
            get { return _old_dept_name; }
            set
            {
                _old_dept_name = value;
                this.RaisePropertyChanged("Old_Dept_Name");
            }
        }
    }
}
