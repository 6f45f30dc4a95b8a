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
        #region 属性注入
        /// <summary>
        /// These properties have no default metadata, so each is null until assigned. No collection
        /// is shared between menus.
        /// </summary>
        public static readonly DependencyProperty MenuPathDataProperty = DependencyProperty.Register("MenuPathData", typeof(Geometry), typeof(CustomedMenu), null);

        /// <summary>
        /// 菜单图标路径
        /// </summary>
        public Geometry MenuPathData
        {
            get { return (Geometry)GetValue(MenuPathDataProperty); }
            set { SetValue(MenuPathDataProperty, value); }
        }

        /// <summary>
        /// Consumers must supply the MenuItems collection. It starts as null.
        /// </summary>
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

        /// <summary>
        /// The default is closed.
        /// </summary>
        public static readonly DependencyProperty IsOpenMenuProperty = DependencyProperty.Register("IsOpenMenu", typeof(bool), typeof(CustomedMenu), new PropertyMetadata(false));

        /// <summary>
        /// 菜单该是否展开
        /// </summary>
        public bool IsOpenMenu
        {
            get { return (bool)GetValue(IsOpenMenuProperty); }
            // PropertyChanged is raised on every assignment through this setter, even with an
            // unchanged value. Writes by a binding or SetValue bypass it.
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
