using System.ServiceModel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    [ServiceContract]
    public interface IUProUnitService
    {
        [OperationContract]
        string AddProtocolUnit(ProtocolUnitModel surcharge);

        [OperationContract]
        bool DeleteProtocolUnit(ProtocolUnitModel surcharge);

        [OperationContract]
        string EditProtocolUnit(ProtocolUnitModel surcharge);

        [OperationContract]
        Page<SelectProtocolUnitModel> SearchBaseProtocolUnit(SelectProtocolUnitModel pro, PageUtil page);

        [OperationContract]
        Page<ProtocolUnitModel> SearchProtocolUnitForList(ProtocolUnitModel surcharge, PageUtil pageUtil, bool isExport);
    }
}
