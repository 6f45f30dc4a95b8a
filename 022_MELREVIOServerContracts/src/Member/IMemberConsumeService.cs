/*
 * Declares the WCF contract for member consumption and card records. The operations use three
 * input styles. A TUMember plus a PageUtil returns one Page<T> of results. A ReportInPutPar
 * returns an IList for ranking and card-record reports. A single model (TUMember, THUnitAccount or
 * MemberRechargeDetailModel) returns detail lists or totals. The paged and unpaged operations over
 * the same TUMember sit side by side, so a screen can fetch a page and its summary with the same
 * member filter.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Member;
using System.Collections;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Member;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.User;

using ALMERO.SvcModel.Report;
#endregion
namespace MELREVIO.Server.Contracts.Member
{
    /// <summary>
    /// 会员消费明细信息接口
    /// </summary>
    [ServiceContract]
    public interface IMemberConsumeService
    {
        /// <summary>
        /// PageUtil carries the paging request, and the result comes back wrapped in
        /// Page&lt;TMemberCousume&gt; rather than as a plain list.
        /// </summary>
        [OperationContract]
        Page<TMemberCousume> SearchMemberCousume(TUMember tuMember, PageUtil pageUtil);

        /// <summary>
        /// Takes the same TUMember as SearchMemberCousume but no PageUtil, and returns a single
        /// TMemberCousume instead of a page.
        /// </summary>
        [OperationContract]
        TMemberCousume SearchMemberCousumeSummary(TUMember tuMember);

        /// <summary>
        /// 会员卡消费记录
        /// </summary>
        /// <param name="tuMember"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TMemberCardConsume> QueryTuMembeCardConsume(TUMember tuMember, PageUtil pageUtil);

        /// <summary>
        /// Returns a single decimal, a sum, for the member. It can pair with the paged
        /// QueryTuMembeCardConsume over the same member.
        /// </summary>
        [OperationContract]
        decimal QueryTuMembeCardConsumeSum(TUMember uMember);

        /// <summary>
        /// 会员卡消费记录
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<TMemberCardConsume> SelectTuMembeCardRecord(ReportInPutPar rip);

        /// <summary>
        /// Is paged the same way as the other TUMember plus PageUtil operations, and returns
        /// Page&lt;TMemberCardSales&gt;.
        /// </summary>
        [OperationContract]
        Page<TMemberCardSales> QueryTuMemberSales(TUMember tuMember, PageUtil pageUtil);
        /// <summary>
        /// 会员消费排行榜
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<MemberConsumptionRanking> QueryMemberConsumptionRanking(ReportInPutPar rip);

        /// <summary>
        /// Takes the same ReportInPutPar as QueryMemberConsumptionRanking, so the detail rows can
        /// be requested with exactly the filter used for the ranking.
        /// </summary>
        [OperationContract]
        IList<MemberConsumptionRankingDetails> QueryMemberConsumptionRankingDetails(ReportInPutPar rip);
        /// <summary>
        /// 会员储值细节
        /// </summary>
        /// <param name="mem"></param>
        /// <returns></returns>
        [OperationContract]
        IList<TUMemberDetail> QueryMemberConsumeDetail(TUMember mem);

        /// <summary>
        /// 会员充值消费明细
        /// </summary>
        /// <param name="mem"></param>
        /// <returns></returns>
        [OperationContract]
        List<TUMemberDetail> QueryMemberCardConsumeDetail(THUnitAccount mem);

        /// <summary>
        /// 会员制卡售卡明细
        /// </summary>
        /// <param name="uMember"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUMemberCardDetail> QueryCardConsumeDetail(TUMember uMember, PageUtil pageUtil);



        #region 差异化需求
        /// <summary>
        /// 会员卡消费记录
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<MemberRechargeDetailModel> SelectTuMembeCardRecordNew(MemberRechargeDetailModel rip);

        /// <summary>
        /// 获取会员赠送金额
        /// </summary>
        /// <param name="uMember"></param>
        /// <returns></returns>
        [OperationContract]
        int GetSendCount(TUMember uMember);
        #endregion
    }
}
