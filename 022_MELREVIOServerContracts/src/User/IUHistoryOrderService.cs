using System.ServiceModel;

using MELREVIO.Server.Models.User;
using System.Collections.Generic;
using System.Collections;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.User;
using ALMERO.SvcModel;
using MELREVIO.Server.Contracts.Common;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// History orders. Search, paged search and queries that include shared-stay orders are exposed
    /// as distinct operations.
    /// </summary>
    [ServiceContract]
    public interface IUHistoryOrderService
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<TUHistoryOrder> SearchUHistoryOrder(TUHistoryOrder uHistoryOrder);

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Dictionary<string, string> SearchUHistoryOrderDic(TUHistoryOrder uHistoryOrder);


        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<TUHistoryOrderByPhone> SearchUHistoryOrderByPhone(TUHistoryOrderByPhone uHistoryOrder);

        /// <summary>
        /// An LS_ variant of SearchUHistoryOrder. It has the same parameter and return types but is
        /// a separately named operation.
        /// </summary>
        [OperationContract]
        List<TUHistoryOrder> LS_SearchUHistoryOrder(TUHistoryOrder uHistoryOrder);
        /// <summary>
        /// Paged form of LS_SearchUHistoryOrder. The name's casing differs from
        /// LS_SearchUHistoryOrder, and callers bind to it exactly as written.
        /// </summary>
        [OperationContract]
        Page<TUHistoryOrder> Ls_SearchUHistoryOrderByPage(TUHistoryOrder uHistoryOrder, PageUtil pageUtil);

        /// <summary>
        /// 查询历史订单
        /// </summary>
        /// <param name="uHistoryOrder">历史订单条件</param>
        /// <returns></returns>
        [OperationContract]
        IList<System.Collections.Hashtable> QueryUHistoryOrder(TUHistoryOrder uHistoryOrder);

        /// <summary>
        /// 删除历史订单
        /// </summary>
        /// <param name="uHistoryOrder">历史订单实体</param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteUHistoryOrder(TUHistoryOrder uHistoryOrder);

        /// <summary>
        /// 更新历史订单
        /// </summary>
        /// <param name="uHistoryOrder">历史订单实体</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateUHistoryOrder(TUHistoryOrder uHistoryOrder);

        /// <summary>
        /// 保存历史订单
        /// </summary>
        /// <param name="uHistoryOrder">历史订单</param>
        /// <returns></returns>
        [OperationContract]
        bool SaveUHistoryOrder(TUHistoryOrder uHistoryOrder);

        /// <summary>
        /// 保存历史订单在外键冲突时
        /// </summary>
        /// <param name="uHistoryOrder"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveUHistoryOrder_into(TUHistoryOrder uHistoryOrder);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="uHistoryOrder"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUHistoryOrder> SearchUHistoryOrderByPage(TUHistoryOrder uHistoryOrder, PageUtil page);

        /// <summary>
        /// 备注合住订单计算问题
        /// 查询包含合住订单
        /// </summary>
        /// <param name="uHistoryOrder"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUHistoryOrder> SearchUHisOrderIncludeTogetherByPage(TUHistoryOrder uHistoryOrder, PageUtil page);
        /// <summary>
        /// Ls_ paged counterpart of SearchUHisOrderIncludeTogetherByPage, with the same signature.
        /// </summary>
        [OperationContract]
        Page<TUHistoryOrder> Ls_SearchUHisOrderIncludeTogetherByPage(TUHistoryOrder uHistoryOrder, PageUtil page);

        /// <summary>
        /// 查询员工消费记录
        /// </summary>
        /// <param name="uHistoryOrder"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<UConsumptionRecord> SearchConsumptionRecordByPage(TUHistoryOrder uHistoryOrder, PageUtil pageUtil);

        /// <summary>
        /// 根据lvHotelCode和empId查询员工消费记录
        /// </summary>
        /// <param name="uHistoryOrder"></param>
        /// <returns></returns>
        [OperationContract]
        UConsumptionRecord SearchConsumptionRecord(TUHistoryOrder uHistoryOrder);
    }
}
