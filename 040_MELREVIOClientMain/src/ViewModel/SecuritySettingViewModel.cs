/*
 * Fills the list of ID upload interfaces with fixed entries. It restores the selected type and the
 * enabled flag from "securitySetting.txt" through Securityproperties, and Commit writes settings
 * back through the same helper.
 */
using System.Linq;
using Common.ViewModelBase;
using Common;
using System.Windows;
using System.Xml.Serialization;
namespace MELREVIO.Client.Main.ViewModel
{
    public class SecuritySettingViewModel : BaseViewModel
    {
        /// <summary>
        /// Public backing field for IsDisplay. Writing it directly skips the change notification.
        /// </summary>
        public Visibility _IsDisplay;
        
        /// <summary>
        /// 安全配置属性类
        /// </summary>
        Securityproperties securityPro = new Securityproperties();
        Security _securitySetting = new Security();
        public SecuritySettingViewModel()
        {
            
            //酒店身份证上传类型
            #region 初始化类型
            SecuritySetting.SecurityTypeList.Clear();
            SecuritySetting.SecurityTypeList.Add("请选择");
            SecuritySetting.SecurityTypeList.Add("达因公安接口");
            SecuritySetting.SecurityTypeList.Add("达因公安接口(具体时间)");
            SecuritySetting.SecurityTypeList.Add("四川航天金穗接口");
            SecuritySetting.SecurityTypeList.Add("浙江金铖接口");
            SecuritySetting.SecurityTypeList.Add("西安公安接口");
            SecuritySetting.SecurityTypeList.Add("驻马店公安接口");//驻马店公安接口

            string selectSecurityType = Securityproperties.GetSecuritySettingSelectSecurityType("securitySetting.txt");
            // The saved type must equal a list entry exactly. A missing or unmatched value falls
            // back to the "请选择" placeholder. For example, a saved value of "浙江金铖接口" is selected,
            // and anything else shows the placeholder.
            SecuritySetting.SelectSecurityType = SecuritySetting.SecurityTypeList.FirstOrDefault(x => x == selectSecurityType) == null ? "请选择" : SecuritySetting.SecurityTypeList.FirstOrDefault(x => x == selectSecurityType);
            #endregion

            //是否启用身份验证
            #region 初始化身份验证
            if (Securityproperties.GetSecuritySettingIsChecked("securitySetting.txt") == "True")
            {
                SecuritySetting.IsCheck = true;
                
            }
            else
            {
                SecuritySetting.IsCheck = false;
                this.IsDisplay = Visibility.Collapsed;
            }
            #endregion
        }
        public Security SecuritySetting
        {
            get { return _securitySetting; }
            set
            {
                    // Notification is raised only when the new value differs by the != operator.
                    if (_securitySetting != value)
                    {
                        _securitySetting = value;
                        this.RaisePropertyChanged("SecuritySetting");
                    }
            }
        }
        //是否启用身份验证
        public Visibility IsDisplay
        {
            get { return _IsDisplay; }
            set
            {
                _IsDisplay = value;
                this.RaisePropertyChanged("IsDisplay");
            }
        }
        /// <summary>
        /// 保存表单
        /// </summary>
        public void Commit(Security secTypeVM, Security secVM)
        {
            // Saves the two Security objects passed in, not SecuritySetting, to
            // "securitySetting.txt".
            securityPro.Save("securitySetting.txt", secTypeVM, secVM);
        }
    }
}
