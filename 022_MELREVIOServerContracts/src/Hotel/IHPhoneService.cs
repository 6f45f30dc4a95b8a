/*
 * Declares a WCF contract with delete, update and save operations for THPhone records, with no
 * search operation. The parameter is named hMessage in all three.
 */
using System;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 长途电话记录
	/// </summary>
	[ServiceContract]
	public interface IHPhoneService
	{
		[OperationContract]
		
		Boolean DeleteHPhone(THPhone hMessage);
		
		[OperationContract]
		
		Boolean UpdateHPhone(THPhone hMessage);
		
		[OperationContract]
		
		bool SaveHPhone(THPhone hMessage);
	}
}
