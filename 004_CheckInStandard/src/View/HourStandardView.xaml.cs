/*
 * Hosts the hour standard screen with its own HourStandardVm as DataContext. On load it subscribes
 * to the view model's open and close window events. Only the keys "hour", "ordinary" and
 * "hourSetting" are handled: OpenWindow shows the matching dialog modally, then refreshes the view
 * model, and CloseWindow closes the instance stored for that key. Any other key is ignored.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CheckInStandard.View;
using CheckInStandard.ViewModel;
using Common.Event;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Telerik.Windows.Controls;
using CheckInStandard.ChildWindow;

namespace CheckInStandard.View
{
    /// <summary>
    /// HourStandardView.xaml 的交互逻辑
    /// </summary>
    public partial class HourStandardView
    {
        /// <summary>
        /// CloseWindow reads the dialog instance from these fields, so they must be set by
        /// OpenWindow before a close request for the same key.
        /// </summary>
        private AddHourWindow _addHourWindow;
        private AddSpecialWindow _addSpecialWindow;
        private AddOrdinaryWindow _addOrdinaryWindow;
       private HourSettingWindow _hourSettingWindow;
       private SpecialSettingWindow _specialSettingWindow;
       private HourStandardVm vm;

        public HourStandardView(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            vm = new HourStandardVm(container, regionManager);
            this.DataContext = vm;
        }
        private void CloseWindow(object sender, ShowEventArgs e)
        {
            // The keys match those in OpenWindow, and closing the dialog here releases
            // OpenWindow's blocked ShowDialog call.
            if (e.DisPlayName == "hour")
            {
                _addHourWindow.Close();
            }
            else if (e.DisPlayName == "ordinary")
            {
                _addOrdinaryWindow.Close();
            }
            else if (e.DisPlayName == "hourSetting")
            {
                _hourSettingWindow.Close();
            }
        }

        private void UserControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            vm = (this.DataContext as HourStandardVm);
            // The null checks stop repeated Loaded events from attaching the same handler twice.
            if (vm.OpenWindowEvent == null)
            {
                vm.OpenWindowEvent += OpenWindow;
            }
           if (vm.CloseWindowEvent == null)
            {
                 vm.CloseWindowEvent += CloseWindow;
           }
       }
       private void OpenWindow(object sender, ShowEventArgs e)
        {

           if (e.DisPlayName == "hour")
            {
               // A fresh window is needed on each request because a closed WPF window cannot be
               // reopened.
               _addHourWindow = new AddHourWindow();
               _addHourWindow.Owner = Application.Current.MainWindow;
               _addHourWindow.ShowDialog();
                // Runs only after the modal dialog has closed, so the grid reflects whatever the
                // dialog saved.
                vm.Refresh();
             }
            else if (e.DisPlayName == "ordinary")
            {
                _addOrdinaryWindow = new AddOrdinaryWindow();
                _addOrdinaryWindow.Owner = Application.Current.MainWindow;
                _addOrdinaryWindow.ShowDialog();
                vm.Refresh();
            }
            else if (e.DisPlayName == "hourSetting")
            {
                _hourSettingWindow = new HourSettingWindow();
                _hourSettingWindow.Owner = Application.Current.MainWindow;
                _hourSettingWindow.ShowDialog();
                vm.Refresh();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The CancelEventArgs is left untouched, so closing goes ahead after the refresh.
            vm.Refresh();
        }
    }
}
