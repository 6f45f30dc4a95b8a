/*
 * Shows a user-selection dialog built from a list of warehouse managers. Its view model is the
 * DataContext, closing the dropdown triggers a Refresh, and a messenger string closes the window.
 */
using System;
using System.Windows.Markup;

using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;
using StockModels.ModelSet;
using System.Windows;
using ALMERO.StockManage.ViewModel;



namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// SelectedUserView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectedUserView : MetroWindow
    {
        public SelectedUserVM _vm;

        public SelectedUserView(List<WarehouseManagerModel> warehouseManagerList)
        {
            InitializeComponent();
            _vm = new SelectedUserVM(warehouseManagerList);
            DataContext = _vm;
            // Every instance registered here closes when the default messenger sends exactly
            // "CloseSelectedUserView".
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseSelectedUserView")//关闭SelectedUserView窗口
                {
                    Close();
                }
            });
        }

        private void ComboBox_DropDownClosed(object sender, System.EventArgs e)
        {
            _vm.Refresh();
        }
    }
}
