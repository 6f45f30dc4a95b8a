/*
 * Contract with one operation, AliPayRefund, which takes a SelfServiceSettle record and returns a
 * bool.
 */
using System.ServiceModel;
using MELREVIO.Server.Models.ZiZhuJi;

namespace MELREVIO.Server.Contracts.ZiZhuJi
{
    [ServiceContract]
    public interface IAliService
    {
        /// <summary>
        /// 支付包退款
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool AliPayRefund(SelfServiceSettle settle);
    }
}
