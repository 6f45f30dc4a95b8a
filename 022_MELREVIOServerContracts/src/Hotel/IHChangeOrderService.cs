using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THChangeOrder的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHChangeOrderService
    {
        /// <summary>
        /// 修改THChangeOrder
        /// </summary>
        /// <param name="hChangeOrder"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateHChangeOrder(THChangeOrder hChangeOrder);

        /// <summary>
        /// 插入THChangeOrder
        /// </summary>
        /// <param name="hChangeOrder"></param>
        /// <returns></returns>
        [OperationContract]
        bool InsertHChangeOrder(THChangeOrder hChangeOrder);

        /// <summary>
        /// 删除THChangeOrder
        /// </summary>
        /// <param name="hChangeOrder"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteHChangeOrder(THChangeOrder hChangeOrder);

        /// <summary>
        /// 查询THChangeOrder分页
        /// </summary>
        /// <param name="hChangeOrder"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<THChangeOrder> SearchHChangeOrderPage(THChangeOrder hChangeOrder, PageUtil pageUtil);
    }
}
