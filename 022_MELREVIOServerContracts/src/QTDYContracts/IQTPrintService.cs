// 补写：首次提交缺少此服务契约（ALMERO.QTDY.Contracts.IQTPrintService），按调用方（011_ALMEROQTDYServices 的 QTPrintService，它实现此契约）写出，只含它公开的两个操作。
using System.ServiceModel;
using ALMERO.QTDY.PrintModel;

namespace ALMERO.QTDY.Contracts
{
    /// <summary>
    /// Both operations return the same PrintReturnInfo type.
    /// </summary>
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
