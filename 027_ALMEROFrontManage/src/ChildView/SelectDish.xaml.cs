/*
 * Code-behind for a dish picker bound to SelectDishVM. Choosing a category in the tree or typing
 * search text each asks the view model to filter, and clearing the text restores AllDishList.
 * Expanders inside grid rows toggle the details of their containing DataGridRow through a
 * visual-tree walk upward. The mouse wheel scrolls the first ScrollViewer found under dataGrid by
 * a fixed step.
 */
using ALMERO.Common.Control;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
namespace ALMERO.FrontManage.ChildView
{
	/// <summary>
	/// Dish picker; search text and the category tree both replace the dish list shown.
	/// </summary>
	// 反编译时并入的 InitializeComponent、Connect 与控件字段去掉：由同名 .xaml 编译生成
	public partial class SelectDish : MetroWindow
	{
		public SelectDishVM _VM;

		public SelectDish(short? isbanquet, short? tableCount, short orderType = 1)
		{
			this.InitializeComponent();
			// orderType is wrapped into short? for the view model.
			this._VM = new SelectDishVM(isbanquet, tableCount, new short?(orderType));
			base.DataContext = this._VM;
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseSelectDishWin")
				{
					base.Close();
				}
			});
		}

		private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// A null selection, or one that is not a DeptsTree, leaves the list unchanged.
			DeptsTree deptsTree = this.tree.SelectedItem as DeptsTree;
			if (deptsTree == null)
			{
				return;
			}
			this._VM.Search(deptsTree);
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			base.Close();
		}

		private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			if (!string.IsNullOrEmpty(textBox.Text))
			{
				this._VM.SearchBy(textBox.Text);
				return;
			}
			// Empty text resets to the full list instead of searching with "".
			this._VM.DishList = this._VM.AllDishList;
		}

		private void Expander_Collapsed(object sender, RoutedEventArgs e)
		{
			this.FindVisualParent<DataGridRow>(sender as Expander).DetailsVisibility = Visibility.Collapsed;
		}

		private void Expander_Expanded(object sender, RoutedEventArgs e)
		{
			this.FindVisualParent<DataGridRow>(sender as Expander).DetailsVisibility = Visibility.Visible;
		}

		/// <summary>
		/// Walks up one parent at a time and returns the first ancestor of type T. The child itself
		/// is never tested, and default(T) is returned when the root is reached.
		/// </summary>
		public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
		{
			DependencyObject parent = VisualTreeHelper.GetParent(child);
			if (parent == null)
			{
				return default(T);
			}
			T t = parent as T;
			if (t != null)
			{
				return t;
			}
			return this.FindVisualParent<T>(parent);
		}

		/// <summary>
		/// Depth-first and pre-order, so each matching child comes before its descendants, and
		/// matches nested inside matches are also collected.
		/// </summary>
		public List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
		{
			List<T> list = new List<T>();
			int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
			for (int i = 0; i <= childrenCount - 1; i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(obj, i);
				if (child is T)
				{
					list.Add((T)((object)child));
				}
				list.AddRange(this.GetChildObjects<T>(child));
			}
			return list;
		}

		private void dataGrid2_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			try
			{
				// The first element is the earliest match in depth-first order, the one nearest
				// dataGrid's root.
				List<ScrollViewer> childObjects = this.GetChildObjects<ScrollViewer>(this.dataGrid);
				if (childObjects.Count > 0)
				{
					ScrollViewer scrollViewer = childObjects[0];
					// A negative Delta scrolls down and any other value scrolls up. The step is
					// always 15, whatever the size of Delta.
					if ((double)e.Delta < 0.0)
					{
						scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + 15.0);
					}
					else
					{
						scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - 15.0);
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
