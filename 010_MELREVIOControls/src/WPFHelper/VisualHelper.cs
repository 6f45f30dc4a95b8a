/*
 * Extension methods over the WPF visual tree. One collects every descendant of a given element
 * type, and the other finds the nearest ancestor of a type. The validation code uses the first of
 * these to find invalid fields.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace MELREVIO.Controls.WPFHelper
{
    /// <summary>
    /// 可视化树帮助类
    /// </summary>
    public static class VisualHelper
    {
        /// <summary>
        /// 获取指定类型的所有子对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">父对象</param>
        /// <returns></returns>
        public static List<T> GetChildObjects<T>(this DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();

            // The search is depth-first and pre-order: a matching child is added before its own
            // descendants, and the search still continues inside matches. A leaf returns an empty
            // list.
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                if (child is T)
                {
                    childList.Add((T)child);
                }

                childList.AddRange(GetChildObjects<T>(child));
            }

            return childList;
        }

        /// <summary>
        /// 获取指定类型的父对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">子对象</param>
        /// <returns></returns>
        public static T GetParentObject<T>(this DependencyObject obj) where T : FrameworkElement
        {
            // The search starts at the parent, so obj itself is never returned even when it is a
            // T; null means the root was reached without a match.
            DependencyObject parent = VisualTreeHelper.GetParent(obj);

            while (parent != null)
            {
                if (parent is T)
                {
                    return (T)parent;
                }

                parent = VisualTreeHelper.GetParent(parent);
            }

            return null;
        }
    }
}
