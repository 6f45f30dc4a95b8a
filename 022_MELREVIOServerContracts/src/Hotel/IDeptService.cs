/*
 * Declares a WCF service contract for THDept records, with typed list and Hashtable-row lookups
 * alongside save, update, delete and combined add-or-update calls.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Utils;
using System.Collections;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 鏈嶅姟鎺ュ彛锛屽叕寮€浣跨敤鐨勬棤鐘舵€佷笟鍔＄殑鏂规硶闆嗗悎
    /// </summary>
    [ServiceContract]
    public interface IDeptService
    {
        [OperationContract]
        List<THDept> SearchHDept(THDept hDept);

        [OperationContract]
        IList<Hashtable> QueryHDept(THDept hDept);

        [OperationContract]
        Boolean SaveHDept(THDept hDept);

        [OperationContract]
        Boolean UpdateHDept(THDept hDept);

        /// <summary>
        /// Unlike Save and Update, Delete returns a String rather than a Boolean, so the meaning of
        /// its result text is set by the implementation.
        /// </summary>
        [OperationContract]
        String DeleteHDept(THDept hDept);

        [OperationContract]
        String UpdateorAddHDept(THDept obj);
    }
}
