/*
 * Sets the signed-in user the front-management view models read, and runs their commands while
 * tolerating one known failure at the end of a command. The fixed user U01 of hotel H01 with the
 * single site S01 is what the checkout and transfer assertions expect to see copied into the data
 * that is sent.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;

namespace FrontManage.Tests
{
    internal static class Session
    {
        /// <summary>登录后的会话（ALMERO.Common.User）：用户、所属营业点与权限</summary>
        public static void SignIn(params string[] permCodes)
        {
            // Permission codes become role permissions one by one; passing none signs in with no
            // permissions.
            ALMERO.Common.User.SetUser(new UserLoginModel
            {
                UserId = "U01",
                HotelCode = "H01",
                BusinessSiteInfoList = new List<BusinessSiteInfoModel> { new BusinessSiteInfoModel { HotelCode = "H01", SiteCode = "S01", SiteName = "中餐厅" } },
                RolePerms = permCodes.Select(c => new RolePermAndPermissionModel { PermCode = c }).ToList(),
            });
        }

        /// <summary>
        /// 执行命令。命令末了的提示框（NotificationShow 用 WPF 的 MessageBox）在 Mono 下加载不了
        /// PresentationFramework，命令就停在那里；测试只看在那之前送到服务端的内容与视图模型做的事
        /// </summary>
        public static void Run(ICommand command)
        {
            try
            {
                // Everything sent before the closing notice has already reached the host when this
                // call returns or throws.
                command.Execute(null);
            }
            catch (FileNotFoundException e) when (e.FileName != null && e.FileName.StartsWith("PresentationFramework"))
            {
            }
        }
    }
}
