/*
 * Declares two WCF contracts. The first is an OTA order capture endpoint that accepts JSON POSTed
 * to the "meituan" URI as a bare list of MeiTuanModel and returns a string. The second is a serial
 * number service that reads a number by code and updates a THSerial record.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.OTA;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MELREVIO.Server.Contracts.Common
{
    /// <summary>
    /// OTA订单抓取
    /// </summary>
    [ServiceContract]
    public interface IOrderCaptureService
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "meituan", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json)]
        string SaveByCatchOTAOrder(List<MeiTuanModel> models);
    }

    [ServiceContract]
    public interface ISerialNoService
    {
        [OperationContract]
        string GetSerialNo(string code);

        [OperationContract]
        bool UpdateSerial(THSerial thserial);
    }
}
