/*
 * A table-picking window whose behaviour depends on the type passed to the constructor, while the
 * view model does the searching and selecting. It closes itself when a matching string message
 * arrives through the default messenger, and Cancel clears the view model's result list before
 * closing.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System;
using System.Windows;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// SelectTable.xaml 的交互逻辑
    /// </summary>
    public partial class SelectTable : MetroWindow
    {
        public SelectTableVM _VM;

        /// <summary>
        /// 选择桌台
        /// </summary>
        /// <param name="type">2 为挂单时的加菜</param>
        public SelectTable(int type = 0)
        {
            InitializeComponent();
            _VM = new SelectTableVM(type);
            this.DataContext = _VM;

            // Types 1 and 2 share this title; type 2 also hides the grid's row headers and keeps
            // only column headers.
            if (type == 1 || type == 2)
            {
                this.Title = "选择桌台";
            }
            if (type == 2)
            {
                this.dataGrid.HeadersVisibility = System.Windows.Controls.DataGridHeadersVisibility.Column;
            }
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelectTable")
                {
                    this.Close();
                }
            });
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Clearing RetItemList first means a cancelled window hands back no items.
            _VM.RetItemList = null;
            this.Close();
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Closing the combo box drop-down reruns the search with the current choice.
            _VM.Search();
        }

    }
}
