// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/FrontConnect.cs、009_ALMEROServices/src/ServiceConnect/HotelConnect.cs、009_ALMEROServices/src/ServiceConnect/ReportConnect.cs、020_MELREVIOMarketingManagement/src/ServiceConnect/MarketingConnect.cs、025_SynthesisReport/src/ServerConnect/SynthesisReportConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/HotelConnect.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs）写出，只含客户端调用到的操作。
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;

namespace CY.Contracts.Hotel
{
    /// <summary>
    /// Most operations take an HUnitAccount, but several report queries take their own model types
    /// and return lists of them. SearchUnitGuaQueryForList is the only one that takes a Hashtable.
    /// </summary>
    [ServiceContract]
    public interface IUnitAccountService
    {
        [OperationContract]
        List<HUnitAccount> SearchGuaUnitRpt(HUnitAccount hUnitAccount);

        [OperationContract]
        List<HUnitAccount> SearchHUnitAccount(HUnitAccount hUnitAccount);

        [OperationContract]
        List<HUnitAccount> SearchMemberCZForList(HUnitAccount hUnitAccount);

        /// <summary>
        /// SearchUnitCollectionModelForList and SearchUnitGuaModelForList both take HUnitAccount
        /// and both return List&lt;UnitGuaModel&gt;, so only the operation name tells them apart on
        /// the wire.
        /// </summary>
        [OperationContract]
        List<UnitGuaModel> SearchUnitCollectionModelForList(HUnitAccount hUnitAccount);

        [OperationContract]
        List<UnitConsumeCollectModel> SearchUnitConsumeCollectList(UnitConsumeCollectModel model);

        [OperationContract]
        List<UnitConsumptionDetailRptModel> SearchUnitConsumptionDetailRptList(UnitConsumptionDetailRptModel model);

        /// <summary>
        /// SearchUnitGuaForList, SelectSumUnitAttcount and SelectUnitReceipts name their PageUtil
        /// parameter page, while SearchUnitGuaQueryForList names it pageUtil. These names are
        /// message element names and must match the service.
        /// </summary>
        [OperationContract]
        Page<HUnitAccount> SearchUnitGuaForList(HUnitAccount hUnitAccount, PageUtil page);

        [OperationContract]
        List<UnitGuaModel> SearchUnitGuaModelForList(HUnitAccount hUnitAccount);

        /// <summary>
        /// The Hashtable is serialized entry by entry. Any value type placed in it that the
        /// serializer does not already know must be declared as a known type, or the call fails
        /// during serialization.
        /// </summary>
        [OperationContract]
        Page<UnitGuaQueryModel> SearchUnitGuaQueryForList(Hashtable ht, PageUtil pageUtil);

        /// <summary>
        /// SelectManageUnitAcc and SelectMemberAcc each return a single object of their argument
        /// type rather than a list.
        /// </summary>
        [OperationContract]
        UnitAccModel SelectManageUnitAcc(UnitAccModel model);

        [OperationContract]
        MemberAccModel SelectMemberAcc(MemberAccModel model);

        [OperationContract]
        Page<UnitSumAccModel> SelectSumUnitAttcount(HUnitAccount hUnitAccount, PageUtil page);

        /// <summary>
        /// SelectUnitAcc and SelectUnitAccForShow share the same signature, so a caller picks
        /// between them only by name.
        /// </summary>
        [OperationContract]
        List<HUnitAccount> SelectUnitAcc(HUnitAccount acc);

        [OperationContract]
        List<HUnitAccount> SelectUnitAccForShow(HUnitAccount acc);

        [OperationContract]
        List<UnitGuaDetailModel> SelectUnitGuaRptDetail(UnitGuaDetailModel model);

        [OperationContract]
        Page<HUnitAccount> SelectUnitReceipts(HUnitAccount acc, PageUtil page);

        /// <summary>
        /// This is the only operation here not named Search or Select, and it returns a bool.
        /// </summary>
        [OperationContract]
        bool UpdateUnitAccountState(HUnitAccount acc);
    }
}
