/*
 * Declares the WCF contract for automatic room charging. Its operations charge or convert an
 * order, schedule and delete jobs keyed by order number, fetch the charge account for an order or
 * for a group by relaCode, and look up the room or protocol price models for a TUOrder.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;

namespace MELREVIO.Server.Contracts.AutoCharging
{
    [ServiceContract]
    public interface IAutoChargingService
    {
        [OperationContract]
        void FullDayChargingAction(string orderNo, string hotelCode);
        [OperationContract]
        void ConvertToNoramlCheckInAction(string orderNo, string hotelCode);
        [OperationContract]
        void CheckInAddJob(string orderNo, string hotelCode);

        [OperationContract]
        void DelJob(string orderNo);
        [OperationContract]
        THAccounts GetAutoChargingAccount(string orderNo, string hotelCode);
        [OperationContract]
        List<THAccounts> GetGroupAutoChargingAccount(string relaCode, string hotelCode);
        [OperationContract]
        void AddJob(TUOrder order, DateTime nextTime, string flag);
        [OperationContract]
        TURoomPrice GetVipRoomPrice(TUOrder order);
        [OperationContract]
        TUProtocolPrice GetUnitRoomPrice(TUOrder order);
        [OperationContract]
        TUMedRakeBack GetMediRoomPrice(TUOrder order);
        [OperationContract]
        TURoomPrice GetSKRoomPrice(TUOrder order);
        /// <summary>
        /// AlterJob and AddJobAfterRoolBack carry no [OperationContract], so WCF leaves them out of
        /// the service contract and only in-process code holding an implementation can call them.
        /// </summary>
        void AlterJob(TUOrder _order);
        void AddJobAfterRoolBack(TUOrder _order);
    }
}
