/*
 * WCF service that takes OTA order lists posted as JSON and passes them to the server-side order
 * capture service. An empty or missing list is answered with a message string, without calling the
 * server. Otherwise the call goes through CommonServiceInvoke to IOrderCaptureService, and that
 * service's string result is returned to the caller.
 */
using MELREVIO.Server.Contracts.Common;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.OTA;
using MELREVIO.Shared.ServiceInvoke;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MELREVIO.Client.Services.OrderCaptureClientService.Imp
{
    /// <summary>
    /// 订单捕获第三方服务类
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = false, ConcurrencyMode = ConcurrencyMode.Multiple,
        UseSynchronizationContext = false), Serializable]
    public class OrderCaptureClientService : IOrderCaptureClientService
    {
        /// <summary>
        /// 根据开放平台订单保存订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string SaveByCatchOTAOrder(List<MeiTuanModel> model)
        {
            // The class holds no fields, so the concurrent calls that ConcurrencyMode.Multiple
            // allows share no state here.
            try
            {
                if (model == null || model.Count == 0)
                {
                    // Returns a message string rather than throwing, so the caller gets a normal
                    // reply for an empty batch.
                    return "没有订单信息";
                }
                return CommonServiceInvoke.Invoke<IOrderCaptureService, string>(client => client.SaveByCatchOTAOrder(model));
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged and keeps its stack trace; with
                // IncludeExceptionDetailInFaults false, WCF does not send its details to the
                // client.
                throw;
            }
        }
    }
}
