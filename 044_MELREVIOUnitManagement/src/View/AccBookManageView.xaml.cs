/*
 * Code-behind for the account book page: it creates an AccBookManageVM as the DataContext and
 * forwards paging, searching, filter changes and printing to it. It opens child windows for
 * adding, editing and viewing details. Add and edit open as modal dialogs and reload page 1 when
 * they close. Settling is gated by a platform-specific permission and a confirmation prompt.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Hotel;
using System.Windows.Documents;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.UnitManagement.ViewModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.CustomControls;

namespace MELREVIO.UnitManagement.View
{
    /// <summary>
    /// AccBookManageView.xaml 的交互逻辑
    /// </summary>
    public partial class AccBookManageView : UserControl
    {
        private AccBookManageVM _VM;

        public AccBookManageView()
        {
            InitializeComponent();
            _VM = new AccBookManageVM();
            this.DataContext = _VM;
        }
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _VM.Refresh(e.CurrentPageIndex);
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            HAccountBook model = new HAccountBook();
            // The new record is created with State "0" before the dialog sees it; the false flag
            // passed alongside it marks the dialog as an add rather than an edit.
            model.State = "0";
            AddAccBookView accBookWindow = new AddAccBookView(false, model);
            // ShowDialog blocks until the window closes, so the refresh below runs only afterwards
            // and always returns to page 1, whatever page was shown before.
            accBookWindow.ShowDialog();
            _VM.Refresh(1);
        }

        //编辑按键
        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            // Edits whichever item the view model currently holds as selected, with the edit flag
            // set to true.
            AddAccBookView accBookWindow = new AddAccBookView(true, _VM.HAccountBookItem);
            accBookWindow.ShowDialog();
            _VM.Refresh(1);
        }

        //结账
        private void SettleAcc_Click(object sender, RoutedEventArgs e)
        {
            //结账-撤销结账
            if (_VM.HAccountBookItem.State == "1")
            {
                // Only Platform 1 and 2 have a permission check; any other Platform value goes
                // straight to the confirmation prompt.
                if ((_VM.Platform == 1 && !StockUsers.VerifyRolePerm("TSQX0054"))
                    || (_VM.Platform == 2 && !StockUsers.VerifyRolePerm(ALMERO.Common.Constants.CYTSQX0026)))
                {
                    // A user without the permission can still proceed if the authority dialog
                    // succeeds. The dialog receives both permission codes and the current user's
                    // site code.
                    CommonWindows.View.VerifyAuthority authority = new CommonWindows.View.VerifyAuthority(new string[] {"TSQX0054", ALMERO.Common.Constants.CYTSQX0026},StockUsers.GetStockUser().SiteCode)
                    {
                        Owner = System.Windows.Application.Current.MainWindow,
                    };
                    authority.ShowDialog();
                    if (!authority.IsSuccess)
                    {
                        return;
                    }
                }
                // Closing the message box without answering yields null, which the != true test
                // treats the same as a refusal.
                bool? dia = UMessageBox.Show(ALMERO.Common.Constants.TOOLTIPTITLE, "确定撤销结账?"); 
                if (dia != true)
                {
                    return;
                }
            }
            // Any State other than "1" reaches this call directly, with no prompt.
            _VM.EditSettleAcc();
        }

        //门市协议挂账明细
        private void GuaRadDetail_Click(object sender, RoutedEventArgs e)
        {
            // The handler acts only when the click came from a Hyperlink, so clicks from other
            // elements in the same area are ignored.
            if (e.OriginalSource is Hyperlink)
            {
                AccListView accListView = new AccListView(_VM.HAccountBookItem);
                accListView.ShowDialog();
            }
        }

        //直销协议明细
        private void SettleReadDetail_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Hyperlink)
            {
                SettlementListView sett = new SettlementListView(_VM.HAccountBookItem);
                sett.ShowDialog();
            }
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            _VM.Refresh(1);
        }
        private void SelectStateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes with nothing removed, such as the first selection when the list
            // loads, do not trigger a reload.
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1);
            }
        }

        private void Print_OnClick(object sender, RoutedEventArgs e)
        {
            //自定义打印格式
            _VM.PrintUnitAccClearMethod();
        }

    }
}
