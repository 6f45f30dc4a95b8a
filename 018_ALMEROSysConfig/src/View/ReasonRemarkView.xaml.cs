/*
 * Code-behind for the reason remark page, backed by a ReasonRemarkVM set as DataContext. A change
 * of reason category or business site each calls Refresh with no arguments. A site change first
 * stores the selected YUSubjectionBusiness on the view model.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Food;
using ALMERO.Common;
using ALMERO.SysConfig.ViewModel;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.CustomControls;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.Common.Control;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// ReasonRemarkView.xaml 的交互逻辑
    /// </summary>
    public partial class ReasonRemarkView : UserControl
    {
        /// <summary>
        /// This field is public, unlike the private view model fields in the other views, so code
        /// holding the view can reach the view model directly.
        /// </summary>
        public ReasonRemarkVM _vm;

        #region 构造函数

        public ReasonRemarkView()
        {
            InitializeComponent();
            _vm = new ReasonRemarkVM();
            this.DataContext = _vm;
        }

        #endregion

        #region 赋值后台事件

        //原因分类选择
        private void TypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The reason category change only triggers Refresh. No value is copied from the
            // control here, so the new category reaches the view model some other way, such as
            // through binding.
            if (e.RemovedItems.Count > 0)
            {
                _vm.Refresh();
            }
        }

        //下拉框点击事件
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // The site must be stored before Refresh so the reload uses the newly chosen site.
                _vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as YUSubjectionBusiness;
                _vm.Refresh();
            }
        }

        #endregion
    }
}
