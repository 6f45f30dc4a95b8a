using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Sms;

namespace MELREVIO.Server.Contracts.Sms
{
    /// <summary>
    /// 短信模板内容
    /// </summary>
    [ServiceContract]
    public interface ISTempletContentService
    {
        /// <summary>
        /// 根据条件查询短信模板内容
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        [OperationContract]
        List<TSTempletcontent> SearchSTempletContent(TSTempletcontent sTempletcontent);

        /// <summary>
        /// 根据条件查询短信模板内容,以Hashtable方式返回
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QuerySTempletContent(TSTempletcontent sTempletcontent);

        /// <summary>
        /// 根据条件删除短信模板内容
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteSTempletContent(TSTempletcontent sTempletcontent);

        /// <summary>
        /// 根据条件修改短信模板内容
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateSTempletContent(TSTempletcontent sTempletcontent);

        /// <summary>
        /// 新增短信模板内容
        /// </summary>
        /// <param name="sTempletcontent"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveSTempletContent(TSTempletcontent sTempletcontent);
    }
}
