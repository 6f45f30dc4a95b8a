/*
 * Declares the WCF web contract for handheld terminals, with JSON responses. Most methods take the
 * whole request as one JSON string, requestJson, and return a typed response object that WCF
 * serializes to JSON. BodyStyle Bare means neither that string nor the result is wrapped in an
 * outer element named after the operation. The operations cover login and authorization, room
 * state and remarks, cleaning and inspection lists, goods, repairs, prices and room accounts.
 */
using System.ServiceModel;
using MELREVIO.Server.Models.Common;
using MELREVIO.Server.Models.User;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.OTA;

namespace MELREVIO.Server.Contracts.Common
{
    /// <summary>
    /// APP手持终端专用
    /// </summary>
    [ServiceContract]
    public interface IAppService
    {
        /// <summary>
        /// WebInvoke without a Method defaults to POST, and without a UriTemplate it is reached at
        /// the operation name; unlike the other methods, this one returns a plain string rather
        /// than a response object.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string UserAuthorize(string message);

        /// <summary>
        /// The only GET operation in the contract, and it takes no input, so the caller sends no
        /// request body.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseHotels HotelInfo();

        /// <summary>
        /// The string parameter is read as the bare request body, and the JsonResponseUsers result
        /// is written to JSON without a wrapper.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseUsers Login(string requestJson);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseRoomOrder RoomState(string requestJson);

        /// <summary>
        /// From here on the methods carry WebInvoke but no [OperationContract]. WCF puts only
        /// methods marked with OperationContract into a service contract, so this interface does
        /// not expose these methods as operations.
        /// </summary>
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseRoomState UpdateRoomStateChange(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseReturnData UpdateRoomRemark(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseReturnData UpdateOrderRemark(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseReturnData UpdateRoomManagerInfo(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseRoomClean RoomCleanList(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseRoom RoomNoList(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseGoodsCategory GoodsCategoryList(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseCommoditys CommoditysList(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseCheckRoomState CheckRoomStateList(string requestJson);

        /// <summary>
        /// Like HasPermission and SaveRichAccounts, this returns JsonResponseStringData rather than
        /// JsonResponseReturnData.
        /// </summary>
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseStringData UpdateCheckRoomState(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseReturnData SavePlaceOrder(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseReturnData SaveRoomRepair(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseRoomState UpdateRoomRepairState(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponsePriceDetai PriceList(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseRoomList GetTeamOrUnionRoomList(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseRoomRepairInfo GetRoomRepairInfo(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseReturnData UpdateRoomRepair(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseSingleRoomOrder GetSingleRoomState(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseStringData HasPermission(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseRoomAccounts GetRoomAccounts(string requestJson);

        [WebInvoke(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        JsonResponseStringData SaveRichAccounts(string requestJson);

    }
}
