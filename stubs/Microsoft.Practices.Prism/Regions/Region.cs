// Stand-in for Prism 4's region, written from this project's callers: holds the views put into one named
// region, which of them are active, and carries out RequestNavigate for that region.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.ServiceLocation;

namespace Microsoft.Practices.Prism.Regions
{
    internal sealed class ViewsCollection : ReadOnlyObservableCollection<object>, IViewsCollection
    {
        public ViewsCollection(ObservableCollection<object> list)
            : base(list)
        {
        }
    }

    internal sealed class Region : IRegion
    {
        private readonly ObservableCollection<object> _views = new ObservableCollection<object>();
        private readonly ObservableCollection<object> _activeViews = new ObservableCollection<object>();
        private readonly Dictionary<string, object> _namedViews = new Dictionary<string, object>();
        private readonly bool _singleActive;

        /// <param name="singleActive">true：同时只有一个活动视图（ContentControl、Selector）；
        /// false：放入即活动（ItemsControl）。</param>
        public Region(string name, DependencyObject host, bool singleActive)
        {
            Name = name;
            Host = host;
            _singleActive = singleActive;
            Views = new ViewsCollection(_views);
            ActiveViews = new ViewsCollection(_activeViews);
        }

        public string Name { get; private set; }

        public IViewsCollection Views { get; private set; }

        public IViewsCollection ActiveViews { get; private set; }

        /// <summary>承载本区域的控件。</summary>
        internal DependencyObject Host { get; private set; }

        /// <summary>登记了本区域的管理器；登记前为 null。</summary>
        internal RegionManager Manager { get; set; }

        public IRegionManager Add(object view)
        {
            return Add(view, null);
        }

        public IRegionManager Add(object view, string viewName)
        {
            if (viewName != null)
            {
                if (_namedViews.ContainsKey(viewName))
                    throw new InvalidOperationException("区域 " + Name + " 中已有名为 " + viewName + " 的视图。");
                _namedViews.Add(viewName, view);
            }
            // 视图里再有区域时，要能顺着视图找到同一个管理器
            var element = view as DependencyObject;
            if (element != null && Manager != null && RegionManager.GetRegionManager(element) == null)
            {
                RegionManager.SetRegionManager(element, Manager);
            }
            // The same view can be added twice here, whereas Prism 4 throws
            // InvalidOperationException when the region already holds it.
            _views.Add(view);
            if (!_singleActive || _activeViews.Count == 0)
            {
                Activate(view);
            }
            return Manager;
        }

        public void Remove(object view)
        {
            // A view the region does not hold is ignored here, whereas Prism 4 throws
            // ArgumentException.
            foreach (var name in _namedViews.Where(p => ReferenceEquals(p.Value, view)).Select(p => p.Key).ToList())
            {
                _namedViews.Remove(name);
            }
            _activeViews.Remove(view);
            _views.Remove(view);
            var element = view as DependencyObject;
            if (element != null && Manager != null)
            {
                Manager.RemoveRegionsInside(element);
            }
        }

        public void Activate(object view)
        {
            // Here a view that is not in Views still becomes active, whereas Prism 4 throws
            // ArgumentException for it.
            if (_activeViews.Contains(view)) return;
            if (_singleActive)
            {
                _activeViews.Clear();
            }
            _activeViews.Add(view);
        }

        public object GetView(string viewName)
        {
            object view;
            // A null name gives null here, whereas Prism 4 throws ArgumentException for a null or
            // empty name.
            return viewName != null && _namedViews.TryGetValue(viewName, out view) ? view : null;
        }

        /// <summary>
        /// 导航到 source（"视图名" 或 "视图名?参数"，参数不传给视图）：先找以该名称放入的视图，再找类型名（或全名）
        /// 相同的视图，两者都须经 INavigationAware.IsNavigationTarget 认可；都没有时按名称从服务定位器
        /// （即 Unity 容器）取一个新视图放入。离开的活动视图得到 OnNavigatedFrom，目标被激活后得到 OnNavigatedTo。
        /// </summary>
        internal void RequestNavigate(Uri source)
        {
            // Unlike Prism 4, this runs at once with no callback, journal or
            // IConfirmNavigationRequest, and it looks for a view by its Add name before matching
            // type names.
            string original = source.OriginalString;
            int queryStart = original.IndexOf('?');
            string target = queryStart < 0 ? original : original.Substring(0, queryStart);
            var context = new NavigationContext();

            var named = GetView(target);
            var candidates = new List<object>();
            if (named != null) candidates.Add(named);
            candidates.AddRange(_views.Where(v => !ReferenceEquals(v, named)
                && (string.Equals(v.GetType().Name, target, StringComparison.Ordinal)
                    || string.Equals(v.GetType().FullName, target, StringComparison.Ordinal))));
            object view = candidates.FirstOrDefault(v => IsNavigationTarget(v, context));

            if (view == null)
            {
                view = ServiceLocator.Current.GetInstance<object>(target);
                Add(view, named == null ? target : null);
            }

            foreach (var active in _activeViews.ToList())
            {
                if (!ReferenceEquals(active, view))
                {
                    ForEachNavigationAware(active, n => n.OnNavigatedFrom(context));
                }
            }
            Activate(view);
            ForEachNavigationAware(view, n => n.OnNavigatedTo(context));
        }

        private static bool IsNavigationTarget(object view, NavigationContext context)
        {
            bool accepted = true;
            ForEachNavigationAware(view, n => accepted &= n.IsNavigationTarget(context));
            return accepted;
        }

        /// <summary>视图本身和它的 DataContext，凡实现 INavigationAware 的都调用一次。</summary>
        private static void ForEachNavigationAware(object view, Action<INavigationAware> action)
        {
            var aware = view as INavigationAware;
            if (aware != null) action(aware);
            if (view is DependencyObject)
            {
                var dataContextAware = GetDataContext(view) as INavigationAware;
                if (dataContextAware != null && !ReferenceEquals(dataContextAware, aware)) action(dataContextAware);
            }
        }

        private static object GetDataContext(object view)
        {
            var element = view as FrameworkElement;
            return element == null ? null : element.DataContext;
        }
    }
}
