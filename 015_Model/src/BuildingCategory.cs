/*
 * Holds one node of a category tree built on TRBuilding: each instance keeps a collection of child
 * BuildingCategory nodes, several display flags, a ToolTip string and an Old_Cate_Title string.
 * Every setter stores its value in the backing field and then calls the inherited
 * RaisePropertyChanged with a hand-written name string, so renaming a property means changing that
 * string too. No setter compares the old and new values, so assigning the same value again still
 * raises the notice.
 */
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Room;

namespace Model {
    /// <summary>
    /// 房间栏目类.。
    /// </summary>
    public class BuildingCategory : TRBuilding {

        #region 变量
        private bool _isvisibility;
        private bool _isenabled;
        private string _toolTip;
        private bool _isselected;
        private bool _isDeleEnable;
        private bool _isaddflag;
        private string _old_cate_title;
        #endregion
        #region 构造函数
        public BuildingCategory() {
            // The child collection starts empty rather than null, so code can add children to a
            // fresh node at once; the public setter can still replace it.
            TrBuildingCategorys = new ObservableCollection<BuildingCategory>();
        }
        #endregion
        #region 属性
        /// <summary>
        /// Replacing the collection through this auto-property raises no change notice, unlike the
        /// flag properties below.
        /// </summary>
        public ObservableCollection<BuildingCategory> TrBuildingCategorys { get; set; }
        public bool IsVisibility
        {
            get
            {
                return _isvisibility;
            }
            set
            {
                _isvisibility = value;
                this.RaisePropertyChanged("IsVisibility");
            }
        }
        public bool _IsEnabled
        {
            get
            {
                return _isenabled;
            }
            set
            {
                _isenabled = value;
                // The notice name keeps the leading underscore, matching the property name
                // exactly.
                this.RaisePropertyChanged("_IsEnabled");
            }
        }
        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                _toolTip = value;
                this.RaisePropertyChanged("ToolTip");
            }
        }
        public bool IsSelected
        {
            get
            {
                return _isselected;
            }
            set
            {
                _isselected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }
        public bool _IsDeleEnable
        {
            get
            {
                return _isDeleEnable;
            }
            set
            {
                _isDeleEnable = value;
                this.RaisePropertyChanged("_IsDeleEnable");
            }
        }

        public bool IsAddFlag
        {
            get
            {
                return _isaddflag;
            }
            set
            {
                _isaddflag = value;
                this.RaisePropertyChanged("IsAddFlag");
            }
        }

        public string Old_Cate_Title {
            get
            {
                return _old_cate_title;
            }
            set
            {
                _old_cate_title = value;
                this.RaisePropertyChanged("Old_Cate_Title");
            }
        }
        #endregion
    }
}
