// 补写：首次提交缺少 LeftNavView，按调用方（MainModulesNew 以容器建它放进 LeftNav 区域；ViewKey 取 LeftNavView._vm.Workspaces）写出。
using System.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// LeftNavView.xaml 的交互逻辑：左侧导航
    /// </summary>
    public partial class LeftNavView : UserControl
    {
        /// <summary>
        /// Holds the same instance assigned to DataContext, so code that has the view can reach the
        /// bound view model without casting DataContext.
        /// </summary>
        public LeftNavViewModel _vm;

        public LeftNavView(IUnityContainer container)
        {
            InitializeComponent();
            // Each view builds its own view model from the container it receives.
            _vm = new LeftNavViewModel(container);
            DataContext = _vm;
        }
    }
}
