// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace CY.Contracts.Order
{
    /// <summary>
    /// Reservation writes return bool. Reservation searches come in a paged form and a plain list
    /// form.
    /// </summary>
    [ServiceContract]
    public interface IYUReserveService
    {
        [OperationContract]
        bool AddYUReserve(YUReserve dish);

        /// <summary>
        /// The reservation, its dishes, its tables and one operation record travel together in a
        /// single call. isSendSms is a plain flag passed alongside them.
        /// </summary>
        [OperationContract]
        bool SaveReserve(YUReserve reserve, List<SelectDishInfoModel> dishList, List<YUReserveTable> tableList, YUOperation oper, bool isSendSms);

        [OperationContract]
        Page<YUReserve> SearchReserveForPage(YUReserve reserve, PageUtil page);

        [OperationContract]
        List<YUReserve> SearchYUReserveForList(YUReserve dish);

        /// <summary>
        /// Unlike SaveReserve, this takes a list of operation records and no table list.
        /// </summary>
        [OperationContract]
        bool UpdateWXDCReserve(YUReserve reserve, List<SelectDishInfoModel> dishList, List<YUOperation> operList);

        [OperationContract]
        bool UpdateYUReserve(YUReserve dish);

        /// <summary>
        /// This takes a ClientUser in addition to the reservation and the operation record.
        /// </summary>
        [OperationContract]
        bool UpdateYUReserveForRejectOrder(YUReserve dish, YUOperation operation, ClientUser user);
    }
}
