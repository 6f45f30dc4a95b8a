/*
 * Declares the WCF contract for THUserHotel records. It offers a typed search, a Hashtable query,
 * and save and update operations that return bool. Delete and update-or-add return a string.
 */
#region NameSpace

using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Hotel;
using System.Collections;
#endregion
namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 用户酒店对应关系服务接口
    /// </summary>
    [ServiceContract]
    public interface IUserHotelService
    {
        [OperationContract]
        List<THUserHotel> SearchHUserHotel(THUserHotel hUserHotel);

		/// <summary>
		/// Each Hashtable is one untyped row, so callers look values up by key.
		/// </summary>
		[OperationContract]
        IList<Hashtable> QueryHUserHotel(THUserHotel hUserHotel);
		
        [OperationContract]
        bool SaveHUserHotel(THUserHotel hUserHotel);

        [OperationContract]
        bool UpdateHUserHotel(THUserHotel hUserHotel);

        [OperationContract]
        string DeleteHUserHotel(THUserHotel hUserHotel);

        /// <summary>
        /// Takes the whole THUserHotel and, like DeleteHUserHotel, reports its result as a string.
        /// </summary>
        [OperationContract]
        string UpdateorAddHUserHotel(THUserHotel obj);
    }
}
