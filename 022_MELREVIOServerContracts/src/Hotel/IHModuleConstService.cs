/*
 * Exposes two read operations over THModuleConst through WCF. Both take a THModuleConst argument:
 * one returns typed objects and the other returns rows as Hashtable entries.
 */
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 模块级常量
	/// </summary>
	[ServiceContract]
	public interface IHModuleConstService
	{
		[OperationContract]
		
		 List<THModuleConst> SearchHModuleConst(THModuleConst hModuleConst);
		 
		[OperationContract]
		
		 IList<Hashtable> QueryHModuleConst(THModuleConst hModuleConst);
		
	}
}
