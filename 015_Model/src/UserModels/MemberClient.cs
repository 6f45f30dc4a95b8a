using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    /// <summary>
    /// 会员对象
    /// </summary>
    public class MemberClient : TUMember
    {
    }
}
