/*
 * Nested result model for a combined business-income query. queryComprehensiveResp holds
 * businessIncome entries, and each entry pairs one hotel with a list of restaurant entries. The
 * hotel and restaurant branches are parallel trees of the same shape, with H-prefixed classes
 * under hotel and C-prefixed ones under restaurant. Each branch has income figures, collection
 * statistics by payment channel, and a finance block built from the MemberStore, UnitReceipt,
 * TurnReceivable and ReceiveRturn classes. Every amount is decimal?, so a missing figure stays
 * null rather than 0, and no class computes or checks anything.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    /// <summary>
    /// Root object. Nothing in the tree is created by default, so code walking it must null-check
    /// queryComprehensiveList and every nested object below it.
    /// </summary>
    public class queryComprehensiveResp
    {
        public List<businessIncome> queryComprehensiveList { get; set; }
    }
    /// <summary>
    /// One result entry. Its property named listrestaurant is a List&lt;restaurant&gt;, not the
    /// listrestaurant class further down, which wraps a single restaurant.
    /// </summary>
    public class businessIncome
    {
        public hotel hotel { get; set; }

        public List<restaurant> listrestaurant { get; set; }
    }
    /// <summary>
    /// Hotel-level figures; hotel_name is the only non-numeric member in this branch.
    /// </summary>
    public class hotel
    {
        public string hotel_name { get; set; }

        public HIncome HIncome { get; set; }

        public HCollectionStatistics HCollectionStatistics { get; set; }

        public HFinace HFinace { get; set; }
    }
    /// <summary>
    /// Income figures for the hotel. Arithmetic on nullable decimals is lifted, so HincomeTotal 100
    /// minus a null HDiscounttotal gives null. Apply ?? 0 first if a missing value should count as
    /// 0, which gives 100.
    /// </summary>
    public class HIncome
    {
        public decimal? HincomeTotal { get; set; }

        public decimal? HincomeCusume { get; set; }

        public decimal? HDiscounttotal { get; set; }


    }
    /// <summary>
    /// Collection amounts split by payment channel, plus a separate total. Nothing here ties the
    /// total to the parts: setting Cash to 50 and Bank to 30 leaves HCollectionStatisticsTotal at
    /// whatever was assigned, or null.
    /// </summary>
    public class HCollectionStatistics
    {
        public decimal? HCollectionStatisticsTotal { get; set; }

        public decimal? HCollectionStatisticCash { get; set; }

        public decimal? HCollectionStatisticBank { get; set; }

        public decimal? HCollectionStatisticAlipay { get; set; }

        public decimal? HCollectionStatisticWeChat { get; set; }

        public decimal? HCollectionStatisticCheck { get; set; }

        public decimal? HCollectionStatisticMember { get; set; }

        public decimal? HCollectionStatisticGuaAccount { get; set; }

        public decimal? HCollectionStatisticFreeSingle { get; set; }

        public decimal? HCollectionStatisticCashcoupon { get; set; }

        public decimal? HCollectionStatisticOther { get; set; }

        public decimal? HCollectionStatisticThird { get; set; }
    }
    /// <summary>
    /// Finance block for the hotel. It has four nested objects, each null until assigned, and two
    /// direct nullable values, HMemberCosume and HMemberCardNum.
    /// </summary>
    public class HFinace
    {
        public HMemberStore HMemberStore { get; set; }

        public decimal? HMemberCosume { get; set; }

        public decimal? HMemberCardNum { get; set; }

        public HUnitReceipt HUnitReceipt { get; set; }

        public HTurnReceivable HTurnReceivable { get; set; }

        public HReceiveRturn HReceiveRturn { get; set; }
    }
    /// <summary>
    /// Amounts broken down by channel, plus a gift amount and a total. As with the collection
    /// figures, the total is stored, not derived from the parts.
    /// </summary>
    public class HMemberStore
    {
        public decimal? HMemberStoreTotal { get; set; }

        public decimal? HMemberStoreCash { get; set; }

        public decimal? HMemberStoreAlipay { get; set; }

        public decimal? HMemberStoreWechat { get; set; }

        public decimal? HMemberStoreOther { get; set; }

        public decimal? HMemberStoreGift { get; set; }

        public decimal? HMemberStoreBank { get; set; }

    }
    /// <summary>
    /// Receipt amounts by channel. HUnitcheck uses a lowercase c, so any case-sensitive name lookup
    /// must match that spelling exactly.
    /// </summary>
    public class HUnitReceipt
    {
        public decimal? HUnitReceiptTotal { get; set; }

        public decimal? HUnitCash { get; set; }

        public decimal? HUnitBank { get; set; }

        public decimal? HUnitcheck { get; set; }

        public decimal? HUnitAlipay { get; set; }

        public decimal? HUnitWeixin { get; set; }

        public decimal? HUnitOther { get; set; }
    }
    /// <summary>
    /// A total and two parts named Unit and Medi; the total is stored, not computed from them.
    /// </summary>
    public class HTurnReceivable
    {
        public decimal? HTurnReceivableTotal { get; set; }

        public decimal? HTurnReceivableUnit { get; set; }

        public decimal? HTurnReceivableMedi { get; set; }
    }
    /// <summary>
    /// Amounts by channel, plus HDestineReceivable and a total. These names drop the block prefix,
    /// for example HCash rather than HReceiveRturnCash.
    /// </summary>
    public class HReceiveRturn
    {
        public decimal? HReceiveRturnTotal { get; set; }

        public decimal? HCash { get; set; }

        public decimal? HBankcard { get; set; }

        public decimal? HAlipay { get; set; }

        public decimal? HWeixin { get; set; }

        public decimal? HCheck { get; set; }

        public decimal? HDestineReceivable { get; set; }

        public decimal? HOther { get; set; }
    }
    /// <summary>
    /// Restaurant counterpart of HIncome. Member names differ between the two branches, so one
    /// mapping routine cannot serve both without handling the renamed members.
    /// </summary>
    public class CIncome
    {
        public decimal? CincomeTotal { get; set; }

        public decimal? CincomeCusume { get; set; }

        public decimal? CDiscounttotal { get; set; }
    }
    /// <summary>
    /// Restaurant counterpart of HCollectionStatistics, with the same twelve amounts under the C
    /// prefix.
    /// </summary>
    public class CCollectionStatistics
    {
        public decimal? CCollectionStatisticsTotal { get; set; }

        public decimal? CCollectionStatisticCash { get; set; }

        public decimal? CCollectionStatisticBank { get; set; }

        public decimal? CCollectionStatisticAlipay { get; set; }

        public decimal? CCollectionStatisticWeChat { get; set; }

        public decimal? CCollectionStatisticCheck { get; set; }

        public decimal? CCollectionStatisticMember { get; set; }

        public decimal? CCollectionStatisticGuaAccount { get; set; }

        public decimal? CCollectionStatisticFreeSingle { get; set; }

        public decimal? CCollectionStatisticCashcoupon { get; set; }

        public decimal? CCollectionStatisticOther { get; set; }

        public decimal? CCollectionStatisticThird { get; set; }
    }
    /// <summary>
    /// Restaurant finance block mirroring HFinace, built from CMemberStore, CUnitReceipt,
    /// CTurnReceivable and CReceiveRturn.
    /// </summary>
    public class CFinace
    {
        public CMemberStore CMemberStore { get; set; }

        public decimal? CMemberCosume { get; set; }

        public decimal? CMemberCardNum { get; set; }

        public CUnitReceipt CUnitReceipt { get; set; }

        public CTurnReceivable CTurnReceivable { get; set; }

        public CReceiveRturn CReceiveRturn { get; set; }
    }
    public class CMemberStore
    {
        public decimal? CMemberStoreTotal { get; set; }

        public decimal? CMemberStoreCash { get; set; }

        public decimal? CMemberStoreAlipay { get; set; }

        public decimal? CMemberStoreWechat { get; set; }

        public decimal? CMemberStoreOther { get; set; }

        public decimal? CMemberStoreGift { get; set; }

        public decimal? CMemberStoreBank { get; set; }
    }
    public class CUnitReceipt
    {
        public decimal? CUnitReceiptTotal { get; set; }

        public decimal? CUnitCash { get; set; }

        public decimal? CUnitBank { get; set; }

        public decimal? CUnitcheck { get; set; }

        public decimal? CUnitAlipay { get; set; }

        public decimal? CUnitWeixin { get; set; }

        public decimal? CUnitOther { get; set; }
    }
    public class CTurnReceivable
    {
        public decimal? CTurnReceivableTotal { get; set; }

        public decimal? CTurnReceivableUnit { get; set; }

        public decimal? CTurnReceivableMedi { get; set; }
    }
    public class CReceiveRturn
    {
        public decimal? CReceiveRturnTotal { get; set; }

        public decimal? CCash { get; set; }

        public decimal? CBankcard { get; set; }

        public decimal? CAlipay { get; set; }

        public decimal? CWeixin { get; set; }

        public decimal? CCheck { get; set; }

        public decimal? CDestineReceivable { get; set; }

        public decimal? COther { get; set; }
    }
    /// <summary>
    /// Wraps one restaurant. businessIncome refers to List&lt;restaurant&gt;, not to this type.
    /// </summary>
    public class listrestaurant
    {
        public restaurant restaurant { get; set; }
    }

    /// <summary>
    /// Restaurant-level figures under a businessIncome entry; this is the C-branch counterpart of
    /// hotel.
    /// </summary>
    public class restaurant
    {
        public string restaurantname { get; set; }

        public CIncome CIncome { get; set; }

        public CCollectionStatistics CCollectionStatistics { get; set; }

        public CFinace CFinace { get; set; }
    }
}
