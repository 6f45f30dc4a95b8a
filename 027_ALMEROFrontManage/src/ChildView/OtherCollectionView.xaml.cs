/*
 * Code-behind for a payment dialog. It builds OtherCollectionVM from the account set, ordered
 * dishes, surcharges and operations, binds it, and puts focus in chequeNo. Two radio buttons
 * switch between the zp and zdy panels. A checkbox shows or hides txtML, which feeds
 * RemoveOddment. After each binding update from txtML, the amount is checked against the view
 * model's limits, and Receivable and ActualReceipt are recomputed from OrderAccountsInfo.Ye.
 */
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
namespace ALMERO.FrontManage.ChildView
{
	/// <summary>
	/// Dialog for taking an other-method payment; the caller reads result after it closes, true
	/// only when the view model sent "CloseOther".
	/// </summary>
	// 反编译时并入的 InitializeComponent、Connect 与控件字段去掉：由同名 .xaml 编译生成
	public partial class OtherCollectionView : MetroWindow
	{
		internal OtherCollectionVM _vm;

		public bool result;

		public OtherCollectionView(OrderAccountsSet accountSet, List<ALMERO.SvcModel.User.YUOrderDishes> OrderDishesList, List<ALMERO.SvcModel.User.OrderSurcharge> OrderSurchargeList, List<ALMERO.SvcModel.User.YUOperation> OperationList)
		{
			InitializeComponent();
			this.Owner = Application.Current.MainWindow;
			this._vm = new OtherCollectionVM(accountSet, OrderDishesList, OrderSurchargeList, OperationList);
			base.DataContext = this._vm;
			this.chequeNo.Focus();
			// Only "CloseOther" closes this window; it also sets result to true. The registration
			// is never removed here.
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseOther")
				{
					this.result = true;
					base.Close();
				}
			});
		}

		/// <summary>
		/// Clicking the window background moves keyboard focus off whichever field held it and onto
		/// clickbtn.
		/// </summary>
		private void MetroWindow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			this.clickbtn.Focus();
		}

		/// <summary>
		/// If neither radio button is checked, both panels keep their current visibility.
		/// </summary>
		private void RadioButton_Click(object sender, RoutedEventArgs e)
		{
			if (this.zpCheck.IsChecked.Value)
			{
				this.zp.Visibility = Visibility.Visible;
				this.zdy.Visibility = Visibility.Collapsed;
				return;
			}
			if (this.zdyCheck.IsChecked.Value)
			{
				this.zp.Visibility = Visibility.Collapsed;
				this.zdy.Visibility = Visibility.Visible;
			}
		}

		private void CheckBox_Click(object sender, RoutedEventArgs e)
		{
			if (this.IsMLChecked.IsChecked.Value)
			{
				this.txtML.Visibility = Visibility.Visible;
				return;
			}
			// Unticking resets the box to 0, clears RemoveOddment and restores Receivable to the
			// full Ye.
			this.txtML.Visibility = Visibility.Hidden;
			this.txtML.Text = "0";
			this._vm.RemoveOddment = new int?(0);
			this._vm.Receivable = this._vm.OrderAccountsInfo.Ye;
		}

		private void txtML_SourceUpdated(object sender, DataTransferEventArgs e)
		{
			// A null or negative amount is treated as 0 before it is compared.
			if (!this._vm.RemoveOddment.HasValue || this._vm.RemoveOddment < 0)
			{
				this._vm.RemoveOddment = new int?(0);
			}
			// RemoveOddment is in hundredths and limits in whole units; for example, 250 becomes
			// 2.5, which is rejected when limits is 2.0. A limits of 0 always rejects the amount,
			// and a negative limits skips the cap.
			double x = (double)this._vm.RemoveOddment.Value / 100.0;
			double y = this._vm.limits;
			if (this._vm.limits == 0.0 || (this._vm.limits > 0.0 && Math.Round((decimal)x, 2) > Math.Round((decimal)y, 2)))
			{
				this._vm.RemoveOddment = new int?(0);
				this._vm.Receivable = this._vm.OrderAccountsInfo.Ye;
				this._vm.ActualReceipt = this._vm.Receivable;
				return;
			}
			// For example, Ye 1000 and RemoveOddment 250 give a Receivable of 750. A result below
			// zero, or a null result from a null Ye, becomes 0.
			int? num = this._vm.OrderAccountsInfo.Ye - this._vm.RemoveOddment;
			this._vm.Receivable = ((num >= 0) ? num : new int?(0));
			this._vm.ActualReceipt = this._vm.Receivable;
		}

		/// <summary>
		/// Closing here leaves result false.
		/// </summary>
		private void CancelClick(object sender, RoutedEventArgs e)
		{
			base.Close();
		}
	}
}
