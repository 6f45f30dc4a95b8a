using System;
using SynthesisReport.ReportCommon;
using Xunit;

namespace SynthesisReport.Tests
{
    /// <summary>报表超链接（“键=值&amp;键=值”）拆成参数表：单位挂账、单位收款、会员消费汇总的下钻按它取子报表名与查询键</summary>
    public class CommStaticMethodTests
    {
        [Fact]
        public void HyperLinkToDictionary_SplitsPairs_AndFailsOnAPairWithoutValue()
        {
            var pars = CommStaticMethod.HyperLinkToDictionary("ChildrenReportName=UnitGuaJSRpt&Type=pms&UnitId=U01");

            Assert.Equal(3, pars.Count);
            Assert.Equal("UnitGuaJSRpt", pars["ChildrenReportName"]);
            Assert.Equal("U01", pars["UnitId"]);
            // 缺“=”的一段取不到值，重复的键加不进去
            Assert.Throws<IndexOutOfRangeException>(() => CommStaticMethod.HyperLinkToDictionary("UnitId"));
            Assert.Throws<ArgumentException>(() => CommStaticMethod.HyperLinkToDictionary("Type=pms&Type=cy"));
        }
    }
}
