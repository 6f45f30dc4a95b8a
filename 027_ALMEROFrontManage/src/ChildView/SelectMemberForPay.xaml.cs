/*
 * Code-behind for a member-card chooser bound to SelectMemberForPayVM. The confirm button refuses
 * to close until SelectMember is set, then closes with DialogResult true. Cancel closes without
 * setting DialogResult.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Member;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
namespace ALMERO.FrontManage.ChildView
{
	/// <summary>
	/// Dialog for choosing which member card pays; DialogResult is true only when a card was
	/// chosen.
	/// </summary>
	// 反编译时并入的 InitializeComponent、Connect 与控件字段去掉：由同名 .xaml 编译生成
	public partial class SelectMemberForPay : MetroWindow
	{
		public SelectMemberForPayVM _VM
		{
			get;
			private set;
		}

		public SelectMemberForPay(ObservableCollection<MemberModel> members)
		{
			// DataContext is assigned before InitializeComponent, so bindings find the view model
			// as soon as they are created.
			this.Owner = Application.Current.MainWindow;
			this._VM = new SelectMemberForPayVM(members);
			base.DataContext = this._VM;
			this.InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// Without a selection, a warning is shown and the window stays open.
			if (this._VM.SelectMember == null)
			{
				NotificationShow.ShowWarningBox("请选择会员卡！");
				return;
			}
			base.DialogResult = new bool?(true);
			base.Close();
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			// DialogResult stays unset, so a ShowDialog caller gets false.
			base.Close();
		}
	}
}
