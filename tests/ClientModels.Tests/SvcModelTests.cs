using System;
using System.Collections.Generic;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using Xunit;

namespace ClientModels.Tests
{
    /// <summary>ALMERO.SvcModel：按 Id 判等</summary>
    public class SvcModelTests
    {
        [Fact]
        public void Role_EqualityIsById()
        {
            Assert.Equal(new RoleModel { Id = 7, RoleName = "前台" }, new RoleModel { Id = 7, RoleName = "收银" });
            Assert.NotEqual(new RoleModel { Id = 7 }, new RoleModel { Id = 8 });
            Assert.True(new RoleModel().Equals(new RoleModel()));
            Assert.False(new RoleModel { Id = 7 }.Equals(new RolePermModel { Id = 7 }));
            Assert.False(new RoleModel { Id = 7 }.Equals(null));

            Assert.Equal(0, new RoleModel().GetHashCode());
            Assert.Equal(new RoleModel { Id = 7 }.GetHashCode(), new RoleModel { Id = 7 }.GetHashCode());
        }
    }
}
