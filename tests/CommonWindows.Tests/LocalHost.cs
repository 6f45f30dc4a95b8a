/*
 * Provides one in-process service host for the CommonWindows view-model tests, serving the member,
 * invoice, system-parameter and member-type contracts from a single MemberHost class. Each
 * contract answers from static lists that the LocalHost constructor replaces with fresh empty
 * ones. A test therefore opens the host, fills the lists and then builds its view model. The
 * member and invoice searches also log the criteria they receive, for the test to inspect. Because
 * that state is static and the port is fixed, parallel test execution is turned off for the whole
 * assembly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Member;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Xunit;

// 各测试在同一端口开宿主，也共用宿主的静态数据，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommonWindows.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:19120 开宿主，MemberHost 承担会员契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        /// <summary>
        /// Four contracts are mapped to MemberHost. Every data and log list is replaced on each new
        /// host, so rows from an earlier test do not carry over.
        /// </summary>
        public LocalHost() : base(typeof(MemberHost), 19120, (typeof(IMemberHost), "IMemberService"), (typeof(IInvoiceHost), "IHInvoiceRecordsService"), (typeof(ISysParaHost), "IDSysParameterService"), (typeof(IMemberTypeHost), "IMemberTypeService"))
        {
            MemberHost.Invoices = new List<THInvoiceRecords>();
            MemberHost.InvoiceQueries = new List<THInvoiceRecords>();
            MemberHost.Members = new List<MemberModel>();
            MemberHost.Queries = new List<MemberModel>();
            MemberHost.SysParas = new List<SysParaModel>();
            MemberHost.MemberTypes = new List<MemberTypeModel>();
        }
    }

    [ServiceContract(Name = "IMemberService")]
    public interface IMemberHost
    {
        [OperationContract] List<MemberModel> SearchMemberRelatedInfo(MemberModel tuMember);
    }

    [ServiceContract(Name = "IHInvoiceRecordsService")]
    public interface IInvoiceHost
    {
        [OperationContract] Page<THInvoiceRecords> SearchHInvoiceRecords(THInvoiceRecords thInvoiceRecords, PageUtil pageUtil);
        [OperationContract] Hashtable GetHInvoiecAggregated(THInvoiceRecords thInvoiceRecords);
    }

    [ServiceContract(Name = "IDSysParameterService")]
    public interface ISysParaHost
    {
        [OperationContract] List<SysParaModel> SearchSysParameter(SysParaModel sysPara);
    }

    [ServiceContract(Name = "IMemberTypeService")]
    public interface IMemberTypeHost
    {
        [OperationContract] List<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel model);
    }

    /// <summary>本机宿主：按账号、卡号与状态找会员，记下收到的查询</summary>
    public class MemberHost : IMemberHost, IInvoiceHost, ISysParaHost, IMemberTypeHost
    {
        /// <summary>
        /// Static because the service host creates its own MemberHost instances, and the test can
        /// only reach the data through shared fields.
        /// </summary>
        public static List<MemberTypeModel> MemberTypes;

        public static List<SysParaModel> SysParas;

        public static List<THInvoiceRecords> Invoices;
        public static List<THInvoiceRecords> InvoiceQueries;
        public static List<MemberModel> Members;
        public static List<MemberModel> Queries;

        public List<MemberModel> SearchMemberRelatedInfo(MemberModel tuMember)
        {
            // Logged before matching, so a test can check the criteria even when nothing matches.
            Queries.Add(tuMember);
            // AccNo, CardNo and MemberState must all be equal. A null in the query only matches a
            // null in the row, so every criterion effectively must be supplied.
            return Members.Where(m => m.AccNo == tuMember.AccNo && m.CardNo == tuMember.CardNo && m.MemberState == tuMember.MemberState).ToList();
        }

        /// <summary>发票记录按类型与抬头找，记下收到的查询</summary>
        public Page<THInvoiceRecords> SearchHInvoiceRecords(THInvoiceRecords thInvoiceRecords, PageUtil pageUtil)
        {
            InvoiceQueries.Add(thInvoiceRecords);
            // The page holds every matching row at once and returns the caller's PageUtil
            // unchanged; no paging is applied.
            return new Page<THInvoiceRecords> { List = Matching(thInvoiceRecords), pageUtil = pageUtil };
        }

        /// <summary>所找发票的开票金额合计</summary>
        public Hashtable GetHInvoiecAggregated(THInvoiceRecords thInvoiceRecords) =>
            new Hashtable { ["SumInvoiceAmount"] = Matching(thInvoiceRecords).Sum(i => i.InvoiceAmount ?? 0), ["SumInvoiceTax"] = null };

        /// <summary>门店系统参数按编码、酒店与门店找</summary>
        public List<SysParaModel> SearchSysParameter(SysParaModel sysPara) =>
            SysParas.Where(p => p.Code == sysPara.Code && p.HotelCode == sysPara.HotelCode && p.SiteCode == sysPara.SiteCode).ToList();

        /// <summary>会员类型按酒店找（不给酒店时全部）</summary>
        public List<MemberTypeModel> SearchMemberTypeForList(MemberTypeModel model) =>
            MemberTypes.Where(t => model.HotelCode == null || t.HotelCode == model.HotelCode).ToList();

        /// <summary>
        /// A null InvoiceType or Name in the query turns that filter off, unlike the member and
        /// parameter lookups, which compare exactly.
        /// </summary>
        private static List<THInvoiceRecords> Matching(THInvoiceRecords q) =>
            Invoices.Where(i => (q.InvoiceType == null || i.InvoiceType == q.InvoiceType) && (q.Name == null || i.Name == q.Name)).ToList();
    }
}
