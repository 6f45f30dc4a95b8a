/*
 * Dialog for adding tables in a batch. It builds a view model from a table template and a table
 * area and binds it. On save it first checks the bound fields, then asks the view model to save.
 * result turns true only when that save succeeds, so callers should read it after the window
 * closes.
 */
using System.Linq;
using System.Windows;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ViewModel;
using MahApps.Metro.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// BatchAddTableManage.xaml 的交互逻辑
    /// </summary>
    public partial class BatchAddTableManage : MetroWindow
    {
        BatchAddTableManageVM _vm;

        /// <summary>
        /// Stays false on cancel, on a failed check and when the view model's save returns false.
        /// </summary>
        public bool result = false;

        public BatchAddTableManage(TableModel tableModel, TableAreaModel tableArea)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            _vm = new BatchAddTableManageVM(tableModel, tableArea);
            DataContext = _vm;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_OnClick(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                if (_vm.Save())
                {
                    result = true;
                    Close();
                }
            }

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns false only when an erroring binding in bgGrid targets a FrameworkElement, after
        /// moving focus to that element. An error with no such target, or no error at all, returns
        /// true.
        /// </summary>
        public bool Validation()
        {
            var temp = false;
            if (bgGrid.BindingGroup.HasValidationError)
            {
                //移到有错误的控件上
                var comp = (bgGrid.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasValidationError)
                    ?.Target as FrameworkElement);
                if (comp != null)
                {
                    comp.Focus();
                    temp = false;
                }
                else
                {
                    temp = true;
                }
            }
            else
            {
                temp = true;
            }
            return temp;
        }
    }
}
