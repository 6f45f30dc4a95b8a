/*
 * Variant of MemberConsumeYearReport whose constructor defaults type to 1, which leaves SiteCode
 * null.
 */
using System.Windows.Controls;

namespace SynthesisReport.View
{
    /// <summary>
    /// MemberConsumeYearReport.xaml 的交互逻辑
    /// </summary>
    public class MemberConsumeYearComReport : MemberConsumeYearReport
    {
        public MemberConsumeYearComReport(int type = 1) : base(type) { }
    }
}
