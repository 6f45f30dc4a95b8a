using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace ALMERO.FrontManage.ChildView
{
	/// <summary>
	/// Refund dialog; result is true only when the view model sent "CloseRefund".
	/// </summary>
	// 反编译时并入的 InitializeComponent、Connect 与控件字段去掉：由同名 .xaml 编译生成
	public partial class RefundView : MetroWindow
	{
		public bool result;

		private RefundVM _vm;

		public RefundView(OrderAccountsSet accountSet, YUAccounts accounts, int operationType)
		{
			this.InitializeComponent();
			// operationType 2 is the return-cash variant and only changes the title here.
			if (operationType == 2)
			{
				base.Title = "退现";
			}
			this.Owner = Application.Current.MainWindow;
			this._vm = new RefundVM(accountSet, accounts, operationType);
			base.DataContext = this._vm;
			// Only "CloseRefund" closes the window and marks success.
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseRefund")
				{
					this.result = true;
					base.Close();
				}
			});
		}

		private void CancelClick(object sender, RoutedEventArgs e)
		{
			base.Close();
		}
	}
}
