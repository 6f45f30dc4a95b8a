/*
 * Dialog that shows a unit account record through RichVM. It closes with Result true when the view
 * model sends "CloseRichView". Cancel closes it with Result false.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.UnitManagement.ViewModel;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// RichView.xaml 的交互逻辑
    /// </summary>
    public partial class RichView : MetroWindow
    {
        public RichVM _vm;
        /// <summary>
        /// Stays false when the window is cancelled, so the caller can treat false as no change.
        /// </summary>
        public bool Result;


        public RichView(THUnitAccount accounts)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new RichVM(accounts);
            DataContext = _vm;
            // Only "CloseRichView" closes the view and sets Result to true.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseRichView")
                {
                    this.Result = true;
                    this.Close();
                }
            });
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
