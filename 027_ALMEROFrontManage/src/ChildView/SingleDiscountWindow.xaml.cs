/*
 * A single-dish discount dialog owned by the main window. Save checks in order that a discount
 * rate is chosen, that a reason is present and that the controls under bg pass validation. When
 * Is_Discount is 1 and the user lacks the CYTSQX0019 permission, a VerifyAuthority dialog must
 * also succeed. Only then is _vm.Flag set to 1 and the window closed.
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
using ALMERO.Common.Module.VerifyWindow;
namespace ALMERO.FrontManage.ChildView
{
    public partial class SingleDiscountWindow : MetroWindow
    {
        public SingleDiscountVM _vm;

        /// <summary>
        /// 单菜折扣
        /// </summary>
        public SingleDiscountWindow()
        {
            InitializeComponent();
            _vm = new SingleDiscountVM(null);
           
            this.DataContext = _vm;
            // Owning the main window keeps this dialog in front of it.
            this.Owner = Application.Current.MainWindow;


            // Any sender of the string "SingleDiscountClose" through the default messenger closes
            // this window too.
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
            
            if (!_vm.SelectedDiscount.DiscountRate.HasValue)
            {
                NotificationShow.ShowWarningBox("请选择折扣方案");
                return;
            }

            //检查打折原因为空
            if (_vm.CauseDiscounts == null)
            {
                NotificationShow.ShowWarningBox("请输入打折原因！");
                return;
            }

            if (ValidationFunc.Validation(this.bg))
            {
                if (_vm.Is_Discount == 1)
                {
                    //核准
                    if (!ALMERO.Common.User.VerifyRolePerm(ALMERO.Common.Constants.CYTSQX0019))
                    {
                        VerifyAuthority win = new VerifyAuthority(ALMERO.Common.Constants.CYTSQX0019);

                        // The verify dialog runs modally; if it does not report IsSuccess, Save
                        // returns with Flag unchanged and the window still open.
                        win.ShowDialog();
                        if (!win.IsSuccess)
                            return;
                    }

                }
                _vm.Flag = 1;
                this.Close();
                
            }
        }

        private void txtActual_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Emptying the text box, or leaving only whitespace, drops any stored audit discount
            // items.
            if (string.IsNullOrWhiteSpace((sender as TextBox).Text))
                _vm._AuditItemDiscounts = null;
        }
    }

}
