/*
 * Declares a WCF service contract for search, delete, update and save operations on THMessage
 * records. Each operation takes a single THMessage, and every write returns a Boolean outcome.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 自定义消息
	/// </summary>
	[ServiceContract]
	public interface IHMessageService
	{
		[OperationContract]
		
		List<THMessage> SearchHMessage(THMessage hMessage);
		
		[OperationContract]
		
		Boolean DeleteHMessage(THMessage hMessage);
		
		[OperationContract]
		
		Boolean UpdateHMessage(THMessage hMessage);
		
		[OperationContract]
		
		bool SaveHMessage(THMessage hMessage);
		
	}
}
