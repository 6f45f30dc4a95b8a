using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Sms
{
    /// <summary>
    /// 短信信息表
    /// </summary>
    [ServiceContract]
    public interface ISQueueService
    {
        /// <summary>
        /// 根据条件查询短信信息表
        /// </summary>
        /// <param name="sQueue"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TSQueue> SearchSQueue(TSQueue sQueue, PageUtil pageUtil);

        /// <summary>
        /// 根据条件查询短信信息表,以Hashtable方式返回
        /// </summary>
        /// <param name="sQueue"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QuerySQueue(TSQueue sQueue);

        /// <summary>
        /// 根据条件删除短信信息表
        /// </summary>
        /// <param name="sQueue"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteSQueue(TSQueue sQueue);

        /// <summary>
        /// 根据条件修改短信信息表
        /// </summary>
        /// <param name="sQueue"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateSQueue(TSQueue sQueue, string hotelCode = null);

        /// <summary>
        /// 新增短信信息表
        /// </summary>
        /// <param name="sQueue"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveSQueue(TSQueue sQueue);

        /// <summary>
        /// 再次发送短信
        /// </summary>
        /// <param name="tsQueue"></param>
        [OperationContract]
        void SendSmsAngin(TSQueue tsQueue);

        /// <summary>
        /// 查询是否签约短信
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<THHotel> SeachHotelSign(string hotelCode = null);

        /// <summary>
        /// 修改酒店短信选项
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHotelSign(THHotel hHotel, string hotelCode = null);
    }
}
