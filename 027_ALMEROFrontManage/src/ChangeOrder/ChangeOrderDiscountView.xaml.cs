// 补写：首次提交缺少 ChangeOrderDiscountView（.xaml 与 .xaml.cs），按调用方（AddChangeOrderVM.DiscountCommandFunc、ChangeOrderDiscountVM）写出。
using System.Windows;
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChangeOrder
{
    /// <summary>
    /// 改单：折扣（确定由视图模型置 Flag 并关窗，改单界面读 _vm）
    /// </summary>
    public partial class ChangeOrderDiscountView : MetroWindow
    {
        public ChangeOrderDiscountVM _vm;

        public ChangeOrderDiscountView()
        {
            InitializeComponent();
            _vm = new ChangeOrderDiscountVM(this);
            DataContext = _vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
