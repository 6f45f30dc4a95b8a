/*
 * Plays the server for the SMS-management tests on port 18761, the port the gift tests also open
 * their own host on. SmsLocalHost passes Sms012Host and nine contract/path pairs to the shared
 * base, then resets the host's static data and call log. Queries return seeded lists, filtered by
 * whichever query fields are set, and a few lookups return fixed rows. Most operations append
 * their name and arguments to Calls. Writes return Reply or TextReply. Tests read calls back by
 * operation name with Last and Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Sms;

namespace Marketing.Tests
{
    /// <summary>012 短信管理的本机宿主：按 App.config 的客户端地址在 127.0.0.1:18761 开，Sms012Host 承担 012 所调的各契约</summary>
    internal sealed class SmsLocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Each path is the same string as the Name on the contract it serves.
        /// </summary>
        public SmsLocalHost() : base(typeof(Sms012Host), 18761,
            (typeof(ISmsQueueHost), "ISQueueService"),
            (typeof(ISmsTempletHost), "ISTempletService"),
            (typeof(ISmsTempletContentHost), "ISTempletContentService"),
            (typeof(ISmsFieldHost), "ISFieldService"),
            (typeof(ISmsUserHost), "IUUserService"),
            (typeof(ISmsCreateQueueHost), "ICreateQueueServcie"),
            (typeof(ISmsSerialNoHost), "ISerialNoService"),
            (typeof(ISmsMemberConsumeHost), "IMemberConsumeService"),
            (typeof(ISmsServerTimeHost), "IGetServerTime"))
        {
            // Runs after the base constructor, clearing what an earlier test left before this one
            // seeds data.
            Sms012Host.Reset();
        }
    }

    /// <summary>
    /// Name sets the contract name the client's calls carry; the interface names here are used only
    /// by the tests.
    /// </summary>
    [ServiceContract(Name = "ISQueueService")]
    public interface ISmsQueueHost
    {
        [OperationContract] Page<TSQueue> SearchSQueue(TSQueue sQueue, PageUtil pageUtil);
        [OperationContract] bool DeleteSQueue(TSQueue sQueue);
        [OperationContract] bool UpdateSQueue(TSQueue sQueue, string hotelCode);
        [OperationContract] List<THHotel> SeachHotelSign(string hotelCode);
        [OperationContract] bool UpdateHotelSign(THHotel hHotel, string hotelCode);
    }

    [ServiceContract(Name = "ISTempletService")]
    public interface ISmsTempletHost
    {
        [OperationContract] List<TSTemplet> SearchSTemplet(TSTemplet sTemplet);
        [OperationContract] bool UpdateSTemplet(TSTemplet sTemplet, string hotelCode);
        [OperationContract] bool SaveSTemplet(TSTemplet sTemplet);
    }

    [ServiceContract(Name = "ISTempletContentService")]
    public interface ISmsTempletContentHost
    {
        [OperationContract] List<TSTempletcontent> SearchSTempletContent(TSTempletcontent sTempletcontent);
        [OperationContract] bool DeleteSTempletContent(TSTempletcontent sTempletcontent);
        [OperationContract] bool UpdateSTempletContent(TSTempletcontent sTempletcontent);
    }

    [ServiceContract(Name = "ISFieldService")]
    public interface ISmsFieldHost
    {
        [OperationContract] List<TSField> SearchSField(TSField sField);
    }

    [ServiceContract(Name = "IUUserService")]
    public interface ISmsUserHost
    {
        [OperationContract] List<LevelInfo> SearchFirstType(LevelInfo info);
        [OperationContract] List<LevelInfo> SearchSecondType(LevelInfo info);
        [OperationContract] List<TempletFunInfo> SearchTempletFunInfo(TempletFunInfo Info);
        [OperationContract] Page<MyTemplate> SearchMyTemplateList(MyTemplate myTemplate, PageUtil pageUtil);
        [OperationContract] MyTemplate GetMyTemplateByid(string id);
        [OperationContract] string EditMyTemplate(MyTemplate myTemplate);
        [OperationContract] string AddOrEditTemplate(MyTemplate myTemplate);
        [OperationContract] string DeleteMyTemplate(string id);
        [OperationContract] string SendMassSmsServer(MessBodyInfo messBodyInfo, string strHotelCode, List<MarketingCustomerModel> customers);
        [OperationContract] Page<ComTemplate> SearchCommTemplateList(ComTemplate myTemplate, PageUtil pageUtil);
        [OperationContract] ComTemplate GetComTemplateByid(string id);
    }

    [ServiceContract(Name = "ICreateQueueServcie")]
    public interface ISmsCreateQueueHost
    {
        [OperationContract] TSInfo GetSmsInfo(bool isRefresh, string hotelCode);
    }

    [ServiceContract(Name = "ISerialNoService")]
    public interface ISmsSerialNoHost
    {
        [OperationContract] string GetSerialNo(string code);
    }

    [ServiceContract(Name = "IMemberConsumeService")]
    public interface ISmsMemberConsumeHost
    {
        [OperationContract] int GetSendCount(TUMember uMember);
    }

    [ServiceContract(Name = "IGetServerTime")]
    public interface ISmsServerTimeHost
    {
        [OperationContract] DateTime GetDateTime();
    }

    /// <summary>本机宿主：查询回预设的数据，写操作记下收到的参数、回预设的结果</summary>
    public class Sms012Host : ISmsQueueHost, ISmsTempletHost, ISmsTempletContentHost, ISmsFieldHost, ISmsUserHost,
        ISmsCreateQueueHost, ISmsSerialNoHost, ISmsMemberConsumeHost, ISmsServerTimeHost
    {
        public static List<TSQueue> Queue;
        public static List<TSTemplet> Templets;
        public static List<TSTempletcontent> Contents;
        public static List<MyTemplate> MyTemplates;
        public static List<ComTemplate> ComTemplates;
        public static TSInfo SmsInfo;
        /// <summary>
        /// Returned by GetSendCount for any member; 0 after Reset.
        /// </summary>
        public static int SendCount;
        /// <summary>
        /// Result of every bool write: queue delete and update, templet save and update, content
        /// delete and update, and the hotel sign update; true after Reset.
        /// </summary>
        public static bool Reply;
        /// <summary>
        /// Result of the string writes: template edit, add-or-edit, delete and mass send; "Success"
        /// after Reset.
        /// </summary>
        public static string TextReply;
        /// <summary>收到的调用：操作名与参数</summary>
        public static readonly List<Tuple<string, object[]>> Calls = new List<Tuple<string, object[]>>();

        /// <summary>
        /// Calls is readonly and shared, so it is cleared in place under its lock instead of being
        /// replaced.
        /// </summary>
        public static void Reset()
        {
            Queue = new List<TSQueue>();
            Templets = new List<TSTemplet>();
            Contents = new List<TSTempletcontent>();
            MyTemplates = new List<MyTemplate>();
            ComTemplates = new List<ComTemplate>();
            SmsInfo = new TSInfo { IsOpen = "1", MsgAmount = "100" };
            SendCount = 0;
            Reply = true;
            TextReply = "Success";
            lock (Calls) Calls.Clear();
        }

        /// <summary>
        /// Returns argument arg of the latest call with that name, cast to T. Enumerable.Last
        /// throws when no such call was recorded. Example: after UpdateSQueue(q, "H001"),
        /// Last&lt;string&gt;("UpdateSQueue", 1) gives "H001".
        /// </summary>
        public static T Last<T>(string call, int arg = 0)
        {
            lock (Calls) return (T)Calls.Last(c => c.Item1 == call).Item2[arg];
        }

        public static int Count(string call)
        {
            lock (Calls) return Calls.Count(c => c.Item1 == call);
        }

        /// <summary>
        /// Service calls are dispatched on the host's threads while the test thread reads the list,
        /// so every access takes the same lock.
        /// </summary>
        private static void Record(string name, params object[] args)
        {
            lock (Calls) Calls.Add(Tuple.Create(name, args));
        }

        public Page<TSQueue> SearchSQueue(TSQueue sQueue, PageUtil pageUtil)
        {
            Record("SearchSQueue", sQueue, pageUtil);
            // Returns the whole seeded queue as one page whatever the query or paging asked for.
            return new Page<TSQueue> { List = Queue, pageUtil = new PageUtil(1) };
        }

        public bool DeleteSQueue(TSQueue sQueue) { Record("DeleteSQueue", sQueue); return Reply; }
        public bool UpdateSQueue(TSQueue sQueue, string hotelCode) { Record("UpdateSQueue", sQueue, hotelCode); return Reply; }
        /// <summary>
        /// Not recorded. Returns one hotel whose code echoes the argument, so the client sees a
        /// sign for the hotel it asked about.
        /// </summary>
        public List<THHotel> SeachHotelSign(string hotelCode) => new List<THHotel> { new THHotel { HotelCode = hotelCode, Name = "海景", SmsSign = "【海景】" } };
        public bool UpdateHotelSign(THHotel hHotel, string hotelCode) { Record("UpdateHotelSign", hHotel, hotelCode); return Reply; }

        public List<TSTemplet> SearchSTemplet(TSTemplet sTemplet)
        {
            Record("SearchSTemplet", sTemplet);
            // Each filter applies only when that query field is non-null. For example, a set
            // TempletCode with a null ContentId returns every templet with that code.
            return Templets.Where(t => sTemplet.TempletCode == null || t.TempletCode == sTemplet.TempletCode)
                .Where(t => sTemplet.ContentId == null || t.ContentId == sTemplet.ContentId).ToList();
        }

        public bool UpdateSTemplet(TSTemplet sTemplet, string hotelCode) { Record("UpdateSTemplet", sTemplet, hotelCode); return Reply; }
        public bool SaveSTemplet(TSTemplet sTemplet) { Record("SaveSTemplet", sTemplet); return Reply; }

        public List<TSTempletcontent> SearchSTempletContent(TSTempletcontent sTempletcontent)
        {
            Record("SearchSTempletContent", sTempletcontent);
            // Filters by TempletId and then by Id, each only when set in the query; with both null
            // every content comes back.
            return Contents.Where(c => sTempletcontent.TempletId == null || c.TempletId == sTempletcontent.TempletId)
                .Where(c => sTempletcontent.Id == null || c.Id == sTempletcontent.Id).ToList();
        }

        public bool DeleteSTempletContent(TSTempletcontent sTempletcontent) { Record("DeleteSTempletContent", sTempletcontent); return Reply; }
        public bool UpdateSTempletContent(TSTempletcontent sTempletcontent) { Record("UpdateSTempletContent", sTempletcontent); return Reply; }

        public List<TSField> SearchSField(TSField sField)
        {
            Record("SearchSField", sField);
            // One field whose TempletId echoes the query, so any templet shows the same single
            // field.
            return new List<TSField> { new TSField { TempletId = sField.TempletId, FieldName = "name", FieldChinaName = "[姓名]" } };
        }

        /// <summary>
        /// Fixed lookup rows, not recorded.
        /// </summary>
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
            // Compares the string form of each id with the argument. Find gives the type's default
            // when nothing matches.
            return MyTemplates.Find(t => t.id.ToString() == id);
        }

        public string EditMyTemplate(MyTemplate myTemplate) { Record("EditMyTemplate", myTemplate); return TextReply; }
        public string AddOrEditTemplate(MyTemplate myTemplate) { Record("AddOrEditTemplate", myTemplate); return TextReply; }
        public string DeleteMyTemplate(string id) { Record("DeleteMyTemplate", id); return TextReply; }

        public string SendMassSmsServer(MessBodyInfo messBodyInfo, string strHotelCode, List<MarketingCustomerModel> customers)
        {
            Record("SendMassSmsServer", messBodyInfo, strHotelCode, customers);
            return TextReply;
        }

        public Page<ComTemplate> SearchCommTemplateList(ComTemplate myTemplate, PageUtil pageUtil)
        {
            Record("SearchCommTemplateList", myTemplate, pageUtil);
            // The content filter is a case-sensitive substring match, applied only when the
            // query's content is set.
            return new Page<ComTemplate> { List = ComTemplates.Where(t => myTemplate.content == null || t.content.Contains(myTemplate.content)).ToList(), pageUtil = new PageUtil(1) };
        }

        public ComTemplate GetComTemplateByid(string id)
        {
            Record("GetComTemplateByid", id);
            return ComTemplates.Find(t => t.id.ToString() == id);
        }

        /// <summary>
        /// Records both arguments and returns the same SmsInfo object for every hotel and refresh
        /// flag.
        /// </summary>
        public TSInfo GetSmsInfo(bool isRefresh, string hotelCode) { Record("GetSmsInfo", isRefresh, hotelCode); return SmsInfo; }
        /// <summary>
        /// Not recorded; prefixes the code with S, so GetSerialNo("Q") gives "SQ".
        /// </summary>
        public string GetSerialNo(string code) => "S" + code;
        public int GetSendCount(TUMember uMember) { Record("GetSendCount", uMember); return SendCount; }
        /// <summary>
        /// Fixed server time, so anything the client derives from it is the same on every run.
        /// </summary>
        public DateTime GetDateTime() => new DateTime(2024, 3, 15, 10, 0, 0);
    }
}
