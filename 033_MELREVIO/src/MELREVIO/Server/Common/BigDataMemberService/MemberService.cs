// 补写：首次提交缺少服务引用 Reference.cs 中的 MemberService 协定，按调用方（MemberServiceClient）写出；服务端命名空间不详，沿用生成代码的默认值。
namespace MELREVIO.Server.Common.BigDataMemberService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BigDataMemberService.MemberService")]
    public interface MemberService
    {
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string GetMemCard(string cardCode, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string RegisterMemCard(string identityCard, string mobile, string cardCode, string coBrandedCard, string name, int sex, string birthDate, string password, string referCardId, string villageName, string buildingNo, string unitNo, string houseNo, string address, string professional, int regSource, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string UpdateMemCard(string identityCard, string mobile, string cardCode, string coBrandedCard, string name, int sex, string birthDate, string villageName, string buildingNo, string unitNo, string houseNo, string address, string professional, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string DeleteMemCard(string cardCode, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string UpdatePassword(string cardCode, string oldPassword, string newPassword, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string ChangeMemberPoint(string orderCode, string cardCode, double point, int changeType, int shopId, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string ChangeMemberMoney(string orderCode, string cardCode, double money, int changeType, int shopId, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string RechargeMoney(string masterAccount, string cardCode, double money, int shopId, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string RechargeHistory(string cardCode, int page, int rows, string startDate, string endDate, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string PointLogHistory(string cardCode, int page, int rows, string startDate, string endDate, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string OrderHistory(string cardCode, int page, int rows, string startDate, string endDate, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string LastOrderLog(string cardCode, int shopId, string sign, ref string error);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string GetOrderLog(string orderCode, int shopId, string sign, ref string error);
    }
}
