/*
 * Add-room window built on a plain WPF Window. Its close button and draggable title bar come from
 * the shared ChildStyleControlTemplate resource and are wired in the Loaded handler. A new
 * AddRoomViewModel serves as the DataContext.
 */
using System.Windows;
using Telerik.Windows.Controls;
using System.Windows.Controls;
using RoomManager.ViewModel;

namespace RoomManager.ChildWindow
{
    /// <summary>
    /// AddRoomWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddRoomWindow : Window
    {
        AddRoomViewModel _vm;
        public AddRoomWindow()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            this.Loaded += this.Window_Loaded;
            // Opens for a new room with no building or floor chosen, as adding a room with no tree
            // node selected does.
            _vm = new AddRoomViewModel((Model.BuildingCategory)null);
            this.DataContext = _vm;
        }
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Template parts can only be reached after the template is applied, so the lookup
            // waits for Loaded. FindName finds them only if this window's Template is this same
            // resource; otherwise the casts yield null and the event wiring throws.
            ControlTemplate contolTemplate =
                (ControlTemplate)Application.Current.Resources["ChildStyleControlTemplate"];

            Button btnClose = (Button)contolTemplate.FindName("btnClose", this);
            btnClose.Click += (a, b) => { this.Close(); };

            Border titleBorder = (Border)contolTemplate.FindName("titleBorder", this);
            titleBorder.MouseLeftButtonDown += titleBorder_MouseLeftButtonDown;
        }

        void titleBorder_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left button is down, so the
            // button state is checked first.
            if (System.Windows.Input.Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
