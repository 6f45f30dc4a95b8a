// 服务引用 Reference.cs 中缺失的部分：AliService 协定，按 AliServiceClient 的调用补写（stand-in）；服务端命名空间不详，沿用生成代码的默认值。
namespace MELREVIO.Server.Common.ServiceRef.AliXmlService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AliXmlService.AliService")]
    public interface AliService
    {
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string getAliJoinData(string hotelCode);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string AliOffLine(string hotelCode);
    }
}
