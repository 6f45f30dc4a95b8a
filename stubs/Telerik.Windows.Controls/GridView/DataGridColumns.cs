// Stand-in for Telerik UI for WPF, written from this project's callers: the DataGridTextColumn,
// DataGridDateTimeColumn and DataGridToggleColumn that the XAML takes from the Telerik namespace and
// puts into a WPF DataGrid's Columns. They live in a namespace of their own so that C# files which
// import both System.Windows.Controls and Telerik.Windows.Controls see no clash of names.
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows.Controls.Data.DataGrid
{
    /// <summary>Text column bound through DataMemberBinding.</summary>
    public class DataGridTextColumn : System.Windows.Controls.DataGridTextColumn
    {
        public BindingBase DataMemberBinding
        {
            get { return Binding; }
            set { Binding = value; }
        }
    }

    /// <summary>Text column for a date/time member.</summary>
    public class DataGridDateTimeColumn : DataGridTextColumn
    {
    }

    /// <summary>
    /// Check box column. ValueBinding (or DataMemberBinding) gives the checked state; Style is the
    /// style of the check box shown in the cells.
    /// </summary>
    public class DataGridToggleColumn : System.Windows.Controls.DataGridCheckBoxColumn
    {
        public static readonly DependencyProperty StyleProperty = DependencyProperty.Register(
            "Style", typeof(Style), typeof(DataGridToggleColumn),
            new PropertyMetadata(null, (d, e) => ((DataGridToggleColumn)d).ElementStyle = (Style)e.NewValue));

        public BindingBase ValueBinding
        {
            get { return Binding; }
            set { Binding = value; }
        }

        public BindingBase DataMemberBinding
        {
            get { return Binding; }
            set { Binding = value; }
        }

        public Style Style
        {
            get { return (Style)GetValue(StyleProperty); }
            set { SetValue(StyleProperty, value); }
        }
    }
}
