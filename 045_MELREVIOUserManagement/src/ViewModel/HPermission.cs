/*
 * Hotel permission node for a bindable tree. It extends THPermission with a child collection,
 * ThPermissions, and with UI state: whether the edit textbox shows, whether the checkbox is
 * ticked, whether the row is new, and the name held before an edit. Each flag setter stores its
 * field and then calls the inherited RaisePropertyChanged with the property's name. Setters do not
 * compare old and new values, so assigning the same value notifies again.
 */
namespace MELREVIO.UserManagement.ViewModel
{
    using System.Collections.ObjectModel;
    using MELREVIO.Server.Models.Hotel;

    /// <summary>
    /// 酒店权限Model
    /// </summary>
    public class HPermission : THPermission
    {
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
        /// 原来值
        /// </summary>
        private string _old_perm_name;

        public HPermission()
        {
            // Every new instance starts with an empty, non-null child collection, so callers can
            // add children or iterate without a null check.
            this.ThPermissions = new ObservableCollection<HPermission>();
            // ParentCode comes from THPermission, and a new node starts with it null; HRolePerm,
            // by contrast, starts its own ParentCode at "0".
            this.ParentCode = null;
        }

        /// <summary>
        /// 权限集合对象
        /// </summary>
        public ObservableCollection<HPermission> ThPermissions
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
        /// 原来值
        /// </summary>
        public string Old_Perm_Name
        {
            get
            {
                return this._old_perm_name;
            }

            set
            {
                // Only stores and announces the value; nothing in this class compares it with the
                // current permission name.
                this._old_perm_name = value;
                RaisePropertyChanged("Old_Perm_Name");
            }
        }

    }
}
