/*
 * Forwards a check-in record to a hotel's external room system. It loads that hotel's IpadSystem
 * settings and, only when they are open and typed "lannotro", posts the record as JSON to the
 * address and port in those settings.
 */
using System;
using MELREVIO.Server.Common.Utils;
using System.Web.Script.Serialization;
using MELREVIO.Server.NewModel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.RegisterApi;
using log4net;

namespace MELREVIO.Server.Common
{
    public class Registerbypad
    {
        log4net.ILog u_log = log4net.LogManager.GetLogger(typeof(Registerbypad));
        //入住登记
        public void ExeRegister(CheckInfo chekinfo,string hotelCode)
        {
            try
            {
                var ipadsystem = MELREVIO.Server.Common.Utils.Utils.getApiIpadSystem(new IpadSystem{
                     HotelCode = hotelCode
                });
                if (ipadsystem.IsOpen && ipadsystem.TypeName == "lannotro")
                {
                    HttpRequestByJson httpJson = new HttpRequestByJson();
                    JavaScriptSerializer jsonSerializ = new JavaScriptSerializer();
                    string reqStr = jsonSerializ.Serialize(chekinfo);
                    string url = string.Format("http://{0}:{1}/mp/api/room/check", ipadsystem.Address, ipadsystem.Port);
                    httpJson.WebRequestPostJson(url, reqStr, 10000);
                }
            }
            catch(Exception ex)
            {
                // Failures are logged with the exception message only and are not rethrown, so the
                // caller carries on regardless.
                u_log.Error("操作第三方登记房间错误;"+ex.Message);
            }
        }
    }
}
