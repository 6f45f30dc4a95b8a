// 补写：首次提交缺少服务引用 Reference.cs 中的 AliService 协定，按调用方（AliServiceClient）写出；服务端命名空间不详，沿用生成代码的默认值。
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
