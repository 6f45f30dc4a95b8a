/*
 * Drives a recharge dialog for one card. The constructor builds a RechargeActionViewModel tied to
 * this window and card number, optionally presets the amount, and stops the view model's auto-read
 * timer when the window closes. Enter keys step focus between the inputs. The confirm button
 * unlocks the authorization-code box only after the amount is positive.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ViewModel;
using log4net;
using MahApps.Metro.Controls;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace MELREVIO.MemberManagement.ChildWindow
{


	/// <summary>
	/// Recharge dialog for one member card; the caller reads HasResult after the window closes to
	/// learn whether a recharge went through.
	/// </summary>
	// 具名控件的字段、InitializeComponent 与 Connect 由 RechargeActionView.xaml 经 XAML 编译生成（首次提交在此带着这些生成的成员而缺 .xaml，窗口无从载入）
	public partial class RechargeActionView : MetroWindow
	{
		internal static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(RechargeActionViewModel), typeof(RechargeActionView), new PropertyMetadata(null));

		internal RechargeActionViewModel ViewModel
		{
			get
			{
				return (RechargeActionViewModel)base.GetValue(RechargeActionView.ViewModelProperty);
			}
			set
			{
				base.SetValue(RechargeActionView.ViewModelProperty, value);
			}
		}

		/// <summary>
		/// A recharge of 0 or less leaves the view model's own default amount untouched; passing
		/// 100m presets RechargeMoney to 100.
		/// </summary>
		public RechargeActionView(string cardNo, decimal recharge = 0.0m)
		{
			this.InitializeComponent();
			this.ViewModel = new RechargeActionViewModel(this, cardNo);
			// Stopping the timer on Closed keeps it from running on after the dialog is gone.
			base.Closed += delegate(object s, EventArgs e)
			{
				this.ViewModel.StopAutoReadTimer();
			};
			if (recharge > 0.0m)
			{
				this.ViewModel.RechargeMoney = recharge;
			}
		}

		public bool HasResult
		{
			get
			{
				return this.ViewModel.HasResult;
			}
		}

		private void RadNumericUpDown_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				this.GiveBox.Focus();
			}
		}

		private void RadButton_Click(object sender, RoutedEventArgs e)
		{
			if (this.ViewModel.RechargeMoney <= 0.0m)
			{
				NotificationShow.ShowWarningBox("充值金额必须大于0!");
				return;
			}
			// The code box is cleared and focused on each valid press so a fresh code is typed.
			// For recharge types 3 and 4 the button caption changes to "reset authorization code".
			this.AuthCode.IsEnabled = true;
			this.AuthCode.Text = "";
			this.AuthCode.Focus();
			if (this.ViewModel.RechargeType == 3 || this.ViewModel.RechargeType == 4)
			{
				this.ViewModel.BtnStr = "重置授权码";
			}
		}

		private void GiftMoneyUpDown_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				this.Remark.Focus();
			}
		}
	}
}
