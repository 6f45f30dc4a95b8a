using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Sms;

namespace Marketing.Tests
{
    /// <summary>本机宿主上的 IUUserService：短信模板编辑窗口初始化所取的三个分类列表</summary>
    [ServiceContract(Name = "IUUserService")]
    public interface IUUserServiceHost
    {
        [OperationContract]
        List<LevelInfo> SearchFirstType(LevelInfo info);

        [OperationContract]
        List<LevelInfo> SearchSecondType(LevelInfo info);

        [OperationContract]
        List<TempletFunInfo> SearchTempletFunInfo(TempletFunInfo Info);
    }

    /// <summary>本机宿主上的 ISQueueService：只实现酒店短信签名查询</summary>
    [ServiceContract(Name = "ISQueueService")]
    public interface ISQueueServiceHost
    {
        [OperationContract]
        List<THHotel> SeachHotelSign(string hotelCode);
    }

    /// <summary>本机宿主上 012 调用的两个契约</summary>
    public class SmsHost : IUUserServiceHost, ISQueueServiceHost
    {
        public static readonly (System.Type, string)[] Endpoints =
        {
            (typeof(IUUserServiceHost), "IUUserService"),
            (typeof(ISQueueServiceHost), "ISQueueService"),
        };

        public static string Sign = "【酒店】";

        public List<LevelInfo> SearchFirstType(LevelInfo info)
        {
            return new List<LevelInfo> { new LevelInfo { name = "营销", typeCode = "1" } };
        }

        public List<LevelInfo> SearchSecondType(LevelInfo info)
        {
            return new List<LevelInfo> { new LevelInfo { name = "节日", typeCode = "11", parentCode = "1" } };
        }

        public List<TempletFunInfo> SearchTempletFunInfo(TempletFunInfo Info)
        {
            return new List<TempletFunInfo> { new TempletFunInfo { functionDesc = "祝福", functionCode = "F1" } };
        }

        public List<THHotel> SeachHotelSign(string hotelCode)
        {
            return new List<THHotel> { new THHotel { HotelCode = hotelCode, SmsSign = Sign } };
        }
    }
}
