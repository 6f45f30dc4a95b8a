/*
 * Declares a WCF service contract for THGuestcontrol records with one search and update, insert
 * and delete operations.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THGuestcontrol的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHGuestcontrolService
    {
        #region IHGuestcontrol 操作
        [OperationContract]
        List<THGuestcontrol> SearchGuestcontrol(THGuestcontrol thguest);
        /// <summary>
        /// Update, insert and delete each report their outcome only as a bool, with no message text
        /// like the string-returning contracts.
        /// </summary>
        [OperationContract]
        bool UpdateGuestcontrol(THGuestcontrol thguestcontrol);
        [OperationContract]
        bool InsertGuestcontrol(THGuestcontrol thguestcontrol);
        [OperationContract]
        bool DeleteGuestcontrol(THGuestcontrol thguestcontrol);
       
        #endregion
    }
}
