/*
 * Declares a WCF service contract for third-party callers in which each operation takes a message
 * string and a site name string and returns a string. The contract never types the payload, so its
 * format is agreed between caller and implementation, and a malformed message is only caught
 * there. The operations cover members, member types, exchanges, unit protocols and unit accounts,
 * split into Get and Set calls whose names all end in New.
 */
using System.ServiceModel;

namespace MELREVIO.Server.Contracts.Common
{
    [ServiceContract]
    public interface IThirdpartyServiceNew
    {
        [OperationContract]
        string InsertMemberGuestNew(string message, string sitename);

        [OperationContract]
        string GetMemberNew(string message, string sitename);

        [OperationContract]
        string GetMemberTypeNew(string message, string sitename);

        [OperationContract]
        string SetMemberMoneyWechatNew(string message, string sitename);

        [OperationContract]
        string SetActiveNew(string message, string sitename);

        [OperationContract]
        string SetExchangeNew(string message, string sitename);

        [OperationContract]
        string SetMemberCoustomerNew(string message, string sitename);

        [OperationContract]
        string GetMemberStoreActiveNew(string message, string sitename);

        [OperationContract]
        string SetExchangeMemberCardNoNew(string message, string sitename);

        [OperationContract]
        string SetExchangeMemberCancelNew(string message, string sitename);

        [OperationContract]
        string SetExchangeMemberPasswordNew(string message, string sitename);

        [OperationContract]
        string SetMemberTypeNew(string message, string sitename);

        [OperationContract]
        string GetUnitPotoColNew(string message, string sitename);

        [OperationContract]
        string SetUnitPotoColNew(string message, string sitename);

        [OperationContract]
        string GetUnitAccountNew(string message, string sitename);

        [OperationContract]
        string SetUnitCollectionNew(string message, string sitename);

        /// <summary>
        /// Unlike the other operations, this one takes two separate message strings before the site
        /// name. Callers must pass both payloads in that order: all three are plain strings, so
        /// swapping them still compiles and only reaches the implementation wrongly.
        /// </summary>
        [OperationContract]
        string SetUnitAccountNew(string dcmessage, string jsmessage, string sitename);

        [OperationContract]
        string SetUnitMdiAccountsNew(string message, string sitename);
    }
}
