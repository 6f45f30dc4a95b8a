/*
 * Code-behind for a Telerik dialog used to add time periods; it only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace CheckInStandard.ChildWindow
{
    /// <summary>
    /// 时段费率代码时段添加
    /// </summary>
    public partial class AddHourWindow : RadWindow
    {
        public AddHourWindow()
        {
            InitializeComponent();
        }
    }
}
