/*
 * Hosts the check-in standard screen. The constructor creates a CheckInStandardVm and makes it the
 * DataContext, and on load the view subscribes to the view model's open and close window events.
 * OpenWindow maps the event's DisPlayName key to one of five child dialogs, shows it modally and
 * refreshes the view model afterwards. CloseWindow uses the same keys to close the dialog kept in
 * the matching field, and unmatched keys do nothing.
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
    /// CheckInStandardView.xaml 的交互逻辑
    /// </summary>
    public partial class CheckInStandardView
    {
        /// <summary>
        /// Each field holds the most recently opened dialog of its kind so CloseWindow can close it
        /// while OpenWindow is still blocked in ShowDialog.
        /// </summary>
        private AddHourWindow _addHourWindow;
        private AddSpecialWindow _addSpecialWindow;
        private AddOrdinaryWindow _addOrdinaryWindow;
       private HourSettingWindow _hourSettingWindow;
       private SpecialSettingWindow _specialSettingWindow;
       private CheckInStandardVm vm;

        public CheckInStandardView(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            // The injected container and region manager go straight to the view model, which
            // becomes the binding source for the XAML.
            vm = new CheckInStandardVm(container, regionManager);
            this.DataContext = vm;
        }
        private void CloseWindow(object sender, ShowEventArgs e)
        {
            // A close request arrives while that dialog's ShowDialog is still running; closing it
            // lets OpenWindow continue on to Refresh.
            if (e.DisPlayName == "hour")
            {
                _addHourWindow.Close();
            }
            else if (e.DisPlayName == "special")
            {
                _addSpecialWindow.Close();
            }
            else if (e.DisPlayName == "ordinary")
            {
                _addOrdinaryWindow.Close();
            }
            else if (e.DisPlayName == "hourSetting")
            {
                _hourSettingWindow.Close();
            }
            else if (e.DisPlayName == "specialSetting")
            {
                _specialSettingWindow.Close();
            }
        }

        private void UserControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            vm = (this.DataContext as CheckInStandardVm);
            // Loaded can fire more than once, so a handler is attached only when none is present;
            // otherwise one request would open two dialogs in turn.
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
               // A new window is built for every request because a closed WPF window cannot be
               // shown again.
               _addHourWindow = new AddHourWindow();               
               _addHourWindow.ShowDialog();
                // ShowDialog blocks until the dialog closes, so Refresh runs only after the user
                // has finished with it.
                vm.Refresh();
             }
            else if(e.DisPlayName=="special")
            {
                _addSpecialWindow = new AddSpecialWindow();
                // Setting the main window as owner keeps the dialog in front of it.
                _addSpecialWindow.Owner = Application.Current.MainWindow;
                _addSpecialWindow.ShowDialog();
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
            else if (e.DisPlayName == "specialSetting")
            {
                _specialSettingWindow = new SpecialSettingWindow();
                _specialSettingWindow.Owner = Application.Current.MainWindow;
                _specialSettingWindow.ShowDialog();
                vm.Refresh();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            vm.Refresh();
        }
    }
}
