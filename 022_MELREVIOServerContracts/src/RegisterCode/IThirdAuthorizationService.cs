/*
 * WCF contract for third-party authorization: registering a company, industry and code, and
 * fetching the THAuthorizationThird record by code or by industry.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Server.Contracts.RegisterCode
{
    [ServiceContract]
    public interface IThirdAuthorizationService
    {
        /// <summary>
        /// Reports only success or failure; no record comes back.
        /// </summary>
        [OperationContract]
        bool ThirdAuthorization(string companyname, string industry, string authorizationcode);

        [OperationContract]
        THAuthorizationThird VerifyThirdAuthorization(string authorizationcode);

        [OperationContract]
        THAuthorizationThird THAuthorizationThird(string industry);
    }
}
