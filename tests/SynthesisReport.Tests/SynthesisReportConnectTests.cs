/*
 * Opens a WCF host on port 18825 that answers the client's IHBusinessService contract with three
 * fixed rows. The test then checks how SynthesisReportConnect.SelectAllYear reduces those rows to
 * year strings. The call only works while the LocalHost from the using block is open, because the
 * client connects to the address in App.config.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Report;
using SynthesisReport.ServerConnect;
using Xunit;

// 各测试共用同一端口的宿主，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SynthesisReport.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18825 开宿主，SynthesisHost 承担 IHBusinessService</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(SynthesisHost), 18825,
            (typeof(IBusinessHost), "IHBusinessService"))
        {
        }
    }

    /// <summary>本机宿主上的 IHBusinessService（契约名同客户端契约），只实现取有数据的年份</summary>
    [ServiceContract(Name = "IHBusinessService")]
    public interface IBusinessHost
    {
        [OperationContract]
        IList<Hashtable> SelectAllYear();
    }

    /// <summary>答各年份的行</summary>
    public class SynthesisHost : IBusinessHost
    {
        /// <summary>
        /// The first row holds an int and the third a string, yet they come back as "2023" and
        /// "2021", so the client turns each value into text. The "Years" row is dropped even though
        /// it also carries a year.
        /// </summary>
        public IList<Hashtable> SelectAllYear()
        {
            // 服务端每行一张表；只有键 "years" 的值是年份
            return new List<Hashtable>
            {
                new Hashtable { { "years", 2023 } },
                new Hashtable { { "Years", 2022 }, { "count", 5 } },
                new Hashtable { { "years", "2021" } }
            };
        }
    }

    /// <summary>SynthesisReportConnect：各报表取数时对服务结果的整理</summary>
    public class SynthesisReportConnectTests
    {
        [Fact]
        public void SelectAllYear_KeepsOnlyTheYearsEntries()
        {
            using (new LocalHost())
            {
                // 年报的年份下拉由它来：键名区分大小写，别的键不算
                Assert.Equal(new[] { "2023", "2021" }, SynthesisReportConnect.SelectAllYear().ToArray());
            }
        }
    }
}
