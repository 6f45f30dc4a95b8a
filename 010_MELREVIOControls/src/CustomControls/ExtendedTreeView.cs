/*
 * Tree view that forwards the OnHierarchyMouseUp events of its item containers
 * (ExtendedTreeViewItem instances) through its own event of the same name, so subscribers attach
 * once to the tree and see the tree as sender.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELREVIO.Controls.CustomControls
{
    public class ExtendedTreeView : TreeView
    {
         public event MouseEventHandler OnHierarchyMouseUp;
         protected override DependencyObject GetContainerForItemOverride()
         {
             ExtendedTreeViewItem treeViewItem = ExtendedTreeViewItem.CreateItemWithBinding();
             treeViewItem.OnHierarchyMouseUp += OnChildItemMouseLeftButtonUp;
             return treeViewItem;
         }

         private void OnChildItemMouseLeftButtonUp(object sender, MouseEventArgs e)
         {
             if (OnHierarchyMouseUp!=null)
             {
                 // The sender is replaced by the tree, so handlers cannot tell from the sender
                 // which item raised it.
                 OnHierarchyMouseUp(this, e);
             }
         }
    }
}
