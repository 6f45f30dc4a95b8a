/*
 * Declares data shapes for printed slips, six of which derive from PrintMainModel. None of them
 * has logic of its own. ShiftPrintModel holds shift totals as groups of nullable amounts. The unit
 * account clear and advance received models keep most money values as preformatted strings, and
 * SingleStationReportModel carries a dish list. Nothing here computes or checks totals, so any
 * consistency between fields is up to the code that fills them.
 */
using System;
using System.Collections.Generic;
using ALMERO.SvcModel.User;

namespace ALMERO.SvcModel.Print.RealPrint
{
    /// <summary>
    /// Every amount and count is nullable, so an unset value stays distinguishable from zero.
    /// STotalMoney and the other S-prefixed amounts are independent properties, and nothing sums
    /// them.
    /// </summary>
    public class ShiftPrintModel : PrintMainModel
    {
        public string ShiftNo { get; set; }  
        public DateTime? StartTime { get; set; }     
        public DateTime? EndTime { get; set; }        
        public short? IsShift { get; set; }
        public decimal? SpareMoney { get; set; }
        public string Cashier { get; set; }
        public string UserName { get; set; }
        public decimal? PayMoney { get; set; }
        public decimal? ReserveMoney { get; set; }
        public string HotelCode { get; set; }
        public string SiteCode { get; set; }
        public decimal? SCash { get; set; }
        public decimal? SBankCard { get; set; }
        public decimal? SMemberCard { get; set; }
        public decimal? SAlipay { get; set; }
        public decimal? SWechat { get; set; }
        public decimal? SWipeZero { get; set; }
        public decimal? SGuaAccount { get; set; }
        public decimal? SGuaRoomAccount { get; set; }
        public decimal? SFreeSingle { get; set; }
        public decimal? SCashCoupon { get; set; }
        public decimal? SCheck { get; set; }
        public decimal? SCustom { get; set; }
        public decimal? STotalMoney { get; set; }
        /// <summary>
        /// YTotalNumber is an int? while the neighbouring YConsumeNumber and YConsumePeopel are
        /// decimal?, so assigning between them needs a conversion.
        /// </summary>
        public int? YTotalNumber { get; set; }       
        public decimal? YTotalMomey { get; set; }    
        public decimal? YConsumeNumber { get; set; } 
        public decimal? YAverageConsume { get; set; }
        public decimal? YConsumePeopel { get; set; } 
        public decimal? YPerCapitaConsume { get; set; }
        public decimal? YDishConsume { get; set; }    
        public decimal? YServiceCharge { get; set; }  
        public decimal? YBalanceMinCharge { get; set; }
        public decimal? YDiscountTotal { get; set; }
        public decimal? YGivingMoney { get; set; }
        public decimal? YDiscountMoney { get; set; }
        public decimal? YSystemDiscount { get; set; }
        public decimal? YReceivableTotal { get; set; }
        public decimal? YPackageFee { get; set; }
        public decimal? YDispatchFee { get; set; }
        public decimal? MemberRechargeMoney { get; set; }
        public decimal? MemberRechargeCash { get; set; }
        public decimal? MemberRechargeBankcard { get; set; }
        public decimal? MemberRechargeWechat { get; set; }
        public decimal? MemberRechargeAlipay { get; set; }
        public decimal? MemberGivingMoney { get; set; }
        public int? MemberCardNumber { get; set; }
        public decimal? MemberRechargeOther { get; set; }
        public decimal? CashTotal { get; set; }
        public decimal? BankCardTotal { get; set; }
        public decimal? WechatTotal { get; set; }
        public decimal? AlipayTotal { get; set; }
        public decimal? YBoxFee { get; set; }
        public decimal? YGroupDishBuCha { get; set; }
        /// <summary>
        /// Starts null, so the printing side must handle a missing list.
        /// </summary>
        public List<ShiftReceivablesInfoModel> ReceivablesInfoList { get; set; }
    }

    /// <summary>
    /// Adds no members; it only provides a separate type over what PrintMainModel already carries.
    /// </summary>
    public class TurnDishModel : PrintMainModel
    {
    }

    /// <summary>
    /// Like TurnDishModel, it adds nothing beyond PrintMainModel.
    /// </summary>
    public class TurnTableModel : PrintMainModel
    {
    }

    public class UnitAccountClearModel : PrintMainModel
    {
        public string strNo { get; set; }
        public string UnitName { get; set; }
        public string LinkManName { get; set; }
        public string MobilePhone { get; set; }
        public string UnitAddress { get; set; }
        /// <summary>
        /// The money fields here are strings, so they hold text ready to print and cannot be summed
        /// without parsing.
        /// </summary>
        public string GuaMoney { get; set; }
        public string CollectionMoney { get; set; }
        public string SurplusMoney { get; set; }
        public string CashierName { get; set; }
        public string PrintTime { get; set; }
        public List<UnitAccountClearDetailModel> PrintDetailsList { get; set; }

    }
    /// <summary>
    /// Does not derive from PrintMainModel; it is one row of PrintDetailsList, with Number as a
    /// nullable decimal but Money as a string.
    /// </summary>
    public class UnitAccountClearDetailModel
    {
        public string Date { get; set; }
        public string ProjectName { get; set; }
        public decimal? Number { get; set; }
        public string Money { get; set; }
    }


    public class UnitAdvanceReceivedModel : PrintMainModel
    {
        public string strNo { get; set; }
        public string Money { get; set; }
        public string CollectionTime { get; set; }
        public string UnitName { get; set; }
        public string LinkManName { get; set; }
        public string MobilePhone { get; set; }
        /// <summary>
        /// SurplusMoney is decimal? here but string in UnitAccountClearModel, so copying it between
        /// the two needs formatting or parsing.
        /// </summary>
        public decimal? SurplusMoney { get; set; }
        public string CashierName { get; set; }
        public string PrintTime { get; set; }
    }

    public class SingleStationReportModel : PrintMainModel
    {
        public string TableNumber { get; set; }  
        public string Number { get; set; }        
        /// <summary>
        /// Time is a nullable DateTime while PrintTime is a string, so only Time can be compared or
        /// reformatted directly.
        /// </summary>
        public DateTime? Time { get; set; }
        public string CreaterName { get; set; }
        /// <summary>
        /// DishesList is null until assigned, so consumers must check it before iterating.
        /// </summary>
        public List<YUOrderDishes> DishesList { get; set; }
        public string PrintTime { get; set; }
    }
}
