// 补写：首次提交缺少 Bootstrapper，按调用方写出：Login 登录成功后 new Bootstrapper().Run()；主窗口 Shell 载有 RegionsName
// 所列区域；模块目录里只有 MainModulesNew（它把主视图放进 Content、LeftNavView 放进 LeftNav）。容器里登记各部分按名称取、
// 而别处没人登记的对象：已打开模块的列表 Constants.CURRENT_MODULE（LeftNavView 与各导航视图模型、008、025 取同一份）、
// 039 的 GuestGoodsManagementVM（经 ServiceLocator 按名称取，各处共用一个）；会话过期时 ClearSessionSchedulerJob 调
// CustomShowMessage.LoginHandle(用户编号)，这里挂上重新登录窗口。
using System.Collections.ObjectModel;
using System.Windows;
using ALMERO.SvcModel.SpecialModel;
using Common;
using Common.Event;
using GuestInformation.ViewModel;
using MELREVIO.Client.Main.View;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Unity;

namespace MELREVIO.Client.Main
{
    /// <summary>
    /// 主程序引导：主窗口、区域、主模块
    /// </summary>
    public class Bootstrapper : UnityBootstrapper
    {
        protected override void ConfigureModuleCatalog()
        {
            // This is the only module in the catalog, and it is located by its assembly-qualified
            // type name.
            ModuleCatalog.AddModule(new ModuleInfo("MainModulesNew", typeof(MainModulesNew).AssemblyQualifiedName));
        }

        protected override void ConfigureContainer()
        {
            // The base call registers Prism's services before the custom registrations below.
            base.ConfigureContainer();
            // One shared collection instance is stored under this name, so every resolver by that
            // name gets the same list.
            Container.RegisterInstance(Constants.CURRENT_MODULE, new ObservableCollection<NavigtionHeaderModel>());
            // ContainerControlledLifetimeManager makes this a single instance per container under
            // the name "GuestGoodsManagementVM".
            Container.RegisterType<GuestGoodsManagementVM, GuestGoodsManagementVM>("GuestGoodsManagementVM", new ContainerControlledLifetimeManager());
            // The session job may call this off the UI thread, so Invoke marshals to the
            // dispatcher. ShowDialog blocks the caller until the login closes.
            CustomShowMessage.LoginHandle = userId =>
                Application.Current.Dispatcher.Invoke(() => new Login(new THUser { UserId = userId }).ShowDialog());
        }

        protected override DependencyObject CreateShell()
        {
            return Container.Resolve<Shell>();
        }

        protected override void InitializeShell()
        {
            // Shell becomes MainWindow, and with OnMainWindowClose, closing it shuts the
            // application down.
            Application.Current.MainWindow = (Window)Shell;
            Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
            Application.Current.MainWindow.Show();
        }
    }
}
