using System;
using System.Collections.Generic;
using System.ServiceModel;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Sms;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据、登录用户与 CustomShowMessage，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmsManagement.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18830 开宿主（basicHttpBinding），SmsHost 承担各契约；收下提示消息</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(SmsHost), 18830,
            (typeof(IQueueHost), "ISQueueService"),
            (typeof(ICreateQueueHost), "ICreateQueueServcie"),
            (typeof(ITempletHost), "ISTempletService"),
            (typeof(ITempletContentHost), "ISTempletContentService"),
            (typeof(IServerTimeHost), "IGetServerTime"),
            (typeof(IUserHost), "IUUserService"),
            (typeof(IMemberHost), "IUMemberService"),
            (typeof(ISerialNoHost), "ISerialNoService"))
        {
            SmsHost.Reset();
        }
    }

    [ServiceContract(Name = "ISQueueService")]
    public interface IQueueHost
    {
        [OperationContract] Page<TSQueue> SearchSQueue(TSQueue sQueue, PageUtil pageUtil);
        [OperationContract] bool UpdateSQueue(TSQueue sQueue, string hotelCode);
        [OperationContract] void SendSmsAngin(TSQueue tsQueue);
        [OperationContract] List<THHotel> SeachHotelSign(string hotelCode);
        [OperationContract] bool UpdateHotelSign(THHotel hHotel, string hotelCode);
    }

    [ServiceContract(Name = "ICreateQueueServcie")]
    public interface ICreateQueueHost
    {
        [OperationContract] TSInfo GetSmsInfo(bool isRefresh, string hotelCode);
    }

    [ServiceContract(Name = "ISTempletService")]
    public interface ITempletHost
    {
        [OperationContract] List<TSTemplet> SearchSTemplet(TSTemplet sTemplet);
    }

    [ServiceContract(Name = "ISTempletContentService")]
    public interface ITempletContentHost
    {
        [OperationContract] List<TSTempletcontent> SearchSTempletContent(TSTempletcontent sTempletcontent);
    }

    [ServiceContract(Name = "IGetServerTime")]
    public interface IServerTimeHost
    {
        [OperationContract] DateTime GetDateTime();
    }

    [ServiceContract(Name = "IUUserService")]
    public interface IUserHost
    {
        [OperationContract] List<LevelInfo> SearchFirstType(LevelInfo info);
        [OperationContract] List<LevelInfo> SearchSecondType(LevelInfo info);
        [OperationContract] List<TempletFunInfo> SearchTempletFunInfo(TempletFunInfo Info);
        [OperationContract] Page<MyTemplate> SearchMyTemplateList(MyTemplate myTemplate, PageUtil pageUtil);
        [OperationContract] MyTemplate GetMyTemplateByid(string id);
        [OperationContract] string EditMyTemplate(MyTemplate myTemplate);
        [OperationContract] string SendMassSmsServer(MessBodyInfo messBodyInfo, string strHotelCode, List<MarketingCustomerModel> customers);
    }

    [ServiceContract(Name = "IUMemberService")]
    public interface IMemberHost
    {
        [OperationContract] List<TUMember> SearchUMember(TUMember uMember);
    }

    [ServiceContract(Name = "ISerialNoService")]
    public interface ISerialNoHost
    {
        [OperationContract] string GetSerialNo(string code);
    }

    /// <summary>本机宿主：各查询回预设的数据，各写操作记下收到的参数、回预设的结果</summary>
    public class SmsHost : IQueueHost, ICreateQueueHost, ITempletHost, ITempletContentHost, IServerTimeHost, IUserHost, IMemberHost, ISerialNoHost
    {
        public static DateTime Now;
        public static TSInfo SmsInfo;
        public static List<THHotel> Signs;
        public static List<TSQueue> Queue;
        public static List<TSTemplet> Templets;
        public static List<TSTempletcontent> Contents;
        public static List<TUMember> Members;
        public static List<MyTemplate> MyTemplates;
        public static bool UpdateReply;
        public static string EditReply;
        public static string SendReply;
        /// <summary>收到的调用：操作名与参数</summary>
        public static readonly List<Tuple<string, object[]>> Calls = new List<Tuple<string, object[]>>();

        public static void Reset()
        {
            Now = new DateTime(2024, 3, 15, 10, 0, 0);
            SmsInfo = new TSInfo { MsgAmount = "100" };
            Signs = new List<THHotel>();
            Queue = new List<TSQueue>();
            Templets = new List<TSTemplet>();
            Contents = new List<TSTempletcontent>();
            Members = new List<TUMember>();
            MyTemplates = new List<MyTemplate>();
            UpdateReply = true;
            EditReply = "Success";
            SendReply = "Success";
            Calls.Clear();
        }

        private static void Record(string name, params object[] args)
        {
            lock (Calls) Calls.Add(Tuple.Create(name, args));
        }

        public Page<TSQueue> SearchSQueue(TSQueue sQueue, PageUtil pageUtil)
        {
            Record("SearchSQueue", sQueue, pageUtil);
            return new Page<TSQueue> { List = Queue, pageUtil = new PageUtil(1) };
        }

        public bool UpdateSQueue(TSQueue sQueue, string hotelCode) { Record("UpdateSQueue", sQueue); return UpdateReply; }
        public void SendSmsAngin(TSQueue tsQueue) { Record("SendSmsAngin", tsQueue); }
        public List<THHotel> SeachHotelSign(string hotelCode) => Signs;
        public bool UpdateHotelSign(THHotel hHotel, string hotelCode) { Record("UpdateHotelSign", hHotel); return UpdateReply; }
        public TSInfo GetSmsInfo(bool isRefresh, string hotelCode) => SmsInfo;

        public List<TSTemplet> SearchSTemplet(TSTemplet sTemplet)
        {
            Record("SearchSTemplet", sTemplet);
            return Templets;
        }

        public List<TSTempletcontent> SearchSTempletContent(TSTempletcontent sTempletcontent) => Contents;
        public DateTime GetDateTime() => Now;

        public List<LevelInfo> SearchFirstType(LevelInfo info) => new List<LevelInfo> { new LevelInfo { name = "营销", typeCode = "1" } };
        public List<LevelInfo> SearchSecondType(LevelInfo info) => new List<LevelInfo> { new LevelInfo { name = "节日", typeCode = "11", parentCode = "1" } };
        public List<TempletFunInfo> SearchTempletFunInfo(TempletFunInfo Info) => new List<TempletFunInfo> { new TempletFunInfo { functionDesc = "祝福", functionCode = "F1" } };

        public Page<MyTemplate> SearchMyTemplateList(MyTemplate myTemplate, PageUtil pageUtil)
        {
            Record("SearchMyTemplateList", myTemplate, pageUtil);
            return new Page<MyTemplate> { List = MyTemplates, pageUtil = new PageUtil(1) };
        }

        public MyTemplate GetMyTemplateByid(string id)
        {
            Record("GetMyTemplateByid", id);
            return MyTemplates.Find(t => t.id.ToString() == id);
        }

        public string EditMyTemplate(MyTemplate myTemplate) { Record("EditMyTemplate", myTemplate); return EditReply; }

        public string SendMassSmsServer(MessBodyInfo messBodyInfo, string strHotelCode, List<MarketingCustomerModel> customers)
        {
            Record("SendMassSmsServer", messBodyInfo, strHotelCode, customers);
            return SendReply;
        }

        public List<TUMember> SearchUMember(TUMember uMember)
        {
            Record("SearchUMember", uMember);
            return Members;
        }

        public string GetSerialNo(string code) { Record("GetSerialNo", code); return "S" + code; }
    }
}
