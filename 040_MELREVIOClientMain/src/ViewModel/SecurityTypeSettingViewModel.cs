/*
 * Loads security connection settings for display: the constructor fills a Security object with IP,
 * file path, name and password, each read from securitySetting.txt. The access password is read
 * only when the caller asks for access-password setting, which also switches IsSetAccessPwd to
 * "Visible".
 */
using Common;
using Model.UserModels;
using Common.ViewModelBase;

namespace MELREVIO.Client.Main.ViewModel
{
    public class SecurityTypeSettingViewModel:BaseViewModel
    {

        private Security _Security = new Security();
        public Security Security
        {
            get { return _Security; }
            set
            {
                _Security = value;
                this.RaisePropertyChanged("Security");
            }
        }


        /// <summary>
        /// Holds the name of a Visibility value, "Hidden" by default and "Visible" only when
        /// access-password setting is requested.
        /// </summary>
        private string isSetAccessPwd = "Hidden";
        public string IsSetAccessPwd
        {
            get { return isSetAccessPwd; }
            set
            {
                isSetAccessPwd = value;
                this.RaisePropertyChanged("IsSetAccessPwd");
            }
        }

        /// <summary>
        /// isSetAccess=true表示设置访问权限密码，默认false不设置
        /// </summary>
        /// <param name="isSetAccess"></param>
        public SecurityTypeSettingViewModel(bool isSetAccess)
        {
            #region 获取本地设置项
            Security.Ip = Securityproperties.GetSecuritySettingIp("securitySetting.txt");
            Security.FilePath = Securityproperties.GetSecuritySettingFilePath("securitySetting.txt");
            Security.Name = Securityproperties.GetSecuritySettingName("securitySetting.txt");
            Security.PassWord = Securityproperties.GetSecuritySettingPassWord("securitySetting.txt");
            if (isSetAccess)
            {
                IsSetAccessPwd = "Visible";
                // Without isSetAccess, AccessPassWord stays at whatever the new Security object
                // holds.
                Security.AccessPassWord = Securityproperties.GetSecuritySettingAccessPassWordPassWord("securitySetting.txt");
            }
            #endregion
        }
       
    }
}
