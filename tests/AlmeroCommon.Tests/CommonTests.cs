/*
 * Checks that setting the logged-in user makes the first of its business sites current, and that
 * permission lookups match codes exactly and return false once the permission list is null.
 */
using System.Collections.Generic;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using Xunit;

namespace AlmeroCommon.Tests
{
    /// <summary>当前用户与权限</summary>
    public class CommonTests
    {
        [Fact]
        public void User_SetUserTakesFirstSiteAndChecksPermissions()
        {
            var first = new BusinessSiteInfoModel();
            var user = new UserLoginModel
            {
                HotelCode = "H1",
                BusinessSiteInfoList = new List<BusinessSiteInfoModel> { first, new BusinessSiteInfoModel() },
                RolePerms = new List<RolePermAndPermissionModel> { new RolePermAndPermissionModel { PermCode = "CY_Order" } }
            };

            User.SetUser(user);

            // Same compares references, so of the two otherwise equal sites only the first passes.
            Assert.Same(first, User.GetSiteCode());
            Assert.True(User.VerifyRolePerm("CY_Order"));
            // 区分大小写
            Assert.False(User.VerifyRolePerm("cy_order"));

            user.RolePerms = null;
            Assert.False(User.VerifyRolePerm("CY_Order"));
        }
    }
}
