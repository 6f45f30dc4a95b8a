/*
 * Code-behind for a dish-return dialog over the given order dishes. When snackFlag is 1,
 * SnackDataGrid is shown instead of dataGrid. When type is 1, the label and title switch to the
 * gifting wording. Cancel sets the view model's state to 0 before closing. The remark button opens
 * OrderRemark modally with a reason category chosen by type and copies its Remark back.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
namespace ALMERO.FrontManage.ChildView
{
	/// <summary>
	/// Dialog for returning dishes, or gifting them when type is 1.
	/// </summary>
	// 反编译时并入的 InitializeComponent、Connect 与控件字段去掉：由同名 .xaml 编译生成
	public partial class ReturnDishView : MetroWindow
	{
		public RetrunDishVM _VM;

		private int _type;

		public ReturnDishView(ObservableCollection<YUOrderDishes> list, YUOrder order, int type = 0, int snackFlag = 0)
		{
			this.InitializeComponent();
			this._VM = new RetrunDishVM(list, order, type, snackFlag);
			base.DataContext = this._VM;
			// The type is kept for AddOrderRemark_Click, which picks the remark category from it.
			this._type = type;
			if (snackFlag == 1)
			{
				this.dataGrid.Visibility = Visibility.Collapsed;
				this.SnackDataGrid.Visibility = Visibility.Visible;
			}
			else
			{
				this.dataGrid.Visibility = Visibility.Visible;
				this.SnackDataGrid.Visibility = Visibility.Collapsed;
			}
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseReturnDishView")
				{
					base.Close();
				}
			});
			if (type == 1)
			{
				this.lb.Content = "赠菜原因";
				base.Title = "赠菜";
			}
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			// Only the cancel path forces state to 0. Closing through the message leaves state as
			// the view model set it.
			this._VM.state = 0;
			base.Close();
		}

		private void AddOrderRemark_Click(object sender, RoutedEventArgs e)
		{
			string remarkType = "退菜原因";
			if (this._type == 1)
			{
				remarkType = "赠送原因";
			}
			OrderRemark orderRemark = new OrderRemark(remarkType);
			orderRemark.Owner = Application.Current.MainWindow;
			orderRemark.ShowDialog();
			// The remark is copied after the child dialog returns, however it was closed.
			this._VM.Remark = orderRemark._VM.Remark;
		}
	}
}
