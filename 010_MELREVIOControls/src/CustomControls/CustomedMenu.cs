/*
 * A button that also hosts a drop-down of CustomedMenuItem entries, with an icon geometry, a
 * caption and an IsOpenMenu flag that the template can bind to. Clicks from buttons inside it are
 * caught while they bubble, and each one closes the menu and is marked handled. A click on the
 * control itself passes through as an ordinary Button click.
 */
using MELREVIO.Shared.Utils;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 自定义菜单
    /// </summary>
    public class CustomedMenu : Button, INotifyPropertyChanged
    {
        #region 默认样式与菜单项点击
        // 补写：首次提交的控件没有模板，菜单项无处显示。按调用方（040 各顶部导航、028 各模块界面：MenuItems 为菜单项，
        // IsOpenMenu 由视图的 Click 处理切换，菜单项按 Name 交给所在视图的视图模型的 AddTabItemCommand）写出：
        // 默认样式在本程序集的 Themes/Generic.xaml（019 的 Common.Control.CustomedMenu 沿用它）；点了菜单项就收起菜单，
        // 这次点击不再作为菜单本身的点击交给视图的 Click 处理。
        static CustomedMenu()
        {
            // Overriding the default style key makes WPF look up the theme style keyed on this
            // type instead of the Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomedMenu), new FrameworkPropertyMetadata(typeof(CustomedMenu)));
        }

        public CustomedMenu()
        {
            // ButtonBase.ClickEvent bubbles, so this handler also receives Click from any nested
            // button in the template.
            AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new RoutedEventHandler(OnMenuItemClick));
        }

        private void OnMenuItemClick(object sender, RoutedEventArgs e)
        {
            // A click that starts on this control is its own click and is left for the normal
            // Click handlers.
            if (ReferenceEquals(e.OriginalSource, this)) return;
            IsOpenMenu = false;
            // Marking it handled keeps Click handlers on this control and its ancestors from
            // running, unless they were added with handledEventsToo.
            e.Handled = true;
        }
        #endregion

        #region 属性注入
        public static readonly DependencyProperty MenuPathDataProperty = DependencyProperty.Register("MenuPathData", typeof(Geometry), typeof(CustomedMenu), null);

        /// <summary>
        /// 菜单图标路径
        /// </summary>
        public Geometry MenuPathData
        {
            get { return (Geometry)GetValue(MenuPathDataProperty); }
            set { SetValue(MenuPathDataProperty, value); }
        }

        public static readonly DependencyProperty MenuItemsProperty = DependencyProperty.Register("MenuItems", typeof(ObservableCollection<CustomedMenuItem>), typeof(CustomedMenu), null);

        /// <summary>
        /// 菜单内容
        /// </summary>
        public ObservableCollection<CustomedMenuItem> MenuItems
        {
            get { return (ObservableCollection<CustomedMenuItem>)GetValue(MenuItemsProperty); }
            set { SetValue(MenuItemsProperty, value); }
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(CustomedMenu), null);

        /// <summary>
        /// 标签
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty IsOpenMenuProperty = DependencyProperty.Register("IsOpenMenu", typeof(bool), typeof(CustomedMenu), new PropertyMetadata(false));

        /// <summary>
        /// 菜单该是否展开
        /// </summary>
        public bool IsOpenMenu
        {
            get { return (bool)GetValue(IsOpenMenuProperty); }
            // PropertyChanged is raised only on this setter path, even when the value is
            // unchanged; a change made by SetValue or a binding does not raise it. OnMenuItemClick
            // uses this setter, so a close caused by an item click is reported.
            set { SetValue(IsOpenMenuProperty, value); RaisePropertyChanged("IsOpenMenu"); }
        }

        /// <summary>
        /// 属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = null;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
