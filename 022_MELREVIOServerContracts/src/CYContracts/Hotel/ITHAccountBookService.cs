// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs）写出，只含客户端调用到的操作。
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

        /// <summary>
        /// Two HUnitAccount lists travel beside the book and are each serialized in full. Because
        /// accList and removeList share a type, swapping them compiles, and the error only shows as
        /// wrong data on the service side.
        /// </summary>
        [OperationContract]
        string EditAccountBook(HAccountBook book, List<HUnitAccount> accList, List<HUnitAccount> removeList);

        [OperationContract]
        List<HAccountBook> SelectAccountBookForList(HAccountBook book);

        /// <summary>
        /// This is the paged form of the account-book query: it takes a PageUtil and returns
        /// Page&lt;HAccountBook&gt;, whereas SelectAccountBookForList returns a plain list.
        /// </summary>
        [OperationContract]
        Page<HAccountBook> SelectAccountBookForPage(HAccountBook book, PageUtil pageUtil);
    }
}
