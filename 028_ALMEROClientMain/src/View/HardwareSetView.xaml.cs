// 补写：首次提交缺少硬件设置窗口 HardwareSetView，按调用方（Shell.BtnSetHardware_Click；HardwareSetVM 保存后发
// "CloseHardwareSetView" 让窗口关闭）写出。
using System.Windows;
using ALMERO.Client.Main.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;

namespace ALMERO.Client.Main.View
{
    /// <summary>
    /// HardwareSetView.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSetView : MetroWindow
    {
        public HardwareSetView()
        {
            InitializeComponent();
            DataContext = new HardwareSetVM();
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseHardwareSetView")
                {
                    Close();
                }
            });
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        protected override void OnClosed(System.EventArgs e)
        {
            Messenger.Default.Unregister(this);
            base.OnClosed(e);
        }
    }
}
