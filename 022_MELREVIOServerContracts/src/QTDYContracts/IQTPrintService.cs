// 服务契约：011_ALMEROQTDYServices 的 QTPrintService 实现它；按该实现补写，只含它公开的两个操作。
using System.ServiceModel;
using ALMERO.QTDY.PrintModel;

namespace ALMERO.QTDY.Contracts
{
    [ServiceContract]
    public interface IQTPrintService
    {
        /// <summary>
        /// 打印机连接测试
        /// </summary>
        [OperationContract]
        PrintReturnInfo QTPrintConnectionTest();

        /// <summary>
        /// 打印压台单
        /// </summary>
        [OperationContract]
        PrintReturnInfo PrintPressTable(PrintOrderInfo printOrderInfo);
    }
}
