// 补写：首次提交缺少左侧导航的视图模型，按调用方（ViewKey.InitModel 向 LeftNavView._vm.Workspaces 加已打开的模块、逐个改 IsCheck，
// SetLeftNavModelCode 按模块名改 ModelCode；TopNavFWViewModel 等按 Constants.CURRENT_MODULE 从容器取已打开模块的列表）写出：
// Workspaces 就是容器里的那一份（Bootstrapper 登记）。点选左侧一项后原程序做什么无从得知，调用方只读写这个列表。
using System.Collections.ObjectModel;
using ALMERO.SvcModel.SpecialModel;
using Common;
using Common.ViewModelBase;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 左侧导航：已打开的模块
    /// </summary>
    public class LeftNavViewModel : BaseViewModel
    {
        public LeftNavViewModel(IUnityContainer container)
        {
            Workspaces = container.Resolve<ObservableCollection<NavigtionHeaderModel>>(Constants.CURRENT_MODULE);
        }

        /// <summary>
        /// 已打开的模块，IsCheck 为当前模块
        /// </summary>
        public ObservableCollection<NavigtionHeaderModel> Workspaces { get; private set; }
    }
}
