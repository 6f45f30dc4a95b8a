using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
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
	/// Dialog for voiding a settlement; result is true only after "CloseRepealAccounts".
	/// </summary>
	// 反编译时并入的 InitializeComponent、Connect 与控件字段去掉：由同名 .xaml 编译生成
	public partial class RepealAccountsView : MetroWindow
	{
		public bool result;

		private RepealAccountsVM _vm;

		public RepealAccountsView(OrderAccountsSet accountSet, YUAccounts accounts)
		{
			this.InitializeComponent();
			this.Owner = Application.Current.MainWindow;
			this._vm = new RepealAccountsVM(accountSet, accounts);
			base.DataContext = this._vm;
			// Only "CloseRepealAccounts" closes the window and sets result to true.
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseRepealAccounts")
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
