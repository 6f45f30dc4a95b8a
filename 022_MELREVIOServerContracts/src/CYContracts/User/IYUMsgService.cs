// 服务契约（服务端实现，不在本项目中）：按客户端的调用补写，只含客户端调用到的操作。
// 调用处：009_ALMEROServices/src/ServiceConnect/HotelConnect.cs
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;

namespace CY.Contracts.User
{
    [ServiceContract]
    public interface IYUMsgService
    {
        [OperationContract]
        List<YUMsg> SearchUMsg(YUMsg yUMsg);

        [OperationContract]
        Page<YUMsg> SearchUMsgForList(YUMsg msg, PageUtil pageUtil);

        [OperationContract]
        bool UpdateUMsg(YUMsg msg);
    }
}
