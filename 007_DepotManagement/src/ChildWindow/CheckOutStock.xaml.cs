/*
 * Stock check-out dialog that lets the user pick goods from a popup grid by keyboard or mouse and
 * passes the choice to CheckOutStockViewModel.SelectWoods. The arrow keys move the selection in
 * the SelectDataGrid grid inside the popusBottom2 popup and store that row in wGoods; Enter then
 * hands the stored row to the view model. A mouse-up on the grid passes its selected row directly.
 * The window closes on the "CloseCheckOutStock" messenger string, and F1 or the helpBtn image
 * opens the CHM help.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using DepotManagement.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Forms;
using Model;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using Telerik.Windows.Data;
using Common.Control;

namespace DepotManagement.ChildWindow
{
    public partial class CheckOutStock
    {
        #region 初始化

        /// <summary>
        /// Row picked with the arrow keys and waiting for Enter; null means nothing is pending.
        /// </summary>
        WGoods wGoods;

        public CheckOutStock()
        {
            InitializeComponent();

            this.DataContext = new CheckOutStockViewModel();
            Messenger.Default.Register<string>(this, (cmdString) => { if (cmdString == "CloseCheckOutStock") { this.Close(); } });
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;

            this.KeyDown += Window_KeyDown;
        }
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.F1))
            {
                var path = AppDomain.CurrentDomain.BaseDirectory;
                this.HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(sender as UIElement);
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    this.HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(p));
        }
        private void HelpAction()
        {
            var path = AppDomain.CurrentDomain.BaseDirectory;
            Help.ShowHelp(null, path + "帮助手册.chm", HelpNavigator.Topic, "库存.html#8.1.1.3");
        }
        private void tb_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                // The popup is found by name anywhere under PutInDataGrid, but the grid is
                // searched for only among the direct visual children of the popup's child.
                DependencyObject item = (this.FindVisualChildByName<Popup>(PutInDataGrid, "popusBottom2") as Popup).Child;
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(item); i++)
                {
                    DependencyObject vv = VisualTreeHelper.GetChild(item, i);
                    string str = vv.GetValue(NameProperty) as string;

                    if (str == "SelectDataGrid")
                    {
                        var dg = vv as RadGridView;
                        if (e.Key == Key.Down)
                        {
                            // IndexOf gives -1 when nothing is selected, so Down then picks row 0.
                            // From the last row, for example index 2 of 3 items, 2 + 1 >= 3 and
                            // the selection stays.
                            int j = dg.Items.IndexOf(dg.SelectedItem);
                            if (j + 1 >= dg.Items.Count) return;

                            dg.SelectedItem = dg.Items[j + 1];
                        }
                        else if (e.Key == Key.Up)
                        {
                            int j = dg.Items.IndexOf(dg.SelectedItem);
                            // Up stops at row 0, and also when nothing is selected (index -1).
                            if (j <= 0) return;

                            dg.SelectedItem = dg.Items[j - 1];
                        }
                        wGoods = new WGoods();
                        // Whatever row is selected after the move becomes the pending choice; an
                        // item that is not a WGoods gives null.
                        wGoods = dg.SelectedItem as WGoods;
                    }
                }

            }
            else if (e.Key == Key.Return)
            {
                if (wGoods == null) return;
                var vm = this.DataContext as CheckOutStockViewModel;
                vm.SelectWoods(wGoods);
                // Clearing the pending row means a second Enter does nothing until an arrow key
                // picks a row again.
                wGoods = null;
            }
        }

        /// <summary>
        /// Depth-first search that checks each child's Name before descending into it. It returns
        /// at the first match, cast with as, so a match of another type gives null; it also returns
        /// null when nothing matches.
        /// </summary>
        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                string controlName = child.GetValue(NameProperty) as string;
                if (controlName == name)
                {
                    return child as T;
                }
                else
                {
                    T result = FindVisualChildByName<T>(child, name);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        private void SelectDataGrid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RadGridView rg = sender as RadGridView;
            if (rg == null) return;
            if (rg.SelectedItem != null)
            {
                (this.DataContext as CheckOutStockViewModel).SelectWoods(rg.SelectedItem);
            }
        }

        private void tb_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        #endregion

        private void tb_sum_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Typed input is rejected if it contains any non-digit: "7" passes, while "-" or "3a"
            // are blocked, so typing can enter only unsigned whole numbers.
            Regex re = new Regex("[^0-9]+");
            e.Handled = re.IsMatch(e.Text);
        }
    }
}
