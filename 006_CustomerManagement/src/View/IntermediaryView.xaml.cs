/*
 * Code-behind for the paged list of intermediaries. The constructor switches Telerik localization
 * to GridViewResources and makes a new IntermediaryViewModel the DataContext. Adding and editing
 * both open AddIntermediaryWindow modally, with a fresh TUMedi or the row's _uMedi, and reload the
 * list once it closes. Paging writes the page index into the view model before the argument-less
 * Refresh, and disabling passes the row to DisableHandle.
 */
using CustomerManagement.ChildWindow;
using CustomerManagement.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.Properties;
using Model.UserModels;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace CustomerManagement.View
{
    /// <summary>
    /// 中介信息列表
    /// </summary>
    public partial class IntermediaryView : UserControl
    {
        private IntermediaryViewModel _vm;
        /// <summary>
        /// 构造函数
        /// </summary>
        public IntermediaryView(IUnityContainer unity, IRegionManager region)
        {
            InitializeComponent();
            // LocalizationManager.Manager is static, so this replaces the string source for every
            // Telerik control in the process, not just this view.
            LocalizationManager.Manager = new LocalizationManager()
            {
                ResourceManager = GridViewResources.ResourceManager
            };
            _vm = new IntermediaryViewModel(unity, region);
            this.DataContext = _vm;
        }

        #region 各类事件

        /// <summary>
        /// 新增中介
        /// </summary>
        private void Btn_Addintermediary_Click(object sender, RoutedEventArgs e)
        {
            _vm = DataContext as IntermediaryViewModel;
            // An empty TUMedi makes the window work on a new intermediary.
            var childWindow = new AddIntermediaryWindow(new MELREVIO.Server.Models.User.TUMedi());
            childWindow.ShowDialog();


            _vm.Refresh();
        }

        /// <summary>
        /// 修改
        /// </summary>
        private void Updatemediary_Click(object sender, RoutedEventArgs e)
        {
            _vm = DataContext as IntermediaryViewModel;
            // The button's DataContext is the row's MediaryModel; its _uMedi is the record the
            // window edits.
            var childWindow = new AddIntermediaryWindow(((sender as RadButton).DataContext as MediaryModel)._uMedi);
            childWindow.ShowDialog();
            _vm.Refresh();
        }


        #region 刷新事件
        private void BtnRefresh_Click(object sender, RoutedEventArgs e)
        {
            _vm = DataContext as IntermediaryViewModel;
            _vm.Refresh();
        }
        #endregion

        #region 分页控件事件
        /// <summary>
        /// 换页事件
        /// </summary>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as IntermediaryViewModel;
            }

            // Refresh takes no page argument and reads pageindex, so it must be set first; the
            // other Refresh calls reuse whatever page was set last.
            _vm.pageindex = e.CurrentPageIndex;
            _vm.Refresh();
        }
        #endregion

        /// <summary>
        /// 禁用
        /// </summary>
        private void BtnDisable_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as IntermediaryViewModel;
            }
            MediaryModel mediary = ((RadButton)sender).DataContext as MediaryModel;
            // The row item is passed to DisableHandle, which decides what disabling does.
            _vm.DisableHandle(mediary);
        }
        #endregion

    }
}
