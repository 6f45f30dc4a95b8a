/*
 * Declares a WCF contract with one operation that takes an order and a total consumption amount.
 */
#region NameSpace

using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.NewModel.Communal;
#endregion
namespace MELREVIO.Server.Contracts.Market
{
    /// <summary>
    /// 营销服务接口
    /// </summary>
    [ServiceContract]
    public interface IMMarketingService
    {
        /// <summary>
        /// Returns nothing, so a failure reaches the caller only as a fault. allConsume is a
        /// nullable decimal and may be sent as null.
        /// </summary>
        [OperationContract]
        void SaveSendCouponLogByConsume(Order order, decimal? allConsume);
    }
}
