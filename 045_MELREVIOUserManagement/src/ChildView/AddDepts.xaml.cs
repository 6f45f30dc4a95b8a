/*
 * Dialog window for adding or editing a department. The constructor builds an AddDeptsVM from the
 * department, the edit flag and the parent department, and makes it the DataContext. SaveClick
 * hands off to the view model's Save only after Validation finds no binding error in the bg
 * binding group. The window closes after a successful save or on cancel.
 */
using ALMERO.SvcModel.User;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UserManagement.ViewModel;
using MahApps.Metro.Controls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace MELREVIO.UserManagement.ChildView
{
    /// <summary>
    /// AddDepts.xaml 的交互逻辑
    /// </summary>
    public partial class AddDepts : MetroWindow
    {
        AddDeptsVM _vm;
        bool _isEdit;
        public AddDepts(DeptModel deptModel, bool isEdit, DeptModel parentDeptModel)
        {
            InitializeComponent();
            // An owned window stays above the main window and is minimized with it.
            this.Owner = Application.Current.MainWindow;
            _isEdit = isEdit;
            _vm = new AddDeptsVM(deptModel, isEdit, parentDeptModel);
            DataContext = _vm;
            // Only edit mode replaces the window title.
            if (isEdit)
            {
                Title = "修改部门";
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SaveClick(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
            // The window closes only when Save reports success, so a failed save leaves the dialog
            // open with the user's input intact.
            if (_vm.Save())
            {
                Close();
            }
        }
        }

        private void comboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var cu = (ComboxTreeCommom)e.AddedItems[0];
        }
        public bool Validation()
        {
            bool flag = false;
            // If the binding group does not raise validation errors, no check is made and the form
            // counts as valid.
            if (bg.BindingGroup.NotifyOnValidationError)
            {
                // Only the first binding with an error is handled; UpdateTarget pushes that
                // binding's source value back into its control, and false is returned so nothing
                // is saved.
                var firstError = bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasError);
                if (firstError != null)
                {
                    flag = false;
                    firstError.UpdateTarget();
                }
                else
                {
                    flag = true;
                }
            }
            else
            {
                flag = true;
            }
            return flag;
        }
    }
}
