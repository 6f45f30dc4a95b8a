/*
 * Role-permission node for a tri-state checkbox tree. Each node holds its children in ThRolePerms
 * and a back-reference to its parent in parent, and IsSelected keeps the two in step. Setting
 * IsSelected pushes a true or false value down to every descendant. It then asks the parent to
 * recompute its state from its children, and this can climb to the root. Neither ThRolePerms nor
 * parent is linked here, so code that builds the tree must fill both; a node without parent never
 * updates its ancestors. The remaining properties are plain store-and-notify fields.
 */
namespace MELREVIO.UserManagement.ViewModel
{
    using System.Collections.ObjectModel;
    using MELREVIO.Server.Models.Hotel;

    /// <summary>
    /// 酒店角色功能模型
    /// </summary>
    public class HRolePerm : THRolePerm
    {
        #region Fileds
        /// <summary>
        /// 权限名称
        /// </summary>
        private string _perm_name;
        
        /// <summary>
        /// 父级编号
        /// </summary>
        private string _parent_code;
        
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 显示文本框
        /// </summary>
        private bool _isvisibility;
        
        /// <summary>
        /// 类型编号
        /// </summary>
        private short? _type_code;
        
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
        
        /// <summary>
        /// 选中复选框
        /// </summary>
        private bool? _isSelected = false;
        #endregion

        #region Method

        /// <summary>
        /// A new node has no children and ParentCode "0". The _isSelected field starts at false
        /// rather than null, so a new node shows as unchecked, not indeterminate.
        /// </summary>
        public HRolePerm()
        {
            this.ThRolePerms = new ObservableCollection<HRolePerm>();
            this.ParentCode = "0";
        }
        #endregion
        /// <summary>
        /// 集合对象
        /// </summary>
        public ObservableCollection<HRolePerm> ThRolePerms
        {
            get;
            set;
        }

        /// <summary>
        /// 父对象
        /// </summary>
        public HRolePerm parent
        { 
            get; 
            set; 
        }

        /// <summary>
        /// 选中复选框
        /// </summary>
        public bool? IsSelected
        {
            get { return this._isSelected; }
            set
            {
                // Public writes always propagate both ways; the internal cascades call
                // SetIsChecked directly so they can choose one direction.
                this.SetIsChecked(value, true, true);
            }
        }

        /// <summary>
        /// 设置是否选中
        /// </summary>
        /// <param name="value">是否选中值</param>
        /// <param name="updateChildren">是否全选</param>
        /// <param name="updateParent">是否选中上级</param>
        private void SetIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            // Returning early on an unchanged value is what ends the recursion. When a child's
            // change makes the parent re-verify, and the parent already holds the value it
            // computes, the chain stops there. A repeated assignment also raises no notification.
            if (value == this._isSelected) return;

            this._isSelected = value;

            // A null (indeterminate) value is never pushed down, so the children keep their mixed
            // states. Children are updated with updateParent false; otherwise each child would
            // re-verify this node while the cascade is still changing its siblings.
            if (updateChildren && this._isSelected.HasValue)
            {
                foreach (HRolePerm variable in this.ThRolePerms)
                {
                    variable.SetIsChecked(this._isSelected, true, false);
                }
            }

            // The parent recomputes from all of its children. Through its own SetIsChecked call
            // with updateParent true, it may in turn make its parent recompute.
            if (updateParent && this.parent != null)
            {
                this.parent.VerifyCheckState();
            }

            // This is raised last, after descendants and ancestors have already changed and sent
            // their own notifications.
            RaisePropertyChanged("IsSelected");
            
        }

        /// <summary>
        /// 根据子项校验选中状态
        /// </summary>
        private void VerifyCheckState()
        {
            // Example: children true, true, false give state true at i 0, no change at i 1, then
            // null at i 2, and the loop stops, so this node becomes indeterminate. Children that
            // are all false give false. With no children the loop never runs and the node is set
            // to null.
            bool? state = null;
            for (int i = 0; i < this.ThRolePerms.Count; i++)
            {
                bool? current = this.ThRolePerms[i].IsSelected;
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
            // Passes updateChildren false, so recomputing from the children never writes back over
            // those same children.
            this.SetIsChecked(state, false, true);
        }

        /// <summary>
        /// 权限名称
        /// </summary>
        public string PermName
        {
            get
            {
                return this._perm_name;
            }

            set
            {
                this._perm_name = value;
                RaisePropertyChanged("PermName");
            }
        }

        /// <summary>
        /// 父级编号
        /// </summary>
        public string ParentCode
        {
            get
            {
                return this._parent_code;
            }

            set
            {
                this._parent_code = value;
                RaisePropertyChanged("ParentCode");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return this._remark;
            }

            set
            {
                this._remark = value;
                RaisePropertyChanged("Remark");
            }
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
        /// 类型编号
        /// </summary>
        public short? TypeCode
        {
            get
            {
                return this._type_code;
            }

            set
            {
                this._type_code = value;
                RaisePropertyChanged("TypeCode");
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
                this._old_role_name = value;
                RaisePropertyChanged("Old_Role_Name");
            }
        }

    }
}
