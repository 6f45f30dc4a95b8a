// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions.RegionManager, written from this project's
// callers. XAML marks a ContentControl / Selector / ItemsControl with RegionManager.RegionName; that makes a
// region for the control at once, and the region joins the RegionManager found on the control or up its
// tree (set on the shell by the bootstrapper, and on each view put into a region) as soon as there is one.
// ContentControl shows the active view, ItemsControl all views, Selector all views with the active one selected.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Microsoft.Practices.Prism.Regions
{
    public class RegionManager : IRegionManager
    {
        #region 附加属性

        /// <summary>区域名称；设在 ContentControl、Selector 或 ItemsControl 上。</summary>
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        /// <summary>该元素及其下的区域登记到哪个管理器。</summary>
        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null, OnRegionManagerChanged));

        private static readonly DependencyProperty RegionObjectProperty = DependencyProperty.RegisterAttached(
            "RegionObject", typeof(Region), typeof(RegionManager), new PropertyMetadata(null));

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            target.SetValue(RegionManagerProperty, value);
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        #endregion

        /// <summary>已建好、还没找到管理器的区域的承载控件。</summary>
        private static readonly List<WeakReference> PendingHosts = new List<WeakReference>();

        private readonly Dictionary<string, Region> _regions = new Dictionary<string, Region>();
        private readonly Dictionary<string, List<Func<object>>> _registeredContent = new Dictionary<string, List<Func<object>>>();

        public RegionManager()
        {
            Regions = new RegionCollection(this);
        }

        public IRegionCollection Regions { get; private set; }

        /// <summary>让尚未登记的区域再找一次管理器（元素接进界面树之后）。</summary>
        public static void UpdateRegions()
        {
            foreach (var reference in PendingHosts.ToArray())
            {
                TryRegister(reference);
            }
        }

        private static void TryRegister(WeakReference reference)
        {
            if (!PendingHosts.Contains(reference)) return;
            var host = reference.Target as DependencyObject;
            if (host == null)
            {
                PendingHosts.Remove(reference);
                return;
            }
            var manager = FindRegionManager(host) as RegionManager;
            if (manager == null) return;
            PendingHosts.Remove(reference);
            var element = host as FrameworkElement;
            if (element != null) element.Loaded -= OnHostLoaded;
            manager.AddRegion((Region)host.GetValue(RegionObjectProperty));
            // 对话框关闭时注销其中的区域，再次打开时才能重新登记同名区域
            var window = Window.GetWindow(host);
            if (window != null && Application.Current != null && !ReferenceEquals(Application.Current.MainWindow, window))
                window.Closed += (s, e) => manager.RemoveRegionsInside(window);
        }

        internal void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate)
        {
            List<Func<object>> list;
            if (!_registeredContent.TryGetValue(regionName, out list))
            {
                list = new List<Func<object>>();
                _registeredContent.Add(regionName, list);
            }
            list.Add(getContentDelegate);
            Region region;
            if (_regions.TryGetValue(regionName, out region))
            {
                region.Add(getContentDelegate());
            }
        }

        private void AddRegion(Region region)
        {
            // Prism 4 reports a duplicate region name with ArgumentException, not
            // InvalidOperationException.
            if (_regions.ContainsKey(region.Name))
                throw new InvalidOperationException("已有名为 " + region.Name + " 的区域。");
            region.Manager = this;
            _regions.Add(region.Name, region);
            List<Func<object>> list;
            if (_registeredContent.TryGetValue(region.Name, out list))
            {
                foreach (var getContent in list.ToList())
                {
                    region.Add(getContent());
                }
            }
        }

        /// <summary>视图移出区域时，视图里面的区域随之注销。</summary>
        internal void RemoveRegionsInside(DependencyObject root)
        {
            foreach (var region in _regions.Values.ToList())
            {
                for (var current = region.Host; current != null; current = GetParent(current))
                {
                    if (ReferenceEquals(current, root))
                    {
                        _regions.Remove(region.Name);
                        region.Manager = null;
                        break;
                    }
                }
            }
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d) || e.NewValue == null || d.GetValue(RegionObjectProperty) != null) return;
            var region = CreateRegion((string)e.NewValue, d);
            d.SetValue(RegionObjectProperty, region);
            PendingHosts.Add(new WeakReference(d));
            var element = d as FrameworkElement;
            if (element != null) element.Loaded += OnHostLoaded;
            UpdateRegions();
        }

        private static void OnRegionManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null) UpdateRegions();
        }

        private static void OnHostLoaded(object sender, RoutedEventArgs e)
        {
            UpdateRegions();
        }

        /// <summary>按控件种类建区域并把控件的显示接到区域上。</summary>
        private static Region CreateRegion(string name, DependencyObject host)
        {
            var contentControl = host as ContentControl;
            if (contentControl != null)
            {
                // The control's Content is simply overwritten here, whereas the Prism 4
                // ContentControl adapter throws InvalidOperationException when Content is already
                // set or bound.
                var region = new Region(name, host, true);
                ((INotifyCollectionChanged)region.ActiveViews).CollectionChanged +=
                    (s, e) => contentControl.Content = region.ActiveViews.FirstOrDefault();
                return region;
            }
            var selector = host as Selector;
            if (selector != null)
            {
                var region = new Region(name, host, true);
                // ItemsSource is simply assigned here, whereas Prism 4 throws when an ItemsSource
                // is already set or bound on the control.
                selector.ItemsSource = region.Views;
                ((INotifyCollectionChanged)region.ActiveViews).CollectionChanged +=
                    (s, e) => selector.SelectedItem = region.ActiveViews.FirstOrDefault();
                selector.SelectionChanged += (s, e) =>
                {
                    if (!ReferenceEquals(e.OriginalSource, selector)) return;
                    // Removed items are not deactivated here as they are in Prism 4, so clearing
                    // the selection leaves the last view active.
                    foreach (var item in e.AddedItems)
                    {
                        if (region.Views.Contains(item)) region.Activate(item);
                    }
                };
                return region;
            }
            var itemsControl = host as ItemsControl;
            if (itemsControl != null)
            {
                var region = new Region(name, host, false);
                // Prism 4's adapter moves items already in the control into the region and throws
                // when an ItemsSource is already set or bound, whereas here ItemsSource is simply
                // assigned.
                itemsControl.ItemsSource = region.Views;
                return region;
            }
            throw new InvalidOperationException("RegionName 只能设在 ContentControl、Selector 或 ItemsControl 上，不能设在 " + host.GetType().FullName + " 上。");
        }

        private static IRegionManager FindRegionManager(DependencyObject element)
        {
            for (var current = element; current != null; current = GetParent(current))
            {
                var manager = GetRegionManager(current);
                if (manager != null) return manager;
            }
            return null;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            var parent = LogicalTreeHelper.GetParent(element);
            if (parent == null && (element is Visual || element is Visual3D)) parent = VisualTreeHelper.GetParent(element);
            var frameworkElement = element as FrameworkElement;
            if (parent == null && frameworkElement != null) parent = frameworkElement.TemplatedParent;
            // 对话框窗口没有父元素：往上接它的 Owner，没有 Owner 就接主窗口，对话框里的区域由此找到区域管理器
            var window = element as Window;
            // Prism 4 walks only the logical and visual trees, so it does not step from a window
            // to its Owner or to the main window.
            if (parent == null && window != null)
                parent = window.Owner ?? (Application.Current != null && !ReferenceEquals(Application.Current.MainWindow, window) ? Application.Current.MainWindow : null);
            return parent;
        }

        private sealed class RegionCollection : IRegionCollection
        {
            private readonly RegionManager _manager;

            public RegionCollection(RegionManager manager)
            {
                _manager = manager;
            }

            public IRegion this[string regionName]
            {
                get
                {
                    UpdateRegions();
                    Region region;
                    if (!_manager._regions.TryGetValue(regionName, out region))
                        throw new KeyNotFoundException("区域管理器中没有名为 " + regionName + " 的区域。");
                    return region;
                }
            }
        }
    }
}
