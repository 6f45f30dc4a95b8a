// 补写：首次提交缺少服务引用 Reference.cs 中的 MyControllerPortType 协定，按调用方（MyControllerPortTypeClient）写出；服务端命名空间不详，沿用生成代码的默认值。
namespace MELREVIO.Server.Common.EHotelService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EHotelService.MyControllerPortType")]
    public interface MyControllerPortType
    {
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string test();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string getTime();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string stateSync();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string changeName(string xmlString);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string removeGuest(string customerid);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string addGuestInfo(string xmlString);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string checkIn(string xmlString);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string checkOut(string number);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string changeOpera(string old, string @new, string cid);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string change(string old, string @new);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string setBills(string xmlString);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string vodBill();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string roomSync(string xmlString);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string minibarSyn(string xmlString);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string checkCmd();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string b64Encode(string data);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string b64Decode(string data);
    }
}
