/*
 * Posts an xml text to the getHotelSmsId and sendMsg cloud endpoints through the base class's
 * single-field Request. Each returns the response body or, after logging the failure, an empty
 * string.
 */
using log4net;
using System;

namespace MELREVIO.Server.Common
{
   public  class HttpRestClientBySms : HttpResetClient
    {
        /// <summary>
        /// Created with typeof(HttpResetClient), so these errors appear under the base class's
        /// logger name rather than this class's.
        /// </summary>
        ILog log = log4net.LogManager.GetLogger(typeof(HttpResetClient));

        public HttpRestClientBySms() : base()
        {

        }

        public HttpRestClientBySms(string url)
            : base(url)
        {

        }

        public string getHotelSmsId(string xml)
        {
            string res = string.Empty;
            try
            {
                res = Request("xml", xml, Url, "newupload/newpms/getHotelSmsId", RestSharp.Method.POST);
            }
            catch (Exception err)
            {
                log.Error("小飞鸽getHotelSmsId上传云端失败:" + err.Message, err);
            }
            return res;
        }


        public string sendMsg(string xml)
        {
            string res = string.Empty;
            try
            {
                res = Request("xml", xml, Url, "newupload/newpms/sendMsg", RestSharp.Method.POST);
            }
            catch (Exception err)
            {
                log.Error("小飞鸽sendMsg上传云端失败:" + err.Message, err);
            }
            return res;
        }
    }
}
