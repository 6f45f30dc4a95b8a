/*
 * Posts four room operations (orderalreadyPass, checkoutRoom, exchangeRoom and reservationsRoom)
 * to cloud endpoints through the static Request<T>, which turns every public property of the model
 * object into a request parameter. It inherits Url and the ticket header from HttpResetClient.
 * Each method logs a failure and returns an empty string instead of throwing.
 */
using MELREVIO.Server.NewModel.Iot;
using log4net;
using System;

namespace MELREVIO.Server.Common
{
   public  class HttpRestClientByIot : HttpResetClient
    {
         /// <summary>
         /// A separate private logger, so these errors are logged under this class's name.
         /// </summary>
         ILog log = log4net.LogManager.GetLogger(typeof(HttpRestClientByIot));
         public HttpRestClientByIot()
            : base()
        {

        }
         public HttpRestClientByIot(string url)
            : base(url)
        {

        }

         /// <summary>
         /// 通过云端获取阿里审核
         /// </summary>
         /// <param name="orderalreadyPass"></param>
         /// <returns></returns>
         public string orderalreadyPass(orderalreadyPass orderalreadyPass)
         {
             string res = string.Empty;
             try
             {
                 // Parameters are named after the model's properties, so renaming a property of
                 // orderalreadyPass changes the name the endpoint receives.
                 res = Request(orderalreadyPass, Url, "newupload/newpms/orderalreadyPass", RestSharp.Method.POST);
             }
             catch (Exception err)
             {
                 log.Error("通过云端获取阿里审核失败:" + err.Message, err);
             }
             return res;
         }

         public string checkoutRoom(checkoutRoom checkoutRoom)
         {
             string res = string.Empty;
             try
             {
                 res = Request(checkoutRoom, Url, "newupload/newpms/checkoutRoom", RestSharp.Method.POST);
             }
             catch (Exception err)
             {
                 log.Error("通过云端物联离店失败:" + err.Message, err);
             }
             return res;
         }

         public string exchangeRoom(exchangeRoom exchangeRoom)
         {
             string res = string.Empty;
             try
             {
                 res = Request(exchangeRoom, Url, "newupload/newpms/exchangeRoom", RestSharp.Method.POST);
             }
             catch (Exception err)
             {
                 log.Error("通过云端物联离店换房失败:" + err.Message, err);
             }
             return res;
         }

         public string reservationsRoom(reservationsRoom reservationsRoom)
         {
             string res = string.Empty;
             try
             {
                 res = Request(reservationsRoom, Url, "newupload/newpms/reservationsRoom", RestSharp.Method.POST);
             }
             catch (Exception err)
             {
                 log.Error("通过云端物联预订失败:" + err.Message, err);
             }
             return res;
         }
    }
}
