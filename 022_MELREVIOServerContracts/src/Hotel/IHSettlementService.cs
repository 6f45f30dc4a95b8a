/*
 * Declares the WCF contract for THSettlement records: typed and Hashtable queries, a combined
 * update-or-add, a delete, and a separate typed query named for pay methods. Both writes report
 * their outcome as strings rather than bool.
 */
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 付款方式
	/// </summary>
	[ServiceContract]
	public interface IHSettlementService
	{
		[OperationContract]
		
		 List<THSettlement> SearchHSettlement(THSettlement hSettlement);
		 
		[OperationContract]
		
		 IList<Hashtable> QueryHSettlement(THSettlement hSettlement);
		
		[OperationContract]
		
		string UpdateorAddHSettlement(THSettlement hSettlement);
		
		[OperationContract]
		
		string DeleteHSettlement(THSettlement hSettlement);
		
		[OperationContract]
		
		List<THSettlement> SearchHSettlementPayMethod(THSettlement hSettlement);
	}
}
