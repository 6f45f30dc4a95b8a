// 补写：首次提交缺少 ChangeOrderOtherCollectionView（.xaml 与 .xaml.cs），按调用方（AddChangeOrderVM.OtherCommandFunc、ChangeOrderOtherCollectionVM）写出。
using System.Windows;
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChangeOrder
{
    /// <summary>
    /// 改单：其他收款（确定由视图模型置 Flag 并关窗，改单界面读 _vm）
    /// </summary>
    public partial class ChangeOrderOtherCollectionView : MetroWindow
    {
        public ChangeOrderOtherCollectionVM _vm;

        public ChangeOrderOtherCollectionView()
        {
            InitializeComponent();
            _vm = new ChangeOrderOtherCollectionVM(this);
            DataContext = _vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
