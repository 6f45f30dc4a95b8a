/*
 * Declares the WCF contract for THXmlUpdown records: search, a save that also takes a business
 * type and several string parameters, update, a save for THYserverClicent, and a delete.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 队列表
	/// </summary>
	[ServiceContract]
	public interface IHXmlUpdownService
	{
		[OperationContract]
		
		 List<THXmlUpdown> SearchHXmlUpdown(THXmlUpdown hXmlUpdown);
		 
		/// <summary>
		/// Returns void, so callers receive no result. The BusinessType is referenced through its
		/// full MELREVIO.Server.Models.Hotel.Bussinesstype path.
		/// </summary>
		[OperationContract]

        void SaveHXmlUpdown(THXmlUpdown hXmlUpdown, MELREVIO.Server.Models.Hotel.Bussinesstype.BusinessType yt, string action, string where_id, string where_code, string where_parame, string islink);
		
		
		
		/// <summary>
		/// 修改数据
		/// </summary>
		/// <param name="hXmlUpdown"></param>
		/// <returns></returns>
		[OperationContract]
		
		string UpdateHXmlUpdown(THXmlUpdown hXmlUpdown);
		
		/// <summary>
		/// 修改远程机器设定信息
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		[OperationContract]
		
		string SaveYserverClicent(THYserverClicent obj);
		
		[OperationContract]
		
		 bool DelteHXmlUpdown(THXmlUpdown hXmlUpdown);
	}
}
