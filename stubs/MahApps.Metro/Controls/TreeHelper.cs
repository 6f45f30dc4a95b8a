// Stand-in for MahApps.Metro, written from this project's callers: walks of the element tree
// (FindChild by type and name, e.g. a ComboBox's PART_EditableTextBox; GetChildObjects of a panel).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace MahApps.Metro.Controls
{
    public static class TreeHelper
    {
        /// <summary>
        /// The first descendant in the visual tree of type T whose Name is childName (any name
        /// when childName is empty), searched depth first; null when there is none.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null || !(parent is Visual || parent is Visual3D))
            {
                return null;
            }
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var found = child as T;
                if (found != null)
                {
                    if (string.IsNullOrEmpty(childName))
                    {
                        return found;
                    }
                    var element = child as FrameworkElement;
                    if (element != null && element.Name == childName)
                    {
                        return found;
                    }
                }
                var deeper = FindChild<T>(child, childName);
                if (deeper != null)
                {
                    return deeper;
                }
            }
            return null;
        }

        /// <summary>
        /// The direct children of parent: the logical children of a FrameworkElement or
        /// FrameworkContentElement, the visual children of anything else.
        /// </summary>
        public static IEnumerable<DependencyObject> GetChildObjects(DependencyObject parent)
        {
            if (parent == null)
            {
                yield break;
            }
            if (parent is FrameworkElement || parent is FrameworkContentElement)
            {
                foreach (var child in LogicalTreeHelper.GetChildren(parent))
                {
                    var dependencyObject = child as DependencyObject;
                    if (dependencyObject != null)
                    {
                        yield return dependencyObject;
                    }
                }
            }
            else if (parent is Visual || parent is Visual3D)
            {
                var count = VisualTreeHelper.GetChildrenCount(parent);
                for (var i = 0; i < count; i++)
                {
                    yield return VisualTreeHelper.GetChild(parent, i);
                }
            }
        }
    }
}
