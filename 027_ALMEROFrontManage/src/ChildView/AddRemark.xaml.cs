/*
 * Remark-entry window: it passes the optional existing remark, null by default, to AddRemarkVM as
 * its data context. It closes on Cancel or when the "AddRemarkClose" string message arrives
 * through the default messenger.
 */
using ALMERO.FrontManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// AddRemark.xaml 的交互逻辑
    /// </summary>
    public partial class AddRemark : MetroWindow
    {
        public AddRemarkVM _vm;
        public AddRemark(string remark = null)
        {
            this.InitializeComponent();            
            _vm = new AddRemarkVM(remark);
            this.DataContext = _vm;
            // Other string messages on the default channel are ignored.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if(msg == "AddRemarkClose")
                {
                    this.Close();
                }
            });
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
