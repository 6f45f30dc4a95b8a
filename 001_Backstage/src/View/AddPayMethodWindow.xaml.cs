// 补写：首次提交缺少 AddPayMethodWindow，按调用方（PayMethodMaintenance.xaml.cs 的 BtnAdd_Click、BtnEdit_Click）写出。
// 调用方以一条 THSettlement 构造、ShowDialog，关闭后刷新列表；编辑时传入的就是列表里那一行，改动落在同一对象上。
// 窗体以 AddPayMethodViewModel 为数据上下文，保存成功即关闭。原窗体的布局与其余成员不得而知。
using System.Windows;
using Backstage.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;

namespace Backstage.View
{
    /// <summary>
    /// 添加、编辑支付方式
    /// </summary>
    public partial class AddPayMethodWindow : RadWindow
    {
        /// <summary>
        /// One view model per window, built from the settlement the caller passes in. It is also
        /// the DataContext, so Save acts on whatever the bindings have edited.
        /// </summary>
        private readonly AddPayMethodViewModel _vm;

        public AddPayMethodWindow(THSettlement settlement)
        {
            InitializeComponent();
            // The owner is set only when a main window exists, so the dialog can still open before
            // any main window is shown.
            if (Application.Current.MainWindow != null)
                this.Owner = Application.Current.MainWindow;
            _vm = new AddPayMethodViewModel(settlement);
            this.DataContext = _vm;
        }

        //保存：服务端接受才关闭
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // When Save returns false the window stays open with the entered values, so the user
            // can correct them and save again.
            if (_vm.Save()) this.Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
