/*
 * Contract for protocol units (TUProtocolUnit) and TUMedi records. Both kinds have a typed search,
 * a paged search, Hashtable queries, Save and Update that return bool, Delete that returns string,
 * and an UpdateorAdd that takes the record together with a child list. Several operations have
 * LS_, New or _third variants with matching parameter lists. Related-account and performance
 * queries round it out.
 */
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Contracts.User
{
    /// <summary>
    /// 客户信息维护
    /// </summary>
    [ServiceContract]
    public interface IUnitMediService
    {
        /// <summary>
        /// Returns typed units; QueryUProtocolUnit returns the same kind of result as Hashtable
        /// rows.
        /// </summary>
        [OperationContract]
        List<TUProtocolUnit> SearchUProtocolUnit(TUProtocolUnit uProtocolUnit);

        /// <summary>
        /// 搜索协议单位借宿需求
        /// </summary>
        /// <param name="uProtocolUnit"></param>
        /// <returns></returns>
        [OperationContract]
        List<TUProtocolUnit> LS_SearchUProtocolUnit(TUProtocolUnit uProtocolUnit);

        /// <summary>
        /// Same signature as SearchUProtocolUnit, exposed under a separate name.
        /// </summary>
        [OperationContract]
        List<TUProtocolUnit> SearchUProtocolUnitNew(TUProtocolUnit uProtocolUnit);

        /// <summary>
        /// 查询协议单位
        /// </summary>
        /// <param name="uProtocolUnit"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TUProtocolUnit> SearchUProtocolUnitPage(TUProtocolUnit uProtocolUnit, PageUtil pageUtil, bool source);

        /// <summary>
        /// Takes the same bool source flag as SearchUProtocolUnitPage.
        /// </summary>
        [OperationContract]
        Page<TUProtocolUnit> LS_SearchUProtocolUnitPage(TUProtocolUnit uProtocolUnit, PageUtil pageUtil, bool source);

        [OperationContract]
        IList<Hashtable> QueryUProtocolUnit(TUProtocolUnit uProtocolUnit);

        [OperationContract]
        IList<Hashtable> QueryUProtocolUnitFeat(TUProtocolUnit uProtocolUnit);

        /// <summary>
        /// Returns bool, whereas DeleteUProtocolUnit returns a string.
        /// </summary>
        [OperationContract]
        bool SaveUProtocolUnit(TUProtocolUnit uProtocolUnit);

        [OperationContract]
        bool UpdateUProtocolUnit(TUProtocolUnit uProtocolUnit);

        [OperationContract]
        string DeleteUProtocolUnit(TUProtocolUnit uProtocolUnit);

        /// <summary>
        /// Sends the unit and its price list together, so both are saved in one call.
        /// </summary>
        [OperationContract]
        string UpdateorAddUProtocolUnit(TUProtocolUnit protocolUnit, List<TUProtocolPrice> protocolPriceList);

        /// <summary>
        /// Same parameters as UpdateorAddUProtocolUnit, under a separate operation name.
        /// </summary>
        [OperationContract]
        string UpdateorAddUProtocolUnit_third(TUProtocolUnit protocolUnit, List<TUProtocolPrice> protocolPriceList);

        [OperationContract]
        List<TUMedi> SearchUMedi(TUMedi uMedi);

        [OperationContract]
        List<TUMedi> SearchUMediNew(TUMedi uMedi);

        /// <summary>
        /// Returns typed items, whereas QueryUMediPage returns Hashtable rows for the same filter
        /// type.
        /// </summary>
        [OperationContract]
        Page<TUMedi> SearchUMediPage(TUMedi uMedi, PageUtil pageUtil);

        [OperationContract]
        IList<Hashtable> QueryUMedi(TUMedi uMedi);

        /// <summary>
        /// Same parameter as QueryUMedi, under a separate operation name.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryUMedi_third(TUMedi uMedi);

        [OperationContract]
        Page<Hashtable> QueryUMediPage(TUMedi uMedi, PageUtil pageUtil);

        [OperationContract]
        bool SaveUMedi(TUMedi uMedi);

        [OperationContract]
        bool UpdateUMedi(TUMedi uMedi);

        [OperationContract]
        string DeleteUMedi(TUMedi uMedi);

        /// <summary>
        /// The child list here is of TUMedRakeBack rather than a price type.
        /// </summary>
        [OperationContract]
        string UpdateorAddUMedi(TUMedi medi, List<TUMedRakeBack> mediPriceList);

        [OperationContract]
        IList<Hashtable> QueryUMediFeat(TUMedi uMedi);

        /// <summary>
        /// 查询账户下级信息
        /// </summary>
        /// <param name="uMedi"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QuerUMediAccount(TUMedi uMedi);

        /// <summary>
        /// Paged form of QuerUMediAccount.
        /// </summary>
        [OperationContract]
        Page<Hashtable> QuerUMediAccountPage(TUMedi uMedi, PageUtil pageUtil);

        /// <summary>
        /// Takes a TUMedi filter even though the name refers to units.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryUnitAttcoun(TUMedi uMedi);

        [OperationContract]
        Page<Hashtable> QueryUnitAttcounPage(TUMedi uMedi, PageUtil pageUtil);

        /// <summary>
        /// 查询OTA下级
        /// </summary>
        /// <param name="uMedi"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryOTAAttcoun(TUMedi uMedi);

        /// <summary>
        /// 协议单位业绩统计
        /// </summary>
        [OperationContract]
        IList<UnitPerformanceTotal> SelectUnitPerformanceTotal(TUProtocolUnit uProtocolUnit);

        /// <summary>
        /// The isLink flag is passed in with the filter and the paging request.
        /// </summary>
        [OperationContract]
        Page<TUProtocolUnit> SelectTUProtocolUnitModify(TUProtocolUnit param, PageUtil pageUtil, bool isLink);
    }
}
