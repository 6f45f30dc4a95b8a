/*
 * Declares a WCF service contract for forward prices kept in three parallel kinds, member, medi
 * and unit, each with select, save, update and delete operations and a matching history set. Batch
 * and single save-or-update operations, live order price changes and combined forward and standard
 * price lookups sit beside them. Several queries exchange untyped Hashtable parameters and rows,
 * so callers must match the key names the implementation uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Contracts.Hotel
{
    [ServiceContract]
    public interface IHForwardPriceService
    {
        #region IHForwardPriceService 成员
        /// <summary>
        /// Takes its filters as a Hashtable, so the parameter keys are not checked by the contract
        /// and a misspelled key is not caught at compile time.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SelectTHForwardPriceByMonth(Hashtable paramslist);

        /// <summary>
        /// The ref parameter travels to the service and back in the reply, so values the service
        /// writes into THForwardPriceParams reach the caller.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SelectTHForwardPriceByMonthPage(ref THForwardPriceParams paramslist);

        [OperationContract]
        IList<THForwardPriceMember> SelectTHForwardPriceMember(THForwardPriceMember memberForwardPrice);

        [OperationContract]
        IList<THForwardPriceMedi> SelectTHForwardPriceMedi(THForwardPriceMedi mediForwardPrice);

        [OperationContract]
        IList<THForwardPriceUnit> SelectTHForwardPriceUnit(THForwardPriceUnit unitForwardPrice);

        [OperationContract]
        IList<THReserveOrderPrice> SelectTHReserveOrderPrice(THReserveOrderPrice reserveOrderPrice);

        /// <summary>
        /// Save, update and delete are repeated for each of the three kinds, each returning only a
        /// bool.
        /// </summary>
        [OperationContract]
        bool SaveMemberForwardPrice(THForwardPriceMember memberForwardPrice);

        [OperationContract]
        bool SaveMediForwardPrice(THForwardPriceMedi mediForwardPrice);

        [OperationContract]
        bool SaveUnitForwardPrice(THForwardPriceUnit unitForwardPrice);

        [OperationContract]
        bool UpdateMemberForwardPrice(THForwardPriceMember memberForwardPrice);

        [OperationContract]
        bool UpdateMediForwardPrice(THForwardPriceMedi mediForwardPrice);

        [OperationContract]
        bool UpdateUnitForwardPrice(THForwardPriceUnit unitForwardPrice);

        [OperationContract]
        bool DeleteMemberForwardPrice(THForwardPriceMember memberForwardPrice);

        [OperationContract]
        bool DeleteMediForwardPrice(THForwardPriceMedi mediForwardPrice);

        [OperationContract]
        bool DeleteUnitForwardPrice(THForwardPriceUnit unitForwardPrice);

        /// <summary>
        /// The history operations take the same entity types as the current ones, so a change to an
        /// entity type affects both sets.
        /// </summary>
        [OperationContract]
        IList<THForwardPriceMember> SelectTHForwardPriceMemberHistory(THForwardPriceMember memberForwardPrice);

        [OperationContract]
        IList<THForwardPriceMedi> SelectTHForwardPriceMediHistory(THForwardPriceMedi mediForwardPrice);

        [OperationContract]
        IList<THForwardPriceUnit> SelectTHForwardPriceUnitHistory(THForwardPriceUnit unitForwardPrice);

        [OperationContract]
        bool SaveMemberForwardPriceHistory(THForwardPriceMember memberForwardPrice);

        [OperationContract]
        bool SaveMediForwardPriceHistory(THForwardPriceMedi mediForwardPrice);

        [OperationContract]
        bool SaveUnitForwardPriceHistory(THForwardPriceUnit unitForwardPrice);

        [OperationContract]
        bool UpdateMemberForwardPriceHistory(THForwardPriceMember memberForwardPrice);

        [OperationContract]
        bool UpdateMediForwardPriceHistory(THForwardPriceMedi mediForwardPrice);

        [OperationContract]
        bool UpdateUnitForwardPriceHistory(THForwardPriceUnit unitForwardPrice);

        [OperationContract]
        bool DeleteMemberForwardPriceHistory(THForwardPriceMember memberForwardPrice);

        [OperationContract]
        bool DeleteMediForwardPriceHistory(THForwardPriceMedi mediForwardPrice);

        [OperationContract]
        bool DeleteUnitForwardPriceHistory(THForwardPriceUnit unitForwardPrice);

        /// <summary>
        /// Returns List&lt;Hashtable&gt; where most queries here return IList; its sibling
        /// SelectForwardPriceAndStandPriceForSingle takes the same kind of Hashtable filter.
        /// </summary>
        [OperationContract]
        List<System.Collections.Hashtable> SelectForwardPriceAndStandPrice(Hashtable table);

        /// <summary>
        /// Each batch operation takes the whole list plus isall, subcount and totalcount; the
        /// contract passes them through and does not check them against the list size.
        /// </summary>
        [OperationContract]
        bool SaveOrUpdateForwardPriceMemberBatch(List<THForwardPriceMember> memberForwardPrice, bool isall, int subcount, int totalcount);

        [OperationContract]
        bool SaveOrUpdateForwardPriceMediBatch(List<THForwardPriceMedi> mediForwardPrice, bool isall, int subcount, int totalcount);

        [OperationContract]
        bool SaveOrUpdateForwardPriceUnitBatch(List<THForwardPriceUnit> unitForwardPrice, bool isall, int subcount, int totalcount);

        /// <summary>
        /// The single variants take one entity and an int resetflag whose accepted values are
        /// defined by the implementation.
        /// </summary>
        [OperationContract]
        bool SaveOrUpdateForwardPriceMemberSingle(THForwardPriceMember memberForwardPrice, int resetflag);

        [OperationContract]
        bool SaveOrUpdateForwardPriceMediSingle(THForwardPriceMedi mediForwardPrice, int resetflag);

        [OperationContract]
        bool SaveOrUpdateForwardPriceUnitSingle(THForwardPriceUnit unitForwardPrice, int resetflag);

        /// <summary>
        /// Returns typed ChangeRoomPriceModel items, the same type SaveBatchAlterRoomPriceMehtod
        /// accepts, so the list it returns matches what the batch save takes.
        /// </summary>
        [OperationContract]
        List<ChangeRoomPriceModel> GetLiveOrderRoomPrice(Hashtable table);

        [OperationContract]
        bool SaveBatchAlterRoomPriceMehtod(List<ChangeRoomPriceModel> alterList,Hashtable table);

        /// <summary>
        /// 应用协议单位房价
        /// </summary>
        /// <param name="modellist"></param>
        /// <param name="settinglist"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="flag"></param>
        /// <param name="isall"></param>
        /// <returns></returns>
        [OperationContract]
        bool SaveBatchForwardPrice(List<THForwardPrcieModel> modellist, List<ForwardPriceSetting> settinglist, List<string> weeklist, DateTime starttime, DateTime endtime, int flag, bool isall);

        [OperationContract]
        List<Hashtable> SelectForwardPriceAndStandPriceForSingle(Hashtable table);
        /// <summary>
        /// 查询订约房价
        /// </summary>
        /// <param name="hs"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SelectTHForwardPriceMemberByDingYou(Hashtable hs);
        #endregion
    }

}
