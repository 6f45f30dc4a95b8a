/*
 * Declares the WCF contract for THTimeDuring records from the NewModel namespace. Save returns a
 * long instead of bool, and the list update returns void, so a caller of that operation gets no
 * result value.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 时间段
	/// </summary>
	[ServiceContract]
	public interface IHTimeDuringService
	{
		[OperationContract]
		
		List< THTimeDuring> SearchHTimeDuring(THTimeDuring hTimeDuring);

		[OperationContract]
		
		bool DeleteHTimeDuring(THTimeDuring hTimeDuring);

		[OperationContract]
		
		bool UpdateHTimeDuring(THTimeDuring hTimeDuring);

        [OperationContract]

        void UpdateHTimeDuringList(List<THTimeDuring> hTimeDuringList);
		 
		[OperationContract]
		
		long SaveHTimeDuring(THTimeDuring hTimeDuring);
	}
}
