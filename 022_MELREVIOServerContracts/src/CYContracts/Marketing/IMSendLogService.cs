// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace CY.Contracts.Marketing
{
    [ServiceContract]
    public interface IMSendLogService
    {
        [OperationContract]
        string AddSendLog(YMSendLog model);

        /// <summary>
        /// SumConsume is nullable, so a caller may send null. It is decimal? here but int? in the
        /// paged variants, so a parameter with the same name has different types across operations.
        /// </summary>
        [OperationContract]
        List<YMSendLog> SearchCanUseSendLogForPMS(YMSendLog sendLog, decimal? SumConsume, string relaCode);

        /// <summary>
        /// SearchCanUseSendLogForPMSNew takes an order number string beside the log model and
        /// returns a VerificateResponse rather than log rows.
        /// </summary>
        [OperationContract]
        VerificateResponse SearchCanUseSendLogForPMSNew(YMSendLog sendLog, string orderNo);

        [OperationContract]
        Page<YMSendLog> SearchCanUseSendLogForPage(YMSendLog sendLog, int? SumConsume, List<YUOrderDishes> orderDishesList, PageUtil pageUtil);

        /// <summary>
        /// This has the same parameter list as SearchCanUseSendLogForPage but returns a
        /// VerificateResponse instead of Page&lt;YMSendLog&gt;.
        /// </summary>
        [OperationContract]
        VerificateResponse SearchCanUseSendLogInfo(YMSendLog sendLog, int? SumConsume, List<YUOrderDishes> orderDishesList, PageUtil pageUtil);

        [OperationContract]
        Page<YMSendLog> SearchSendLogForPage(YMSendLog sendLog, PageUtil pageUtil);
    }
}
