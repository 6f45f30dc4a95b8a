using MELREVIO.Server.Models.OTA;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MELREVIO.Client.Services.OrderCaptureClientService
{
    /// <summary>
    /// 订单捕获第三方服务
    /// </summary>
    [ServiceContract]
    public interface IOrderCaptureClientService
    {
        /// <summary>
        /// 根据美团订单保存订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json, UriTemplate = "meituan")]
        string SaveByCatchOTAOrder(List<MeiTuanModel> model);
    }
}
