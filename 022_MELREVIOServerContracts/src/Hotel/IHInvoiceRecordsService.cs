/*
 * Declares a WCF service contract for invoice records: save and delete return a bool, a paged
 * search takes PageUtil and returns Page<THInvoiceRecords>, and an aggregate query returns a
 * Hashtable.
 */
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;


namespace MELREVIO.Server.Contracts.Hotel
{
    [ServiceContract]
    public interface IHInvoiceRecordsService
    {
        #region IHInvoiceRecords 操作

        /// <summary>
        /// 保存THInvoiceRecords
        /// </summary>
        /// <param name="hInvoiceRecords"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveHInvoiceRecords(THInvoiceRecords hInvoiceRecords);

        /// <summary>
        /// 查询THInvoiceRecords
        /// </summary>
        /// <param name="thInvoiceRecords"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<THInvoiceRecords> SearchHInvoiceRecords(THInvoiceRecords thInvoiceRecords, PageUtil pageUtil);

        /// <summary>
        /// 删除THInvoiceRecords
        /// </summary>
        /// <param name="hInvoiceRecords"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteHInvoiceRecords(THInvoiceRecords hInvoiceRecords);


        /// <summary>
        /// Returns one untyped Hashtable rather than a model, so its key names and value types are
        /// set by the implementation and callers must match them.
        /// </summary>
        [OperationContract]
        Hashtable GetHInvoiecAggregated(THInvoiceRecords thInvoiceRecords);

        #endregion
    }
}
