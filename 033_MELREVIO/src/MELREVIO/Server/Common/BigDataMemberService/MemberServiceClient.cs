using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace MELREVIO.Server.Common.BigDataMemberService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MemberServiceClient : System.ServiceModel.ClientBase<MemberService>, MemberService
    {
        public MemberServiceClient()
        {
        }

        public MemberServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public MemberServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MemberServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public MemberServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        /// <param name="cardCode">cardCode</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string GetMemCard(string cardCode, string sign, ref string error)
        {
            return base.Channel.GetMemCard(cardCode, sign, ref error);
        }
        
        /// <param name="identityCard">identityCard</param>
        /// <param name="mobile">mobile</param>
        /// <param name="cardCode">cardCode</param>
        /// <param name="coBrandedCard">coBrandedCard</param>
        /// <param name="name">name</param>
        /// <param name="sex">sex</param>
        /// <param name="birthDate">birthDate</param>
        /// <param name="password">password</param>
        /// <param name="referCardId">referCardId</param>
        /// <param name="villageName">villageName</param>
        /// <param name="buildingNo">buildingNo</param>
        /// <param name="unitNo">unitNo</param>
        /// <param name="houseNo">houseNo</param>
        /// <param name="address">address</param>
        /// <param name="professional">professional</param>
        /// <param name="regSource">regSource</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string RegisterMemCard(string identityCard, string mobile, string cardCode, string coBrandedCard, string name, int sex, string birthDate, string password, string referCardId, string villageName, string buildingNo, string unitNo, string houseNo, string address, string professional, int regSource, string sign, ref string error)
        {
            return base.Channel.RegisterMemCard(identityCard, mobile, cardCode, coBrandedCard, name, sex, birthDate, password, referCardId, villageName, buildingNo, unitNo, houseNo, address, professional, regSource, sign, ref error);
        }
        
        /// <param name="identityCard">identityCard</param>
        /// <param name="mobile">mobile</param>
        /// <param name="cardCode">cardCode</param>
        /// <param name="coBrandedCard">coBrandedCard</param>
        /// <param name="name">name</param>
        /// <param name="sex">sex</param>
        /// <param name="birthDate">birthDate</param>
        /// <param name="villageName">villageName</param>
        /// <param name="buildingNo">buildingNo</param>
        /// <param name="unitNo">unitNo</param>
        /// <param name="houseNo">houseNo</param>
        /// <param name="address">address</param>
        /// <param name="professional">professional</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>

        public string UpdateMemCard(string identityCard, string mobile, string cardCode, string coBrandedCard, string name, int sex, string birthDate, string villageName, string buildingNo, string unitNo, string houseNo, string address, string professional, string sign, ref string error)
        {
            return base.Channel.UpdateMemCard(identityCard, mobile, cardCode, coBrandedCard, name, sex, birthDate, villageName, buildingNo, unitNo, houseNo, address, professional, sign, ref error);
        }
        
        /// <param name="cardCode">cardCode</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string DeleteMemCard(string cardCode, string sign, ref string error)
        {
            return base.Channel.DeleteMemCard(cardCode, sign, ref error);
        }
        
        /// <param name="cardCode">cardCode</param>
        /// <param name="oldPassword">oldPassword</param>
        /// <param name="newPassword">newPassword</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string UpdatePassword(string cardCode, string oldPassword, string newPassword, string sign, ref string error)
        {
            return base.Channel.UpdatePassword(cardCode, oldPassword, newPassword, sign, ref error);
        }
        
        /// <param name="orderCode">orderCode</param>
        /// <param name="cardCode">cardCode</param>
        /// <param name="point">point</param>
        /// <param name="changeType">changeType</param>
        /// <param name="shopId">shopId</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string ChangeMemberPoint(string orderCode, string cardCode, double point, int changeType, int shopId, string sign, ref string error)
        {
            return base.Channel.ChangeMemberPoint(orderCode, cardCode, point, changeType, shopId, sign, ref error);
        }
        
        /// <param name="orderCode">orderCode</param>
        /// <param name="cardCode">cardCode</param>
        /// <param name="money">money</param>
        /// <param name="changeType">changeType</param>
        /// <param name="shopId">shopId</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string ChangeMemberMoney(string orderCode, string cardCode, double money, int changeType, int shopId, string sign, ref string error)
        {
            return base.Channel.ChangeMemberMoney(orderCode, cardCode, money, changeType, shopId, sign, ref error);
        }
        
        /// <param name="masterAccount">masterAccount</param>
        /// <param name="cardCode">cardCode</param>
        /// <param name="money">money</param>
        /// <param name="shopId">shopId</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string RechargeMoney(string masterAccount, string cardCode, double money, int shopId, string sign, ref string error)
        {
            return base.Channel.RechargeMoney(masterAccount, cardCode, money, shopId, sign, ref error);
        }
        
        /// <param name="cardCode">cardCode</param>
        /// <param name="page">page</param>
        /// <param name="rows">rows</param>
        /// <param name="startDate">startDate</param>
        /// <param name="endDate">endDate</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string RechargeHistory(string cardCode, int page, int rows, string startDate, string endDate, string sign, ref string error)
        {
            return base.Channel.RechargeHistory(cardCode, page, rows, startDate, endDate, sign, ref error);
        }
        
        /// <param name="cardCode">cardCode</param>
        /// <param name="page">page</param>
        /// <param name="rows">rows</param>
        /// <param name="startDate">startDate</param>
        /// <param name="endDate">endDate</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string PointLogHistory(string cardCode, int page, int rows, string startDate, string endDate, string sign, ref string error)
        {
            return base.Channel.PointLogHistory(cardCode, page, rows, startDate, endDate, sign, ref error);
        }
        
        /// <param name="cardCode">cardCode</param>
        /// <param name="page">page</param>
        /// <param name="rows">rows</param>
        /// <param name="startDate">startDate</param>
        /// <param name="endDate">endDate</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string OrderHistory(string cardCode, int page, int rows, string startDate, string endDate, string sign, ref string error)
        {
            return base.Channel.OrderHistory(cardCode, page, rows, startDate, endDate, sign, ref error);
        }
        
        /// <param name="cardCode">cardCode</param>
        /// <param name="shopId">shopId</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string LastOrderLog(string cardCode, int shopId, string sign, ref string error)
        {
            return base.Channel.LastOrderLog(cardCode, shopId, sign, ref error);
        }
        
        /// <param name="orderCode">orderCode</param>
        /// <param name="shopId">shopId</param>
        /// <param name="sign">sign</param>
        /// <param name="error">error</param>
        public string GetOrderLog(string orderCode, int shopId, string sign, ref string error)
        {
            return base.Channel.GetOrderLog(orderCode, shopId, sign, ref error);
        }
    }
}
