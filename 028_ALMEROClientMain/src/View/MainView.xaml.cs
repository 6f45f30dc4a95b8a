// 补写：首次提交缺少 MainView（首页），按调用方（ShellVM、Shell 以侧边栏 HamburgerMenu 构造它；
// NavigateToView.GetModuleView 的六个模块名；Shell.Btn_RemoveItem 按标签移除可关闭的侧边栏项）写出。
// 各模块按钮用 Constants 里该模块的权限码（CYQTYY0001 等）控制；原首页的图样、是否另按版本控制无从得知。
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common;
using MahApps.Metro.Controls;
using MELREVIO.Controls.CustomControls;

namespace ALMERO.Client.Main.View
{
    /// <summary>
    /// 首页：点模块按钮，把该模块界面作为可关闭的项加进侧边栏并选中；已打开的模块只选中
    /// </summary>
    public partial class MainView : UserControl
    {
        private readonly HamburgerMenu menu;

        public MainView(HamburgerMenu menu)
        {
            InitializeComponent();
            this.menu = menu;
            QTYY.IsEnabled = User.VerifyRolePerm(Constants.CYQTYY0001);
            HTPZ.IsEnabled = User.VerifyRolePerm(Constants.CYHTPZ0001);
            KCGL.IsEnabled = User.VerifyRolePerm(Constants.CYKCGL0001);
            CWGL.IsEnabled = User.VerifyRolePerm(Constants.CYCWGL0001);
            YXGL.IsEnabled = User.VerifyRolePerm(Constants.CYYXGL0001);
            XFG.IsEnabled = User.VerifyRolePerm(Constants.CYXFG0001);
        }

        private void Module_Click(object sender, RoutedEventArgs e)
        {
            var moduleName = (string)((Button)sender).Content;
            var item = menu.Items.OfType<HamburgerMenuItem>().FirstOrDefault(x => x.Label == moduleName);
            if (item == null)
            {
                object view = null;
                GetModuleView(moduleName, ref view);
                if (view == null)
                {
                    return;
                }
                item = new CustomHamburgerMenuItem { Label = moduleName, ToolTip = moduleName, Tag = view, CloseButtonEnabled = true };
                ((HamburgerMenuItemCollection)menu.ItemsSource).Add(item);
            }
            menu.SelectedItem = item;
        }

        /// <summary>
        /// 模块界面由 NavigateToView.GetModuleView 给出（MainView.Modules.cs，与 NavigateToView 一同进入编译）
        /// </summary>
        partial void GetModuleView(string moduleName, ref object view);
    }
}
