// 补写：首次提交缺少左侧导航的视图模型，按调用方（ViewKey.InitModel 向 LeftNavView._vm.Workspaces 加已打开的模块、逐个改 IsCheck，
// SetLeftNavModelCode 按模块名改 ModelCode；TopNavFWViewModel 等按 Constants.CURRENT_MODULE 从容器取已打开模块的列表）写出：
// Workspaces 就是容器里的那一份（Bootstrapper 登记，MainModulesNew 放进第一项“回到主页”，其 ModelCode 为主视图名）。
// 点选一项：“回到主页”回到内容区的主视图；其余按模块名交给主视图模型的 Initialize（MainViewModelNew、LS_MainViewModelNew），
// 模块已开时 ViewKey.InitModel 换回它的导航与当前页。回到主页时顶部导航、二级导航与状态栏原先怎样无从得知，留着上一模块的。
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ALMERO.SvcModel.SpecialModel;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Main.View;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 左侧导航：已打开的模块
    /// </summary>
    public class LeftNavViewModel : BaseViewModel
    {
        private readonly IUnityContainer _container;

        public LeftNavViewModel(IUnityContainer container)
        {
            _container = container;
            // Workspaces is not built here: it is resolved by name from the container, so its
            // contents are whatever was registered under Constants.CURRENT_MODULE.
            Workspaces = container.Resolve<ObservableCollection<NavigtionHeaderModel>>(Constants.CURRENT_MODULE);
        }

        /// <summary>
        /// 已打开的模块，IsCheck 为当前模块
        /// </summary>
        public ObservableCollection<NavigtionHeaderModel> Workspaces { get; private set; }

        /// <summary>
        /// 打开所点的模块（或回到主页）
        /// </summary>
        public ICommand OpenModuleCommand
        {
            // Each get builds a new command, and its parameter is the clicked module entry.
            get { return new DelegateCommand<NavigtionHeaderModel>(OpenModule); }
        }

        private void OpenModule(NavigtionHeaderModel module)
        {
            // A null parameter is ignored.
            if (module == null) return;
            // First throws if no entry has ModelName equal to Constants.MAINPAGE, so the home
            // entry must be in the list before any click.
            var home = Workspaces.First(x => x.ModelName == Constants.MAINPAGE);
            // This is a reference comparison: only the home instance taken from Workspaces counts
            // as the home page.
            if (module == home)
            {
                // Every entry is cleared and then only home is set, so exactly one entry is
                // checked afterwards.
                foreach (var nav in Workspaces)
                {
                    nav.IsCheck = false;
                }
                home.IsCheck = true;
                // The home entry's ModelCode is used as the view name to navigate to in the
                // Content region.
                _container.Resolve<IRegionManager>().RequestNavigate(RegionsName.Content.ToString(), new Uri(home.ModelCode, UriKind.Relative));
                return;
            }
            // The same ModelCode is used as the name to resolve the main view from the container.
            // The module name is then passed to that view model's Initialize. If the resolved
            // object is neither view type, the click has no effect.
            var main = _container.Resolve<object>(home.ModelCode);
            if (main is MainViewNew)
            {
                ((MainViewNew)main).vm.Initialize(module.ModelName);
            }
            else if (main is LS_MainViewNew)
            {
                ((LS_MainViewNew)main).vm.Initialize(module.ModelName);
            }
        }
    }
}
