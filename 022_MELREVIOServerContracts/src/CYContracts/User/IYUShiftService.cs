// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs）写出，只含客户端调用到的操作。
using System.ServiceModel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    /// <summary>
    /// Shift edits and saves return bool, and the search is paged.
    /// </summary>
    [ServiceContract]
    public interface IYUShiftService
    {
        [OperationContract]
        bool EditShift(YUShift shift);

        [OperationContract]
        bool SaveShift(YUShift shift);

        [OperationContract]
        Page<YUShift> SearchShiftForList(YUShift shift, PageUtil pageUtil);

        /// <summary>
        /// The filter is a YUAccounts model, yet the result is a single YUShift.
        /// </summary>
        [OperationContract]
        YUShift SearchShiftSummaryInfo(YUAccounts account);

        /// <summary>
        /// The same ShiftDataModel type serves as input and output.
        /// </summary>
        [OperationContract]
        ShiftDataModel SelectShiftData(ShiftDataModel account);
    }
}
