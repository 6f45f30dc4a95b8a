/*
 * Declares the WCF contract for THShift records: a paged search returning Page<THShift>, a
 * time-based list, single-record writes that return strings, and a Hashtable query. Several
 * operations take THAccounts rather than THShift, so those report and summary calls are driven by
 * account input.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 交班
	/// </summary>
	[ServiceContract]
	public interface IHShiftService
	{
		[OperationContract]
		
		 Page<THShift> SearchHShift(THShift hShift, PageUtil pageUtil);
		 
		[OperationContract]
		
		 List<THShift> SelectHShiftByTime(THShift hShift);
		 
		[OperationContract]
		
		 string SaveHShiftReport(THAccounts hAccount);
		 
		[OperationContract]
		
		string UpdateHShift(THShift hShift);
		
		[OperationContract]
		
		string DeleteHShift(THShift hShift);
		
		[OperationContract]
		
		string UpdateorAddHShift(THShift hShift);
		
		[OperationContract]
		
		 THShift SearchHShiftRpt(THShift hShift);
		 
		[OperationContract]
		
		 IList<Hashtable> QueryHShift(THShift hShift);
		 
		 [OperationContract]
		
		Hashtable QueryHShiftSummary(THAccounts hAccount);
		 
		 /// <summary>
		 /// Besides the THAccounts, it takes an explicit start and end DateTime, a short flag and a
		 /// nextno string. It is the only operation here that receives its time window as separate
		 /// values.
		 /// </summary>
		 [OperationContract]
		
		string SaveAgainShiftReports(THAccounts hAccount,DateTime starttime,DateTime endtime,
		                                                 short whether,string nextno);
		                                                 
		 [OperationContract]
		
		THShift SearchHShiftReport(THAccounts hAccount);                                                
	}
}
