// 补写：首次提交缺少此控件（MELREVIO.Controls.CustomControls.ComboBoxTreeView），按调用方（045 AddDepts、018 AddDishTypeManage、023 AddGoods）写出。
// 045 AddDepts 放置它并处理 SelectionChanged（AddedItems[0] 为 ComboxTreeCommom），018、023 的同名处理方法同样如此；
// 各视图模型以 ComboxTreeCommom 树（Children）为数据源，
// 选中项可以是不在树里的新节点（只带 Code、Title），所以选中项放在 SelectedTreeItem，不走 ComboBox 的 SelectedItem。
// 模板在 Themes/Generic.xaml。
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 下拉部分为树的下拉框：ItemsSource 为根节点，点选树节点即选中并收起下拉
    /// </summary>
    [TemplatePart(Name = "PART_Tree", Type = typeof(TreeView))]
    public class ComboBoxTreeView : ComboBox
    {
        /// <summary>
        /// Points the default style key at this type so the template comes from Themes/Generic.xaml
        /// and not from ComboBox. That template has to supply PART_Tree for node picking to work.
        /// </summary>
        static ComboBoxTreeView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBoxTreeView),
                new FrameworkPropertyMetadata(typeof(ComboBoxTreeView)));
        }

        /// <summary>
        /// 选中的树节点，默认双向绑定
        /// </summary>
        public static readonly DependencyProperty SelectedTreeItemProperty = DependencyProperty.Register(
            "SelectedTreeItem", typeof(object), typeof(ComboBoxTreeView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedTreeItemChanged));

        public object SelectedTreeItem
        {
            get { return GetValue(SelectedTreeItemProperty); }
            set { SetValue(SelectedTreeItemProperty, value); }
        }

        /// <summary>
        /// Holds the current template's tree so its handler can be detached when the template is
        /// applied again.
        /// </summary>
        private TreeView _tree;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Detaches from the previous tree first, so applying the template again does not leave
            // handlers on an old tree. If the template has no PART_Tree, _tree stays null and
            // clicking nodes selects nothing.
            if (_tree != null)
            {
                _tree.SelectedItemChanged -= Tree_SelectedItemChanged;
            }
            _tree = GetTemplateChild("PART_Tree") as TreeView;
            if (_tree != null)
            {
                _tree.SelectedItemChanged += Tree_SelectedItemChanged;
            }
        }

        private void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A null value appears when the tree's selection is cleared. Ignoring it keeps the
            // last chosen node.
            if (e.NewValue == null) return;
            // SetCurrentValue keeps a binding on SelectedTreeItem and still pushes the node to the
            // source through the two-way default.
            SetCurrentValue(SelectedTreeItemProperty, e.NewValue);
            SetCurrentValue(IsDropDownOpenProperty, false);
            // Marks the tree's bubbling SelectedItemChanged as handled, so it stops here.
            e.Handled = true;
        }

        /// <summary>
        /// 选中了节点（不为空）时抛出 SelectionChanged，AddedItems 为新节点，RemovedItems 为原节点
        /// </summary>
        private static void OnSelectedTreeItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // This callback runs on any change, including one pushed from a bound view model, not
            // just on clicks. Clearing to null raises nothing, so handlers that read AddedItems[0]
            // never receive an empty list.
            if (e.NewValue == null) return;
            // Example: going from node A to node B gives RemovedItems [A] and AddedItems [B]. The
            // first selection gives an empty RemovedItems. The event uses
            // Selector.SelectionChangedEvent, so SelectionChanged handlers attached in XAML
            // receive it.
            var removed = e.OldValue == null ? new object[0] : new[] { e.OldValue };
            ((ComboBoxTreeView)d).RaiseEvent(new SelectionChangedEventArgs(Selector.SelectionChangedEvent, removed, new[] { e.NewValue }));
        }
    }
}
