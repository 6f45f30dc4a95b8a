/*
 * Code-behind for the out-of-stock view. Selecting a dish type in the tree searches the view model
 * by that type's TypeCode.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.View
{
	public partial class OutOfStockView : UserControl
	{
		private OutOfStockVM _VM;

		public OutOfStockView()
		{
			this.InitializeComponent();
            this._VM = new OutOfStockVM();
			base.DataContext = this._VM;
		}

		private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			DishTypeModel _dirModel = this.tree.SelectedItem as DishTypeModel;
			// A cleared selection, or a node that is not a DishTypeModel, leaves the current
			// results unchanged.
			if (_dirModel == null)
			{
				return;
			}
			this._VM.Search(_dirModel.TypeCode);
		}
	}
}
