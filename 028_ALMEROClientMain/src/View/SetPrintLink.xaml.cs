/*
 * Edits the printer link settings through SetPrintLinkVM. OK saves through OkAddOrEdit and then
 * shows either a success message asking for a restart or an error with Constants.SETLINK; the
 * window closes in both cases.
 */
namespace ALMERO.Client.Main.View
{
    using System.Windows;
    using MahApps.Metro.Controls;
    using MELREVIO.Controls.NotificationShowMessage;
    using ALMERO.Common.Config;
    using ALMERO.Client.Main.ViewModel;
    using Constants = ALMERO.Common.Constants;
    /// <summary>
    /// SetPrintLink.xaml 的交互逻辑
    /// </summary>
    public partial class SetPrintLink : MetroWindow
    {
        SetPrintLinkVM _printlinkSetVm;
        public SetPrintLink()
        {
            InitializeComponent();
            _printlinkSetVm = new SetPrintLinkVM();
            //在代码后台中为UserControl设置其DataContext为ViewModel  
            this.DataContext = _printlinkSetVm;
        }

        private void Btn_Ok_Click(object sender, RoutedEventArgs e)
        {
            // A true result counts as saved, and the success message asks the user to restart the
            // system.
            if (_printlinkSetVm.OkAddOrEdit())
                NotificationShow.ShowSuccessBox("设置成功，请重新启动餐饮管理系统！");
            else
                NotificationShow.ShowErrorBox(Constants.SETLINK);
            Close();
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
