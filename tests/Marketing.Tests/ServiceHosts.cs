using System;
using System.Collections.Generic;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Sms;
using Xunit;

// 各测试在同一端口开宿主，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Marketing.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1 开宿主（basicHttpBinding），每个契约一个端口</summary>
    internal static class LocalHost
    {
        static readonly Dictionary<string, int> Ports = new Dictionary<string, int>
        {
            { "IMGiftService", 18761 }, { "IMSendLogService", 18762 }, { "IUUserService", 18763 }, { "ISQueueService", 18764 },
        };

        static LocalHost()
        {
            // Mono 按配置里的契约名找类型时遍历已载入的程序集，遇到引用 WPF 的 020 程序集抛 ReflectionTypeLoadException，
            // 进程里第一次建 ChannelFactory 因此失败（此后不再）：先在这里试建一次
            try
            {
                new ChannelFactory<CY.Contracts.Marketing.IMGiftService>("IMGiftService");
            }
            catch (Exception)
            {
            }
        }

        public static ServiceHost Open(Type service, Type contract, string path)
        {
            var host = new ServiceHost(service, new Uri("http://127.0.0.1:" + Ports[path] + "/"));
            host.AddServiceEndpoint(contract, new BasicHttpBinding(), path);
            host.Open();
            return host;
        }
    }

    /// <summary>本机宿主上的 IMGiftService：只实现礼品分页查询，记下查询条件</summary>
    [ServiceContract(Name = "IMGiftService")]
    public interface IMGiftServiceHost
    {
        [OperationContract]
        Page<YMGift> SearchYMGiftForPage(YMGift model, PageUtil pageUtil);
    }

    public class MGiftServiceHost : IMGiftServiceHost
    {
        public static readonly List<Tuple<YMGift, PageUtil>> Received = new List<Tuple<YMGift, PageUtil>>();
        public static List<YMGift> Reply = new List<YMGift>();

        public Page<YMGift> SearchYMGiftForPage(YMGift model, PageUtil pageUtil)
        {
            Received.Add(Tuple.Create(model, pageUtil));
            return new Page<YMGift> { List = Reply, pageUtil = new PageUtil(1) };
        }
    }

    /// <summary>本机宿主上的 IMSendLogService：只实现可用优惠券查询，记下查询条件与消费额</summary>
    [ServiceContract(Name = "IMSendLogService")]
    public interface IMSendLogServiceHost
    {
        [OperationContract]
        VerificateResponse SearchCanUseSendLogInfo(YMSendLog sendLog, int? SumConsume, List<YUOrderDishes> orderDishesList, PageUtil pageUtil);
    }

    public class MSendLogServiceHost : IMSendLogServiceHost
    {
        public static readonly List<Tuple<YMSendLog, int?>> Received = new List<Tuple<YMSendLog, int?>>();
        public static VerificateResponse Reply = new VerificateResponse();

        public VerificateResponse SearchCanUseSendLogInfo(YMSendLog sendLog, int? SumConsume, List<YUOrderDishes> orderDishesList, PageUtil pageUtil)
        {
            Received.Add(Tuple.Create(sendLog, SumConsume));
            return Reply;
        }
    }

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

    public class UUserServiceHost : IUUserServiceHost
    {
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
    }

    /// <summary>本机宿主上的 ISQueueService：只实现酒店短信签名查询</summary>
    [ServiceContract(Name = "ISQueueService")]
    public interface ISQueueServiceHost
    {
        [OperationContract]
        List<THHotel> SeachHotelSign(string hotelCode);
    }

    public class SQueueServiceHost : ISQueueServiceHost
    {
        public static string Sign = "【酒店】";

        public List<THHotel> SeachHotelSign(string hotelCode)
        {
            return new List<THHotel> { new THHotel { HotelCode = hotelCode, SmsSign = Sign } };
        }
    }
}
