using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
namespace ALMERO.FrontManage.ChildView
{
	/// <summary>
	/// Dialog for changing a reserved dish; the outcome lives in VM, which the caller reads after
	/// closing.
	/// </summary>
	public class ReserveAlterDish : MetroWindow, IComponentConnector
	{
		public ReserveAlterDishVM VM;

		internal Grid gd1;

		internal ListView checkedListView1;

		internal Border boder;

		internal ItemsControl itemsControl;

		private bool _contentLoaded;

		/// <summary>
		/// No Owner is set here, unlike the payment dialogs.
		/// </summary>
		public ReserveAlterDish(SelectDishInfoModel dish, SelectDishVM selectDishVM)
		{
			this.InitializeComponent();
			this.VM = new ReserveAlterDishVM(dish, selectDishVM);
			base.DataContext = this.VM;
			// Only the exact "CloseReserveAlterDishView" message closes it; other strings are
			// ignored.
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseReserveAlterDishView")
				{
					base.Close();
				}
			});
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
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
			Uri resourceLocator = new Uri("/ALMERO.FrontManage;component/childview/reservealterdish.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.gd1 = (Grid)target;
				return;
			case 2:
				this.checkedListView1 = (ListView)target;
				return;
			case 3:
				this.boder = (Border)target;
				return;
			case 4:
				this.itemsControl = (ItemsControl)target;
				return;
			case 5:
				((Button)target).Click += new RoutedEventHandler(this.Cancel_Click);
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}
	}
}
