/*
 * Member room-price contract. It deletes one price, writes a batch through UpdateorAddURoomPrice
 * and queries Hashtable rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// 会员房价维护 
    /// </summary>
    [ServiceContract]
    public interface IURoomPriceService
    {
        [OperationContract]
        string DeleteURoomPrice(TURoomPrice uRoomPrice);

        /// <summary>
        /// Accepts a whole list so that several prices are written in one call.
        /// </summary>
        [OperationContract]
        string UpdateorAddURoomPrice(List<TURoomPrice> uRoomPrice);

        [OperationContract]
        IList<Hashtable> QueryURoomPrice(TURoomPrice uRoomPrice);
    }
}
