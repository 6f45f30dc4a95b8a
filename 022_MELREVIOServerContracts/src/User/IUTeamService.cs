using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// Team (group) maintenance contract exposed over WCF.
    /// </summary>
    [ServiceContract]
    public interface IUTeamService
    {

        /// <summary>
        /// Report query. The TUTeam argument acts as the filter.
        /// </summary>
        [OperationContract]
        List<TUTeam> SearchTeamSummarizeRpt(TUTeam team);

        /// <summary>
        /// 查询团队合住信息
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        [OperationContract]
        List<TUTeam> SearchUTeam(TUTeam team);

        /// <summary>
        /// 查询团队合住信息,借宿需求
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        [OperationContract]
        List<TUTeam> LS_SearchUTeam(TUTeam team);

        /// <summary>
        /// 查询团队合住信息
        /// </summary>
        /// <param name="team"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUTeam> SearchUTeamPage(TUTeam team, PageUtil pageUtil);


        /// <summary>
        /// 客房状态专用
        /// </summary>
        /// <param name="team"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUTeam> SearchUTeamPageByState(TUTeam team, PageUtil pageUtil);

        /// <summary>
        /// 删除团队
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteUTeam(TUTeam team);

        /// <summary>
        /// 修改团队
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateUTeam(TUTeam team);

        /// <summary>
        /// 新增团队
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveUTeam(TUTeam team);

        /// <summary>
        /// 修改客人付款方式
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        [OperationContract]
        string ChangeMalePay(TUTeam team);

        /// <summary>
        /// 入住单关联团队，团队添加订单号
        /// </summary>
        /// <param name="team"></param>
        /// <param name="orderNoList">订单关系集合</param>
        /// <param name="relaCode">关系号</param>
        /// <returns></returns>
        [OperationContract]
        string SaveJoinTeam(TUTeam team, List<string> orderNoList, string relaCode);

        /// <summary>
        /// 入住单关联团队，团队减少订单号
        /// </summary>
        /// <param name="team"></param>
        /// <param name="orderNoList">订单关系集合</param>
        /// <returns></returns>
        [OperationContract]
        string SaveOutTeam(TUTeam team, List<string> orderNoList);

        /// <summary>
        /// 团队合并
        /// </summary>
        /// <param name="team">合并后的团队</param>
        /// <param name="inTeamOrderNoList">加入团队的订单集合</param>
        /// <param name="outTeamOrderNoList">退出团队的订单集合</param>
        /// <param name="relaCode">关系号</param>
        /// <returns></returns>
        [OperationContract]
        string SaveTeamMerge(TUTeam team, List<string> inTeamOrderNoList, List<string> outTeamOrderNoList, string relaCode);

        /// <summary>
        /// 查询团队信息并带分页：入住合并团队使用
        /// </summary>
        /// <param name="team"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<SelectMergeTeam> SearchForMergeTeamPage(SelectMergeTeam team, PageUtil pageUtil);

    }
}
