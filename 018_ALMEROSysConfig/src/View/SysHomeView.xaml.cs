/*
 * Shows the system home buttons over a SysHomeVM. A click sends the button's content text through
 * the default Messenger as a NotificationMessage<string> with the notification "AddHTTabItem", for
 * whichever receivers are registered for that message type.
 */
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;

using System.Windows.Controls;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// SysHomeView.xaml 的交互逻辑
    /// </summary>
    public partial class SysHomeView : UserControl
    {
        SysHomeVM _vm;
        MetroAnimatedSingleRowTabControl Tab;
        public SysHomeView()
        {
            InitializeComponent();
            _vm = new SysHomeVM();
            this.DataContext = _vm;
        }
        private void SelectedClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var btn = sender as System.Windows.Controls.Button;
            // The button's Content, turned into text, becomes the message's content and the title
            // of the tab being asked for.
            var title = btn.Content.ToString();
            Messenger.Default.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage<string>>(new GalaSoft.MvvmLight.Messaging.NotificationMessage<string>(title, "AddHTTabItem"));
        }
    }
}
