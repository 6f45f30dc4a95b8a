/*
 * Shows a checkout prompt whose two buttons both close it with Result true and record in
 * isLinkType which one was pressed; closing any other way leaves Result false and isLinkType at 3.
 */
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// CheckOutTipsView.xaml 的交互逻辑
    /// </summary>
    public partial class CheckOutTipsView : MetroWindow
    {
        public bool Result = false;//自动识别会员按钮返回true
        /// <summary>
        /// 3 is the untouched default, 0 marks Button_Click and 1 marks LinkButton_Click.
        /// </summary>
        public int isLinkType =3;
        public CheckOutTipsView()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            isLinkType = 0;
            Result = true;
            this.Close();
        }

        private void LinkButton_Click(object sender, RoutedEventArgs e)
        {
            isLinkType = 1;
            Result = true;
            this.Close();
        }
    }
}
