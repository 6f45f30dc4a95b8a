using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THEventTarget的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHEventTargetService
    {
        /// <summary>
        /// 查询THEventTarget
        /// </summary>
        /// <param name="THEventTarget"></param>
        /// <returns></returns>
        [OperationContract]
        List<THEventTarget> SearchTHEventTarget(THEventTarget THEventTarget);
        #region IHEventTargetService 成员

        /// <summary>
        /// 删除THEventTarget
        /// </summary>
        /// <param name="THEventTarget"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteTHEventTarget(THEventTarget THEventTarget);

        /// <summary>
        /// 修改THEventTarget
        /// </summary>
        /// <param name="THEventTarget"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateTHEventTarget(THEventTarget THEventTarget);

        /// <summary>
        /// 保存THEventTarget
        /// </summary>
        /// <param name="THEventTarget"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveTHEventTarget(THEventTarget THEventTarget);
        #endregion
    }


}
