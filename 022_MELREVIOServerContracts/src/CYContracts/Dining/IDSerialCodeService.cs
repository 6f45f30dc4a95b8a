using System.ServiceModel;

namespace CY.Contracts.Dining
{
    [ServiceContract]
    public interface IDSerialCodeService
    {
        [OperationContract]
        string GetCommonSerialCode(string serialCode);

        [OperationContract]
        string GetCouponSerialCode(string serialCode);

        [OperationContract]
        string GetSerialCode(string serialCode);
    }
}
