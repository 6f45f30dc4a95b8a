/*
 * Window for breakfast recycling, bound to a BreakfastRecycleVM that it creates itself. The view
 * model runs a timer, which the window's Closed handler stops.
 */
using MELREVIO.CommonBusiness.ViewModel;
using MahApps.Metro.Controls;
using System.Windows;

namespace MELREVIO.CommonBusiness.ChildWindow
{
    /// <summary>
    /// Interaction logic for BreakfastRecycle.xaml
    /// </summary>
    public partial class BreakfastRecycle : MetroWindow
    {
        BreakfastRecycleVM _recycleVM;
        public BreakfastRecycle()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _recycleVM = new BreakfastRecycleVM();
            this.DataContext = _recycleVM;
            this.Closed += (s, e) =>
            {
                this.Close();
                // Stops the view model's timer once the window has closed.
                _recycleVM.StopTimer();
            };
        }

        /// <summary>
        /// 关闭弹窗事件。
        /// </summary>
        /// <param name="sender">事件来源。</param>
        /// <param name="e">事件参数。</param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
