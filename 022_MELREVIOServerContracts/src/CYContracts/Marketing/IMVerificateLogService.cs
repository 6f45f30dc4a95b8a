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
        [OperationContract]
        string SaveVoucher(YMVerificateLog verificateLog, YUAccounts account);

        [OperationContract]
        string SaveVoucherForPMS(YMVerificateLog verificateLog, THAccounts account, THAccounts acc);

        [OperationContract]
        Page<YMVerificateLog> SearchVerificateLogForPage(YMVerificateLog verificatLog, PageUtil pageUtil);
    }
}
