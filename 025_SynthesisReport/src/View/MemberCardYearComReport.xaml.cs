/*
 * Variant of MemberCardYearReport whose constructor defaults type to 1.
 */
using System.Windows.Controls;

namespace SynthesisReport.View
{

    public class MemberCardYearComReport : MemberCardYearReport
    {
        public MemberCardYearComReport(int type = 1) : base(type) { }
    }

}
