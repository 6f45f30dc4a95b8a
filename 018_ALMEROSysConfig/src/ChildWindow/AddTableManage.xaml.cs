/*
 * Backs the table add/edit window. One AddTableManageVM, built from the table, the edit flag and
 * the table area, serves both modes, and the stored _isEdit flag decides whether saving calls Edit
 * or Save. Either call runs only after binding-group validation passes, and the window closes only
 * when it returns true. Changing the business site passes the new site to the view model's
 * SelectBusinessByTableCode.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;
using MahApps.Metro.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    //  AddTableManage.xaml 的交互逻辑
    public partial class AddTableManage : MetroWindow
    {
        private readonly AddTableManageVM _vm;
        private readonly bool _isEdit;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableSvcModel"></param>
        /// <param name="isEdit"></param>
        /// <param name="tableArea"></param>
        public AddTableManage(TableModel tableSvcModel, bool isEdit, TableAreaModel tableArea)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _isEdit = isEdit;
            _vm = new AddTableManageVM(tableSvcModel, isEdit, tableArea);
            this.DataContext = _vm;
            if (isEdit)
            {
                this.Title = "修改桌台";
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Save_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.Validation())
            {
                // A failed Edit or Save leaves the window open so the user can correct the data.
                if (_isEdit)
                {
                    if (_vm.Edit())
                    {
                        Close();
                    }
                }
                else
                {
                    if (_vm.Save())
                    {
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        public bool Validation()
        {
            bool result = false;
            // This follows the same rule as the surcharge window: focus the first binding with an
            // error and fail, otherwise pass, including when no erroring expression is found.
            if (this.bg.BindingGroup.HasValidationError)
            {
                var textBox = bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasValidationError);
                if (textBox != null)
                {
                    (textBox.Target as FrameworkElement).Focus();
                    result = false;
                }
                else result = true;
            }
            else result = true;
            return result;
        }

        private void selectBusinessSite_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty when a selection is made from nothing, so the initial
            // selection does not trigger a lookup; only a change from one site to another does.
            if (e.RemovedItems.Count > 0)
            {
                var businessModel = selectBusinessSite.SelectedItem as YUSubjectionBusiness;
                if (null != businessModel)
                {
                    _vm.SelectBusinessByTableCode(businessModel);
                }
            }
        }
    }
}
