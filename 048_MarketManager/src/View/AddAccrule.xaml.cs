/*
 * Code-behind for the AddAccrule user control; it only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using MarketManager.ViewModel;

namespace MarketManager.View
{
    /// <summary>
    /// AddAccrule.xaml 的交互逻辑
    /// </summary>
    public partial class AddAccrule : UserControl
    {
        public AddAccrule()
        {
            InitializeComponent();
        }
    }
}
