// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions navigation types, written from this project's
// callers: view models implement INavigationAware (IsNavigationTarget / OnNavigatedTo / OnNavigatedFrom).
// None of them reads the navigation context, so it carries nothing (no target address, no parameters).

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>一次导航（实现者都不读它的内容，故不带目标地址与参数）。</summary>
    public class NavigationContext
    {
    }

    /// <summary>视图或其 DataContext 实现它，就在导航到/离开时得到通知。</summary>
    public interface INavigationAware
    {
        /// <summary>已在区域中的这个视图能否作为本次导航的目标（否则另建一个）。</summary>
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }
}
