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
	public class SelectMergeTarnsTable : MetroWindow, IComponentConnector
	{
		public SelectTarnsMergeTableVM _VM;

		internal TextBox table;

		internal CheckDataGrid dataGrid;

		private bool _contentLoaded;

		public SelectMergeTarnsTable(string tartable)
		{
			this.InitializeComponent();
			this._VM = new SelectTarnsMergeTableVM(tartable);
			base.DataContext = this._VM;
			// Only "CloseSelectTarnsMerge" closes it; other strings are ignored.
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
			// A null RetItemList tells the caller the dialog was cancelled.
			this._VM.RetItemList = null;
			base.Close();
		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Any change of the combo box reloads the table list.
			this._VM.Refresh();
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			Uri resourceLocator = new Uri("/ALMERO.FrontManage;component/childview/selectmergetarnstable.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				((ComboBox)target).SelectionChanged += new SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
				return;
			case 2:
				this.table = (TextBox)target;
				return;
			case 3:
				this.dataGrid = (CheckDataGrid)target;
				return;
			case 4:
				((Button)target).Click += new RoutedEventHandler(this.Cancel_Click);
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}
	}
}
