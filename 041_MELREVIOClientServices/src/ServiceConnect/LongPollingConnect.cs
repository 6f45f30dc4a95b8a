/*
 * Wraps a single long-polling query: LongPollingSer sends a session id to the long-polling WCF
 * service through CommonServiceInvoke and returns the strings the service sends back as a list.
 */
using ALMERO.SvcModel;
using MELREVIO.Server.Contracts.LongPolling;
using MELREVIO.Server.Models;
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.XPath;
using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public class LongPollingConnect
    {
        #region long polling

        /// <summary>
        /// 长连接reset流程通用查询
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public static List<string> LongPollingSer(string sessionId)
        {
            // ToList runs inside the lambda, so the result is turned into a list before Invoke
            // returns.
            return CommonServiceInvoke.Invoke<ILongPollingService, List<string>>(client => client.LongPollingSer(sessionId).ToList());
        }
        #endregion
    }
}
