/*
 * Shows an order search bound to its view model; a pager page change reloads that page through
 * Refresh, and a "CloseOrderSearch" string message closes the window.
 */
using System.Windows;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.Controls.CustomControls;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// SelectOrderRoom.xaml 的交互逻辑
    /// </summary>
    public partial class SelectOrderRoom
    {
        private SelectOrderRoomVM _vm;
        private string _type;
        public SelectOrderRoom()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;

            _vm = new SelectOrderRoomVM();
            DataContext = _vm;

            Messenger.Default.Register<string>(this, (paraSring) =>
            {
                if (paraSring == "CloseOrderSearch")
                {
                    this.Close();
                }
            });
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Falls back to DataContext when _vm is unset, and skips the refresh when neither
            // yields a SelectOrderRoomVM.
            if (_vm == null) _vm = DataContext as SelectOrderRoomVM;
            if (_vm != null)
                _vm.Refresh(e.CurrentPageIndex);
        }
    }
}
