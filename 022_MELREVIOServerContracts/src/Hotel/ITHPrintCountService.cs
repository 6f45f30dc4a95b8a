/*
 * Declares the WCF service contract for THPrintCount records. It has one search that returns a
 * list and four write operations. Each operation takes a single THPrintCount and reports its
 * result as a bool.
 */
#region NameSpace

using MELREVIO.Server.Models.Hotel;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
#endregion
namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 打印服务类型
    /// </summary>
    [ServiceContract]
    public interface ITHPrintCountService
    {
        [OperationContract]
        List<THPrintCount> SearchTHPrintCount(THPrintCount p);

        [OperationContract]
        bool DeleteTHPrintCount(THPrintCount p);

        [OperationContract]
        bool UpdateTHPrintCount(THPrintCount p);

        [OperationContract]
        bool SaveTHPrintCount(THPrintCount p);

        /// <summary>
        /// This is a separate operation from SaveTHPrintCount and UpdateTHPrintCount, even though
        /// all three have the same signature.
        /// </summary>
        [OperationContract]
        bool SaveUpdatePrintCount(THPrintCount p);

    }
}
