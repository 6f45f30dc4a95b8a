// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/HotelConnect.cs（数据初始化、备份；契约名不带 I 前缀）
using System.ServiceModel;
using ALMERO.SvcModel.Hotel;

namespace CY.Contracts.Hotel
{
    [ServiceContract]
    public interface CYDataInitService
    {
        [OperationContract]
        int MarketingInitProc(DataInitModel table);

        [OperationContract]
        bool JudgeInit();

        [OperationContract]
        int CkInit(DataInitModel model);

        [OperationContract]
        int CyFrontInitProc(DataInitModel model);

        [OperationContract]
        int CyAllInit(DataInitModel model);

        [OperationContract]
        int MemberAndUnitInitProc(DataInitModel model);

        [OperationContract]
        bool BackUp();

        [OperationContract]
        bool IsLinkHotelVesion();
    }
}
