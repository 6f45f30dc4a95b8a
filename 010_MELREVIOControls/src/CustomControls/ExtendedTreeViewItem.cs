// 补写：首次提交缺少此类（MELREVIO.Controls.CustomControls.ExtendedTreeViewItem，ExtendedTreeView 的项容器），按调用方（ExtendedTreeView 的 CreateItemWithBinding、OnHierarchyMouseUp）写出。
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 树节点：自身或任一下级节点松开鼠标左键时，经 OnHierarchyMouseUp 逐级向上转发
    /// </summary>
    public class ExtendedTreeViewItem : TreeViewItem
    {
        /// <summary>
        /// Raised for this item and relayed from every descendant. The sender is always the item
        /// actually clicked, not the item relaying it.
        /// </summary>
        public event MouseEventHandler OnHierarchyMouseUp;

        /// <summary>
        /// 创建节点容器
        /// </summary>
        public static ExtendedTreeViewItem CreateItemWithBinding()
        {
            return new ExtendedTreeViewItem();
        }

        /// <summary>
        /// 下级节点同样使用本类型，其事件转发给本节点的订阅者
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Each generated child container is subscribed here, so relays climb the item
            // hierarchy one level at a time.
            ExtendedTreeViewItem treeViewItem = CreateItemWithBinding();
            treeViewItem.OnHierarchyMouseUp += OnChildItemMouseUp;
            return treeViewItem;
        }

        private void OnChildItemMouseUp(object sender, MouseEventArgs e)
        {
            // Passes the original sender on unchanged, so a subscriber on an ancestor learns which
            // node was clicked.
            RaiseHierarchyMouseUp(sender, e);
        }

        /// <summary>
        /// 鼠标事件会沿可视树冒泡经过各级节点，只由最近的那个节点发出一次
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            // Walks up from the element under the mouse to the nearest ExtendedTreeViewItem.
            // Non-visual elements such as a Run inside a TextBlock need the logical tree, because
            // VisualTreeHelper accepts only visuals.
            DependencyObject current = e.OriginalSource as DependencyObject;
            while (current != null && !(current is ExtendedTreeViewItem))
            {
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }

            // Ancestors receive the same bubbling mouse-up but find a different nearest item. So
            // only the clicked item raises the event, and each ancestor relays it once.
            if (current == this)
            {
                RaiseHierarchyMouseUp(this, e);
            }
        }

        private void RaiseHierarchyMouseUp(object sender, MouseEventArgs e)
        {
            // With no subscriber, nothing happens.
            if (OnHierarchyMouseUp != null)
            {
                OnHierarchyMouseUp(sender, e);
            }
        }
    }
}
