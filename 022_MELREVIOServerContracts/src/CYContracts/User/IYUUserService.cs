// 补写：首次提交缺少此服务契约（服务端实现，不在本项目中），按调用方（009_ALMEROServices/src/ServiceConnect/UserConnect.cs、042_MELREVIOMemberManagement/src/ServerConnect/UserConnect.cs、042_MELREVIOMemberManagement/src/ServiceConnect/HotelConnect.cs、044_MELREVIOUnitManagement/src/ServerConnect/ServiceConnect.cs、045_MELREVIOUserManagement/src/ServiceConnect/UserConnect.cs）写出，只含客户端调用到的操作。
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    /// <summary>
    /// The user writes return strings, except EditUserByForbidden, which returns bool.
    /// </summary>
    [ServiceContract]
    public interface IYUUserService
    {
        [OperationContract]
        string AddUser(UsersModel user);

        [OperationContract]
        string DeleteUser(UsersModel user);

        [OperationContract]
        string EditUser(UsersModel user);

        [OperationContract]
        bool EditUserByForbidden(UsersModel user);

        /// <summary>
        /// This takes a role string and returns nothing, but as a request-reply call the caller
        /// still waits and receives any fault.
        /// </summary>
        [OperationContract]
        void MoveUserId(string role);

        [OperationContract]
        List<UserLoginModel> SearchLoginUserForList(UserLoginModel thUserLogin);

        [OperationContract]
        List<UsersModel> SearchUserForList(UsersModel user);

        /// <summary>
        /// The action name is the method name exactly as written, so any rename changes what
        /// clients call.
        /// </summary>
        [OperationContract]
        string ServerVesion();

        /// <summary>
        /// ServerVesion and UpdateDescrip take no arguments and return strings.
        /// </summary>
        [OperationContract]
        string UpdateDescrip();

        /// <summary>
        /// This takes a role string and returns a UserLoginModel.
        /// </summary>
        [OperationContract]
        UserLoginModel VerifyAuthority(string role);

        /// <summary>
        /// All four values are sent as separate string parts of the request, and the result is a
        /// UserLoginModel.
        /// </summary>
        [OperationContract]
        UserLoginModel VerifySuccess(string sessionId, string loginName, string password, string hotelCode);
    }
}
