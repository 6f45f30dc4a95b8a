/*
 * Hands the constructor's code to SetGQVM and closes either from Cancel or when the string message
 * "CloseSetGQ" arrives through the default messenger, so code elsewhere can end the window after
 * its own work.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// SetGQView.xaml 的交互逻辑
    /// </summary>
    public partial class SetGQView : MetroWindow
    {
        SetGQVM _VM;

        public SetGQView(string code)
        {
            InitializeComponent();
            _VM = new SetGQVM(code);
            this.DataContext = _VM;

            Messenger.Default.Register<string>(this, (dd) =>
            {
                if (dd == "CloseSetGQ")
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
