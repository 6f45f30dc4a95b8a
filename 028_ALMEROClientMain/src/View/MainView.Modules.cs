// 补写：MainView 的一部分，首页按模块名取模块界面；与 NavigateToView 一同进入编译。
using ALMERO.Client.Main.Navigate;

namespace ALMERO.Client.Main.View
{
    public partial class MainView
    {
        partial void GetModuleView(string moduleName, ref object view)
        {
            view = NavigateToView.GetModuleView(moduleName);
        }
    }
}
