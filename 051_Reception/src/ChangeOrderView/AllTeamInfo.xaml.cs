/*
 * A modal window for choosing room-opening information. Its AllTeamInfoVm is the DataContext and
 * reloads pages through the pager. The window closes itself when it receives one of two strings
 * through the default MVVM Light messenger. isCancel records which string closed it.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;
using MELREVIO.Client.Services;
using System.Windows;
using Reception.ViewModel;
using Common.Control;
using Telerik.Windows.Controls.GridView;

namespace Reception.ChangeOrderView
{
    /// <summary>
    /// 手动选开房信息
    /// </summary>
    public partial class AllTeamInfo : RadWindow
    {
        /// <summary>
        /// True after a "CloseTeamSearch" message and false after "CloseTeamSearchWithConfirm". It
        /// also stays false if the window is closed any other way.
        /// </summary>
        public bool isCancel = false;
        private ViewModel.AllTeamInfoVm _vm;
        /// <summary>
        /// 手动选开房信息
        /// </summary>
        public AllTeamInfo()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new ViewModel.AllTeamInfoVm();
            DataContext = _vm;
            // This window is registered as the recipient. Strings other than the two checked below
            // are ignored.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, (paraSring) =>
            {
                if (paraSring == "CloseTeamSearch")
                {
                    isCancel = true;
                    this.Close();
                }
                else if (paraSring == "CloseTeamSearchWithConfirm")
                {
                    isCancel = false;
                    this.Close();
                }
            });
        }
        /// <summary>
        ///翻页函数
        /// </summary>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // Falls back to DataContext if the field is null. Nothing happens if neither gives an
            // AllTeamInfoVm.
            if (_vm == null)
            {
                _vm = this.DataContext as AllTeamInfoVm;
            }
            if (_vm != null)
            {
                _vm.Refresh(e.CurrentPageIndex, Common.Constants.Pagesize);
            }
        }
    }
}
