/*
 * Variant of MemPromDetailReport whose constructor defaults type to 1.
 */
using System.Windows.Controls;

namespace SynthesisReport.View
{

    public class MemPromDetailComReport : MemPromDetailReport
    {
        public MemPromDetailComReport(int type = 1) : base(type) { }
    }
}
