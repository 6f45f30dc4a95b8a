/*
 * Dialog that shows a company name and authorization code for the type picked in its combo box.
 * The constructor binds a new view model, and each selection change fetches the record for the
 * selected type's code, copies its fields into that view model, or clears them when none returns.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;

namespace Backstage.View
{
	public partial class ThirdAuthorization : RadWindow
	{
		public ThirdAuthorization()
		{
			this.InitializeComponent();
			this.Owner = (System.Windows.Controls.ContentControl) Application.Current.MainWindow;
			_vm = new ThirdAuthorizationVM();
			this.DataContext = _vm;
		}

		void Button_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		void RadComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The code is read from the view model's SelectType, not from the event arguments.
			THAuthorizationThird item = ServiceConnect.HotelConnect.THAuthorizationThird(_vm.SelectType.Code);
			if (item != null)
			{
				_vm.Companyname = item.Companyname;
				_vm.AuthorizationCode = item.Code;
			}
			else
			{
				// Clearing both fields stops a previous selection's values from staying visible
				// when the new type has no record.
				_vm.Companyname = null;
				_vm.AuthorizationCode = null;
			}
		}

		private ThirdAuthorizationVM _vm;
	}
}
