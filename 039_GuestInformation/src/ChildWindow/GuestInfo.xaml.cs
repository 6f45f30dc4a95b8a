/*
 * General guest picker window. The type string given by the caller is kept and passed with every
 * search to GuestInfoVM, and the paging and search handlers build a PageUtil and ask the view
 * model to reload. On confirm, ReturnSelect is raised so the opener can read the choice from this
 * window's DataContext, then the window closes. Each handler falls back to DataContext when _vm is
 * null and does nothing if neither is available.
 */
using System;
using System.Windows;
using Common;
using Common.Control;
using GuestInformation.ViewModel;
using MELREVIO.Server.Models.Utils;

namespace GuestInformation.ChildWindow
{
    /// <summary>
    /// 选择客人客户端区通用窗口
    /// </summary>
    public partial class GuestInfo
    {
        private GuestInfoVM _vm;

        /// <summary>
        /// Kept so that page changes and new searches use the same type the window was opened with.
        /// </summary>
        private string _type;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GuestInfo(string type, PageUtil pageutil)
        {
            InitializeComponent();
            _type = type;
            _vm = new GuestInfoVM(type, pageutil);

            DataContext = _vm;
            Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
        }


        #region 事件

        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as GuestInfoVM;
            }
            if (_vm != null)
            {
                // Page size comes from Constants, and the index is taken straight from the pager
                // event.
                var page = new PageUtil(1)
                {
                    Pagesize = Constants.Pagesize,
                    PageIndex = e.CurrentPageIndex
                };
                var type = _type;
                _vm.SearchGuestInfo(type, page);
            }
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as GuestInfoVM;
            }
            if (_vm != null)
            {
                // When CanSave is false the click is ignored: no event is raised and the window
                // stays open.
                if (!_vm.CanSave)
                {
                    return;
                }
                // Subscribers read the selection from this window's DataContext during this call,
                // which is why it comes before Close.
                OnReturnSelect();

                Close();
            }
        }

        public event EventHandler ReturnSelect;
        protected virtual void OnReturnSelect()
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list.
            EventHandler handler = ReturnSelect;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void Cancle_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as GuestInfoVM;
            }
            if (_vm != null)
            {
                // A new search restarts from Constants.PageIndex rather than the pager's current
                // page.
                var page = new PageUtil(1)
                {
                    Pagesize = Constants.Pagesize,
                    PageIndex = Constants.PageIndex
                };
                var type = _type;
                _vm.SearchGuestInfo(type, page);
            }
        }

        #endregion

    }

}
