// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs、009_ALMEROServices/src/ServiceConnect/ReportConnect.cs、009_ALMEROServices/src/ServiceConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;

namespace CY.Contracts.Order
{
    /// <summary>
    /// As with every contract here, the action names on the wire are the method names, and
    /// parameter names are message element names. Renaming either breaks deployed clients.
    /// </summary>
    [ServiceContract]
    public interface IYUOrderService
    {
        [OperationContract]
        string EditOrder(YUOrder order);

        [OperationContract]
        string EditOrderList(List<YUOrder> orderList);

        /// <summary>
        /// The target order is passed on its own, separately from the list of orders, together with
        /// one operation record.
        /// </summary>
        [OperationContract]
        string EditOrderMergeTable(YUOrder changetable, List<YUOrder> orderList, YUOperation operation);

        /// <summary>
        /// The result is the same YUChangeTable type that is passed in, rather than a status string
        /// or bool.
        /// </summary>
        [OperationContract]
        YUChangeTable EditOrderTransferTable(YUChangeTable changetable, YUOperation operation);

        /// <summary>
        /// OperaType is a plain int, and nothing in the contract limits which values a caller may
        /// send.
        /// </summary>
        [OperationContract]
        string EditUnionTable(int OperaType, string LinkCode, List<YUOrder> TableList, YUOperation operation);

        /// <summary>
        /// This takes the order, its tables, a reservation and an operation record in one call, and
        /// returns only a bool.
        /// </summary>
        [OperationContract]
        bool OpenTableBusinessHandle(YUOrder order, List<TableModel> tableList, YUReserve reserve, YUOperation model);

        [OperationContract]
        string SaveOrderForWx(YUOrder order, YUReserve reserve, ClientUser user);

        /// <summary>
        /// The result is a list of YUOrder, not a success flag.
        /// </summary>
        [OperationContract]
        List<YUOrder> SaveUndoCheckOut(YUOrder order, YUOperation operation);

        [OperationContract]
        YUOrderDetail SearchForQueryAccDetail(YUOrder order);

        [OperationContract]
        List<YUOrder> SearchOrderAndTableForList(YUOrder order);

        [OperationContract]
        List<YUOrder> SearchOrderForList(YUOrder order);

        /// <summary>
        /// SearchOrderForQueryAcc and SelectOrderAcc both page through PageUtil and return Page of
        /// YUOrder.
        /// </summary>
        [OperationContract]
        Page<YUOrder> SearchOrderForQueryAcc(YUOrder order, PageUtil page);

        [OperationContract]
        List<BanquetCountReportModel> SelectBanquetCountRptForList(BanquetCountReportModel Accounts);

        [OperationContract]
        List<YUOrder> SelectBaseOrder(YUOrder Order);

        [OperationContract]
        List<GroupMealCountReportModel> SelectGroupMealCountRptForList(GroupMealCountReportModel Accounts);

        [OperationContract]
        List<GroupMealCountReportModel> SelectGroupMealDetailRptForList(GroupMealCountReportModel Accounts);

        [OperationContract]
        Page<YUOrder> SelectOrderAcc(YUOrder order, PageUtil page);

        /// <summary>
        /// SelectOrderDishConsume and SelectOrderSerialNumber each take a YUOrder and return a
        /// plain int.
        /// </summary>
        [OperationContract]
        int SelectOrderDishConsume(YUOrder yUOrder);

        [OperationContract]
        int SelectOrderSerialNumber(YUOrder yuOrder);

        /// <summary>
        /// This is OpenTableBusinessHandle with one extra argument, the dish list, appended at the
        /// end.
        /// </summary>
        [OperationContract]
        bool SnackOpenTableBusinessHandle(YUOrder order, List<TableModel> tableList, YUReserve reserve, YUOperation model, List<YUOrderDishes> dishList);
    }
}
