using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Sms;

namespace MELREVIO.Server.Contracts.Sms
{
    /// <summary>
    /// 短信模板
    /// </summary>
    [ServiceContract]
    public interface ISTempletService
    {
        /// <summary>
        /// 根据条件查询短信模板
        /// </summary>
        /// <param name="sTemplet"></param>
        /// <returns></returns>
        [OperationContract]
        List<TSTemplet> SearchSTemplet(TSTemplet sTemplet);

        /// <summary>
        /// 根据条件查询短信模板,以Hashtable方式返回
        /// </summary>
        /// <param name="sTemplet"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QuerySTemplet(TSTemplet sTemplet);

        /// <summary>
        /// 根据条件删除短信模板
        /// </summary>
        /// <param name="sTemplet"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteSTemplet(TSTemplet sTemplet);

        /// <summary>
        /// 根据条件修改短信模板
        /// </summary>
        /// <param name="sTemplet"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateSTemplet(TSTemplet sTemplet, string hotelCode = null);

        /// <summary>
        /// 新增短信模板
        /// </summary>
        /// <param name="sTemplet"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveSTemplet(TSTemplet sTemplet);
    }
}
