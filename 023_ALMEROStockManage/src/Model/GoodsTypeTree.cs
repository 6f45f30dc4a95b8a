/*
 * Node for a goods-type tree: each node carries its identifiers and text, plus child nodes in
 * TreeList. Only IsSelected raises a change notification, so a bound tree view follows selection
 * changes but not edits to the other fields.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.ObjectModel;

namespace ALMERO.StockManage.Model
{
    public class GoodsTypeTree : BaseViewModel
    {
        /// <summary>
        /// A new node starts with an empty child list and ParentCode "-1", so code can add children
        /// or read ParentCode without first checking for null.
        /// </summary>
        public GoodsTypeTree()
        {
            this.TreeList = new ObservableCollection<GoodsTypeTree>();
            this.ParentCode = "-1";
        }

        private bool _isselected;
        public Int64? Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ParentCode { get; set; }
        public string Remark { get; set; }

        public ObservableCollection<GoodsTypeTree> TreeList { get; set; }

        public bool IsSelected
        {
            get { return _isselected; }
            set
            {
                _isselected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

    }
}
