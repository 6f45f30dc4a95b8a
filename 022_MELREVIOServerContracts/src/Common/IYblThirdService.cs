/*
 * Declares a WCF contract whose operations also carry WebInvoke, so they can be bound to an HTTP
 * endpoint where, by default, they answer POST requests. Each takes one message string and returns
 * a string that is serialized as XML. The operations create, modify, pay, refund and cancel
 * bookings, and query room state, room prices and unit protocol.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MELREVIO.Server.Contracts.Common
{
    [ServiceContract]
    public interface IYblThirdService
    {
        /// <summary>
        /// With BodyStyle Bare, the request body is the serialized string itself and is not wrapped
        /// in an element named after the operation, so a client must post exactly one raw value.
        /// The reply is sent the same way.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string createBooksByMoreRoomtypeByYbl(string message);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string modifyBookByMoreRoomtypeByYbl(string message);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string payThirdPartyByYbl(string message);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string refundThirdPartyByYbl(string message);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string cancelThirdPartyByYbl(string message);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string getRoomStatusByYbl(string message);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string setReserveroomByYbl(string message);

        /// <summary>
        /// No UriTemplate is given, so each operation's address is its method name as written. The
        /// leading capital on these last names, against the lowercase ones above, is part of the
        /// URI clients must call.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string GetStateByRoomByYbl(string message);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string GetRoomPriceByLadderByYbl(string message);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Bare)]
        string GetUnitPotoColByYbl(string message);
    }
}
