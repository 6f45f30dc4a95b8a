/*
 * Page that hosts the interface settings, using a view model handed in by its caller.
 */
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// SecurityTypeSetting.xaml 的交互逻辑
    /// </summary>
    public partial class SecurityTypeSetting 
    {
        public SecurityTypeSetting(SecurityTypeSettingViewModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

    }
}
