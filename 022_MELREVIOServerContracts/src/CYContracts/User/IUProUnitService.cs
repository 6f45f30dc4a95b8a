// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/UserConnect.cs、021_MELREVIOCommonWindows/src/ServerConnect/CommonConnect.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs）写出，只含客户端调用到的操作。
using System.ServiceModel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    /// <summary>
    /// Protocol unit writes use ProtocolUnitModel. The two searches return different page types.
    /// </summary>
    [ServiceContract]
    public interface IUProUnitService
    {
        /// <summary>
        /// Add and edit return strings, while delete returns bool.
        /// </summary>
        [OperationContract]
        string AddProtocolUnit(ProtocolUnitModel surcharge);

        [OperationContract]
        bool DeleteProtocolUnit(ProtocolUnitModel surcharge);

        [OperationContract]
        string EditProtocolUnit(ProtocolUnitModel surcharge);

        /// <summary>
        /// This searches by SelectProtocolUnitModel and returns Page of that type, not of
        /// ProtocolUnitModel.
        /// </summary>
        [OperationContract]
        Page<SelectProtocolUnitModel> SearchBaseProtocolUnit(SelectProtocolUnitModel pro, PageUtil page);

        /// <summary>
        /// isExport is a third argument, and the result is a Page whatever its value.
        /// </summary>
        [OperationContract]
        Page<ProtocolUnitModel> SearchProtocolUnitForList(ProtocolUnitModel surcharge, PageUtil pageUtil, bool isExport);
    }
}
