// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions, written from this project's callers: the region
// interfaces as the callers use them (Regions[name].Add(view, name) / Activate / Remove / GetView /
// ActiveViews), plus Views, which the ItemsControl host shows.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>区域管理器：按名称持有界面上的各个区域。</summary>
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public interface IRegionCollection
    {
        /// <summary>按名称取区域；没有这个名称的区域时抛 KeyNotFoundException。</summary>
        IRegion this[string regionName] { get; }
    }

    /// <summary>一个区域：放进来的视图（Views），其中当前显示的是 ActiveViews。</summary>
    public interface IRegion
    {
        string Name { get; }

        IViewsCollection Views { get; }

        IViewsCollection ActiveViews { get; }

        IRegionManager Add(object view);

        /// <summary>以名称放入视图；同一区域里名称不能重复。</summary>
        IRegionManager Add(object view, string viewName);

        void Remove(object view);

        void Activate(object view);

        /// <summary>按 Add 时给的名称取视图；没有则为 null。</summary>
        object GetView(string viewName);
    }

    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }
}
