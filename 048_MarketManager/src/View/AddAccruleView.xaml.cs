/*
 * A window that takes its chrome from the shared ChildStyleControlTemplate. Once loaded, it finds
 * the template's close button and title border by name, so that the button closes the window and
 * the border drags it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MarketManager.ViewModel;

namespace MarketManager.View
{
    /// <summary>
    /// AddAccruleView.xaml 的交互逻辑
    /// </summary>
    public partial class AddAccruleView : Window
    {
        public AddAccruleView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(AddAccrule_Loaded);
        }

        /// <summary>
        /// The template parts can only be found after the template has been applied, so the
        /// handlers are attached in Loaded and not in the constructor.
        /// </summary>
        private void AddAccrule_Loaded(object sender, RoutedEventArgs e)
        {
            ControlTemplate template = (ControlTemplate)Application.Current.Resources["ChildStyleControlTemplate"];
            ((Button)template.FindName("btnClose", this)).Click += (s, ex) =>
            {
                this.Close();
            };
            ((Border)template.FindName("titleBorder", this)).MouseLeftButtonDown += titleBorder_MouseLeftButtonDown;
        }
        #region 加入标题移动事件
        private void titleBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be down, so the state is checked first.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        #endregion  
    }
}
