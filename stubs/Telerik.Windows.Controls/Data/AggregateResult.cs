// Stand-in for Telerik UI for WPF, written from this project's callers: the aggregate results that
// RadGridView.AggregateResults lists.
using System.Collections.ObjectModel;

namespace Telerik.Windows.Data
{
    /// <summary>One computed aggregate: its caption, value and shown text.</summary>
    public class AggregateResult
    {
        public object Caption { get; set; }

        public object Value { get; set; }

        public object FormattedValue { get; set; }
    }

    /// <summary>The aggregates of a grid.</summary>
    public class AggregateResultCollection : Collection<AggregateResult>
    {
    }
}
