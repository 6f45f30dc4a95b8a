/*
 * Code-behind for a table-selection dialog built from tartable. Changing the combo box refreshes
 * the view model. A messenger signal closes the window.
 */
using ALMERO.FrontManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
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
	/// Dialog for picking tables to merge or transfer with; the caller reads _VM.RetItemList after
	/// closing.
	/// </summary>
	// 反编译时并入的 InitializeComponent、Connect 与控件字段去掉：由同名 .xaml 编译生成
	public partial class SelectMergeTarnsTable : MetroWindow
	{
		public SelectTarnsMergeTableVM _VM;

		public SelectMergeTarnsTable(string tartable)
		{
			this.InitializeComponent();
			this._VM = new SelectTarnsMergeTableVM(tartable);
			base.DataContext = this._VM;
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseSelectTarnsMerge")
				{
					base.Close();
				}
			});
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			// Nulling RetItemList lets the caller tell a cancel apart from a confirmed selection.
			this._VM.RetItemList = null;
			base.Close();
		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Every selection change triggers a full Refresh on the view model.
			this._VM.Refresh();
		}
	}
}
