using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Sms;

namespace MELREVIO.Server.Contracts.Sms
{
    /// <summary>
    /// 自定义字段信息
    /// </summary>
    [ServiceContract]
    public interface ISFieldService
    {
        /// <summary>
        /// 根据条件查询自定义字段信息
        /// </summary>
        /// <param name="sField"></param>
        /// <returns></returns>
        [OperationContract]
        List<TSField> SearchSField(TSField sField);

        /// <summary>
        /// 根据条件查询自定义字段信息,以Hashtable方式返回
        /// </summary>
        /// <param name="sField"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QuerySField(TSField sField);

        /// <summary>
        /// 根据条件删除自定义字段信息
        /// </summary>
        /// <param name="sField"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteSField(TSField sField);

        /// <summary>
        /// 根据条件修改自定义字段信息
        /// </summary>
        /// <param name="sField"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateSField(TSField sField);

        /// <summary>
        /// 新增自定义字段信息
        /// </summary>
        /// <param name="sField"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveSField(TSField sField);
    }
}
