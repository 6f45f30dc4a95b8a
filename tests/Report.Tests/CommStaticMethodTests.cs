using System;
using Report.ReportCommon;
using Xunit;

namespace Report.Tests
{
    /// <summary>报表超链接（“键=值&amp;键=值”）拆成参数表：各报表的下钻按它取子报表名与查询键</summary>
    public class CommStaticMethodTests
    {
        [Fact]
        public void HyperLinkToDictionary_SplitsPairs_AndRejectsAPairWithoutValue()
        {
            var pars = "ChildrenReportName=AchievmentCookInternal&KeyCode=K01".HyperLinkToDictionary();

            Assert.Equal(2, pars.Count);
            Assert.Equal("AchievmentCookInternal", pars["ChildrenReportName"]);
            Assert.Equal("K01", CommStaticMethod.HyperLinkToDictionary("KeyCode=K01")["KeyCode"]);
            // 缺“=”的一段取不到值
            Assert.Throws<IndexOutOfRangeException>(() => CommStaticMethod.HyperLinkToDictionary("KeyCode"));
        }
    }
}
