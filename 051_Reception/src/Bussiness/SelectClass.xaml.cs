/*
 * Dialog for choosing a shift, backed by a SelectClassVm whose isSelectAll flag comes from the
 * constructor. Confirming copies the grid's selected THShift into the view model and its No into
 * shiftNo, raises ReturnSelectClass, then closes; the pager reloads the list one page at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Reception.ViewModel;
using Common.CommonView;
using Common.Control;
using Telerik.Windows.Controls;
using PageChangedEventArgs = Common.Control.PageChangedEventArgs;

namespace Reception.Bussiness
{
    /// <summary>
    /// SelectClass.xaml 的交互逻辑
    /// </summary>
    public partial class SelectClass : RadWindow
    {
        #region 变量

        private SelectClassVm selectClassViewMode;//绑定

        /// <summary>
        /// Raised on confirm, before the window closes, so subscribers can read shiftNo while the
        /// dialog still exists.
        /// </summary>
        public event EventHandler ReturnSelectClass;

        /// <summary>
        /// Stays empty when confirm is pressed with no row selected, because it is only assigned
        /// for a non-null selection.
        /// </summary>
        public string shiftNo="";

        #endregion

        #region 委托事件

        protected virtual void OnReturnSelect()
        {
            var handler = ReturnSelectClass;
            // Copying the delegate to a local first means a subscriber removed between the check
            // and the call cannot cause a null call.
            if (handler != null) handler(this, EventArgs.Empty);
        }

        #endregion
        #region 构造函数


        /// <summary>
        /// 选择班次
        /// </summary>
        /// <param name="isSelectAll"></param>
        public SelectClass(bool isSelectAll = false)
        {
            InitializeComponent();
            selectClassViewMode = new SelectClassVm(isSelectAll);
            this.Owner = (ContentControl)(Application.Current.MainWindow);
            this.DataContext = selectClassViewMode;
        }

        #endregion

        #region 事件

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Holds null when no row is selected; the event is still raised and the window still
            // closes.
            this.selectClassViewMode.ThShiftSelected = this.ParentGridView.SelectedItem as MELREVIO.Server.Models.Hotel.THShift;
            if (this.selectClassViewMode.ThShiftSelected != null) shiftNo = this.selectClassViewMode.ThShiftSelected.No;
            this.OnReturnSelect();
            this.Close();
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Falls back to the DataContext if the field is not set.
            if (selectClassViewMode == null)
                selectClassViewMode = this.DataContext as SelectClassVm;
            if (selectClassViewMode != null)
            {
                // Reloads the requested page using the shared page size from Common.Constants.
                selectClassViewMode.Refresh(Common.Constants.Pagesize, e.CurrentPageIndex);
            }
        }
        #endregion
    }
}
