// 补写：首次提交缺少 ChangOrderYUAccountView（.xaml 与 .xaml.cs），按调用方（AddChangeOrderVM.AccountCommandFunc、ChangeOrderYUAccountVM）写出。
using System.Windows;
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChangeOrder
{
    /// <summary>
    /// 改单：收款（确定由视图模型置 Flag 并关窗，改单界面读 _vm）
    /// </summary>
    public partial class ChangOrderYUAccountView : MetroWindow
    {
        public ChangeOrderYUAccountVM _vm;

        public ChangOrderYUAccountView()
        {
            InitializeComponent();
            // The view model is created after InitializeComponent and receives this window, then
            // becomes the DataContext that the XAML bindings resolve against.
            _vm = new ChangeOrderYUAccountVM(this);
            DataContext = _vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel only closes the window and leaves _vm untouched, so whatever Flag it holds
            // stays as it is.
            Close();
        }
    }
}
