/*
 * An order window whose list is filtered live: every text change in the search box passes the full
 * current text to SnackTableOrderViewVM.SearchBy. It closes on Cancel or when the string message
 * "AddDishCookViewClose" is sent through the default messenger.
 */
using System.Windows;
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// SnackTakeOrderView.xaml 的交互逻辑
    /// </summary>
    public partial class SnackTakeOrderView : MetroWindow
    {


        public SnackTableOrderViewVM VM;
         
        public SnackTakeOrderView()
        {
            InitializeComponent();

            // The view model is created after InitializeComponent and then set as DataContext, so
            // bindings resolve against it.
            VM = new SnackTableOrderViewVM();
            this.DataContext = VM;
         
            //注册消息
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "AddDishCookViewClose")
                {
                    this.Close();
                }
            });
        }

       

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = sender as TextBox;
            VM.SearchBy(txt.Text);  
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
