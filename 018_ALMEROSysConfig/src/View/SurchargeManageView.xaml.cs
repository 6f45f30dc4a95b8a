/*
 * Lists surcharges and opens AddSurchargeManage modally to add or edit one, calling Refresh on the
 * single SurchargeManageViewVM after the dialog closes.
 */
using MELREVIO.Controls.NotificationShowMessage;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ViewModel;
namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// SurchargeManageView.xaml 的交互逻辑
    /// </summary>
    public partial class SurchargeManageView : UserControl
    {
        SurchargeManageViewVM _vm;
        public SurchargeManageView()
        {
            InitializeComponent();
            _vm = new SurchargeManageViewVM();
            this.DataContext = _vm;
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // A new empty SurchargeModel with false opens the dialog in add mode.
            AddSurchargeManage win = new AddSurchargeManage(new SurchargeModel(), false);
            win.ShowDialog();

            _vm.Refresh();
        }

        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            var btnEdit = sender as Button;
            if (btnEdit == null) return;
            var data = btnEdit.DataContext as SurchargeModel;
            if (data == null) return;
            // The clicked row's bound SurchargeModel is passed with true for edit mode; a sender
            // or DataContext of the wrong type returns early.
            AddSurchargeManage win = new AddSurchargeManage(data, true);
            win.ShowDialog();

            _vm.Refresh();
        }
    }
}
