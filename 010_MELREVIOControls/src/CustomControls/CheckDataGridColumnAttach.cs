// 补写：首次提交缺少此类（MELREVIO.Controls.CustomControls.CheckDataGridColumnAttach），按调用方（012 SelectSmsTemplet、SelectComTemplateToHotel）写出。
// 两者把它放进 CheckDataGrid.Columns；它是 CheckDataGrid 的勾选列：表头复选框走 CheckDataGrid 的 IsSelectAllChecked 与
// CheckAllItemsCommand（全选），行复选框绑定行数据的 IsChecked 并走 UpdateSelectAllStateCommand（以行数据为参数）。
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// CheckDataGrid 的勾选列
    /// </summary>
    public class CheckDataGridColumnAttach : DataGridColumn
    {
        /// <summary>
        /// The header checkbox is built once per column. Both of its bindings search for the
        /// nearest CheckDataGrid ancestor, so the column only takes effect inside a CheckDataGrid.
        /// </summary>
        public CheckDataGridColumnAttach()
        {
            // Turned off so a click on the header reaches the select-all checkbox and does not
            // sort the grid.
            CanUserSort = false;
            var ownerSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(CheckDataGrid), 1);
            var header = new CheckBox { HorizontalAlignment = HorizontalAlignment.Center };
            // TwoWay lets a tick on the header write IsSelectAllChecked back to the grid, and also
            // lets the grid change the header's state.
            header.SetBinding(ToggleButton.IsCheckedProperty,
                new Binding("IsSelectAllChecked") { RelativeSource = ownerSource, Mode = BindingMode.TwoWay });
            header.SetBinding(ButtonBase.CommandProperty,
                new Binding("CheckAllItemsCommand") { RelativeSource = ownerSource });
            Header = header;
        }

        /// <summary>
        /// Each row gets a fresh checkbox. Its DataContext is the row item, so "IsChecked" binds to
        /// that item's own property.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var box = new CheckBox
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            // The row's IsChecked is written as soon as the box toggles. ToggleButton toggles
            // before it runs its command, so UpdateSelectAllStateCommand sees the new value.
            box.SetBinding(ToggleButton.IsCheckedProperty,
                new Binding("IsChecked") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            box.SetBinding(ButtonBase.CommandProperty,
                new Binding("UpdateSelectAllStateCommand")
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(CheckDataGrid), 1)
                });
            // An empty Binding passes the row item itself as the command parameter.
            box.SetBinding(ButtonBase.CommandParameterProperty, new Binding());
            return box;
        }

        /// <summary>
        /// Edit mode reuses the display checkbox, so entering edit on a cell shows the same
        /// control.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}
