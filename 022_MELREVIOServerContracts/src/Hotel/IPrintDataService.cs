/*
 * Declares the WCF contract that clients call to fetch the data behind each printed form: VIP
 * member recharge, points redemption and registration slips, settlement, bill detail, check-in,
 * deposit, room change, collection, refund, reservation, pre-payment, parking, breakfast and
 * no-show forms, and goods in and goods out sheets. Each operation takes the keys of one record,
 * usually an id or order number and often a hotel code, and returns a print model built for that
 * form. The interface holds no state, so nothing here fixes an order of calls. Several forms have
 * variants that differ only in extra inputs: the settlement form can take explicit bill totals, a
 * unit account for late printing, or the unit account alone.
 */
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using ALMERO.SvcModel.Member;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// Every method in this contract carries OperationContract, so each one is exposed to clients.
    /// WCF requires operation names to be unique within a contract, so an overload added here would
    /// need its own Name, as IHotelService sets for searchComprehensiveReports. Default parameter
    /// values such as isFJ = false are not part of the service description, so a client using a
    /// generated proxy must pass that argument explicitly.
    /// </summary>
    [ServiceContract]
    public interface IPrintDataService
    {
        #region VIP充值单

        /// <summary>
        /// 获取VIP充值单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        VipRechargePrintModelS GetVIPRechInDataSource(string id, string hotelCode);

        #endregion

        #region 积分兑换单

        /// <summary>
        /// 获取VIP积分兑现数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        PointsRedeemPrintModelS GetPointRedeemDataSource(string id, string hotelCode);

        #endregion

        #region VIP注册单

        /// <summary>
        /// 获取VIP注册单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        VipRegistrationPrintModelS GetVIPRegistrationDataSource(string id, string hotelCode);

        #endregion

        #region 结账单

        /// <summary>
        /// 结账单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        SettlementPrintModelS GetSettlementDataSource(string id, string hotelCode, int custom_type, int accountCount, decimal accountSum, List<BillInfoS> bills);

        #endregion

        #region 进货单

        /// <summary>
        /// 获取进货单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        GoodsInPrintModelS GetGoodInDataSource(string id, string hotelCode);

        #endregion

        #region 领货单

        /// <summary>
        /// 获取领货单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        GoodsInPrintModelS GetGoodOutDataSource(string id, string hotelCode);

        #endregion

        #region 入账单

        /// <summary>
        /// 获取入账单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DetailBillPrintModelS GetBillDetailsDataSource(string id, string hotelCode, string type, string orderNo, int isPrint);

        #endregion

        #region 团体汇总

        /// <summary>
        /// 获取团体汇总数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        TeamSummarizingPrintModelS GetTeamSummarizingDataSource(string id, string hotelCode, string type);

        #endregion

        #region 登记单

        /// <summary>
        /// 获取登记单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CheckInPrintModelS GetCheckinPrintDataSource(string id, string hotelcode, bool ismake);
        /// <summary>
        /// 获取团队登记单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CheckInPrintModelS GetCheckinTeamPrintDataSource(string id, string hotelcode, bool ismake);


        /// <summary>
        /// Takes the same id, hotelcode and ismake arguments and returns the same
        /// CheckInPrintModelS as the individual and team check-in operations above. One model type
        /// therefore serves all three check-in sheets, and the caller chooses the sheet by choosing
        /// the operation, not by passing a flag.
        /// </summary>
        [OperationContract]
        CheckInPrintModelS GetCheckinTogetherRoomPrintDataSource(string id, string hotelcode, bool ismake);
        #endregion

        #region 押金单

        /// <summary>
        /// 获取押金单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DepositPrintModelS GetDepositPrintDataSource(string orderno, string hotelcode, bool ismake);

        #endregion

        #region 换房单

        /// <summary>
        /// 获取换房单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        RoomChangePrintModelS GetRoomChangePrintDataSource(string oldroomno, string oldroomtype, string oldroomprice, string reson, string orderno, string hotelcode);

        #endregion

        #region 收款单

        /// <summary>
        /// 获取收款单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        CollectionPrintModelS GetCollectionDataSource(string orderno, string hotelcode, string type, int i, long accountid, bool ismake);

        #endregion

        #region 退款单

        /// <summary>
        /// 获取退款单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        RefundPrintModelS GetRefundDataSource(string id,string hotelCode,string type, int i, long accountid, bool ismake);

        #endregion

        #region 预定单

        /// <summary>
        /// 获取预定单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DestinePrintModelS GetDestineDataSource(string id, string hotelCode, string type);

        #endregion

        #region 挂账凭证单

        /// <summary>
        /// 获取挂账凭证单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        RightCircumstancesPrintModelS GetRightCircumstancesDataSource(string id, string hotelCode, string accountsId);

        #endregion

        #region 预结单

        /// <summary>
        /// 获取预结单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        PrePaymentPrintModelS GetPrePaymentDataSource(string id, string hotelCode, string type);

        #endregion

        #region 杂项查询入账详细

        /// <summary>
        /// 杂项查询入账详细
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Balance<Hashtable> GetBillDetailsDataSourceBySelect(string id, List<string> orderNo);

        #endregion

        /// <summary>
        /// 获取入账单数据_分界
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DetailBillPrintModelS GetBillDetailsDataSourceByFJ(string id, string hotelCode, string type, string orderNo, int isPrint, string customFlag,bool isFJ=false);

        #region 停车票
        /// <summary>
        /// Takes both an id and an orderNo plus an integer isPrint. This follows the parameter list
        /// of GetBillDetailsDataSource without its type argument, so changes to how either form is
        /// keyed may need to be made in both places.
        /// </summary>
        [OperationContract]
        ParkingTicketPrintModelS GetParkingTicketDataSource(string id, string hotelCode, string orderNo, int isPrint);

        #endregion

        #region 早餐票
        //早餐票
        [OperationContract]
        BreakFastPrintMode GetBreakFastDateSource(string id, string breakfast, string hotelCode);
        #endregion

        /// <summary>
        /// 获取结账单数据_延迟打结账单调用
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        SettlementPrintModelS GetSettlementDataSourceForLatePrint(string id, int custom_type, THUnitAccount uaccount);

        /// <summary>
        /// 获取结账单数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        SettlementPrintModelS GetDwSettlementDataSource(THUnitAccount uaccount);

        /// <summary>
        /// 获取房间积分兑现协议
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        PointExchRoomModelS GetPointExchRoomSource();
        /// <summary>
        /// 获取NOSHOW单独单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        NoShowPrintModelS GetNoShowBillSource(string hotelcode);

        #region 充值/消费打印时查询会员充值消费详单信息
        /// <summary>
        /// RechargeExtInfo is both the query and the result. WCF serializes arguments, so changes
        /// the service makes to the passed model never reach the caller's own instance, and callers
        /// must read the returned object to see the recharge and consumption details.
        /// </summary>
        [OperationContract]
        RechargeExtInfo SearchRechargeExtInfo(RechargeExtInfo model);
        #endregion
    }
}
