/*
 * Goods-selection dialog owned by the main window. It records in its view model's State how it was
 * closed, and refreshes the view model whenever either selector changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using DepotManagement.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using Model;

namespace DepotManagement.ChildWindow
{
    public partial class SelectGoodsView
    {
        /// <summary>
        /// Public so the opener can read State afterwards: 1 after Save and 0 after Cancel. Closing
        /// through the "SelectGoodsViewClose" message leaves State unchanged.
        /// </summary>
        public SelectGoodsViewModel _vm;
        private int numState;
        public SelectGoodsView()
        {
            InitializeComponent();

            this.Owner = Application.Current.MainWindow;

            _vm = new SelectGoodsViewModel();
            this.DataContext = _vm;

            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "SelectGoodsViewClose")
                {
                    this.Close();
                }
            });
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            _vm.State = 1;
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            _vm.State = 0;
            this.Close();
        }

        private void selectWarehouse_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both combo boxes trigger the same view-model Refresh, once for each selection
            // change.
            _vm.Refresh();
        }

        private void RadComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _vm.Refresh();
        }

    }
}
