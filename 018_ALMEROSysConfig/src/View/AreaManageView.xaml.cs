/*
 * Shows the table-area list and its add and edit dialogs, with one AreaManageViewVM created in the
 * constructor and set as DataContext. Every handler works on that instance: add and edit open
 * AddAreaManage modally and call Refresh once it closes, so the list shows what was saved.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SysConfig.ViewModel;
using MELREVIO.Controls.CustomControls;


namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// AreaManageView.xaml 的交互逻辑
    /// </summary>
    public partial class AreaManageView : UserControl
    {
        AreaManageViewVM _vm;
        public AreaManageView()
        {
            InitializeComponent();
            _vm = new AreaManageViewVM();
            this.DataContext = _vm;
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // A new empty TableAreaModel with false opens the dialog in add mode.
            AddAreaManage win = new AddAreaManage(new TableAreaModel(),false);
            win.ShowDialog();

            _vm.Refresh();
        }

        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            var btnEdit = sender as Button;
            if (btnEdit == null) return;
            var data = btnEdit.DataContext as TableAreaModel;
            if (data == null) return;
            // In edit mode the dialog gets the row's bound model with true, taken from the clicked
            // button's DataContext.
            AddAreaManage win = new AddAreaManage(data, true);
            win.ShowDialog();

            _vm.Refresh();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty when the selection goes from nothing to an item, as when the
            // first value is bound, so the reload runs only when the user changes from one site to
            // another.
            if (e.RemovedItems.Count > 0)
            {
                _vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as YUSubjectionBusiness;
                _vm.Refresh();
            }
        }
    }
}
