/*
 * Builds the window that shows one member card's details and saves them. The constructor takes a
 * card number and a card state and enables or disables the card action buttons by that state. It
 * then hides buttons and tabs according to the user's version, business source and hotel code, and
 * creates and binds AddMemberUserVM. The save button runs Validate on the form and calls the view
 * model's save only if every check passes. Any sender can close the window by sending the string
 * "CloseAddMemberUser" through MvvmLight's default Messenger.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared;
using ALMERO.SvcModel.Dining;
using MELREVIO.MemberManagement.ServerConnect;
using MahApps.Metro.Controls;
using SysConnect = MELREVIO.MemberManagement.ServerConnect.SysConnect;
using HotelConnect = MELREVIO.MemberManagement.ServiceConnect.HotelConnect;

namespace MELREVIO.MemberManagement.ChildView
{
    /// <summary>
    /// AddMemberUserView.xaml 的交互逻辑
    /// </summary>
    public partial class AddMemberUserView : MetroWindow
    {
        #region 视图模型属性
        /// <summary>
        /// 视图模型
        /// </summary>

        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(AddMemberUserVM), typeof(AddMemberUserView));

        /// <summary>
        /// 获取或设置视图模型
        /// </summary>

        public AddMemberUserVM ViewModel
        {
            get
            {
                return (AddMemberUserVM)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Kept so that TabControl_SelectionChanged can repeat the constructor's state check for
        /// btnValidation each time the tab changes.
        /// </summary>
        private int _carState;

        public AddMemberUserView(string cardNo, int carState)
        {
            this.InitializeComponent();
            _carState = carState;
            //卡状态
            if (carState != 1)
            {
                // Any state other than 1 disables the seven card action buttons. State 2 also
                // disables ZhuXiao, 3 disables GuaShi, and 0 disables both and collapses
                // btnValidation. Every other non-zero state makes btnValidation visible.
                Huanka.IsEnabled = false;
                BuKa.IsEnabled = false;
                GaiMiMa.IsEnabled = false;
                ZenJian.IsEnabled = false;
                ChongZhi.IsEnabled = false;
                DuiHuan.IsEnabled = false;
                ShengJi.IsEnabled = false;
                if (carState == 2)
                    ZhuXiao.IsEnabled = false;
                else if (carState == 3)
                    GuaShi.IsEnabled = false;
                else if (carState == 0)
                {
                    ZhuXiao.IsEnabled = false;
                    GuaShi.IsEnabled = false;
                    btnValidation.Visibility = Visibility.Collapsed;
                }
                if (carState != 0)
                {
                    btnValidation.Visibility = System.Windows.Visibility.Visible;
                }
            }
            //根据版本来控制是否显示升级会员按钮
            if (StockUsers.VerifyByVersiontype(StockUsers.GetVersionType()).AdvancedMarketingInterFace == false)
            {
                ShengJi.Visibility = Visibility.Collapsed;
            }
            // The view model must exist before the hotel code block below, which reads its
            // SelectMemberType. DataContext gets the same instance that the ViewModel property
            // holds.
            ViewModel = new AddMemberUserVM(this, cardNo);
            this.DataContext = ViewModel;
            //如果是酒店版就不显示会管-重信息选项卡
            if (StockUsers.GetStockUser().BusinessSource?.CompareTo((short)2) == 0)
            {
                // BusinessSource is nullable, so a null value makes the ?. call yield null, which
                // is not 0, and the tab stays visible.
                Tbi_hf.Visibility = Visibility.Collapsed;
                HuanFang.Visibility = Visibility.Collapsed;
            }

            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseAddMemberUser")
                {
                    this.Close();
                }
            });
            if (string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode))
            {
                // An empty hotel code collapses btnValidation even when the card state made it
                // visible above.
                btnValidation.Visibility = System.Windows.Visibility.Collapsed;
                btnStack.Visibility = Visibility.Collapsed;
            }
            else
            {
                //判断是否开启提现功能
                TiXian.Visibility = Visibility.Collapsed;
                // TiXian is decided once, from the member type selected when the view model was
                // built. A null type leaves it collapsed.
                if (this.ViewModel.SelectMemberType != null && this.ViewModel.SelectMemberType.CashOut == 1)
                {
                    TiXian.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// 标签页切换时显示应该显示的按钮组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The first selection, when no tab was deselected, returns early and keeps the
            // visibility the constructor set.
            if (e.RemovedItems.Count == 0)
                return;
            // Only the first tab shows btnValidation, and only for a card state other than 0 with
            // a non-empty hotel code, which matches the constructor's rules.
            if (Tbc_Member.SelectedIndex == 0 && _carState != 0 && !string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode))
            {
                btnValidation.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                btnValidation.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void btnValidation_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                ViewModel.ExecuteCommandSave();
            }
        }
        /// <summary>
        /// 表单验证
        /// </summary>
        /// <returns></returns>
        private bool Validate()
        {
            // The checks run in order and stop at the first failure, which shows one warning and
            // returns false.
            if (Tb_Name.Text == "")
            {
                NotificationShow.ShowWarningBox("请输入姓名！");
                return false;
            }
            if (this.ViewModel.SelectMemberType == null || this.ViewModel.SelectMemberType.TypeCode == null)//会员卡类型
            {
                NotificationShow.ShowWarningBox("请选择卡类型！");
                return false;
            }
            if (string.IsNullOrEmpty(this.telText.Text))
            {
                NotificationShow.ShowWarningBox("手机号码不能为空！");
                return false;
            }
            // The trimmed number must be 1 followed by exactly ten digits. "10000000000" passes,
            // and " 10000000000 " passes after Trim. A ten-digit entry fails here, and so does a
            // whitespace-only entry that got past the empty check.
            if (!System.Text.RegularExpressions.Regex.IsMatch(this.telText.Text.Trim(), "^1[0-9]{10}$"))
            {
                NotificationShow.ShowWarningBox("手机号码格式不正确！");
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.Tb_Cert.Text))
            {
                NotificationShow.ShowWarningBox("请输入证件号码！");
                return false;
            }
            return true;
        }
    }
}
