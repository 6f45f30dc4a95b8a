/*
 * Checks two view-model rules without a service host. One is the tri-state roll-up of the
 * role-permission tree; the other is the change flag on the together-guest query.
 */
using MELREVIO.UserManagement.ViewModel;
using Xunit;

namespace MemberManagement.Tests
{
    public class RulesTests
    {
        /// <summary>045 角色权限树（HRolePerm）：勾上级带下级，下级不一致时上级为半选，一致时随下级</summary>
        [Fact]
        public void RolePermTree_CascadesDownAndRollsUp()
        {
            var root = new HRolePerm();
            var a = new HRolePerm { parent = root };
            var b = new HRolePerm { parent = root };
            root.ThRolePerms.Add(a);
            root.ThRolePerms.Add(b);

            // Selecting the root pushes true down to both children.
            root.IsSelected = true;
            Assert.True(a.IsSelected == true && b.IsSelected == true);

            // With one child false and the other true, the root reads null (half-selected). Once
            // both children are false, the root follows them to false.
            a.IsSelected = false;
            Assert.Null(root.IsSelected);
            Assert.True(b.IsSelected);

            b.IsSelected = false;
            Assert.False(root.IsSelected);
        }

        /// <summary>043 同住客人查询条件（TUTogetherNew）：改了本类的属性，IsChanged 即为真</summary>
        [Fact]
        public void TogetherNew_SetterMarksChanged()
        {
            Assert.True(new MELREVIO.Server.Models.User.TUTogetherNew { ArchivesNo = "A1" }.IsChanged);
        }
    }
}
