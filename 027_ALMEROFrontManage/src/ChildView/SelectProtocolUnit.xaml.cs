/*
 * A modal unit picker: the view model loads the paged list, and Save sets Result to true and
 * closes only when a unit is selected and its AttachAmount is not zero.
 */
using System.Windows;
using ALMERO.FrontManage.ViewModel;
using ALMERO.Common;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;
using System.Windows.Controls;
using MELREVIO.CommonBusiness;
namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// 选择协议卡窗口
    /// </summary>
    public partial class SelectProtocolUnit : MetroWindow
    {
        public ViewModel.SelectProtocolUnitVM _vm;
        /// <summary>
        /// Stays false after Cancel or any close that bypasses Save, so it tells the opener whether
        /// _vm.SelectProUnit is a usable choice.
        /// </summary>
        public bool Result;
        public SelectProtocolUnit()
        {
            this.InitializeComponent();
            _vm = new ViewModel.SelectProtocolUnitVM();
            this.DataContext=_vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.SelectProUnit == null)
            {
                NotificationShow.ShowWarningBox("请选择单位！");
                return;
            }

            // A unit whose AttachAmount is exactly zero is refused, and the window stays open.
            if (_vm.SelectProUnit.AttachAmount==0)
            {
                NotificationShow.ShowWarningBox("当前选中单位不允许挂账");
                return;
            }

            Result = true;
            this.Close();
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // The pager passes its new page index and the view model reloads that page.
            _vm.Refresh(e.CurrentPageIndex);
        }

    }
}
