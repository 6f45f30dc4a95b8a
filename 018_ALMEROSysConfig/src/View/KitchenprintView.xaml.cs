/*
 * Code-behind for the kitchen print page; it only loads its XAML and sets no DataContext or
 * handlers here.
 */
using ALMERO.SvcModel.Food;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SysConfig.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// KitchenprintView.xaml 的交互逻辑
    /// </summary>
    public partial class KitchenprintView : UserControl
    {
        public KitchenprintView()
        {
            InitializeComponent();
        }
    }
}
