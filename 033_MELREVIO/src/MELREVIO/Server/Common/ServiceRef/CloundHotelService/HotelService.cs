// 补写：首次提交缺少服务引用 Reference.cs 中的 HotelService 协定，按调用方（HotelServiceClient）写出；服务端命名空间不详，沿用生成代码的默认值。
namespace MELREVIO.Server.Common.ServiceRef.CloundHotelService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CloundHotelService.HotelService")]
    public interface HotelService
    {
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string changeMemberPassword(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string getOrderList(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string getRoomPrice(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string getRoomAmount(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string createOrder(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string generateFeedback(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string isOpenHotelABBill(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string sendOrderNotify(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string getForwardRoomState(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string saveMelrevioPay(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string lastOrderListWeixin(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string getDistributionHotel();

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string registerMembeWeixin(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string generateOrder(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string isOpenHotelservice(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string memberValidate(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string queryMembeWeixin(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string modifyMembeWeixin(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string orderListWeixin(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string getRoomTypes(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string orderCancel(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string registerMember(string xml);

        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        string getAplipayKey(string xml);
    }
}
