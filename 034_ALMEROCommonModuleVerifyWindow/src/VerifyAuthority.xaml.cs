/*
 * A login dialog confirms that a chosen user holds a given permission code, and optionally a
 * second one. Construction fills the user drop-down from the UserConnect user list, filtered by
 * hotel and Forbidden. Clicking OK checks the typed password against the selected entry, then
 * reloads that user through UserConnect.VerifyAuthority and searches its RolePerms. The window
 * closes only on success or cancel, and the caller reads the public result fields afterwards.
 */
using System.Collections.Generic;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using System.Linq;
using System;
namespace ALMERO.Common.Module.VerifyWindow {
    /// <summary>
    /// VerifyAuthority.xaml 的交互逻辑
    /// </summary>
    public partial class VerifyAuthority {
        /// <summary>
        /// Stays false unless the selected user holds AuthorityCode, and Cancel resets it, so
        /// callers can use it alone as the verdict.
        /// </summary>
        public bool IsSuccess=false;
        /// <summary>
        /// Set only when the first code matched and AuthorityCode2 is non-empty; otherwise it keeps
        /// its previous value.
        /// </summary>
        public bool IsSucess2 = false;
        public UserLoginModel _user;
        /// <summary>
        /// 验证权限
        /// </summary>
        public string AuthorityCode;
        public List<UserLoginModel> HUsers;

        /// <summary>
        /// 验证的权限二
        /// </summary>
        public string AuthorityCode2;

        public VerifyAuthority( string code ) {
            InitializeComponent();
            AuthorityCode = code;
            InitData();
        }

        public VerifyAuthority(string code,string tcode)
        {
            InitializeComponent();
            AuthorityCode = code;
            AuthorityCode2 = tcode;
            InitData();
        }

        private void InitData() {
            HUsers = UserConnect.SearchLoginUserForList(new UserLoginModel() { Forbidden = 0, IsCy = 1 }).ToList();
            // Keeps users from the current user's hotel, plus the "admin" id and any entry whose
            // IsLink is not 0.
            HUsers.RemoveAll(p => p.HotelCode != User.GetUser().HotelCode&&p.UserId!="admin"&&p.IsLink==0);
            HUsers.RemoveAll(p => p.Forbidden == 1);
            foreach (UserLoginModel userLoginModel in HUsers) {
                RadLoginId.Items.Add( userLoginModel );
            }
        }
        private void Cancel_Click( object sender, System.Windows.RoutedEventArgs e ) {
            IsSuccess = false;
            Close();
        }
        private void Button_Click( object sender, System.Windows.RoutedEventArgs e ) {
            UserLoginModel userLoginModel = RadLoginId.SelectedItem as UserLoginModel;
            if ( RadLoginId.SelectedItem == null ) {
                ErrorTip.Content = Constants.UID;
            } else if ( string.IsNullOrEmpty( PassWord.Password ) ) {
                ErrorTip.Content = Constants.PASSWORD;
            } else if ( !PassWord.Password.Equals( userLoginModel.Password ) ) {
                ErrorTip.Content = Constants.UIDANDPWD;
            } else {
                // A null result shows the same error as a wrong password and keeps the dialog
                // open.
                UserLoginModel user= UserConnect.VerifyAuthority(userLoginModel.UserId);
                if ( user == null ) {
                    ErrorTip.Content = Constants.UIDANDPWD;
                    IsSuccess = false;
                } else {
                    // Any single role permission whose PermCode equals AuthorityCode is enough.
                    IsSuccess = user.RolePerms.Any( roleperm => roleperm.PermCode.Equals( AuthorityCode ) );
                    if ( !IsSuccess ) {
                        ErrorTip.Content = "该用户没有此权限！";
                    } else if (!string.IsNullOrEmpty(AuthorityCode2)) {
                        IsSucess2 = user.RolePerms.Any(roleperm => roleperm.PermCode.Equals(AuthorityCode2));
                    }
                }
                // On failure the window stays open with ErrorTip set, so the user can retry.
                if ( IsSuccess ) {
                    _user = userLoginModel; //放回身份对象
                    Close();
                }
            }
        }

        private void RadLoginId_OnSelectionChanged( object sender, System.Windows.Controls.SelectionChangedEventArgs e ) {
            UserLoginModel userLoginModel = RadLoginId.SelectedItem as UserLoginModel;
            // With no selection, the name label shows the UIDANDPWD message instead of a name.
            if ( userLoginModel == null ) {
                UserName.Content = Constants.UIDANDPWD;
            }else {
                UserName.Content = userLoginModel.Name;
            }
        }
    }
}
