/*
 * Search view for the SMS send queue, bound to a SmsSearchViewModel it creates itself. The row
 * buttons take the SQueue from the clicked button's DataContext and pass its TsQueue to the view
 * model to delete or start it. The pager requests pages, and a toggle shows or hides the extra
 * filters.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.Control;
using Common.ShowWindow;
using Model.SmsModels;
using SmsManagement.ViewModel;
using Telerik.Windows.Controls;

namespace SmsManagement.View
{
    /// <summary>
    /// SmsSearch.xaml 的交互逻辑
    /// </summary>
    public partial class SmsSearch : UserControl
    {

        #region Vas

        /// <summary>
        /// Cached view model, filled from DataContext by each handler when needed rather than in
        /// the constructor.
        /// </summary>
        private SmsSearchViewModel _smsSearchViewModel;

        #endregion 
        public SmsSearch()
        {
            InitializeComponent();
            DataContext = new SmsSearchViewModel();
        }

        #region Event
        private void MoreButtonBase(object sender, RoutedEventArgs e)
        {
            if (this.MorePanel.Visibility == Visibility.Visible)
            {
                this.MorePanel.Visibility = Visibility.Collapsed;
                this.MoreButton.Content = "更多>>";
                // Collapsing the extra filters resets the template filter to the first entry of
                // TsTempletObc, so that list needs at least one entry.
                _smsSearchViewModel = DataContext as SmsSearchViewModel;
                if (_smsSearchViewModel != null)
                {
                    _smsSearchViewModel.TsTemplet = _smsSearchViewModel.TsTempletObc[0];
                }
            }
            else
            {
                this.MorePanel.Visibility = Visibility.Visible;
                this.MoreButton.Content = "更多<<";
            }
        }

        private void DelButton_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as RadButton;
            if (item == null)
            {
                return;
            }
            var data = item.DataContext as SQueue;
            if (data == null)
            {
                return;
            }
            _smsSearchViewModel = DataContext as SmsSearchViewModel;
            if (_smsSearchViewModel == null)
            {
                return;
            }
            // Deletion needs confirmation; a null or false result from the message box cancels it.
            var b = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.TOOLTIPDEL);
            if (b == null || b == false)
            {
                return;
            }
            _smsSearchViewModel.Delete(data.TsQueue);
        }

        private void BeginButton_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as RadButton;
            if (item == null)
            {
                return;
            }
            var data = item.DataContext as SQueue;
            if (data == null)
            {
                return;
            }
            _smsSearchViewModel = DataContext as SmsSearchViewModel;
            if (_smsSearchViewModel == null)
            {
                return;
            }
            // Starting a queue entry runs straight away, with no confirmation step.
            _smsSearchViewModel.Begin(data.TsQueue);

        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_smsSearchViewModel == null)
            { 
                _smsSearchViewModel = DataContext as SmsSearchViewModel;
                
            }

            // Passes the pager's new index and the shared page size; nothing happens if
            // DataContext is not a SmsSearchViewModel.
            if (_smsSearchViewModel != null)
                _smsSearchViewModel.SearchPage(e.CurrentPageIndex, Constants.Pagesize);
            
        }



        #endregion







    }
}
