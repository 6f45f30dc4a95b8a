/*
 * Hosts the business log query screen: the constructor creates a BusinessLogVm and makes it the
 * DataContext. The category list's selection change, the search button and the pager each call its
 * QuerySelect with the selected category, the start and end date pickers, the room number and name
 * boxes, and a page index. Selection changes and search start at Common.Constants.PageIndex, while
 * the pager passes its own current index, so only paging moves past that page. The print button
 * sends the Contentall element to a printer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Reception.ViewModel;
using Common;
using Common.Event;

namespace Reception.Bussiness
{
    /// <summary>
    /// BusinessLog.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessLog : UserControl
    {
        private BusinessLogVm _vm;
        public BusinessLog()
        {
            try
            {
                InitializeComponent();
                // The wait cursor covers building the view model, and any error is shown through
                // CustomShowMessage rather than thrown.
                Cursor = Cursors.Wait;
                _vm = new BusinessLogVm();
                DataContext = _vm;
                Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs { Message = ex.Message });
            }

        }

        private void RadListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty RemovedItems marks the initial selection, so no query runs until the user
            // changes the category.
            if (e.RemovedItems.Count == 0)//0为初始化
            {
                return;
            }
            try
            {
                if (!Datepicss.SelectedValue.Equals(null) || !EndtimeRadDate.SelectedValue.Equals(null))
                {
                    if (_vm.BusinessList != null)
                    {
                        // Here the date values are turned into text and parsed back into DateTime,
                        // whereas the search and pager paths pass SelectedValue directly.
                        _vm.QuerySelect(RadListBox.SelectedValue.ToString(), "", DateTime.Parse(Datepicss.SelectedValue.ToString()), DateTime.Parse(EndtimeRadDate.SelectedValue.ToString()), roomno.Text, names.Text, Common.Constants.PageIndex, Common.Constants.Pagesize);
                    }
                }

            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs { Message = ex.Message });
            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Cursor = Cursors.Wait;
                // _vm is read again from DataContext, so the query goes to whatever view model is
                // bound at that moment.
                _vm = DataContext as BusinessLogVm;
                if (RadListBox.SelectedValue != null)
                {
                    _vm.QuerySelect(RadListBox.SelectedValue.ToString(), "", Datepicss.SelectedValue, EndtimeRadDate.SelectedValue, roomno.Text, names.Text, Common.Constants.PageIndex, Common.Constants.Pagesize);
                }
                Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs { Message = ex.Message });
            }
        }

        private void RadButton_Click_1(object sender, RoutedEventArgs e)
        {
            PrintDialog dialog = new PrintDialog();
            if (dialog.ShowDialog() == true)
            {
                // Prints the Contentall visual as it is laid out on screen, under the given job
                // description.
                dialog.PrintVisual(Contentall, "print BusinessLog");
            }
        }

        private void outbusines_Click(object sender, RoutedEventArgs e)
        {

        }

        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = DataContext as BusinessLogVm;
            }
            // Paging reuses the current filters with the pager's page index. Like Search, it
            // does nothing without a selected category.
            if (RadListBox.SelectedValue != null)
            {
                _vm.QuerySelect(RadListBox.SelectedValue.ToString(), "", Datepicss.SelectedValue, EndtimeRadDate.SelectedValue, roomno.Text, names.Text, e.CurrentPageIndex, Common.Constants.Pagesize);
            }

        }
    }
}
