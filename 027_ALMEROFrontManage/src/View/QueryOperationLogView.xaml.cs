/*
 * Code-behind for the operation-log query. The constructor creates a QueryOperationLogVM, sets the
 * default log type and operation type, and loads page 1 at once. Switching the log type swaps the
 * operation-type filter for the unusual-log filter. A "more" panel holds extra conditions such as
 * table number, order number, creator and store. Filter and query events all reload from page 1,
 * and the pager loads the page it reports.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace ALMERO.FrontManage.View
{
    /// <summary>
    /// Interaction logic for QueryOperationLogView.xaml
    /// </summary>
    public partial class QueryOperationLogView : System.Windows.Controls.UserControl
    {
        private QueryOperationLogVM _vm;

        public QueryOperationLogView()
        {
            InitializeComponent();
            _vm = new QueryOperationLogVM();
            this.DataContext = _vm;

            //设置默认显示
            _vm.LogTypeItem = "操作日志";
            _vm.OperationType = "开台";
            //默认显示操作日志
            UnusualLogName.Visibility = System.Windows.Visibility.Collapsed;
            _vm.Refresh(1);
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }

        //业务类型
        private void SelectPayMethodChanged(object sender, SelectionChangedEventArgs e)
        {
            //跳过初始化的状态
            if (e.RemovedItems.Count > 0)
            {
                _vm.Refresh(1);
            }
        }

        //查询按钮
        private void BtnQuery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //刷新列表
            _vm.Refresh(1);
        }

        //更多下拉选择器-选店
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // The combo's selection is copied into the view model before the refresh. A
                // selection that is not a YUSubjectionBusiness is stored as null.
                _vm.SelectBusinessSiteInfo = this.selectBusiness.SelectedItem as YUSubjectionBusiness;
                //刷新列表
                _vm.Refresh(1);
            }
        }

        //更多-展开/收起信息
        private void moreBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //更多信息展开
            if (this.moreContent.Visibility.Equals(Visibility.Collapsed))
            {
                this.moreContent.Visibility = System.Windows.Visibility.Visible;
            }
            //更多信息收起--清空条件
            else if (this.moreContent.Visibility.Equals(Visibility.Visible))
            {
                // Collapsing the panel also clears its conditions so hidden filters no longer
                // apply, but the list is not reloaded until the next query.
                this.moreContent.Visibility = System.Windows.Visibility.Collapsed;
                _vm.TableNumber = null;
                _vm.OrderNo = null;
                _vm.CreateName = null;
                // First() needs BusinessSiteInfoList to hold at least one entry.
                _vm.SelectBusinessSiteInfo = _vm.BusinessSiteInfoList.First();
            }
        }

        /// <summary>
        /// 日志类型（操作日志/异动日志）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectLogType_Changed(object sender, SelectionChangedEventArgs e)
        {

            if (e.RemovedItems.Count > 0)
            {

                // The log types are compared as exact strings. A value other than these two
                // changes no panel visibility but still refreshes the list.
                if (_vm.LogTypeItem == "操作日志")
                {
                    OperationTypeName.Visibility = System.Windows.Visibility.Visible;
                    UnusualLogName.Visibility = System.Windows.Visibility.Collapsed;
                }
                else if (_vm.LogTypeItem == "异动日志")
                {
                    OperationTypeName.Visibility = System.Windows.Visibility.Collapsed;
                    UnusualLogName.Visibility = System.Windows.Visibility.Visible;
                }
                //刷新列表
                _vm.Refresh(1);
            }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectOperationType_Changed(object sender, SelectionChangedEventArgs e)
        {

            if (e.RemovedItems.Count > 0)
            {
                _vm.Refresh(1);
            }
        }
    }
}
