/*
 * Lists business sites (outlets) through BusinessSiteViewVM. Add and edit each open a modal
 * BusinessSiteInfoView, then refresh the list once the dialog closes.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// BusinessSiteView.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessSiteView : UserControl
    {
        private ViewModel.BusinessSiteViewVM _vm;
        public BusinessSiteView()
        {
            InitializeComponent();
            _vm = new ViewModel.BusinessSiteViewVM();
            this.DataContext = _vm;
        }
        
        #region 添加营业点
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // A new, empty BusinessSiteInfoModel with false marks the add case.
            BusinessSiteInfoView view = new BusinessSiteInfoView(new BusinessSiteInfoModel(),false);
            view.ShowDialog();
            // Refresh runs after every dialog close, whether or not anything was saved.
            _vm.Refresh();
        }
        #endregion

        #region 修改选中行
        private void Edit_OnClick(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button == null)
            {
                return;
            }
            // The row's model comes from the clicked button's DataContext; a button without one is
            // ignored.
            BusinessSiteInfoModel model = button.DataContext as BusinessSiteInfoModel;
            if (model == null)
            {
                return;
            }

            // The row's own model instance is passed with true, marking the edit case.
            BusinessSiteInfoView view = new BusinessSiteInfoView(model,true);
            view.ShowDialog();
            _vm.Refresh();
        }
        #endregion

    }
}
