// Stand-in for Prism 4's region extension methods, written from this project's callers:
// RegisterViewWithRegion(regionName, () => content) and RequestNavigate(regionName, Uri or string).
using System;

namespace Microsoft.Practices.Prism.Regions
{
    public static class RegionManagerExtensions
    {
        /// <summary>名为 regionName 的区域一出现（或已存在）就放入 getContentDelegate() 给出的内容。</summary>
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Func<object> getContentDelegate)
        {
            AsOwn(regionManager).RegisterViewWithRegion(regionName, getContentDelegate);
            return regionManager;
        }

        /// <summary>在区域 regionName 中导航到 source 所指的视图（见 Region.RequestNavigate）。</summary>
        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source)
        {
            var region = regionManager.Regions[regionName] as Region;
            if (region == null) throw new NotSupportedException("只支持本程序集的区域。");
            region.RequestNavigate(source);
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source)
        {
            RequestNavigate(regionManager, regionName, new Uri(source, UriKind.RelativeOrAbsolute));
        }

        private static RegionManager AsOwn(IRegionManager regionManager)
        {
            var own = regionManager as RegionManager;
            if (own == null) throw new NotSupportedException("只支持本程序集的 RegionManager。");
            return own;
        }
    }
}
