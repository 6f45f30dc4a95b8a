// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;

namespace CY.Contracts.Hotel
{
    [ServiceContract]
    public interface ITHAccountBookService
    {
        [OperationContract]
        string AddAccountBook(HAccountBook book, List<HUnitAccount> accList);

        [OperationContract]
        string EditAccountBook(HAccountBook book, List<HUnitAccount> accList, List<HUnitAccount> removeList);

        [OperationContract]
        List<HAccountBook> SelectAccountBookForList(HAccountBook book);

        [OperationContract]
        Page<HAccountBook> SelectAccountBookForPage(HAccountBook book, PageUtil pageUtil);
    }
}
