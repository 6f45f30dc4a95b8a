/*
 * Dish edit window on top of AlterDishVM, built from the dish and the calling AccountsOrderVM.
 * Type 1 swaps gd1 for gd2, retitles the window and shrinks it to 435 by 265. Snack flag 1 hides
 * the waiting panel and delete button and offers cancel-gift for given dishes. The cloud-support
 * sign-in mode hides the remark page and centers the last panel. The public result stays true
 * unless Cancel is clicked, so a caller can read it after the window closes.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// AlterDishView.xaml 的交互逻辑
    /// </summary>
    public partial class AlterDishView : MetroWindow
    {
        /// <summary>
        /// true备注提交/修改 false取消
        /// </summary>
        public bool result = true;
        public AlterDishVM _VM;
        public AlterDishView(YUOrderDishes model, int type, AccountsOrderVM view, int snackFlag = 0)
        {
            this.InitializeComponent();
            // Only type 1 changes the layout; any other value keeps the XAML default of gd1
            // visible.
            if (type == 1)
            {
                gd1.Visibility = System.Windows.Visibility.Collapsed;
                gd2.Visibility = System.Windows.Visibility.Visible;
                this.Title = "修改菜品";
                this.Height = 265;
                this.Width = 435;
            }
            _VM = new AlterDishVM(model, view);
            this.DataContext = _VM;
            if (snackFlag == 1)
            {
                waitingStackPanel.Visibility = Visibility.Collapsed;
                btnDelete.Visibility = Visibility.Collapsed;
                // The cancel-gift button appears only in snack mode and only when IsGiving is 1.
                if (model.IsGiving == 1)
                    btnCancelGift.Visibility = Visibility.Visible;
            }
            if (Common.User.CurrentModel == Common.SignInModel.CloudSupport)
            {
                ReamarkPage.Visibility = Visibility.Collapsed;
                LastStackPanel.HorizontalAlignment = HorizontalAlignment.Center;
            }
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseAlterDishView")
                {
                    this.Close();
                }
            });            
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel is the only path here that sets result to false; closing through the message
            // leaves it true.
            result = false;
            this.Close();
        }
    }
}
