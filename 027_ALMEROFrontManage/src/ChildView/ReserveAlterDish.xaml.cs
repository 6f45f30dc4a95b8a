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
	// 反编译时并入的 InitializeComponent、Connect 与控件字段去掉：由同名 .xaml 编译生成
	public partial class ReserveAlterDish : MetroWindow
	{
		public ReserveAlterDishVM VM;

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
	}
}
