/*
 * Code-behind for the member list. It creates a MemberInfoManageVM as DataContext, then sets the
 * visibility and enabled state of the add, recharge and import buttons. These depend on the
 * link-hotel version, the user's HotelCode and IsLink, and role permissions. Most handlers open a
 * modal child window (member details, import, add, recharge) and then reload the list through
 * Refresh or SearchMethod. Paging, the own-hotel checkbox and list filter changes also go through
 * Refresh.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ViewModel;
using ALMERO.Common;
using ALMERO.SvcModel.Member;
using MELREVIO.MemberManagement.ChildView;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.Shared.UserCommon;
using MELREVIO.MemberManagementChildView;

namespace MELREVIO.MemberManagement.View
{
    /// <summary>
    /// MemberInfoManageView.xaml 的交互逻辑
    /// </summary>
    public partial class MemberInfoManageView
    {
        private MemberInfoManageVM _VM;
        public MemberInfoManageView()
        {
            InitializeComponent();
            this._VM = new MemberInfoManageVM();
            DataContext = _VM;
            // isShow ends up false only in the link-hotel version for a user with no HotelCode.
            // Such a user also loses the own-hotel checkbox, with IsShowTheHotelMember set to
            // false.
            bool isShow = false;
            if (SysConnect.IsLinkHotelVesion())
            {
                if (!string.IsNullOrEmpty(StockUsers.GetStockUser().HotelCode))
                    isShow = true;
                else
                {
                    this.Cb_Only.Visibility = Visibility.Collapsed;
                    _VM.IsShowTheHotelMember = false;
                }
            }
            else
            {
                isShow = true;
            }
            if (!isShow)
            {
                this.Bt_Add.Visibility = Visibility.Collapsed;
                this.Bt_Recharge.Visibility = Visibility.Collapsed;
                this.Bt_Import.Visibility = Visibility.Collapsed;
            }

            // Permission checks apply only when the user's IsLink is 0 in the link-hotel version.
            // Here the buttons are disabled rather than hidden, and the VM's Paltform picks which
            // codes are checked.
            if (StockUsers.GetStockUser().IsLink == 0 && SysConnect.IsLinkHotelVesion())
            {
                if (this._VM.Paltform == 1)//直营
                {
                    if (!StockUsers.VerifyRolePerm("TSQX0002"))
                        this.Bt_Add.IsEnabled = false;
                    if (!StockUsers.VerifyRolePerm("TSQX0017"))
                        this.Bt_Recharge.IsEnabled = false;
                }
                else if (this._VM.Paltform == 2)//加盟
                {
                    if (!StockUsers.VerifyRolePerm("CYTSQX0022"))
                        this.Bt_Add.IsEnabled = false;

                    if (!StockUsers.VerifyRolePerm("CYTSQX0047"))
                        this.Bt_Recharge.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// 会员基础资料单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManagerInfo_Click(object sender, RoutedEventArgs e)
        {
            // Only clicks that come from a Hyperlink open the details window; other clicks in the
            // same element are ignored.
            if (e.OriginalSource is Hyperlink)
            {
                string cardNo = this._VM.MemberItem.CardNo;
                // MemberState.Value requires the selected member to have a state value.
                int memberState = this._VM.MemberItem.MemberState.Value;
                Window Info = new AddMemberUserView(cardNo, memberState);
                Info.Owner = Application.Current.MainWindow;
                Info.ShowDialog();
                // Reloads at the page index and size currently held by Page.PageUtil, so the user
                // stays on the same page after editing.
                this._VM.Refresh(this._VM.Page.PageUtil.PageIndex, this._VM.Page.PageUtil.Pagesize);
            }
        }



        /// <summary>
        /// 单击导入按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            if (this._VM != null)
            {
                var importView = new MemberImportView();
                importView.ShowDialog();
                // The list reloads from the first page only when the import window sets resultMsg.
                // Otherwise nothing changes.
                if (importView.resultMsg)
                {
                    NotificationShow.ShowSuccessBox("成功");
                    this._VM.Refresh(Constants.PageIndex, Constants.PageSize);

                }
            }
        }



        /// <summary>
        /// 新增会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // The add permission is checked again at click time. A user without it gets a warning
            // and no authority dialog, unlike recharge.
            if ((_VM.Paltform == 2 && !StockUsers.VerifyRolePerm(Constants.CYTSQX0022)) ||
                (_VM.Paltform == 1 && !(StockUsers.VerifyRolePerm("TSQX0002"))))
            {
                NotificationShow.ShowWarningBox("该用户没有此权限！");
                return;
            }
            else
            {
                Window Info = new AddMemberManagerView();
                Info.Owner = Application.Current.MainWindow;
                Info.ShowDialog();

                // The search reruns after the add window closes, whether or not a member was
                // saved.
                this._VM.SearchMethod();
            }
        }

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddRecharge_Click(object sender, RoutedEventArgs e)
        {
            var radMemberItem = this._VM.MemberItem;
            // The checks run in order: expired (EffectiveState 1), lost, then logged out. The
            // first match shows its warning and stops the recharge.
            if ((int?)radMemberItem.EffectiveState == 1)
            {
                NotificationShow.ShowWarningBox("该会员已过期,不能充值！");
                return;
            }
            if ((int?)radMemberItem.MemberState == (int)TUMemberStateEnum.Lost)
            {
                NotificationShow.ShowWarningBox("该会员已挂失,不能充值！");
                return;
            }
            if ((int?)radMemberItem.MemberState == (int)TUMemberStateEnum.Logout)
            {
                NotificationShow.ShowWarningBox("该会员已注销,不能充值！");
                return;
            }

            // The platform here comes from the user's BusinessSource, defaulting to 1 when null,
            // not from the VM's Paltform. The authority dialog is offered both recharge codes
            // together with the user's HotelCode.
            var platform = StockUsers.GetStockUser().BusinessSource ?? 1;
            if ((platform == 2 && !StockUsers.VerifyRolePerm(Constants.CYTSQX0047)) ||
                (platform == 1 && !StockUsers.VerifyRolePerm("TSQX0017")))
            {
                var VerityDialog = new VerifyAuthority(
                    new string[] { Constants.CYTSQX0047, "TSQX0017" }
                    , StockUsers.GetStockUser().HotelCode)
                { Owner = Application.Current.MainWindow };
                VerityDialog.ShowDialog();
                if (!VerityDialog.IsSuccess)
                {
                    return;
                }
            }

            // With no member Id, the recharge window opens with a null card number so a member can
            // be chosen there. The list reloads only if that window reports HasResult.
            if (!radMemberItem.Id.HasValue)
            {//弹出选择会员类型的窗口
                RechargeActionView nextrechargeAction
                    = new RechargeActionView(null, 0) { Owner = Application.Current.MainWindow };
                nextrechargeAction.ShowDialog();
                if (nextrechargeAction.HasResult)
                {
                    this._VM.SearchMethod();
                }
            }
            else
            {
                // The member type is looked up by the member's TypeCode and the first match is
                // used. A Recharge value of 0 blocks recharging.
                var memberType = MemberManagement.ServerConnect.SysConnect.SearchMemberType(new MemberTypeModel()
                {
                    TypeCode = radMemberItem.MemberType
                }).First();
                if (memberType.Recharge == 0)
                {
                    NotificationShow.ShowWarningBox("该会员不允许充值");
                    return;
                }
                Window rechargeAction = new RechargeActionView(radMemberItem.CardNo, 0) { Owner = Application.Current.MainWindow };
                rechargeAction.ShowDialog();
                // This path reloads after the recharge window closes, whatever its outcome.
                this._VM.SearchMethod();
            }


        }

        /// <summary>
        /// 换页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // Takes the new index from the pager but always uses Constants.PageSize.
            this._VM.Refresh(e.CurrentPageIndex, Constants.PageSize);
        }

        /// <summary>
        /// 是否显示本酒店会员的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MemberClick(object sender, RoutedEventArgs e)
        {
            this._VM.Refresh(Constants.PageIndex, Constants.PageSize);
        }

        private void RadListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An initial selection has no removed items, so the list reloads only on a real filter
            // change.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (this._VM != null)
                this._VM.Refresh(Constants.PageIndex, Constants.PageSize);
        }
    }
}
