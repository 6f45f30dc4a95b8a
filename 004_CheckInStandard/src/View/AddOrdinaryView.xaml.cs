/*
 * Code-behind that loads the XAML layout for the add-ordinary view; it has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace CheckInStandard.View
{
    /// <summary>
    /// AddOrdinaryView.xaml 的交互逻辑
    /// </summary>
    public partial class AddOrdinaryView
    {
        public AddOrdinaryView()
        {
            InitializeComponent();
        }
    }
}
