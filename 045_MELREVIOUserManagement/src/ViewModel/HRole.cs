/*
 * Hotel role node for list and tree bindings. It extends THRole with a child list, ThRoles, and
 * with flags for textbox visibility, checkbox selection, new rows and edited rows, plus the role
 * name held before an edit. Every flag setter writes its backing field and then raises a change
 * notification named after the property. Setters never check whether the value changed, so
 * assigning the same value notifies bindings again.
 */
namespace MELREVIO.UserManagement.ViewModel
{
    using System.Collections.ObjectModel;
    using MELREVIO.Server.Models.Hotel;

    /// <summary>
    /// 酒店角色Model
    /// </summary>
    public class HRole : THRole
    {

        #region 字段
        
        /// <summary>
        /// 显示文本框
        /// </summary>
        private bool _isvisibility;
        
        /// <summary>
        /// 选中复选框
        /// </summary>
        private bool _isselected;
        
        /// <summary>
        /// 新增标记
        /// </summary>
        private bool _isaddflag;
        
        /// <summary>
        /// 编辑标记
        /// </summary>
        private bool _iseditflag;
        
        /// <summary>
        /// 原来值
        /// </summary>
        private string _old_role_name;
        #endregion
        /// <summary>
        /// 初始化角色列表
        /// </summary>
        public HRole()
        {
            // The child list is created here, so a new role never has a null ThRoles; the public
            // setter can still replace it with another list or with null.
            this.ThRoles = new ObservableCollection<HRole>();
        }

        /// <summary>
        /// 角色集合对象
        /// </summary>
        public ObservableCollection<HRole> ThRoles
        {
            get;
            set;
        }

        /// <summary>
        /// 显示文本框
        /// </summary>
        public bool IsVisibility
        {
            get
            {
                return this._isvisibility;
            }

            set
            {
                this._isvisibility = value;
                RaisePropertyChanged("IsVisibility");
            }
        }
        
        /// <summary>
        /// 选中复选框
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this._isselected;
            }

            set
            {
                this._isselected = value;
                RaisePropertyChanged("IsSelected");
            }
        }
        
        /// <summary>
        /// 新增标记
        /// </summary>
        public bool IsAddFlag
        {
            get
            {
                return this._isaddflag;
            }

            set
            {
                this._isaddflag = value;
                RaisePropertyChanged("IsAddFlag");
            }
        }
        
        /// <summary>
        /// 编辑标记
        /// </summary>
        public bool IsEditFlag
        {
            get
            {
                return this._iseditflag;
            }

            set
            {
                // IsEditFlag and IsAddFlag are separate fields, and nothing in this class stops
                // both from being true at once.
                this._iseditflag = value;
                RaisePropertyChanged("IsEditFlag");
            }
        }
        
        /// <summary>
        /// 原来值
        /// </summary>
        public string Old_Role_Name
        {
            get
            {
                return this._old_role_name;
            }

            set
            {
                // Stored and announced only; this class never compares it with RoleName.
                this._old_role_name = value;
                RaisePropertyChanged("Old_Role_Name");
            }
        }
    }
}
