using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ALMERO.SvcModel.Member;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommonWindows.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19120 开宿主，MemberHost 承担会员契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(MemberHost), 19120, (typeof(IMemberHost), "IMemberService"))
        {
            MemberHost.Members = new List<MemberModel>();
            MemberHost.Queries = new List<MemberModel>();
        }
    }

    [ServiceContract(Name = "IMemberService")]
    public interface IMemberHost
    {
        [OperationContract] List<MemberModel> SearchMemberRelatedInfo(MemberModel tuMember);
    }

    /// <summary>本机宿主：按账号、卡号与状态找会员，记下收到的查询</summary>
    public class MemberHost : IMemberHost
    {
        public static List<MemberModel> Members;
        public static List<MemberModel> Queries;

        public List<MemberModel> SearchMemberRelatedInfo(MemberModel tuMember)
        {
            Queries.Add(tuMember);
            return Members.Where(m => m.AccNo == tuMember.AccNo && m.CardNo == tuMember.CardNo && m.MemberState == tuMember.MemberState).ToList();
        }
    }
}
