/*
 * Runs the dialog that adds or edits a cashier shift. It builds AddCashierShiftVM from the given
 * model and isAdd flag and binds it as DataContext. It also makes the main window the owner and
 * switches to the edit title when not adding. Saving is left to the view model, which reports back
 * through the messenger registration below.
 */
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ViewModel;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Messaging;


namespace ALMERO.SysConfig.ChildWindow
{
    public partial class AddCashierShift : MetroWindow
    {
        private AddCashierShiftVM _vm;
        /// <summary>
        /// Stays false when Cancel or the title-bar close ends the dialog.
        /// </summary>
        public bool result = false;

        public AddCashierShift(CashierShiftModel cashierShift, bool isAdd)
        {
            this.InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            if (!isAdd)
            {
                this.Title = "修改收银班次";
            }
            _vm = new AddCashierShiftVM(cashierShift, isAdd);
            this.DataContext = _vm;
            // Only "Close" closes the window and marks it as saved, so callers can tell a save
            // from other closes.
            Messenger.Default.Register<string>(this, (msg) =>
                {
                    if (msg == "Close")
                    {
                        result = true;
                        this.Close();
                    }
                }); 
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
