/*
 * Shows a window, owned by the main window, that edits one guest through a BlackViewModel
 * initialised with that guest. Business remarks picked from a list are appended to the view
 * model's selected-remark text. The confirm button closes the window only when the update reports
 * success.
 */
namespace GuestInformation.View
{
    using GuestInformation.ViewModel;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.Models.User;
    using System.Linq;
    using Telerik.Windows.Controls;
    using System.Windows;
    using System.Windows.Controls;

    public partial class Black : RadWindow
    {
        private BlackViewModel _vm;

        public Black(TUGuest tuGuest)
        {
            Owner = Application.Current.MainWindow;
            InitializeComponent();
            this._vm = new BlackViewModel();
            this._vm.Init(tuGuest);
            this.DataContext = this._vm;
        }

        private void LBox_BusinessRemark_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (LBox_BusinessRemark.SelectedItem == null)
            {
                return;
            }
            var remark = LBox_BusinessRemark.SelectedItem as THBusinessRemark;
            // Remarks are stored as text with a space after each one. A remark that already
            // appears as a space-separated token is not added again, so "A " stays "A " when A is
            // picked a second time.
            if (_vm._SelectRemark == null)
            {
                _vm._SelectRemark += remark.Content + " ";
                return;
            }
            var first =
                _vm._SelectRemark.Split(new char[] { ' ' }).FirstOrDefault(v => v == remark.Content);
            if (first == null)
            {
                _vm._SelectRemark += remark.Content + " ";
            }

        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.UpdateGuestInfo())
                Close();
        }
    }
}
