/*
 * Declares the WCF contract for room pricing, with three CRUD regions over THRoomForwardPrice,
 * THRoomPriceCode and THRoomPriceScope, followed by composite and query operations. The composite
 * save takes a price code with its scope list and an edit flag. Batch and single-record
 * forward-price writes sit beside the per-record ones. Three query operations take either a
 * Hashtable of parameters or a THRoomForwardPriceParams passed by ref.
 */
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{	
	[ServiceContract]
	public interface IHRoomPirceService
	{
		#region 价格preforward
		/// <summary>
		/// 查询房间价格
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		
		 List<THRoomForwardPrice> SearchTHRoomForwardPrice(THRoomForwardPrice p);
		 
		 /// <summary>
		/// 保存一条房间价格记录
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		[OperationContract]
		
		 bool SaveTHRoomForwardPrice(THRoomForwardPrice p);
		 
		 /// <summary>
		/// 更新一条房间价格记录
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		
		bool UpdateTHRoomForwardPrice(THRoomForwardPrice p);
		
		/// <summary>
		/// 删除一条房间价格记录
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		
		bool DeleteTHRoomForwardPrice(THRoomForwardPrice p);
		#endregion
		
		#region 价格代码
		/// <summary>
		/// 查询房间价格代码
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		[OperationContract]
		
		 List<THRoomPriceCode> SearchTHRoomPriceCode(THRoomPriceCode p);
		 
		 /// <summary>
		/// 保存一条房间价格代码
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		[OperationContract]
		
		 bool SaveTHRoomPriceCode(THRoomPriceCode p);
		 
		 /// <summary>
		/// 更新一条房间价格代码
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		
		bool UpdateTHRoomPriceCode(THRoomPriceCode p);
		
		/// <summary>
		/// 删除一条房间价格代码
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		
		bool DeleteTHRoomPriceCode(THRoomPriceCode p);
		#endregion
		
		#region scope
		/// <summary>
		/// 查询房间价格范围
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		
		 List<THRoomPriceScope> SearchTHRoomPriceScope(THRoomPriceScope p);
		 
		 /// <summary>
		/// 保存一条房间价格范围
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		
		 bool SaveTHRoomPriceScope(THRoomPriceScope p);
		 
		 /// <summary>
		/// 更新一条房间价格范围
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		
		bool UpdateTHRoomPriceScope(THRoomPriceScope p);
		
		/// <summary>
		/// 删除一条房间价格范围
		/// </summary>
		/// <returns></returns>
		[OperationContract]
		
		bool DeleteTHRoomPriceScope(THRoomPriceScope p);
		#endregion
		/// <summary>
		/// The code and its scope list travel together in a single call, with IsEdit passed
		/// alongside. The separate region operations would instead need one call per record.
		/// </summary>
		[OperationContract]
		
		bool SaveRoomPriceCode(bool IsEdit,THRoomPriceCode code, List<THRoomPriceScope> scope);
		
		/// <summary>
		/// Accepts a whole list of THRoomForwardPrice in one call and returns one bool for the
		/// batch rather than one per record.
		/// </summary>
		[OperationContract]
		
		bool SaveBatchForwardPrice(List<THRoomForwardPrice> modellist);
		
		[OperationContract]
		
		bool UpdateForwardPriceSinge(THRoomForwardPrice roomForwardPrice);
		
		[OperationContract]
		
		List<Hashtable> SelectTHRoomForwardPriceP(Hashtable paramslist);
		
		/// <summary>
		/// The ref parameter makes WCF send THRoomForwardPriceParams back on the reply, so any
		/// values the service sets on it reach the client alongside the returned rows.
		/// </summary>
		[OperationContract]
		
		List<Hashtable> SelectTHRoomForwardPricePPage(ref THRoomForwardPriceParams paramslist);
		
		/// <summary>
		/// Uses the same ref pattern as the paged query above, so the params object also comes back
		/// to the caller.
		/// </summary>
		[OperationContract]
		
		List<Hashtable> SelectTHRoomForwardPriceByRoomType(ref THRoomForwardPriceParams paramslist);
		
		[OperationContract]
		
		List<THRoomPriceCode> SelectTHRoomPriceCodeList(Hashtable paramslist);
	}
}
