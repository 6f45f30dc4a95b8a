/*
 * User control that creates a ReportCenterVM from the Unity container and Prism region manager it
 * is given, binds it, and runs the view model's collect action when its button is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using Reception.ViewModel;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Model.UserModels;

namespace Reception.Bussiness
{
    /// <summary>
    /// ReportCenter.xaml 的交互逻辑
    /// </summary>
    public partial class ReportCenter : UserControl
    {
        #region 属性

        private ReportCenterVM _vm;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportCenter(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();

            //加载界面
            _vm = new ReportCenterVM(container, regionManager);
            this.DataContext = _vm;
        }

        #endregion
        /// <summary>
        /// Delegates all work to ExecCollect on the bound view model.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            _vm.ExecCollect();
        }

    }
}
