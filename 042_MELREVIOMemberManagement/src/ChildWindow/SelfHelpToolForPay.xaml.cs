/*
 * Hosts a self-service payment dialog over SelfHelpToolForPayModel for three kinds of account
 * source, one constructor each, and reports the outcome through public fields the caller reads
 * after closing. Each constructor makes the main window the owner, builds and binds the model, and
 * listens on the default messenger for the string "CloseSelfHelpToolForPay". When that string
 * arrives the window sets isSuccess, copies its result and closes. On load the grid's columns are
 * rebuilt from the account-type string. Searching enables or disables the add button, and the add
 * button toggles an extra panel while resizing the window.
 */
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.BaseModel;
using log4net;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace MELREVIO.MemberManagement.ChildWindow
{


	// 具名控件的字段、InitializeComponent 与 Connect 由 SelfHelpToolForPay.xaml 经 XAML 编译生成（首次提交在此带着这些生成的成员而缺 .xaml，窗口无从载入）
	public partial class SelfHelpToolForPay : MetroWindow
	{
		/// <summary>
		/// Set once by the constructor and read only in Win_SelfHelpTool_Loaded to choose which
		/// grid columns appear.
		/// </summary>
		private string AccountType;

		/// <summary>
		/// Filled from the view model's Money only by the YUAccounts constructor; it stays 0 on the
		/// unit-account paths.
		/// </summary>
		public decimal actMoney;

		/// <summary>
		/// Stays false until the close message arrives, so a window closed any other way reports no
		/// success.
		/// </summary>
		public bool isSuccess;

		/// <summary>
		/// Filled only by the two unit-account constructors, from the view model's relatedNoList;
		/// otherwise it stays null.
		/// </summary>
		public List<string> relationId;

		public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(SelfHelpToolForPayModel), typeof(SelfHelpToolForPay), new PropertyMetadata(null));

		public SelfHelpToolForPayModel ViewModel
		{
			get
			{
				return (SelfHelpToolForPayModel)base.GetValue(SelfHelpToolForPay.ViewModelProperty);
			}
			set
			{
				base.SetValue(SelfHelpToolForPay.ViewModelProperty, value);
			}
		}

		/// <summary>
		/// Only this path sets an initial window height (430) before the window is shown.
		/// </summary>
		public SelfHelpToolForPay(YUAccounts accounts, AddAccountForPay payAccount, string out_trade_no, int type, string accountType)
		{
			this.InitializeComponent();
			base.Owner = Application.Current.MainWindow;
			this.Win_SelfHelpTool.Height = 430.0;
			this.ViewModel = new SelfHelpToolForPayModel(accounts, payAccount, out_trade_no, type, accountType);
			base.DataContext = this.ViewModel;
			this.AccountType = accountType;
			// The handler matches the exact message text, and any other string sent on the
			// messenger is ignored.
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseSelfHelpToolForPay")
				{
					this.isSuccess = true;
					this.actMoney = this.ViewModel.Money;
					this.Close();
				}
			});
		}

		public SelfHelpToolForPay(HUnitAccount unitAccount, AddAccountForPay payAccount, string out_trade_no, int type, string accountType)
		{
			this.InitializeComponent();
			base.Owner = Application.Current.MainWindow;
			this.ViewModel = new SelfHelpToolForPayModel(unitAccount, payAccount, out_trade_no, type, accountType);
			base.DataContext = this.ViewModel;
			this.AccountType = accountType;
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseSelfHelpToolForPay")
				{
					this.isSuccess = true;
					this.relationId = this.ViewModel.relatedNoList;
					this.Close();
				}
			});
		}

		public SelfHelpToolForPay(THUnitAccount unitAccount, AddAccountForPay payAccount, TUMember member, string out_trade_no, int type, string accountType)
		{
			this.InitializeComponent();
			base.Owner = Application.Current.MainWindow;
			this.ViewModel = new SelfHelpToolForPayModel(unitAccount, payAccount, member, out_trade_no, type, accountType);
			base.DataContext = this.ViewModel;
			this.AccountType = accountType;
			Messenger.Default.Register<string>(this, delegate(string msg)
			{
				if (msg == "CloseSelfHelpToolForPay")
				{
					this.isSuccess = true;
					this.relationId = this.ViewModel.relatedNoList;
					this.Close();
				}
			});
		}

		/// <summary>
		/// Existing columns are cleared first, so a repeated Loaded rebuilds the grid instead of
		/// appending duplicates.
		/// </summary>
		private void Win_SelfHelpTool_Loaded(object sender, RoutedEventArgs e)
		{
			((System.Windows.Controls.DataGrid)this.rgv_addAccount).Columns.Clear();
			// Widths are star shares of the grid. For member recharge, the shares 70, 60, 90, 90
			// and 90 plus the remark's 100 sum to 500, so the card number column gets 70/500,
			// about 14% of the width. An account type matching none of the four branches shows
			// only the remark column.
			if (AccountType == "单位预收款" || AccountType == "单位帐套收款")
			{
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "名称", 
					Width = new DataGridLength(50.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("Name")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "金额", 
					Width = new DataGridLength(50.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("Money")
				});
			}
			else if (AccountType == "会员充值")
			{
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "会员卡号", 
					Width = new DataGridLength(70.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("CardNo")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "姓名", 
					Width = new DataGridLength(60.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("Name")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "充值金额", 
					Width = new DataGridLength(90.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("Money")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "赠送金额", 
					Width = new DataGridLength(90.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("GiftMoney")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "充值赠送合计", 
					Width = new DataGridLength(90.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("TotalMoney")
				});
			}
			else if (AccountType == "预订订单收订金")
			{
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "姓名", 
					Width = new DataGridLength(60.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("Name")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "预订时间", 
					Width = new DataGridLength(60.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("CreateTime")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "预抵时间", 
					Width = new DataGridLength(130.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("ArrivalTime")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "金额", 
					Width = new DataGridLength(130.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("Money")
				});
			}
			else if (AccountType == "订单收款")
			{
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "桌号", 
					Width = new DataGridLength(60.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("TableNum")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "人数", 
					Width = new DataGridLength(60.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("Num")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "开台时间", 
					Width = new DataGridLength(130.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("CreateTime")
				});
				this.rgv_addAccount.Columns.Add(new DataGridTextColumn
				{
					Header = "金额", 
					Width = new DataGridLength(130.0, DataGridLengthUnitType.Star), 
					Binding = new System.Windows.Data.Binding("Money")
				});
			}
			// Appended after every branch, so the remark is always the last column.
			this.rgv_addAccount.Columns.Add(new DataGridTextColumn
			{
				Header = "备注", 
				Width = new DataGridLength(100.0, DataGridLengthUnitType.Star), 
				Binding = new System.Windows.Data.Binding("Remark")
			});
		}

		private void Btn_Search_Click(object sender, RoutedEventArgs e)
		{
			// ExcSearchCommand's boolean result alone decides whether adding an account is
			// allowed, and a failed search disables the button again.
			if (this.ViewModel.ExcSearchCommand())
			{
				this.btn_addAccount.IsEnabled = true;
			}
			else
			{
				this.btn_addAccount.IsEnabled = false;
			}
		}

		private void btn_addAccount_Click(object sender, RoutedEventArgs e)
		{
			// Showing the add panel sets the height to 530 and hiding it sets 400, whatever height
			// the window started with.
			if (this.gd_addAccount.Visibility == Visibility.Collapsed)
			{
				this.Win_SelfHelpTool.Height = 530.0;
				this.gd_addAccount.Visibility = Visibility.Visible;
			}
			else
			{
				this.Win_SelfHelpTool.Height = 400.0;
				this.gd_addAccount.Visibility = Visibility.Collapsed;
			}
		}
	}
}
