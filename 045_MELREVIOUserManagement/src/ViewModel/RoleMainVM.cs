/*
 * Role list screen model. On construction it asks the server whether the product runs as a hotel
 * chain and decides whether the login is the chain head office. It then loads the roles that login
 * may see. GetLink must run before Refresh, because Refresh reads IsCenter to choose between all
 * roles and non-chain roles only. Deleting asks for confirmation, calls the service, shows a
 * message for each result code and reloads the list after success. IsBtnEnabled is also set in
 * GetLink and drives IsShowAdd.
 */
namespace MELREVIO.UserManagement.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;
    using ALMERO.Common;
    using MELREVIO.Controls.CustomControls;
    using MELREVIO.Controls.NotificationShowMessage;
    using MELREVIO.Shared.BaseModel;
    using MELREVIO.Shared.UserCommon;
    using MELREVIO.UserManagement.ChildView;
    using MELREVIO.UserManagement.ServiceConnect;
    using MELREVIO.Server.Models.Hotel;
    using ALMERO.Common.Control;
    using ALMERO.SvcModel.User;

    /// <summary>
    /// 角色列表
    /// </summary>
    public class RoleMainVM : BaseViewModel
    {
        #region 字段

        /// <summary>
        /// 删除按钮
        /// </summary>
        private RelayCommand _delCommand;

        /// <summary>
        /// 连锁母公司登录
        /// </summary>        
        private bool _IsCenter;

        /// <summary>
        /// 单行模式
        /// </summary>
        private bool _IsSingle;

        /// <summary>
        /// 角色列表
        /// </summary>
        private List<HRole> _roleModelList;

        /// <summary>
        /// 角色列表
        /// </summary>
        private HRole _roleModelItem;

        #endregion

        public RoleMainVM()
        {
            this.GetLink();
            this.Refresh();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // The filter on IsLinkRole is the only difference between the two cases: null for a
            // head-office login, IsLinkRole.NotIs for any other login.
            THRole hRole = new THRole();
            //集团中心登录-----部分角色是集团角色所有酒店都可以使用
            if (this.IsCenter)
            {
                //所有角色                
                hRole.IsLinkRole = null;
            }
            else
            {
                //非集团角色           
                hRole.IsLinkRole = (short?)IsLinkRole.NotIs;
            }

            try
            {
                this.RoleModelList = UserConnect.GetListHRole(hRole);
            }
            catch (Exception)
            {

                throw;
            }

        }

        void GetLink()
        {
            // In chain mode, a login with a hotel code is a single hotel and a login without one
            // is the head office. Outside chain mode, IsCenter keeps its default false and only
            // IsSingle is set.
            this.IsLink = UserConnect.IsLinkHotelVesion();
            if (IsLink)
            {
                if (!string.IsNullOrEmpty(StockUsers.GetStockUser().HotelCode))
                {
                    IsCenter = false;
                    IsSingle = true;
                }
                else
                {
                    IsCenter = true;
                    IsSingle = false;
                }
            }
            else
            {
                IsSingle = true;
            }


            bool enable = UserConnect.GetLinkSystemControl("M_JSGL");

            // Example: in chain mode with the M_JSGL control returning true, IsBtnEnabled becomes
            // false and IsShowAdd is Collapsed. Outside chain mode the result of that call is not
            // used and the buttons stay enabled. A head-office login forces true in every case.
            IsBtnEnabled = IsLink ? (!enable) : true;

            if (IsCenter)
            {
                IsBtnEnabled = true;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        public ICommand DeletePermissioinCommd
        {
            get
            {
                if (_delCommand == null)
                {
                    // The command is created once and cached. Its parameter is ignored, and the
                    // delete always acts on RoleModelItem.
                    _delCommand = new RelayCommand(
                        (param) =>
                        {
                            this.ExcuteDelRoleCommand();
                        });
                }

                return _delCommand;
            }
        }

        /// <summary>
        /// 删除命令
        /// </summary>
        private void ExcuteDelRoleCommand()
        {
            // A role must be selected.
            if (RoleModelItem == null)
            {
                NotificationShow.ShowWarningBox("请选择角色！");
                return;
            }
            if (UMessageBox.Show(Constants.TOOLTIPTITLE, "确认删除【" + RoleModelItem.RoleName + "】此角色？") != true)
            {
                return;
            }
            // Only Id, RoleCode and HotelCode are sent to identify the role being deleted.
            string res = UserConnect.DeleteHRole(new THRole
            {
                Id = RoleModelItem.Id,
                RoleCode = RoleModelItem.RoleCode,
                HotelCode = RoleModelItem.HotelCode,
            });
            // Constants.Failure and Constants.ERROR2 are the only two failure codes recognised.
            // Any other string counts as success and reloads the list through Refresh.
            if (res.Equals(Constants.Failure))
            {
                NotificationShow.ShowWarningBox("失败！");
            }
            else if (res.Equals(Constants.ERROR2))
            {
                NotificationShow.ShowWarningBox("角色已在用户中使用！");
            }
            else
            {
                NotificationShow.ShowSuccessBox("成功！");
                this.Refresh();
            }
        }

        public bool IsLink { get; private set; }

        /// <summary>
        /// 是否连锁母公司登录
        /// </summary>
        public bool IsCenter
        {
            get
            {
                return _IsCenter;
            }
            set
            {
                _IsCenter = value;
                this.RaisePropertyChanged("IsCenter");
            }
        }

        public bool IsSingle
        {
            get
            {
                return _IsSingle;
            }
            set
            {
                _IsSingle = value;
                this.RaisePropertyChanged("IsSingle");
            }
        }

        /// <summary>
        /// 角色列表
        /// </summary>
        public List<HRole> RoleModelList
        {
            get
            {
                // Never returns null: reading an unset list creates an empty one and keeps it.
                return _roleModelList ?? (_roleModelList = new List<HRole>());
            }
            set
            {
                _roleModelList = value;
                this.RaisePropertyChanged("RoleModelList");
            }
        }

        public HRole RoleModelItem
        {
            get
            {
                return _roleModelItem;
            }
            set
            {
                _roleModelItem = value;
                this.RaisePropertyChanged("RoleModelItem");
            }
        }




        /// <summary>
        /// Computed from IsBtnEnabled on every read. It raises no change notification of its own,
        /// so bindings see the value IsBtnEnabled had when they last read it.
        /// </summary>
        public Visibility IsShowAdd
        {
            get
            {
                if (!IsBtnEnabled)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public bool IsBtnEnabled { get; set; }

    }
}
