/*
 * Code-behind for the payment method page: it creates a PayMethodVM and sets it as DataContext,
 * with no event handlers here.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SysConfig.ViewModel;
using ALMERO.SvcModel.Food;
using MahApps.Metro.Controls;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SysConfig.ChildWindow;
namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// PayMethodView.xaml 的交互逻辑
    /// </summary>
    public partial class PayMethodView : UserControl
    {
        #region 私有属性
        /// <summary>
        /// This view model instance is created once per view.
        /// </summary>
        private PayMethodVM _vm;
        #endregion

        public PayMethodView()
        {
            InitializeComponent();
            _vm = new PayMethodVM();
            this.DataContext = _vm;
        }
    }
}
