using System.ServiceModel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    [ServiceContract]
    public interface IYUShiftService
    {
        [OperationContract]
        bool EditShift(YUShift shift);

        [OperationContract]
        bool SaveShift(YUShift shift);

        [OperationContract]
        Page<YUShift> SearchShiftForList(YUShift shift, PageUtil pageUtil);

        [OperationContract]
        YUShift SearchShiftSummaryInfo(YUAccounts account);

        [OperationContract]
        ShiftDataModel SelectShiftData(ShiftDataModel account);
    }
}
