// 补写：首次提交缺少主窗口（Shell），按调用方（Bootstrapper.CreateShell 建它并交给区域管理器）写出。
using System.Windows;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// Shell.xaml 的交互逻辑：承载 RegionsName 所列的五个区域
    /// </summary>
    public partial class Shell : Window
    {
        public Shell()
        {
            InitializeComponent();
        }
    }
}
