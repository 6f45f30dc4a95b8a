// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/HotelConnect.cs（数据初始化、备份；契约名不带 I 前缀））写出，只含客户端调用到的操作。
using System.ServiceModel;
using ALMERO.SvcModel.Hotel;

namespace CY.Contracts.Hotel
{
    /// <summary>
    /// WCF takes the contract name from this interface name, so it must not be renamed to match the
    /// I-prefix style. JudgeInit, BackUp and IsLinkHotelVesion take no arguments and return bool;
    /// the other five take a DataInitModel and return int.
    /// </summary>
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
