/*
 * Runs the dialog that adds or edits a table area. The constructor builds an AddAreaManageVM from
 * the given model and edit flag, binds it as DataContext, and makes the main window the owner. On
 * save, Validation runs over the bg binding group first. Then Edit or Save is called on the view
 * model, and its returned string picks which notification is shown. Changing the business-site
 * combo passes the chosen business to the view model.
 */
using MahApps.Metro.Controls;
using System;
using System.Linq;
using ALMERO.SysConfig.ViewModel;
using ALMERO.SvcModel.Dining;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common;
using MELREVIO.Controls.NotificationShowMessage;
using System.Windows.Data;

namespace ALMERO.SysConfig.ChildWindow
{
    public partial class AddAreaManage : MetroWindow
    {
        private AddAreaManageVM _vm;
        /// <summary>
        /// Set once in the constructor; it decides whether Save_CliCk calls Edit or Save on the
        /// view model.
        /// </summary>
        private bool _isEdit;

        public AddAreaManage(TableAreaModel tableAreaSvcModel, bool isEdit)
        {
            this.InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            _isEdit = isEdit;
            _vm = new AddAreaManageVM(tableAreaSvcModel, isEdit);
            this.DataContext = _vm;
            if (isEdit)
            {
                this.Title = "修改区域";
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save_CliCk(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                string result="";
                if (_isEdit)
                {
                    result = _vm.Edit();
                }
                else
                {
                    result = _vm.Save();
                }
                // The branch depends on the returned text. A suffix of Constants.ERROR2 shows a
                // warning. Exactly Constants.SUCCESS shows success and is the only case that
                // closes the window. One fixed message gets its own warning, and anything else is
                // an error box. The suffix test runs first, so text ending in ERROR2 never reaches
                // the other branches.
                if (result.EndsWith(Constants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(result);
                }
                else if (result.Equals(Constants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(result);
                    this.Close();
                }
                else if (result.Equals("所属业态不能为空！"))
                {
                    NotificationShow.ShowWarningBox("所属业态不能为空！");
                }
                else
                {
                    NotificationShow.ShowErrorBox(result);
                }
            }
        }

        /// <summary>
        /// 表单验证
        /// </summary>
        /// <returns></returns>
        public bool Validation()
        {
            bool result = false;
            // Saving is blocked only when some binding expression reports an error, and that field
            // gets focus. If the group reports an error but no expression has one, the form counts
            // as valid.
            if (this.bg.BindingGroup.HasValidationError)
            {
                var bindexpress = this.bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasValidationError);
                if (bindexpress != null)
                {
                    (bindexpress.Target as FrameworkElement).Focus();
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        private void selectBusinessSite_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection that removed nothing, such as the combo's first value, is ignored.
            if (e.RemovedItems.Count > 0)
            {
                var realValue = selectBusinessSite.SelectedItem as ALMERO.SvcModel.User.YUSubjectionBusiness;
                if (realValue == null)
                {
                    return;
                }
                _vm.SelectBusinessByTableCode(realValue);
            }
        }
    }
}
