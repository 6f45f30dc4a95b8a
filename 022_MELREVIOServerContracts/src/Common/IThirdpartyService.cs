/*
 * Declares a WCF service contract through which outside callers reach hotel, member, room, booking
 * and payment operations. Nearly every operation takes one string and returns one string. It also
 * carries WebInvoke with a Bare body, an XML response and no UriTemplate, so on a web HTTP
 * endpoint each one is a POST to a path equal to its method name. There are three exceptions.
 * SetUnitAccount binds both of its strings from the query string. syncRoomInfo is a GET that
 * returns a typed JSON object. generateComprechensiveReports carries only OperationContract, so
 * its wire settings come from the endpoint defaults.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.NewModel;
using MELREVIO.Server.NewModel.MoveLock;
namespace MELREVIO.Server.Contracts.Common
{
    /// <summary>
    /// 酒店服务接口
    /// </summary>
    [ServiceContract]
    public interface IThirdpartyService
    {
        #region 通用接口
        /// <summary>
        /// 查询订单、一卡通账户信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string QueryUOrderAcc(string message);

        /// <summary>
        /// 查询订单 一卡通账户信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
           BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string QueryUOrderAccNew(string message);

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetOrder(string message);

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetOrderNew(string message);


        /// <summary>
        /// 录入房客信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string InsertMemberGuest(string message);

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetMember(string message);

        /// <summary>
        /// 获取会员类型
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetMemberType(string message);

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetMemberMoney(string money);
        /// <summary>
        /// 修改兑换宝数
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetExchange(string message);

        /// <summary>
        /// 设置会员激活
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
           BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetActive(string message);

        /// <summary>
        /// 设置会员消费
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetMemberCoustomer(string message);
        /// <summary>
        /// 宝数兑换
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetExchangeMemberCardNo(string message);
        /// <summary>
        /// 宝数取消
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetExchangeMemberCancel(string message);
        /// <summary>
        /// 密码修改
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetExchangeMemberPassword(string message);
        /// <summary>
        /// 对单位会员下账
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetUnitPotoCol(string message);
        /// <summary>
        /// 单位会员扣账
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetUnitCollection(string message);
        /// <summary>
        /// 查询单位挂账
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetUnitAccount(string message);
        /// <summary>
        /// 设置单位
        /// </summary>
        /// <param name="dcmessage"></param>
        /// <param name="jsmessage"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare, UriTemplate = "SetUnitAccount?dcmessage={dcmessage}&jsmessage={jsmessage}")]
        string SetUnitAccount(string dcmessage, string jsmessage);
        /// <summary>
        /// 查询酒店信息
        /// </summary>
        /// <param name="hotelname"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetHotelCodeInfo(string hotelname);

        /// <summary>
        /// 查询酒店信息
        /// </summary>
        /// <param name="hotelname"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GethHotelcodeNew(string hotelname);


        /// <summary>
        /// 查询酒店信息
        /// </summary>
        /// <param name="hotelname"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
          BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GethHotelcode(string hotelname);
        /// <summary>
        /// 建挂账信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string Setaccounts(string message);
        /// <summary>
        /// 住宿存款
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetMediPotolCol(string message);

        /// <summary>
        /// 获取标准价
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string Getstandard(string hotelcode);
        /// <summary>
        /// 获取挂账余额
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetAccountsYue(string message);
        /// <summary>
        /// 支付记账
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetUnitPotoCol(string message);
        /// <summary>
        /// 住宿结算
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetMediPotoCol(string message);
        /// <summary>
        /// 设置单位会员挂账账户
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetUnitMdiAccounts(string message);
        /// <summary>
        /// 打扫
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SendDesindOutRoom(string message);
        /// <summary>
        /// 完成打扫
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SendProocessByRoom(string message);
        /// <summary>
        /// 设置房间状态（能否衔接）
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetStateByRoom(string message);

        /// <summary>
        /// 设置房间状态（能否衔接）
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetStateByRoomNew(string message);

        /// <summary>
        /// 获取预定信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetReserve(string message);
        /// <summary>
        /// 获取摸房类型室内信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetRoomType(string message);
        /// <summary>
        /// 获取室内价格计划
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetRoomPrice(string message);
        /// <summary>
        /// 订房开房
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string CheckInRoom(string message);
        /// <summary>
        /// 订房开房
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string CheckInRoomNew(string message);

        /// <summary>
        /// This operation has no UriTemplate, so WCF builds its web path from the method name, and
        /// a POST to CheckInRoomNewByCardNum relative to the endpoint address reaches it. Renaming
        /// the method therefore changes the path every web caller posts to, and it also changes the
        /// SOAP action that non-web clients send. WebInvoke sets no Method, so it takes the
        /// attribute's default, POST. Each implementing class must provide a matching member, and
        /// adding or removing an operation here stops that class compiling until the class is
        /// updated to match.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string CheckInRoomNewByCardNum(string message);
        /// <summary>
        /// 重新开房
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string AgainCheckInroom(string message);
        /// <summary>
        /// 重新开房
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string AgainCheckInroomNew(string message);
        /// <summary>
        /// 订房退房
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SaveOutByroom(string message);
        /// <summary>
        /// 订房退房
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SaveOutByroomByCardNum(string message);
        /// <summary>
        /// 获取会员留言
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetLeavemessage(string message);

        /// <summary>
        /// 修改会员类型
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetMemberType(string message);

        /// <summary>
        /// 修改顾客信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string ThirdSetMemberGuest(string message);
        /// <summary>
        /// 获取房间状态
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string getRoomStatus(string message);
        /// <summary>
        /// 获取房间状态
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
        BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string getRoomStatusNew(string message);

        /// <summary>
        /// 账户宝数抵付
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string payBookGold(string message);

        /// <summary>
        /// 检查会员微信
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string checkMemberWx(string message);
        /// <summary>
        /// 检查会员
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string checkMember(string message);
        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string getOrderInfo(string message);
        /// <summary>
        /// 获取适用底价 会员适用
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string getBottomPrice(string message);
        /// <summary>
        /// 获取适用底价
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string getBottomPriceByMemberType(string message);

        /// <summary>
        /// 订房
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string createBookrq(string message);

        /// <summary>
        /// 修改顾客信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string UpdateMemberGuest(string message);

        /// <summary>
        /// 取消预定订单
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string CancelBookrq(string message);

        /// <summary>
        /// 订房
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string setReserveroom(string message);

        /// <summary>
        /// 预定房间入住
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string reserveCheckInRoom(string message);

        /// <summary>
        /// 预定房间入住
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string reserveCheckInRoomNew(string message);

        /// <summary>
        /// 预定房间入住
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string reserveCheckInRoomNewByCardNum(string message);

        /// <summary>
        /// 获取特殊价格计划编号
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetSpacialPlanpriceCode(string hotelcode);

        /// <summary>
        /// 获取特殊价格计划编号
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetSpacialPlanpriceCodeNew(string hotelcode);
        /// <summary>
        /// 获取协议价格计划编号
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
           BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetZcodePlanPriceCode(string hotelcode);
        /// <summary>
        /// 获取协议价格计划编号
        /// </summary>
        /// <param name="hotelcode"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
           BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetZcodePlanPriceCodeNew(string hotelcode);
        /// <summary>
        /// 账户判断
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        bool IsExistsAccounts(string message);


        /// <summary>
        /// 查询挂账订单
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetHistoryOrder(string message);


        /// <summary>
        /// 房客身份录入
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SendIdentificatioinByCard(string message);

        /// <summary>
        /// 获取会员店铺状态信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetMemberStoreActive(string message);
        /// <summary>
        /// 房间状态变更
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SendtateByCard(string message);

        /// <summary>
        /// 设置会员消费（新）
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetMemberCoustomerNew(string message);

        /// <summary>
        /// 录入来宾信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string createGuest(string message);

        /// <summary>
        /// 查询来宾信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string selectGuest(string message);
        /// <summary>
        /// 房间预约
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string sendService(string message);

        /// <summary>
        /// 账户宝数抵付
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string payBookGoldByMember(string message);

        /// <summary>
        /// 账户宝数抵付
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string payBookGoldByMemberNew(string message);
        /// <summary>
        /// 设置房间状态
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string setRoomStates(string message);

        /// <summary>
        /// 第三方支付
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string payThirdParty(string message);

        /// <summary>
        /// 查询来宾是否入住
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string queryGuestByIn(string message);

        /// <summary>
        /// 第三方充值
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string refundThirdParty(string message);

        /// <summary>
        /// 第三方取消支付
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string cancelThirdParty(string message);

        /// <summary>
        /// 微信充值
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetMemberMoneyWechat(string message);

        /// <summary>
        /// 获取适用特殊价格计划
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetRoomPlanPriceSpecial(string message);

        /// <summary>
        /// 获取摸房类型室内信息通过摸房类型和会员类型
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetRoomTypePlanPriceSpecial(string message);
        /// <summary>
        /// 获取钟点房适用价格
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetRoomPlanByHour(string message);
        /// <summary>
        /// 获取摸房类型适用钟点房价格
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetRoomTypePlanPriceByHour(string message);

        /// <summary>
        /// 获取房间钱数  阶梯房价格
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetRoomPriceByLadder(string message);

        /// <summary>
        /// 开连续房
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string setTogetherByRoom(string message);
        /// <summary>
        /// 设置赠送
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string setGift(string message);

        /// <summary>
        /// 多类型预定
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string createBooksByMoreRoomtype(string message);

        /// <summary>
        /// 多类型预定修改 
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string modifyBookByMoreRoomtype(string message);

        /// <summary>
        /// 查询房间信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string checkRoom(string message);

        /// <summary>
        /// 预付扣款
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string ThirdPay(string message);

        /// <summary>
        /// 预付款交回
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string ThirdReturn(string message);

        /// <summary>
        /// 查询门锁订单
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetOrderBylock(string message);
        /// <summary>
        /// 同步房间状态
        /// </summary>
        /// <param name="lastTime"></param>
        /// <param name="startIndex"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "mock/syncRoomInfo?lastTime={lastTime}&startIndex={startIndex}&size={size}",
            RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Bare)]
        ResponseBySyncRoomInfo syncRoomInfo(string lastTime, string startIndex, string size);
        /// <summary>
        /// 获取综合报表信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        string generateComprechensiveReports(string message);

        /// <summary>
        /// 锁定房间
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string LockRoom(string message);
        /// <summary>
        /// 开锁
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string OpenLockRoom(string message);
        /// <summary>
        /// 查询房间服务状态更新房间状态
        /// </summary>
        /// <param name="message"></param>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetRoomServiceState(string message);

        /// <summary>
        /// 入住人数早餐数量
        /// </summary>
        /// <param name="message"></param>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetBreakFastNum(string message);

        /// <summary>
        /// 根据制定时间段查询挂账记录
        /// </summary>
        /// <param name="message"></param>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetHistoryOrderReceivables(string message);


        /// <summary>
        /// With a Bare body style, the POST body is the single string argument itself and is not
        /// wrapped in an element named after the operation. RequestFormat is not set, so it falls
        /// to XML: the body is read as a serialized string element, not as raw text. The returned
        /// string is written back the same way, so markup inside it is escaped. For example, a
        /// returned value of &lt;a/&gt; arrives inside the string element as &amp;lt;a/&amp;gt;,
        /// and the caller has to unescape it before parsing that content as XML.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string BusinessByDay(string message);

        /// <summary>
        /// A Bare body can hold only one parameter. Adding a second string parameter here without a
        /// UriTemplate that moves one of them into the query would make WCF reject the operation
        /// when the web endpoint is opened, not when a call comes in. SetUnitAccount earlier in the
        /// contract shows the workable shape: both of its values are named in a UriTemplate query
        /// string, so the body carries none of them.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PoliceByCheckInRoom(string message);

        /// <summary>
        /// This is a separate operation from PoliceByCheckInRoom with the same signature and
        /// attributes, so the two differ on the wire only by their path segment,
        /// PoliceByCheckInRoom or PoliceByCheckOutRoom. WebInvoke shapes only endpoints that use
        /// web HTTP behaviour. OperationContract also exposes the same method to any SOAP endpoint
        /// built on this contract, and there the parameter name message becomes the request element
        /// name. Renaming the parameter is harmless for Bare web calls but changes the SOAP message
        /// shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string PoliceByCheckOutRoom(string message);

        /// <summary>
        /// Operation names must be unique within a WCF contract. An overload such as
        /// CheckOutByroomByCardNum taking two strings could not be added beside this one unless
        /// OperationContract were given a distinct Name. That Name would then also become the web
        /// path and the SOAP action. SaveOutByroomByCardNum, earlier in the contract, has the same
        /// signature, but it is a different operation with its own path, so a call reaches one or
        /// the other only by the name in the URI.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string CheckOutByroomByCardNum(string message);


        /// <summary>
        /// Unlike SetUnitAccount, which takes its two values from the query through a UriTemplate,
        /// this operation receives everything in the POST body as one serialized string. Because no
        /// UriTemplate is declared, query-string values on a request to SetUnit are not bound to
        /// any parameter. Data sent that way never reaches the implementation, and only the body
        /// content becomes the message argument.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string SetUnit(string message);

        /// <summary>
        /// Although the name starts with Get, the operation uses WebInvoke, not WebGet, so it
        /// answers only POST. An HTTP GET to the GetUsableRoom path is refused with a
        /// method-not-allowed status before the implementation runs. Contrast syncRoomInfo, whose
        /// WebGet with a query UriTemplate makes it reachable by GET, with its lastTime, startIndex
        /// and size arriving as strings from the query.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetUsableRoom(string message);

        /// <summary>
        /// This operation carries an explicit WebInvoke with a Bare body and an XML response, so
        /// web callers get the same wire shape as the rest of the contract.
        /// generateComprechensiveReports carries only OperationContract, so its body style and
        /// formats on a web endpoint fall to that endpoint's behaviour defaults and may differ from
        /// this one. Clients should not assume the two report operations are called the same way.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string ThirdComprechensiveReports(string message);

        /// <summary>
        /// The response is bound as one string. Whatever structure the implementation puts inside
        /// that string is invisible to WCF metadata, so generated clients see only a string return.
        /// A change to the content format produced for GetInfoByRoomNo therefore passes through the
        /// contract unnoticed and has to be matched by every caller that parses it.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetInfoByRoomNo(string message);

        /// <summary>
        /// This is a POST with no idempotency built into the contract, so each request that arrives
        /// invokes the implementation again. A client that retries after a timeout may run
        /// DeleteGuestByRoom twice. Any handling of a repeated call must live in the
        /// implementation, because nothing declared here tells WCF to detect or drop duplicates.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string DeleteGuestByRoom(string message);

        /// <summary>
        /// GetReserve and GetReserveInfo both exist with identical signatures and attributes. On
        /// the web endpoint their paths are GetReserve and GetReserveInfo, and the chosen path
        /// alone decides which implementation method receives the message string. Both return a
        /// string serialized as XML, so a client switching between them sees no difference in the
        /// envelope, only in the content the implementation puts in the string.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetReserveInfo(string message);

        /// <summary>
        /// ResponseFormat is set to XML on the attribute itself, so this operation does not depend
        /// on the default outgoing format configured on the endpoint's web behaviour. The returned
        /// string is written as an XML string element. A caller that expects a JSON response from
        /// GetBuildingInfo has to read it from inside that element, because the framework will not
        /// produce a JSON document for it.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetBuildingInfo(string message);

        /// <summary>
        /// Without a UriTemplate, the path segment is the method name exactly as declared, with the
        /// lowercase leading g. The contract mixes casings, for example getRoomStatus beside
        /// GetRoomType, so callers have to copy each operation name as written rather than apply
        /// one casing pattern across the contract. Changing the initial letter of the method
        /// changes the name the operation is published under.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string getMemberCoupon(string message);

        /// <summary>
        /// The whole argument travels as one string inside one message. Its size is bounded by the
        /// receiving binding's message size quota, and a request over that quota is rejected before
        /// getCouponVerifyPara runs. The same quota logic applies on the client side to the
        /// returned string when it is large.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string getCouponVerifyPara(string message);

        /// <summary>
        /// EditGuestInfo, UpdateMemberGuest and ThirdSetMemberGuest all share one signature and
        /// identical attributes. The contract tells them apart only by name, so the path a caller
        /// posts to is the only thing that selects among these implementations. Nothing in the
        /// types prevents a message meant for one of them being posted to another; the
        /// implementation receives it as an ordinary string either way.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string EditGuestInfo(string message);

        /// <summary>
        /// ThirdActiveMember and SetActive, earlier in the contract, both accept a single string
        /// over POST and return a string. They are distinct operations with separate paths, so
        /// adding behaviour to one does not change the other.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string ThirdActiveMember(string message);

        /// <summary>
        /// GetMemberByCard and GetMember have the same shape. The lookup input and the result both
        /// travel as opaque strings, so the contract cannot tell WCF whether the card value is
        /// missing or empty. Checks on the content of message belong to the implementation, not to
        /// the framework.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetMemberByCard(string message);

        /// <summary>
        /// The return type is string, not int, so a count comes back as text inside the serialized
        /// string element. For example, an implementation returning 12 produces a string element
        /// containing 12, and the caller must parse it as a number. The parse fails if the
        /// implementation puts anything other than digits in that string.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Xml,
            BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Bare)]
        string GetHotelUsableRoomCount(string message);


        #endregion
    }
}
