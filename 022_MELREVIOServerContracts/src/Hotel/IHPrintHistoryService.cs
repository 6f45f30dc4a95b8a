/*
 * Declares the WCF contract for THPrintHistory records: two query forms, single-record save,
 * update and delete, and a combined save. The combined save takes a print history together with a
 * list of THBillRelated entries in one call. Delete reports its outcome as a string, while save
 * and update return bool.
 */
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 打印流水
	/// </summary>
	[ServiceContract]
	public interface IHPrintHistoryService
	{
		/// <summary>
		/// 查询打印过的帐务信息
		/// </summary>
		/// <param name="hPrintHistory"></param>
		/// <returns></returns>
		[OperationContract]
		
		 List<THPrintHistory> SearchHPrintHistory(THPrintHistory hPrintHistory);
		 
		 /// <summary>
		/// 查询打印过的帐务信息,返回泛型集合
		/// </summary>
		/// <param name="hPrintHistory"></param>
		/// <returns></returns>
		[OperationContract]
		
		 IList<Hashtable> QueryHPrintHistory(THPrintHistory hPrintHistory);
		
		[OperationContract]
		
		bool SaveHPrintHistory(THPrintHistory hPrintHistory);
		
		[OperationContract]
		
		bool UpdateHPrintHistory(THPrintHistory hPrintHistory);
		
		/// <summary>
		/// Returns string, not bool, so callers must read the returned text rather than test a
		/// flag.
		/// </summary>
		[OperationContract]
		
		string DeleteHPrintHistory(THPrintHistory hPrintHistory);

        /// <summary>
        /// 保存账单打印记录
        /// </summary>
        /// <param name="hPrintHistory"></param>
        /// <param name="hBillRelatedList"></param>
        /// <returns></returns>
        [OperationContract]

        bool SaveBillPrintInfo(THPrintHistory hPrintHistory, List<THBillRelated> hBillRelatedList);

	}
}
