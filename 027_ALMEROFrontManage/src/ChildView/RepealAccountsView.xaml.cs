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
	public class RepealAccountsView : MetroWindow, IComponentConnector
	{
		public bool result;

		private RepealAccountsVM _vm;

		private bool _contentLoaded;

		public RepealAccountsView(OrderAccountsSet accountSet, YUAccounts accounts)
		{
			this.InitializeComponent();
			this.Owner = Application.Current.MainWindow;
			this._vm = new RepealAccountsVM(accountSet, accounts);
			base.DataContext = this._vm;
			// Any string message closes the window, so the caller must check result rather than
			// assume success.
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseRepealAccounts")
				{
					this.result = true;
				}
				base.Close();
			});
		}

		private void CancelClick(object sender, RoutedEventArgs e)
		{
			base.Close();
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri("/ALMERO.FrontManage;component/childview/repealaccountsview.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			if (connectionId != 1)
			{
				this._contentLoaded = true;
				return;
			}
			((Button)target).Click += new RoutedEventHandler(this.CancelClick);
		}
	}
}
