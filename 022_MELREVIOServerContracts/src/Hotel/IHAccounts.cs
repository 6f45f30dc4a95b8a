using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Utils;
namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// 账户接口
    /// </summary>
    [ServiceContract]
    public interface IHAccounts
    {
        /// <summary>
        /// 查询账户信息
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        List<Models.Hotel.THAccounts> SearchHAccounts(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// 连房统一结账
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        List<Models.Hotel.THAccounts> QueryConRoomTHAccounts(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 记账类型账户查询
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Models.Utils.Page<Hashtable> QueryHAccountsByBusinessTypePage(Models.Hotel.THAccounts hAccounts, PageUtil pageUtil);
        /// <summary>
        /// 按订单查询
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Models.Utils.Page<Hashtable> QueryHAccountsByOrderPage(Models.Hotel.THAccounts hAccounts, PageUtil pageUtil);
        /// <summary>
        /// The rows come back as Hashtable. Every value placed in a row must be a type the data
        /// contract serializer can write. If a row holds any other type, the whole reply fails when
        /// it is serialized, not when the row is built.
        /// </summary>
        [OperationContract]
        IList<Hashtable> QueryHAccounts(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// This has the same signature and Hashtable row shape as QueryHAccounts. A change to the
        /// row keys in one does not carry over to the other.
        /// </summary>
        [OperationContract]
        IList<Hashtable> LS_QueryHAccounts(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// The filter is a whole THAccounts object. Which of its fields act as criteria is decided
        /// by the implementation, not by this contract.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SelectAllConsumption(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// The result is a single Hashtable of aggregates rather than rows. Its keys are an
        /// informal contract with the client, because nothing in the type enforces them.
        /// </summary>
        [OperationContract]
        Hashtable GetHAccountsAggregated(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// This member has no OperationContract attribute, so WCF does not expose it to clients.
        /// Only code that calls the implementing class directly can reach it. Remote callers use
        /// SaveHAccountsNew.
        /// </summary>
        bool SaveHAccounts(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// This is the remotely callable save. It returns only a bool, so a client cannot tell why
        /// a save failed unless the implementation raises a fault.
        /// </summary>
        [OperationContract]
        bool SaveHAccountsNew(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// This returns bool, while UpdateorAddHAccounts returns string. Clients must treat the two
        /// results differently.
        /// </summary>
        [OperationContract]
        bool UpdateHAccounts(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// This returns a string instead of a bool, so the outcome or message has to be read from
        /// its text. Changing that text changes what clients see.
        /// </summary>
        [OperationContract]
        string UpdateorAddHAccounts(Models.Hotel.THAccounts obj);

        /// <summary>
        /// This takes a THAccounts object as the filter and returns untyped rows, like the other
        /// Hashtable queries in this contract.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SearchHAccountsByNo(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// The rows are Hashtable, so their keys and value types are agreed with the client by
        /// convention only.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SelectHAccountsYuee(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// The result wraps Hashtable rows in Balance&lt;Hashtable&gt;. The same serializability
        /// rule for row values applies inside the wrapper.
        /// </summary>
        [OperationContract]
        Models.Utils.Balance<Hashtable> SearchHAccountsAndBalance(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// This uses the shared Page and PageUtil types. The paging arguments are passed separately
        /// from the THAccounts filter.
        /// </summary>
        [OperationContract]
        Page<Hashtable> SearchHAccountsPageForCustomerAcc(Models.Hotel.THAccounts hAccounts, PageUtil pageUtil);
        /// <summary>
        /// relaCode is a plain string. Nothing in the contract checks its format, so an empty or
        /// unknown code reaches the implementation as it is.
        /// </summary>
        [OperationContract]
        NewModel.Account.AccStatData GetAllianceAccStat(string relaCode);

        /// <summary>
        /// 查询团队统计数据
        /// </summary>
        /// <param name="relaCode"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Account.AccStatData> GetAllTeamData(string relaCode);

        /// <summary>
        /// 扫描枪支付——支付宝
        /// </summary>
        /// <param name="hAccounts">支付账户（可以为空，为空时是挂账的扫描枪支付）</param>
        /// <param name="uMember">会员信息</param>
        /// <param name="authCode">收银方支付码</param>
        /// <param name="amount">支付金额</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel AliF2FCollection(Models.Hotel.THAccounts hAccounts, Models.User.TUMember uMember, string authCode, decimal? amount);

        /// <summary>
        /// 扫描枪支付——支付宝--NEW--QRCODE标识
        /// </summary>
        /// <param name="hAccounts">支付账户（可以为空，为空时是挂账的扫描枪支付）</param>
        /// <param name="uMember">会员信息</param>
        /// <param name="authCode">收银方支付码</param>
        /// <param name="amount">支付金额</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel AliF2FCollectionNew(Models.Hotel.THAccounts hAccounts, Models.User.TUMember uMember, string authCode, decimal? amount);

        /// <summary>
        /// 扫描枪支付——微信(与支付宝公用同一个方法)
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="uMember"></param>
        /// <param name="authCode"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel WeChatMicroPayCollection(Models.Hotel.THAccounts hAccounts, Models.User.TUMember uMember, string authCode, decimal? amount);

        /// <summary>
        /// 扫描枪支付——微信--NEW--QRCODE标识(与支付宝公用同一个方法)
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="uMember"></param>
        /// <param name="authCode"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel WeChatMicroPayCollectionNew(Models.Hotel.THAccounts hAccounts, Models.User.TUMember uMember, string authCode, decimal? amount);

        /// <summary>
        /// 扫描枪支付查询——支付宝，微信公用一个
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <param name="payType">1支付宝2微信</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel AliWeChatPayQuery(string out_trade_no, int payType, string hotelcode = null);

        /// <summary>
        /// 团队外卡扣款——支付宝（与扫描枪支付方法一样）
        /// </summary>
        /// <param name="hUnitAccounts">支付账户（必传项）</param>
        /// <param name="authCode">收银方支付码</param>
        /// <param name="amount">支付金额</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel UnitAliF2FCollection(Models.Hotel.THUnitAccount hUnitAccounts, string authCode, decimal? amount, string SiteCode = null);

        /// <summary>
        /// 团队外卡扣款——微信（与扫描枪支付方法一样）
        /// </summary>
        /// <param name="hAccounts">支付账户（必传）</param>
        /// <param name="authCode">收银方支付码</param>
        /// <param name="amount">支付金额</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel UnitWeChatMicroPayCollection(Models.Hotel.THUnitAccount hAccounts, string authCode, decimal? amount, string SiteCode = null);

        /// <summary>
        /// 挂账退款——微信
        /// </summary>
        /// <param name="hAccounts">退除账户信息（ALI WeChat）</param>
        /// <param name="amount">退款金额</param>
        /// <param name="remark">备注</param>
        /// <param name="type">1客户账户2团队账户</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel WeChatPayRefund(Models.Hotel.THAccounts hAccounts, decimal? amount, string remark, int type, string SiteCode);

        /// <summary>
        /// This takes the same arguments as WeChatPayRefund, including type, which is 1 for a
        /// customer account and 2 for a team account. Both operations are exposed, so clients may
        /// call either one.
        /// </summary>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel WeChatPayRefundNew(Models.Hotel.THAccounts hAccounts, decimal? amount, string remark, int type, string SiteCode);


        /// <summary>
        /// 挂账退款——支付宝
        /// </summary>
        /// <param name="hAccounts">退除账户信息（ALI WeChat）</param>
        /// <param name="amount">退款金额</param>
        /// <param name="remark">备注</param>
        /// <param name="type">1客户账户2团队账户</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel AliPayRefund(Models.Hotel.THAccounts hAccounts, decimal? amount, string remark, int type, string SiteCode);

        /// <summary>
        /// This takes the same arguments as AliPayRefund, including type, which is 1 for a customer
        /// account and 2 for a team account. Both operations are exposed.
        /// </summary>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel AliPayRefundNew(Models.Hotel.THAccounts hAccounts, decimal? amount, string remark, int type, string SiteCode);

        /// <summary>
        /// This member has no OperationContract attribute, so remote clients cannot call it. The
        /// out parameter is reachable only from code that calls the implementation directly.
        /// </summary>
        string SaveCollectionHAccounts(Models.Hotel.THAccounts hAccounts, Models.User.TUMember uMember, out long? id);

        /// <summary>
        /// Over WCF the out parameter id travels back in the reply message next to the returned
        /// string. Callers therefore get the new id only when the call completes without a fault.
        /// It is a nullable long, so a caller must handle a null id even when a string comes back.
        /// </summary>
        [OperationContract]
        string SaveCollectionHAccountsNew(Models.Hotel.THAccounts hAccounts, Models.User.TUMember uMember, out long? id);

        /// <summary>
        /// 第三方会员卡（仅充值业务）充值
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveConllection_third(Models.User.TUMember member, decimal money, int score, string third_order);
        /// <summary>
        /// This takes a whole list of members with a single thirdid, unlike SaveConllection_third,
        /// which takes one member with a money amount, a score and an order number.
        /// </summary>
        [OperationContract]
        string SaveConllection_thirds(List<Models.User.TUMember> members, string thirdid);

        /// <summary>
        /// 第三方会员卡（仅充值业务）更换会员卡
        /// </summary>
        /// <param name="member"></param>
        /// <param name="newcardno"></param>
        /// <param name="remark"></param>
        /// <param name="newpassword"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateChangeMember_third(Models.User.TUMember member, string newcardno, string remark, string newpassword);

        /// <summary>
        /// This member has no OperationContract attribute and is not part of the service surface.
        /// Remote clients use SaveRefundHAccountsNew.
        /// </summary>
        string SaveRefundHAccounts(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// This is the exposed refund save. It returns a string result rather than a bool.
        /// </summary>
        [OperationContract]
        string SaveRefundHAccountsNew(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// This member has no OperationContract attribute and is not part of the service surface.
        /// Remote clients use SaveYjAccountsNew.
        /// </summary>
        string SaveYjAccounts(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// This is the exposed form of SaveYjAccounts and has the same single-account argument.
        /// </summary>
        [OperationContract]
        string SaveYjAccountsNew(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// Unlike the Yj save, this has only one form, and that form is exposed.
        /// </summary>
        [OperationContract]
        string SaveDjAccounts(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 保存小酒吧脱机账历史记录
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveMinibarHAccounts(IList<Models.Hotel.THAccounts> hAccounts);
        /// <summary>
        /// This takes the same list argument as SaveMinibarHAccounts, and both are exposed. An
        /// empty list is passed through as it is.
        /// </summary>
        [OperationContract]
        string SaveMinibarHAccountsNew(IList<Models.Hotel.THAccounts> hAccounts);

        /// <summary>
        /// This member has no OperationContract attribute and is not part of the service surface.
        /// Remote clients use SaveGuaHAccountsNew, which takes the same three arguments.
        /// </summary>
        string SaveGuaHAccounts(Models.Hotel.THAccounts hAccounts, Models.Hotel.THUnitAccount hUnitAccount, Models.Hotel.THAccounts hAccounts_paid);
        /// <summary>
        /// This is the exposed form of SaveGuaHAccounts. It takes the charge account, the unit
        /// account and the paid account in that order, and because the first and third are both
        /// THAccounts, swapping them still compiles.
        /// </summary>
        [OperationContract]
        string SaveGuaHAccountsNew(Models.Hotel.THAccounts hAccounts, Models.Hotel.THUnitAccount hUnitAccount, Models.Hotel.THAccounts hAccounts_paid);

        /// <summary>
        /// 第三方团队，保存账务
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveGuaFAccounts_third(Models.Hotel.THUnitAccount hAccounts);

        /// <summary>
        /// 保存人工房费数据
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="flag">标识：1为新增人工房费；2为撤销账目</param>
        /// <returns></returns>
        [OperationContract]
        string SaveRichHAccounts(Models.Hotel.THAccounts hAccounts, string flag, string info);

        /// <summary>
        /// 免单
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        string SaveFreeHAccounts(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// This is the exposed free-of-charge save. The non-New SaveFreeHAccounts above has no
        /// OperationContract attribute.
        /// </summary>
        [OperationContract]
        string SaveFreeHAccountsNew(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 其他扣除/豁免
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        string SaveOtherHAccounts(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 其他扣除/豁免/免单/批量消费冻结 NEW
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveOtherHAccountsNew(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 豁免全户费用+其他扣除
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveTotalFfZkHAccounts(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 查询担保金额
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        decimal SelectGuaranteeMoney(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 手机退房
        /// </summary>
        /// <remarks>2016-06-08</remarks>
        [OperationContract]
        string SaveGoInvoic(Models.User.TUOrderRela uOrderRela, Models.User.TUOrder Order, Models.Room.TRRoom Room, Models.User.TUHistoryOrder historyOrder);

        /// <summary>
        /// 整单退房
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveGoInvoicByOrderRela(Models.User.TUOrderRela uOrderRela);

        /// <summary>
        /// 账目结算
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <param name="Order"></param>
        /// <param name="Room"></param>
        /// <param name="historyOrder"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveOut(Models.User.TUOrderRela uOrderRela, Models.User.TUOrder Order, Models.Room.TRRoom Room, Models.User.TUHistoryOrder historyOrder);

        /// <summary>
        /// 整单退房(团队项目)
        /// </summary>
        /// <param name="tUOrder"></param>
        /// <param name="flag">是否按订单退房 true：按订单  false：整单批量退房</param>
        /// <returns></returns>
        [OperationContract]
        string SaveOutTeam(List<Models.User.TUOrder> tUOrder, bool flag, string hotelCode, string thirdType = null);

        /// <summary>
        /// 联房订单退房(团队项目)
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string SaveOutUnionRoom(List<Models.User.TUOrder> tUOrder, string hotelCode, string thirdType = null);

        /// <summary>
        /// 客户统一结账
        /// </summary>
        /// <param name="tUOrder"></param>
        /// <param name="hotelCode"></param>
        /// <param name="thirdType"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveOutCustomer(List<Models.User.TUOrder> tUOrder, string hotelCode, string thirdType = null);

        /// <summary>
        /// 预退房（短租）
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="fCheckOrderRela"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveFCheckOut(List<Models.Hotel.THAccounts> hAccounts, Models.User.TUOrderRela fCheckOrderRela);

        /// <summary>
        /// 预结账（长租）
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="flag">1预结账2撤销3结账</param>
        /// <returns></returns>
        [OperationContract]
        string SaveTemporary(List<Models.Hotel.THAccounts> hAccounts, string flag, string orderNo,
            List<Models.User.TUBreakfastVoucher> tuBreakFast = null);
        /// <summary>
        /// pm defaults to null, like tuBreakFast. WCF does not carry C# default values across the
        /// wire, so a proxy client has to send these values explicitly or send null.
        /// </summary>
        [OperationContract]
        string SaveTemporaryByAddParkingRecord(List<Models.Hotel.THAccounts> hAccounts, string flag, string orderNo,
            List<Models.User.TUBreakfastVoucher> tuBreakFast = null, Models.User.TUParkingManagement pm = null);

        /// <summary>
        /// 预结账后单号关系表(会退数据来源）
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        Models.User.TUOrderRela SaveTemporaryOrder();

        /// <summary>
        /// 发票信息登记
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="uOrderRela">会退数据来源</param>
        /// <returns></returns>
        [OperationContract]
        string SaveInvoicing(List<Models.Hotel.THAccounts> hAccounts, Models.User.TUOrderRela uOrderRela);

        /// <summary>
        /// 发票新增账目信息
        /// </summary>
        /// <remarks>
        /// 2013-07-25
        /// 借房间号存储发票号，以达到发票明细的要求
        /// 只是为了满足发票明细报表
        /// 发票号存储在accounts表中room_id字段，299999为房间号，3在房间字段中，第一个开发默认加个3
        /// </remarks>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveInvoicingAddAccount(List<Models.Hotel.THAccounts> hAccounts);

        /// <summary>
        /// This returns a bool and takes the order relation as a plain string, together with a full
        /// TUOrder, groupMark and versionflag.
        /// </summary>
        [OperationContract]
        bool RoolBackCheckOut(string orderRela, Models.User.TUOrder order, string groupMark, string versionflag);

        /// <summary>
        /// 撤销报房房费
        /// </summary>
        /// <remarks>
        /// 2014-06-19
        /// </remarks>
        /// <param name="orderNo">房间关系号</param>
        /// <returns></returns>
        [OperationContract]
        string SaveUndoCharge(string orderNo, string UserId = null, short BusinessSoure = 1, string SiteCode = null);

        /// <summary>
        /// 信用住->入住结算
        /// </summary>
        /// <param name="tuOrder"></param>
        /// <param name="totalRoomFee"></param>
        /// <returns></returns>
        [OperationContract]
        string CreditCheckInSettle(Models.User.TUOrder tuOrder, decimal totalRoomFee, decimal otherFee);

        /// <summary>
        /// 信用住->入住结算撤销
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="richReason"></param>
        /// <returns></returns>
        [OperationContract]
        string CreditCheckInSettleCancel(long tid, string richReason);

        /// <summary>
        /// NoShow
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveNoShow(List<Models.Hotel.THAccounts> hAccounts, string orderNo);

        /// <summary>
        /// 不保留预定(不扣取预授权资金)
        /// </summary>
        /// <param name="hotelCode"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveNoShowNoAccounts(string hotelCode, string orderNo);

        /// <summary>
        /// NoShow支付宝预授权资金处理
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveNoShowAliCreditOrder(string orderNo);

        /// <summary>
        /// 去哪儿网退房
        /// </summary>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        [OperationContract]
        string QunarCheckOut(Models.User.TUOrderRela uOrderRela, Models.User.TUOrder Order);

        /// <summary>
        /// 中惠易发-订单闪退
        /// </summary>
        /// <param name="tuorders"></param>
        /// <returns></returns>
        [OperationContract]
        string AlneRiaOrderFlashCheckOut(List<Models.User.TUOrder> tuorders, decimal xftotalcout);

        #region 直客帐户查询

        /// <summary>
        /// 按账户查询某日期范围内的所有账目（主要用于报表查询）
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        Models.Utils.Balance<Hashtable> SearchAllHAccountsList(Models.Hotel.THAccounts hAccounts);

        #endregion

        #region 报表



        /// <summary>
        /// 客户消费统计
        /// </summary>
        /// <remarks>
        /// 2012-04-26
        /// </remarks>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> QueryAnalysisByGuestRpt(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 会员消费统计
        /// </summary>
        /// <remarks>
        /// 2012-04-26
        /// </remarks>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> QueryAnalysisByMemberRpt(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 协议单位消费统计
        /// </summary>
        /// <remarks>
        /// 2012-04-26
        /// </remarks>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> QueryAnalysisByUnitRpt(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// OTA消费统计
        /// </summary>
        /// <remarks>
        /// 2012-04-26
        /// </remarks>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> QueryAnalysisByMediRpt(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 现金流水明细报表（用户取收银员账）
        /// </summary>
        /// <remarks>
        /// 2014-03-24
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.CashFlowDetails> SelectCashFlowDetails(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// 现金前台结算明细报表
        /// </summary>
        /// <remarks>
        /// 2014-03-25
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.CashFlowDetails> SelectFrontSettlementDetails(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// 员工销售业绩报表
        /// </summary>
        /// <remarks>
        /// 2014-03-25
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.SalesStaffPerformance> SelectSalesStaffPerformance(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// 合约单位账目
        /// </summary>
        /// <remarks>
        /// 2014-03-26
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.UnitBillSummary> SelectUnitBillSummary(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// OTA合约账目
        /// </summary>
        /// <remarks>
        /// 2014-03-26
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.UnitBillSummary> SelectMediBillSummary(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// 会员账目明细
        /// </summary>
        /// <remarks>
        /// 2014-03-27
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Member.MemberConsumptionRankingDetails> SelectUnitDetail(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// 合约单位消费统计
        /// </summary>
        /// <remarks>
        /// 2014-03-28
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.UnitConsumeSummary> SelectUnitConsumeSummary(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// OTA消费统计
        /// </summary>
        /// <remarks>
        /// 2014-03-28
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.UnitConsumeSummary> SelectMediConsumeSummary(NewModel.Common.ReportInPutPar rip);


        /// <summary>
        /// This is the child report, shared through the CommChildReport type. The same row type is
        /// returned by several other child reports in this contract.
        /// </summary>
        [OperationContract]
        IList<NewModel.Hotel.CommChildReport> SelectCommChildReport(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// 会员月账收款统计
        /// </summary>
        /// <remarks>
        /// 2014-04-15
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.MemberSettlementMonthReport> SelectMemberSettlementMonthReport(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// 查新红字账目
        /// </summary>
        /// <param name="acc"></param>
        /// <returns></returns>
        [OperationContract]
        List<Models.Hotel.RedHaccounts> SelectRedHaccounts(Models.Hotel.THAccounts acc);
        /// <summary>
        /// 会员销售总表
        /// </summary>
        /// <remarks>
        /// 2014-04-26
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.MemberSellingSummaryReport> SelectMemberSellingSummaryReport(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// 会员消费记录
        /// </summary>
        /// <remarks>
        /// 2014-04-28
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.MemberSellingDetailReport> SelectMemberSellingDetailReport(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// OTA销售总表
        /// </summary>
        /// <remarks>
        /// 2014-04-29
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.MediFeatSummaryReport> SelectMediFeatSummaryReport(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// OTA消费统计
        /// </summary>
        /// <remarks>
        /// 2014-04-29
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.MediFeatDetailReport> SelectMediFeatDetailReport(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// 协议单位销售总表
        /// </summary>
        /// <remarks>
        /// 2014-04-29
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.UnitSalesSummaryReport> SelectUnitSalesSummaryReport(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// 协议单位消费统计
        /// </summary>
        /// <remarks>
        /// 2014-04-29
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.UnitSalesDetailReport> SelectUnitSalesDetailReport(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// 按客源渠道分析
        /// </summary>
        /// <remarks>
        /// 2014-05-27
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.CheckinChannelResult> SelectCheckinAnalysisByChannel(Models.Hotel.THAccounts rip);
        /// <summary>
        /// 渠道分析详细
        /// </summary>
        /// <remarks>
        /// 2014-05-27
        /// </remarks>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.CommChildReport> SelectChannelDetail(Models.Hotel.THAccounts rip);
        /// <summary>
        /// 前台收银报表总表
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.ReceptionistResult> SelectReceptionistTotal(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// 前台余额表子报表
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> SelectReceptionistRoomAndTeam(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// 当日交换子报表
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.CommChildReport> SelectTodayYLChildDetail(Models.Hotel.THAccounts rip);

        /// <summary>
        /// 经营形势分析报表的子报表
        /// </summary>
        /// <remarks>
        ///  2014-08-19
        /// </remarks>
        /// <param name="ha"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.CommChildReport> SelectBusrptRoomNightChildRpt(Hashtable ha);

        /// <summary>
        /// 工作自判表子报表
        /// </summary>
        /// <remarks>
        ///  2014-08-19
        /// </remarks>
        /// <param name="ha"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.CommChildReport> SelectBusrptRoomNightChildZDRpt(Hashtable ha);
        /// <summary>
        /// This returns a typed list of ThirdHaccounts rather than Hashtable rows, so a change to
        /// that model changes this reply.
        /// </summary>
        [OperationContract]
        List<Models.Hotel.ThirdHaccounts> SearchHAccountsByThird(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 会员入住并结账明细
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.MemberCardSalesReprot> SelectMemberCardSalesReprot(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// 应收账款明细表(离到账)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.ReceivingReprot> SelectReceivingReprot(NewModel.Common.ReportInPutPar rip);



        /// <summary>
        /// 账目转移
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="tuOrder"></param>
        [OperationContract]
        bool SaveTransferAccounts(List<Models.Hotel.THAccounts> hAccounts, Models.User.TUOrder tuOrder);

        /// <summary>
        /// 资金拆分
        /// </summary>
        /// <param name="originalacc">拆分前账目</param>
        /// <param name="splitaccounts">拆分后账目</param>
        /// <returns></returns>
        [OperationContract]
        string SaveSplitAcc(Models.Hotel.THAccounts originalacc, List<Models.Hotel.THAccounts> splitaccounts);

        /// <summary>
        /// 资金合并
        /// </summary>
        /// <param name="mergeacc">合并的账目（红字账+账目）</param>
        /// <param name="originalacc">合并的账目（原账）</param>
        /// <returns></returns>
        [OperationContract]
        string SaveMergeAcc(Models.Hotel.THAccounts mergeacc, List<Models.Hotel.THAccounts> originalacc);
        /// <summary>
        /// The rows are Hashtable, like SelectHAccountsYuee, which takes the same filter type.
        /// </summary>
        [OperationContract]
        IList<Hashtable> SelectTHAccountsSingleYuee(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 部分结账
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string SavePartialAccounts(List<Models.Hotel.THAccounts> hAccountslist, List<Models.Hotel.THAccounts> hAccountsnewlist, Models.User.TUOrderRela uOrderRela);
        /// <summary>
        /// The filter is a raw Hashtable. Its keys are not checked by the contract, and a
        /// misspelled key reaches the implementation unnoticed.
        /// </summary>
        [OperationContract]
        Page<NewModel.Hotel.PreAuthorizationModel> SelectPreAuthorization(Hashtable hash, PageUtil page);

        /// <summary>
        /// 资金/账目拆分合并报表
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.SpiltOrMergeAccModel> SelectSplitOrMergeAccDetailsRpt(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 资金/账目拆分合并报表（子类）
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.CommChildReport> SelectSplitOrMergeAccChildRpt(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 微信汇总报表总表
        /// </summary>
        /// <param name="wechatrpt"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.WeChatSummaryRpt> SelectWeChatSummaryReport(NewModel.Hotel.WeChatSummaryRpt wechatrpt);

        /// <summary>
        /// 账目转移报表
        /// </summary>
        /// <param name="tHAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.AccountTransferModel> SelectAccountTransferDetailsRpt(Models.Hotel.THAccounts tHAccounts);

        /// <summary>
        /// 回退结账
        /// </summary>
        /// <param name="accountlist"></param>
        /// <param name="uOrderRela"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveRollBackAccounts(List<Models.Hotel.THAccounts> accountlist, Models.User.TUOrderRela uOrderRela);


        /// <summary>
        ///微信-支付宝明细报表
        /// </summary>
        /// <param name="WeChats"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.WeChatPayDetailRpt> WeCatPayDetailRpt(NewModel.Hotel.WeChatPayDetailRpt WeChats);

        /// <summary>
        /// The filter and the result rows share the WeChatStorageMember type.
        /// </summary>
        [OperationContract]
        List<NewModel.Hotel.WeChatStorageMember> WeChatStorageMemberRpt(NewModel.Hotel.WeChatStorageMember wechatrpt);

        /// <summary>
        /// 发票明细报表
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.InvoicDetailAccount> SearchInvoicDetailAccountRpt(NewModel.Hotel.InvoicDetailAccount account);

        /// <summary>
        /// 扫描枪支付——支付宝挂账业主版使用
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        NewModel.User.MemberPayForAliWeChat SaveAccountForAliWeChat(Models.Hotel.THAccounts hAccounts, Models.Hotel.THUnitAccount unitAccounts, Models.User.TUMember member, int groupType, string accountType);

        /// <summary>
        /// 各项类型账目明细报表
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> SearchBusinessChildrenRpt(Models.Hotel.THAccounts account);

        /// <summary>
        /// 预授权资金预处理（预览-查询消费范围内所有的账目数据（用于确定最终转移时的金额））（按代金券修改，之前按账目查询范围与账目类型查询）
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SelectHAccountsYueeNew(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 支付宝预授权冻结资金
        /// </summary>
        /// <param name="hAccounts">冻结前账目</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel AliAuthFreeze(Models.Hotel.THAccounts hAccounts, string authCode);

        /// <summary>
        /// 支付宝预授权解冻资金
        /// </summary>
        /// <param name="needUnFreeze">需解冻的金额</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.THThirdpay AliAuthUnFreeze(Models.Hotel.THAccounts authAcc, decimal needUnFreeze, string QlyHotelCode = "", string siteName = "");

        /// <summary>
        /// 支付宝预授权转支付
        /// </summary>
        /// <param name="needPay">需扣款的金额</param>
        /// <param name="dealAll">是否全部预授权完成资金处理（部分处理则不执行解冻）</param>
        /// <param name="isYJ">标识是不是月结转预授权（月结则自动处理交易，住店消费则手动确认交易）</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel AliAuthPay(Models.Hotel.THAccounts hAccounts, decimal needPay, bool dealAll, bool isYJ);

        /// <summary>
        /// 支付宝预授权查询
        /// </summary>
        /// <param name="hotelCode"></param>
        /// <param name="authNo">授权码（操作外部流水号）</param>
        /// <param name="operationId"></param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel AliAuthFreezeQuery(string hotelCode, string authNo, string operationId, string outOrderNo, string outRequestNo);
        /// <summary>
        /// 酒店是否开通支付宝预授权
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool HasAliAuth(string hotelcode);
        /// <summary>
        /// 酒店是否开通微信预授权
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool HasWxAuth(string hotelcode);
        /// <summary>
        /// 批量新增账目
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [OperationContract]
        long InsertTHAccountsBatch(List<Models.Hotel.THAccounts> account);
        /// <summary>
        /// 保存分机话费和客账和转move的数据
        /// </summary>
        /// <param name="callfeesetting"></param>
        /// <param name="accountList"></param>
        [OperationContract]
        long SaveCallFeeAndAccounts(List<NewModel.User.TUCallFee> callfeesetting, List<Models.Hotel.THAccounts> accountList);

        /// <summary>
        /// 交班账目查询   
        /// </summary>
        /// <param name="hAccounts">账目</param>
        /// <param name="pageUtil">分页信息</param>
        /// <param name="beginNo">签到号</param>
        /// <returns>返回分页账目数据</returns> 
        [OperationContract]
        Page<Hashtable> QueryHAccountsForShift(Models.Hotel.THAccounts hAccounts, PageUtil pageUtil, int beginNo = -1);

        /// <summary>
        /// 查询门店销售明细总表
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        IList<NewModel.Hotel.UnitCommoditySalesSummaryRpt> SelectUnitCommoditySalesSummaryRpt(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// 宾客账户查询
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<NewModel.Hotel.GuestAccQuery> QueryHAccountsPageByGuestNew(Hashtable hAccounts, PageUtil pageUtil);

        /// <summary>
        /// 宾客账户查询合计
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.GuestAccQueryStatistics QueryHAccountsPageByGuestTotal(Hashtable account);

        /// <summary>
        /// 根据账目查询交班接收人
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> QueryShiftAccountsCreater(Models.Hotel.THAccounts account);

        /// <summary>
        /// 根据账目查询交班接收人(发票账)
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> QueryShiftAccountsInvoicCreater(Models.Hotel.THAccounts account);

        /// <summary>
        /// 根据账目查询代金券
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [OperationContract]
        List<Models.Hotel.THAccounts> QueryRoomAccountsForVoucher(Models.Hotel.THAccounts account);

        /// <summary>
        /// 根据账目查询代金券(商品类)
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [OperationContract]
        List<Models.Hotel.THAccounts> QueryCommodityAccountsForVoucher(Models.Hotel.THAccounts account);

        /// <summary>
        /// 交班明细接收报表
        /// </summary>
        /// <param name="classno"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.ShiftDetailByClassRpt> ShiftByReceiveDetailRpt(string classno);

        /// <summary>
        /// 保存账目
        /// </summary>
        /// <param name="hAccounts"></param>
        /// <returns></returns>
        [OperationContract]
        long SaveHAccounts_id(Models.Hotel.THAccounts hAccounts);

        #region 按会员消费统计
        /// <summary>
        /// 会员消费统计(按时间查询)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.CommChildReport> SearchAnalysisByMemberChildRpt(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// This is the unit counterpart of SearchAnalysisByMemberChildRpt and takes the same
        /// ReportInPutPar input.
        /// </summary>
        [OperationContract]
        List<NewModel.Hotel.CommChildReport> SearchAnalysisByUnitChildRpt(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// This is the OTA counterpart of SearchAnalysisByMemberChildRpt and takes the same
        /// ReportInPutPar input.
        /// </summary>
        [OperationContract]
        List<NewModel.Hotel.CommChildReport> SearchAnalysisByMediChildRpt(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        ///  [单位]会员消费统计(按代金券像为查询汇总表)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> SearchAnalysisByMemberRptNew(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// [单位]协议单位消费统计(按代金券像为查询汇总表)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> SearchAnalysisByUnitRptNew(NewModel.Common.ReportInPutPar rip);
        /// <summary>
        /// [单位]OTA消费统计(按代金券像为查询汇总表)
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> SearchAnalysisByMediRptNew(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        ///  按收入分析按天统计（七天）
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.AnalysisIncomeRptModel> SearchAnalysisIncomeForDayRpt(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// 按收入分析按周统计（四周）
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.AnalysisIncomeRptModel> SearchAnalysisIncomeForWeekRpt(NewModel.Common.ReportInPutPar rip);

        /// <summary>
        /// 按收入分析按月统计（12月）
        /// </summary>
        /// <param name="rip"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Hotel.AnalysisIncomeRptModel> SearchAnalysisIncomeForMonthRpt(NewModel.Common.ReportInPutPar rip);
        #endregion
        /// <summary>
        /// 前台收益报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Account.FrontRevenueRptModel> SearchFrontRevenueDetailRpt(NewModel.Account.FrontRevenueRptModel model);

        /// <summary>
        /// 各项类型账目明细（新的）
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        [OperationContract]
        List<NewModel.Account.BusinessModelToRpt> SearchNewBusinessChildrenRpt(Models.Hotel.THAccounts account);
        /// <summary>
        /// The filter is a raw Hashtable, like SelectBusrptRoomNightChildRpt, but the rows come
        /// back typed as BusinessModelToRpt.
        /// </summary>
        [OperationContract]
        IList<NewModel.Account.BusinessModelToRpt> SelectNewBusrptRoomNightChildRpt(Hashtable ha);

        /// <summary>
        /// 账目(经营形势分析/经理自判表)子表
        /// </summary>
        /// <param name="ha"></param>
        /// <returns></returns>
        [OperationContract]
       List<NewModel.Hotel.CommChildReport>  SearchAccountByBusinessRpt(Models.Hotel.THAccounts ha);

        /// <summary>
        /// This member has no OperationContract attribute, so only in-process callers of the
        /// implementation can reach it.
        /// </summary>
        IList<Hashtable> SelectTHAccountsByRoomNo(Models.Hotel.THAccounts hAccounts);

        /// <summary>
        /// 正式服务目录是否可用
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [OperationContract]
        bool CkServerPath(string path);

        /// <summary>
        /// 按创建人或接收人查询账目
        /// </summary>
        /// <param name="hAccounts">账目数据</param>
        /// <param name="pageUtil">分页数据</param>
        /// <returns>分页形式账目数据</returns>
        [OperationContract]
        Page<Hashtable> SelectShiftAccountsByCreaterAcc(Models.Hotel.THAccounts hAccounts, PageUtil pageUtil);

        /// <summary>
        /// 结算数据统计
        /// </summary>
        /// <param name="hAccounts">账目数据</param>
        /// <param name="type">账目类型：现金1 银行卡2</param>
        /// <returns>现金或银行卡结算数据集合</returns>
        [OperationContract]
        List<NewModel.Account.SettlementAccountSummary> SelectSettlementAccountSummary(Models.Hotel.THAccounts hAccounts, int type);
        
        /// <summary>
        /// 微信预授权
        /// </summary>
        /// <param name="hAccounts">预授权金额</param>
        /// <param name="authCode">预授权码</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel  WeChatAuthYJ(Models.Hotel.THAccounts hAccounts, string authCode);

        /// <summary>
        /// 微信消费转预授权
        /// </summary>
        /// <param name="OldAccounts">入账账目</param>
        /// <param name="ConsumeMoney">消费金额</param>
        /// <param name="oprId">(入账账目)支付付款单号</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel WeChatAuthConsume(Models.Hotel.THAccounts OldAccounts, decimal ConsumeMoney, string oprId,string remark);

        /// <summary>
        /// 微信撤销预授权交易
        /// </summary>
        /// <param name="oldAccounts">入账账目</param>
        /// <param name="oprId">入账账目外部订单号</param>
        /// <returns></returns>
        [OperationContract]
        NewModel.Hotel.AliWeChatQueryModel WeChatAuthReverse(Models.Hotel.THAccounts oldAccounts,string oprId);
        /// <summary>
        /// 查询出预授权支付宝账目
        /// </summary>
        /// <param name="hAccounts"></param>
        [OperationContract]
        List<Models.Hotel.THAccounts> SelectHAccountsByAli(Models.Hotel.THAccounts hAccounts);
        /// <summary>
        /// 微信预授权退款
        /// </summary>
        /// <param name="hAccounts">入账账目</param>
        /// <param name="amount">退款金额</param>
        /// <param name="remark">备注</param>
        /// <returns></returns>
        NewModel.Hotel.AliWeChatQueryModel WeChatAuthRefund(Models.Hotel.THAccounts hAccounts, decimal amount, string remark);

      /// <summary>
      /// 获取发票小票报表明细
      /// </summary>
      /// <param name="model"></param>
      /// <returns></returns>
         [OperationContract]
        List<NewModel.Account.AccDetailsVM> GetAccountsDetails(Models.Hotel.THAccounts model,bool isAutoBill);


        /// <summary>
        /// 计算房晚数
        /// </summary>
        /// <returns></returns>
        [OperationContract]
         float GetRoomNight(string hotelcode, short? inway);
        #endregion
    }
}
