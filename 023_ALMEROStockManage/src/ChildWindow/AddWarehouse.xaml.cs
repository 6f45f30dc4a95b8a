/*
 * A dialog to create or edit a warehouse, owned by the main window and bound to an AddWarehouseVM.
 * Save validates the bg element, then calls Edit or Save according to the edit flag. It reacts to
 * the returned string: "成功" shows success and closes, "失败" shows an error and keeps the window
 * open, and any other text is shown as a warning.
 */
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;

using MELREVIO.Controls.ValidationRules;
using MahApps.Metro;
using MahApps.Metro.Controls;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;
namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddWarehouse.xaml 的交互逻辑
    /// </summary>
    public partial class AddWarehouse : MetroWindow
    {
        private AddWarehouseVM _vm;
        /// <summary>
        /// Kept from the constructor so Save_Click can choose Edit or Save.
        /// </summary>
        bool _isEdit;
        public AddWarehouse(WarehouseModel warehouseSvcModel, bool isEdit)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            if (isEdit)
            {
                this.Title = "修改仓库";
            }
            _isEdit = isEdit;
            _vm = new AddWarehouseVM(warehouseSvcModel, isEdit);
            DataContext = _vm;
        }

        private void SaveUpdate_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // If validation of bg fails, nothing is saved, no message is shown here and the window
            // stays open.
            bool ok = ValidationFunc.Validation(bg);
            string sSaveType = "";
            if (ok)
            {
                if (_isEdit)
                {
                    sSaveType = _vm.Edit();
                }
                else
                {
                    sSaveType = _vm.Save();
                }
                // The result is matched against exact strings returned by the view model.
                if (sSaveType == "成功")
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("成功");
                    this.Close();
                }
                else if (sSaveType == "失败")
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowErrorBox("失败");
                }
                else
                {
                    // Any other returned text is shown as a warning, and the window stays open so
                    // the input can be corrected.
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(sSaveType);
                }
            }
        }

    }
}
