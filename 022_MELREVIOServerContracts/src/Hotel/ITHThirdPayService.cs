/*
 * Declares the WCF contract for THThirdpay records. It has a list search plus delete, update and
 * save operations, and each takes one THThirdpay.
 */
#region NameSpace
using MELREVIO.Server.NewModel.Hotel;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
#endregion
namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 第三方支付服务接口
    /// </summary>
    [ServiceContract]
    public interface ITHThirdPayService
    {
        [OperationContract]
        List<THThirdpay> SearchHThirdPay(THThirdpay hThirdPay);

        [OperationContract]
        bool DeleteHThirdPay(THThirdpay hThirdPay);

        [OperationContract]
        bool UpdateHThirdPay(THThirdpay hThirdPay);

        /// <summary>
        /// Delete and update return a bool, but save returns a long, so a caller gets a number back
        /// from a save rather than a success flag.
        /// </summary>
        [OperationContract]
        long SaveHThirdPay(THThirdpay hThirdPay);
    }
}
