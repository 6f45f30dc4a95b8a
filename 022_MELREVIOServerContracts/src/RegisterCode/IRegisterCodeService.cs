/*
 * Declares the contract for register code checks. Four operations carry [OperationContract] and
 * are published by WCF; two methods lack it and are not. The operations move between a code
 * string, THUser objects and THHotel objects.
 */
#region NameSpace

using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;

#endregion
namespace MELREVIO.Server.Contracts.RegisterCode
{
    /// <summary>
    /// 授权校验服务类型
    /// </summary>
    [ServiceContract]
    public interface IRegisterCodeService
    {
        [OperationContract]
        string GetRegisterCode(string code);

        /// <summary>
        /// Returns a THUser rather than a bool. The isLogin flag lets one operation serve both
        /// login and other checks.
        /// </summary>
        [OperationContract]
        THUser VerifyRegisterCode(THUser thUser, bool isLogin);

        /// <summary>
        /// Has no [OperationContract], so WCF does not expose it to remote clients. Only code
        /// holding this interface type can call it.
        /// </summary>
        THUser VerifyRegisterCodeCross(THUser thUser);

        /// <summary>
        /// Also lacks [OperationContract], so it is reachable only through the interface
        /// in-process.
        /// </summary>
        THHotel GetHotelByRegisterCode(THHotel hotel);

        /// <summary>
        /// 通过授权码和酒店代码查询酒店信息
        /// </summary>
        /// <param name="thhotel"></param>
        /// <returns></returns>
        [OperationContract]
        string HotelRegisterCodes(THHotel thhotel);

        /// <summary>
        /// 查询酒店信息
        /// </summary>
        /// <param name="thhotel"></param>
        /// <returns></returns>
        [OperationContract]
        string HotelRegisterCodes_JH(THHotel thhotel);
    }
}
