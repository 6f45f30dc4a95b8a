/*
 * A multi-dish discount dialog built for an optional order number and owned by the main window.
 * Save demands a reason and a discount code, then validates the controls under bg. On success it
 * calls LoadDiscountDish and sets _vm.Flag to 1 before closing. It listens for the same
 * "SingleDiscountClose" message as the single-dish dialog, so that message closes whichever of
 * them is open.
 */
using System.Windows.Controls;
using System.Windows;
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.CustomControls;

namespace ALMERO.FrontManage.ChildView
{
    public partial class SomeDiscountsWindow : MetroWindow
    {
        public SomeDiscountsVM _vm;
        

        /// <summary>
        /// 多菜折扣
        /// </summary>
        public SomeDiscountsWindow(string orderNo=null)
        {
            InitializeComponent();
           _vm = new SomeDiscountsVM(orderNo);
            this.DataContext = _vm;

            this.Owner = Application.Current.MainWindow;

            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "SingleDiscountClose")
                {
                    this.Close();
                }
            });

        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void Save_Click(object sender, RoutedEventArgs e)
        {
            //检查打折原因为空
            if (_vm.CauseDiscounts == null)
            {
                NotificationShow.ShowWarningBox("请输入打折原因！");
                return;
            }


            if (_vm.SelectedDiscount.DiscountCode == null)
            {
                NotificationShow.ShowWarningBox("请选择折扣方案");
                return;
            }

            if (ValidationFunc.Validation(this.bg))
            {
                if (_vm.SelectedDiscount.DiscountCode == null)
                {
                    return;
                }

                // LoadDiscountDish runs before Flag is set, so its work completes before the
                // dialog is marked as confirmed.
                _vm.LoadDiscountDish();

            
                _vm.Flag = 1;
                this.Close();

            }
        }
    }
}
