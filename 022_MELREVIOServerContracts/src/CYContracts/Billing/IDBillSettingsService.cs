// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/SysConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Dining;

namespace CY.Contracts.Billing
{
    /// <summary>
    /// Every operation takes a single YDBillSettings. Deletes and state updates answer with bool,
    /// while save and update answer with a string.
    /// </summary>
    [ServiceContract]
    public interface IDBillSettingsService
    {
        [OperationContract]
        bool DeleteBillSettings(YDBillSettings model);

        [OperationContract]
        string SaveBillSettings(YDBillSettings model);

        [OperationContract]
        List<YDBillSettings> SearchBillSettingsForList(YDBillSettings model);

        [OperationContract]
        string UpdateBillSettings(YDBillSettings model);

        /// <summary>
        /// Takes the whole model even though only a state change is named, and answers with bool.
        /// </summary>
        [OperationContract]
        bool UpdateStateById(YDBillSettings model);
    }
}
