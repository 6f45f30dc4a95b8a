/*
 * Opens a dialog for adding a new goods category or editing an existing one. Both constructors
 * create an AddGoodCategoryViewModel, set its isEdit flag, attach the dialog to the main window
 * when there is one, and bind the view model. Both save buttons validate the bg element before
 * calling Save. A plain save closes the dialog on success, while save-and-continue resets the form
 * for another entry.
 */
using DepotManagement.ViewModels;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.Utils;
using System.Windows;

namespace DepotManagement.ChildWindow
{
    /// <summary>
    /// 增加货品类别
    /// </summary>
    public partial class AddGoodCategory 
    {

        private AddGoodCategoryViewModel vm;
        /// <summary>
        /// 新增构造
        /// </summary>
        public AddGoodCategory()
        {
            this.InitializeComponent();
            this.Header = "新增类别";
            vm = new AddGoodCategoryViewModel();
            // Marks the view model as holding a new entry. Save-and-continue writes the same false
            // value after each successful save.
            vm.isEdit = false;
            // The owner is only assigned when a main window exists; otherwise the dialog opens
            // without one.
            if (Application.Current.MainWindow != null)
            {
                this.Owner = Application.Current.MainWindow;
            }
            this.DataContext = vm;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="category"></param>
        public AddGoodCategory(TWCommodityCategory category)
        {
            this.InitializeComponent();
            this.Header = "修改类别";
            vm = new AddGoodCategoryViewModel(category);
            // The view model built from the passed category is marked as editing it.
            vm.isEdit = true;
            if (Application.Current.MainWindow != null)
            {
                this.Owner = Application.Current.MainWindow;
            }
            this.DataContext = vm;
        }



        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            // When validation fails, Save is not called and the dialog stays open so the user can
            // correct the input.
            if (MELREVIO.Controls.ValidationRules.ValidationFunc.Validation(this.bg))
            {
                if (vm.Save())
                
                    this.Close();
            }
        }

        /// <summary>
        /// 保存并继续
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_saveandcontinue_Click(object sender, RoutedEventArgs e)
        {
            if (MELREVIO.Controls.ValidationRules.ValidationFunc.Validation(this.bg))
            {
                if (vm.Save())
                {
                    // Switches to add mode before the reset, so the cleared form is treated as a
                    // new entry even when the dialog was opened for editing.
                    vm.isEdit = false;
                    vm.Reset();
                }

            }


        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
