using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THLink的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHLinkService
    {
        /// <summary>
        /// 查询THLink
        /// </summary>
        /// <param name="hLink"></param>
        /// <returns></returns>
        [OperationContract]
        List<THLink> SearchHLink(THLink hLink);
        #region IHLinkService 成员

        /// <summary>
        /// 没有使用
        /// </summary>
        /// <param name="hLink"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryHLink(THLink hLink);

        /// <summary>
        /// 保存THLink
        /// </summary>
        /// <param name="hLink"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveHLink(THLink hLink);

        /// <summary>
        /// 修改THLink
        /// </summary>
        /// <param name="hLink"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHLink(THLink hLink);

        /// <summary>
        /// 删除THLink
        /// </summary>
        /// <param name="hLink"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteHLink(THLink hLink);

        /// <summary>
        /// 查询THOperation集合
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<THOperation> GetHotelOperationData();

        /// <summary>
        /// 处理THLink实体，THLink的SYSL_ID存在则进行修改，不存在则新增
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateorAddHLink(THLink obj);

        /// <summary>
        /// 查询THLink，并替换联系人，SERVICE，联系人类型，联系人职位ID为对应的文字信息
        /// </summary>
        /// <param name="hLink"></param>
        /// <returns></returns>
        [OperationContract]
        List<THLink> SearchHLink_server(THLink hLink);

        /// <summary>
        /// 修改THLink
        /// </summary>
        /// <param name="hLink"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHLink_server(THLink hLink);

        /// <summary>
        /// 修改THLink
        /// </summary>
        /// <param name="hLink"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHlink_servers(THLink hLink);
        #endregion
    }
}
