// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs）写出，只含客户端调用到的操作。
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Models.Hotel;

namespace CY.Contracts.Marketing
{
    [ServiceContract]
    public interface IMVerificateLogService
    {
        /// <summary>
        /// SaveVoucher takes a YUAccounts, while SaveVoucherForPMS takes two THAccounts from the
        /// server hotel models namespace. Because those two share a type, swapping them compiles.
        /// </summary>
        [OperationContract]
        string SaveVoucher(YMVerificateLog verificateLog, YUAccounts account);

        [OperationContract]
        string SaveVoucherForPMS(YMVerificateLog verificateLog, THAccounts account, THAccounts acc);

        [OperationContract]
        Page<YMVerificateLog> SearchVerificateLogForPage(YMVerificateLog verificatLog, PageUtil pageUtil);
    }
}
