/*
 * Code-behind for a paged list of rake-back records with per-row check boxes, filters and audit
 * actions. The constructor builds an IntermediaryRakeBackViewModel from the Unity container and
 * region manager and makes it the DataContext. Most handlers then read it back into _vm. Row check
 * boxes and the select-all box keep each other in step through the _IsChecked flags of
 * _MedRakeBackList, and batch audit hands the checked rows to the view model. Filter changes,
 * refresh and paging call Refresh with a page index and Common.Constants.Pagesize, while editing
 * opens a modal window and reloads the current page afterwards.
 */
using CustomerManagement.ChildWindow;
using CustomerManagement.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace CustomerManagement.View
{
    /// 佣金退款列表页
    public partial class IntermediaryRakeBackView : UserControl
    {
        /// <summary>
        /// Holds the view model shared by all handlers; most handlers reassign it from DataContext,
        /// while paging, refresh and collapse do so only when it is null.
        /// </summary>
        private IntermediaryRakeBackViewModel _vm;

        public IntermediaryRakeBackView(IUnityContainer unity, IRegionManager region)
        {
            InitializeComponent();
            // Setting the view model as DataContext lets XAML bindings and the handlers below work
            // on the same instance.
            _vm = new IntermediaryRakeBackViewModel(unity, region);
            this.DataContext = _vm;
        }

        /// <summary>
        /// 选择房间号控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ck_ckroom_Click(object sender, RoutedEventArgs e)
        {
            _vm = DataContext as IntermediaryRakeBackViewModel;

            // The clicked check box's DataContext is the row item; when it is not a
            // MedRakeBackModel, the select-all box is left unchanged.
            var _entity = (sender as CheckBox).DataContext as MedRakeBackModel;
            if (_entity != null)
            {
                // Example with three rows: checking the last unchecked one leaves zero unchecked,
                // so select-all is ticked. Unchecking any row leaves at least one unchecked, so
                // select-all is cleared.
                if (_entity._IsChecked == true)//选择
                {
                    if (_vm._MedRakeBackList.Where(o => o._IsChecked == false).Count() == 0)
                    {
                        ck_allselect.IsChecked = true;
                    }
                }
                else
                {
                    if (_vm._MedRakeBackList.Where(o => o._IsChecked == false).Count() > 0)
                    {
                        ck_allselect.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 全选or不选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ck_allselect_Click(object sender, RoutedEventArgs e)
        {
            _vm = DataContext as IntermediaryRakeBackViewModel;

            // With a null or empty list no row changes, and the select-all box simply keeps its
            // new state.
            if (_vm._MedRakeBackList != null && _vm._MedRakeBackList.Count > 0)
            {
                // Each row is set to the select-all box's current state, so ticking it checks
                // every row and clearing it unchecks every row.
                if (ck_allselect.IsChecked == true)
                {
                    foreach (var item in _vm._MedRakeBackList)
                    {
                        item._IsChecked = true;
                    }
                }
                else
                {
                    foreach (var item in _vm._MedRakeBackList)
                    {
                        item._IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 批量审核点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_BatchAudit_Click(object sender, RoutedEventArgs e)
        {
            _vm = DataContext as IntermediaryRakeBackViewModel;
            // The Where query is lazy, so which rows count as checked is decided when
            // BatchAuditUpdate enumerates the sequence.
            IEnumerable<MedRakeBackModel> _listentity = _vm._MedRakeBackList.Where(o => o._IsChecked == true);
            _vm.BatchAuditUpdate(_listentity);
        }

        /// <summary>
        /// 对账日期选择改变
        /// </summary>
        private void RadList_RakeBackDateList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Nothing was deselected, as when the list gets its first selection, so no query is
            // run for it.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }

            _vm = DataContext as IntermediaryRakeBackViewModel;
            if (_vm != null)
            {
                RadListBox rlstate = sender as RadListBox;
                // If the selection was cleared, the previous date filter is kept but the list is
                // still reloaded.
                if (rlstate.SelectedItem != null)
                {
                    _vm._SelectOrderDate = rlstate.SelectedItem as OrderInquiryDate;
                }

                // A new filter restarts at Common.Constants.PageIndex rather than staying on the
                // current page.
                _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
            }
        }

        /// <summary>
        /// 审核状态选择改变
        /// </summary>
        private void RadList_AuditStateList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
            {
                return;
            }

            _vm = DataContext as IntermediaryRakeBackViewModel;
            if (_vm != null)
            {
                RadListBox rlstate = sender as RadListBox;
                if (rlstate.SelectedItem != null)
                {
                    // The items are read as strings; an item of any other type sets _AuditItem to
                    // null.
                    _vm._AuditItem = rlstate.SelectedItem as string;
                }

                _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
            }
        }

        #region 修改点击
        private void Btn_Update_Click(object sender, RoutedEventArgs e)
        {
            _vm = DataContext as IntermediaryRakeBackViewModel;

            var _entity = (sender as RadButton).DataContext as MedRakeBackModel;
            UpdateRakeBackWindow _UpdateRakeBackWindow = new UpdateRakeBackWindow( _entity);

            // ShowDialog blocks until the edit window closes, so the reload below sees the edited
            // data and keeps the page from _vm.Page.PageUtil.PageIndex.
            _UpdateRakeBackWindow.ShowDialog();
            _vm.Refresh(_vm.Page.PageUtil.PageIndex, Common.Constants.Pagesize);
        }
        #endregion

        /// <summary>
        /// 审核操作
        /// </summary>
        private void Btn_Audit_Click(object sender, RoutedEventArgs e)
        {
            _vm = DataContext as IntermediaryRakeBackViewModel;
            MedRakeBackModel _medrakebackentity = (sender as RadButton).DataContext as MedRakeBackModel;
            // The button's DataContext is the row to audit; the view model does the work.
            _vm.AuditHandle(_medrakebackentity);
        }

        #region 分页控件事件
        /// <summary>
        /// 换页事件
        /// </summary>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as IntermediaryRakeBackViewModel;
            }
            // Loads the page the pager moved to, with the fixed page size.
            _vm.Refresh(e.CurrentPageIndex, Common.Constants.Pagesize);
        }
        #endregion

        #region 刷新事件
        private void BtnRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as IntermediaryRakeBackViewModel;
            }
            _vm.Refresh(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }
        #endregion

        #region 高级查询收缩面板事件
        private void Pander_Collapsed(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as IntermediaryRakeBackViewModel;
            }

            // Collapsing the advanced panel clears its criteria but does not reload, so the shown
            // rows stay until the next query.
            _vm._OrderStartTime = null;
            _vm._OrderEndTime = null;
            _vm._MediItem = null;
            _vm._RoomNo = null;
            _vm._OrderName = null;
        }
        #endregion
    }
}
