// Stand-in for Telerik UI for WPF, written from this project's callers: the ParentOfType,
// ChildrenOfType, FindChildByType and GetVisualParent extensions.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    /// <summary>Walks up the element tree.</summary>
    public static class ParentOfTypeExtensions
    {
        /// <summary>The nearest ancestor of type T (visual parent first, then logical parent), or null.
        /// Telerik hosts a RadWindow in a Window, which ParentOfType&lt;Window&gt;() returns (040's SetLink sets its
        /// ShowInTaskbar); here the RadWindow is that Window itself.</summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            if (element is RadWindow && typeof(T) == typeof(Window)) return (T)(object)element;
            var current = element == null ? null : GetParent(element);
            while (current != null)
            {
                if (current is T found) return found;
                current = GetParent(current);
            }
            return null;
        }

        /// <summary>The nearest visual ancestor of type T (visual tree only), or null.</summary>
        public static T GetVisualParent<T>(this DependencyObject element) where T : DependencyObject
        {
            var current = element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element) : null;
            while (current != null)
            {
                if (current is T found) return found;
                current = current is Visual || current is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(current) : null;
            }
            return null;
        }

        /// <summary>All visual descendants of type T, parents before their children, in child order.</summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            if (element == null) yield break;
            if (element is FrameworkElement fe) fe.ApplyTemplate();
            int count = element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetChildrenCount(element) : 0;
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is T match) yield return match;
                foreach (var inner in child.ChildrenOfType<T>()) yield return inner;
            }
        }

        /// <summary>The first visual descendant of type T, or null.</summary>
        public static T FindChildByType<T>(this DependencyObject element) where T : DependencyObject =>
            element.ChildrenOfType<T>().FirstOrDefault();

        private static DependencyObject GetParent(DependencyObject element)
        {
            if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
            {
                var parent = VisualTreeHelper.GetParent(element);
                if (parent != null) return parent;
            }
            if (element is FrameworkElement fe) return fe.Parent;
            if (element is FrameworkContentElement fce) return fce.Parent;
            return null;
        }
    }
}
