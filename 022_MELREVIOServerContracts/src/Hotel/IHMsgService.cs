/*
 * Declares the WCF contract for THMsg records: single-object search, delete, update and save, plus
 * a paged CkLogMsg query. THMsg comes from the NewModel namespace, while Page and PageUtil come
 * from Models.Utils.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Hotel
{	
	/// <summary>
	/// 床卡信息
	/// </summary>
	[ServiceContract]
	public interface IHMsgService
	{
		[OperationContract]
		
		List<THMsg> SearchHMsg(THMsg hMsg);
		
		[OperationContract]
		
		Boolean DeleteHMsg(THMsg hMsg);
		
		[OperationContract]
		
		Boolean UpdateHMsg(THMsg hMsg);
		
		/// <summary>
		/// Save returns bool while delete and update return Boolean, but both names are the same
		/// System.Boolean type.
		/// </summary>
		[OperationContract]
		
		bool SaveHMsg(THMsg hMsg);
		/// <summary>
		/// 床卡日志查询
		/// </summary>
		/// <param name="ckLog"></param>
		/// <returns></returns>
		[OperationContract]

        Page<CkLogMsg> SearchCkLogMsgList(CkLogMsg ckLog, PageUtil pageUtil);
	}
}
