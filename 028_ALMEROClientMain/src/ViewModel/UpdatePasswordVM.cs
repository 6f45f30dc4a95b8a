/*
 * Changes the logged-in user's password. UpdateCommand calls VersionsPassword, which looks the
 * user up again on the server by UserId and sends the new password with that record's Id. On
 * success it shows a notice and broadcasts the CloseUpdatePassword message for a listener that
 * closes the window.
 */
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.Client.Main.ViewModel
{
    public class UpdatePasswordVM : BaseViewModel
    {
        #region  命令
        private RelayCommand _UpdateCommand;
        #endregion
        #region 变量
        private string _newPassword;
        #endregion
        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        public UpdatePasswordVM()
        {
        }
        #endregion
        #region 命令
        /// <summary>
        /// 更改密码
        /// </summary>
        public ICommand UpdateCommand
        {
            get
            {
                // Created once on first read and reused; the command parameter is ignored.
                if (_UpdateCommand == null)
                {
                    _UpdateCommand = new RelayCommand(param => { VersionsPassword(); return; });
                }
                return _UpdateCommand;
            }
        }
        #endregion
        #region 功能
        /// <summary>
        /// 修改密码
        /// </summary>
        private void VersionsPassword()
        {
            //1、从保存的用户集合中读取用户
            try
            {
                var editUser = User.GetUser();
                //------判断在用户数据库中是否有相同的Id的用户
                if (string.IsNullOrEmpty(NewPassword)) NewPassword = string.Empty;
                // A null password has already been turned into an empty string, so an empty
                // password is sent; First() throws when no user matches, and the catch below shows
                // that message.
                var users =
                    UserConnect.SearchLoginUserForList(new UserLoginModel() { UserId = editUser.UserId }).First();
                // Only Id and Password are set on the model; a false result shows nothing and
                // keeps the window open.
                if (
                    UserConnect.EditUserByForbidden(new UsersModel()
                    {
                        Id = users.Id,
                        Password = NewPassword,
                    }))
                {
                    NotificationShow.ShowSuccessBox("密码修改成功，请记住新密码！");
                    Messenger.Default.Send("CloseUpdatePassword");
                }

            }
            catch (Exception e)
            {
                // Every failure, including service errors, is shown as an error box.
                NotificationShow.ShowErrorBox(e.Message);
            }
        }

        #endregion
        #region 属性
        /// <summary>
        /// 密码
        /// </summary>
        public string NewPassword
        {
            get { return _newPassword; }
            set
            {
                _newPassword = value;
                RaisePropertyChanged("NewPassword");
            }
        }
        #endregion
    }
}
