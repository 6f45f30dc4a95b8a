// 补写：首次提交缺少此类（ALMERO.SvcModel.User.UserRoleModel），按调用方（045 新增用户取角色，022 IURoleService、IUUserRoleService）用到的成员写出。
using System;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 用户角色关系（查询条件：用户、门店/集团角色）
    /// </summary>
    [Serializable]
    public sealed class UserRoleModel
    {
        /// <summary>
        /// Once true, _isChanged stays true: each setter ORs in whether the value differed and
        /// nothing clears it, so UserId set to "a", then "b", then back to "a" still leaves
        /// IsChanged true.
        /// </summary>
        private bool _isChanged = false;
        private string _user_id = null;
        private short? _is_link_role = null;

        /// <summary>
        /// 用户账号
        /// </summary>
        public string UserId
        {
            get { return _user_id; }
            set
            {
                // string != compares contents, so assigning an equal string built separately
                // doesn't count as a change, while null to "" does.
                _isChanged |= (_user_id != value);
                _user_id = value;
            }
        }

        /// <summary>
        /// 0 门店角色，1 集团角色（与 RoleModel.IsLinkRole 同义）
        /// </summary>
        public short? IsLinkRole
        {
            get { return _is_link_role; }
            set
            {
                // The lifted comparison on short? counts null to 0 as a change and null to null as
                // none.
                _isChanged |= (_is_link_role != value);
                _is_link_role = value;
            }
        }

        /// <summary>
        /// It is read-only with no reset, so only a fresh instance starts back at false.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }
    }
}
