/*
 * Declares a WCF service contract for THAccountBook records, with two update variants, insert,
 * delete and a paged search that takes a PageUtil and returns a Page of results.
 */
using System;
using System.ServiceModel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    [ServiceContract]
    public interface IHAccountBookService
    {
        /** 修改  */
        [OperationContract]
        Boolean UpdateHAccountBook(THAccountBook hMessage);

        /// <summary>
        /// A second update operation with the same THAccountBook argument as UpdateHAccountBook, so
        /// the two differ only in what their implementations do.
        /// </summary>
        [OperationContract]
        Boolean UpdateTHAccountBookNew(THAccountBook hMessage);

        /** 增加 */
        [OperationContract]
        Boolean InsertHAccountBook(THAccountBook hMessage);

        /** 删除 */
        [OperationContract]
        Boolean DeleteHAccountBook(THAccountBook hAccounts);

        /** 查询 */
        [OperationContract]
        Page<THAccountBook> SearchHAccountBook(THAccountBook hAccounts, PageUtil pageUtil);
    }
}
