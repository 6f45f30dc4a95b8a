/*
 * Code-behind for the financial view that turns the UI choices into one of four codes passed to
 * ProcessDishByMoneyOrNum. The mode chosen in SelectItem (按菜品 or 按菜类) gives the low bit. The radio
 * button clicked, or IsChecked when the dropdown closes, decides between the pair 0/1 and the pair
 * 2/3.
 */
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ViewModel;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.View
{
	public partial class FinancialManagementView : UserControl
	{
		private FinancialMnagementVM _VM;

		public FinancialManagementView()
		{
			this.InitializeComponent();
			this._VM = new FinancialMnagementVM();
			base.DataContext = this._VM;
		}

		/// <summary>
		/// Sends 0 for 按菜品 and 1 for 按菜类. If SelectItem's text matches neither, nothing is called.
		/// </summary>
		private void RadioButtonByN_Click(object sender, RoutedEventArgs e)
		{
			if (this._VM.SelectItem.ToString().Equals("按菜品"))
			{
				this._VM.ProcessDishByMoneyOrNum(0);
			}
			if (this._VM.SelectItem.ToString().Equals("按菜类"))
			{
				this._VM.ProcessDishByMoneyOrNum(1);
			}
		}

		/// <summary>
		/// Sends 2 for 按菜品 and 3 for 按菜类.
		/// </summary>
		private void RadioButtonByM_Click(object sender, RoutedEventArgs e)
		{
			if (this._VM.SelectItem.ToString().Equals("按菜品"))
			{
				this._VM.ProcessDishByMoneyOrNum(2);
			}
			if (this._VM.SelectItem.ToString().Equals("按菜类"))
			{
				this._VM.ProcessDishByMoneyOrNum(3);
			}
		}

		private void ComboBox_DropDownClosed(object sender, EventArgs e)
		{
			// This uses the position in the list instead of its text. Index 0 gives code 0, or 2
			// when IsChecked is true; any other index gives 1, or 3. For example, index 1 with
			// IsChecked true sends 3.
			if ((sender as ComboBox).SelectedIndex == 0)
			{
				if (this._VM.IsChecked)
				{
					this._VM.ProcessDishByMoneyOrNum(2);
				}
				else
				{
					this._VM.ProcessDishByMoneyOrNum(0);
				}
			}
			else if (this._VM.IsChecked)
			{
				this._VM.ProcessDishByMoneyOrNum(3);
			}
			else
			{
				this._VM.ProcessDishByMoneyOrNum(1);
			}
		}
	}
}
