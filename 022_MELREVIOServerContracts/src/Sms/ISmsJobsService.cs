/*
 * WCF contract that adds and updates SMS jobs for a sales activity. Both operations take a
 * YMSalesActivity.
 */
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;

namespace MELREVIO.Server.Contracts.Sms
{
    /// <summary>
    /// Neither call returns a value, so callers get no outcome back.
    /// </summary>
    [ServiceContract]
    public interface ISmsJobsService
    {
        /// <summary>
        /// 添加活动发短信job
        /// </summary>
        /// <param name="dyExpiredReservation"></param>
        [OperationContract]
        void AddSalesActivityJob(YMSalesActivity model);

        /// <summary>
        /// 修改coupon
        /// </summary>
        /// <param name="dyExpiredReservation"></param>
        [OperationContract]
        void UpdateJob(YMSalesActivity model);
    }
}
