/*
 * Code-behind for a Telerik child window whose view model is a CheckStoreDeatilVm; the window
 * closes itself when a matching Messenger string arrives. A text box inside the PutInDataGrid
 * drives a popup grid named SelectDataGrid: arrow keys move that grid's selection and remember the
 * item in wGoods, and Return hands it to the view model's SelectWoods. A mouse click on the popup
 * grid takes the same SelectWoods route directly. F1 or a click on the image named helpBtn opens a
 * topic in a .chm help file.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using DepotManagement.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using Model;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Keyboard = System.Windows.Input.Keyboard;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.MessageBox;
using Point = System.Windows.Point;

namespace DepotManagement.ChildWindow
{
    public partial class CheckStoreDetail
    {
        /// <summary>
        /// Item picked with the arrow keys, held until Return passes it to the view model and
        /// clears it.
        /// </summary>
        private WGoods wGoods;

        public CheckStoreDetail()
        {
            InitializeComponent();
            this.DataContext = new CheckStoreDeatilVm();

            // The window is the recipient, and any string other than this exact token is ignored.
            Messenger.Default.Register<string>(this, (cmdString) =>
            {
                if (cmdString == "CloseCheckStoreDetail")
                   this.Close();
            });

            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;
        }

        //键盘F1打开帮助文档
        void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (System.Windows.Input.Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }
        //点击帮助文档的svg打开帮助文档
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(sender as UIElement);
            // The callback returns Stop on its first result, so only the topmost visual under the
            // click is tested for being helpBtn.
            VisualTreeHelper.HitTest(this, null, o =>
            {
                if ((o.VisualHit is Image) && (((Image)o.VisualHit) as Image).Name == "helpBtn")
                    HelpAction();
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(p));
        }

        private void HelpAction()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // The help file is looked up in the application's base directory, not the current
            // working directory.
            Help.ShowHelp(null, path + "帮助手册.chm", HelpNavigator.Topic, "库存.html#8.1.1.3");
        }

        private void Tb_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                //得到依赖的popus对象
                var popus = FindVisualChildByName<Popup>(PutInDataGrid, "popusBottom2").Child;

                // 在当前控件或窗体上查找对应的子控件
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(popus); i++)
                {
                    var child = VisualTreeHelper.GetChild(popus, i);
                    var tn = child.GetValue(NameProperty) as string;
                    if (tn == "SelectDataGrid")
                    {
                        var grid = child as RadGridView;
                        if (e.Key == Key.Down)
                        {
                            // With no selection IndexOf gives -1, so Down selects item 0, while Up
                            // stops at the check below.
                            var index = grid.Items.IndexOf(grid.SelectedItem);
                            // The selection stays on the last row, e.g. with 3 items and index 2,
                            // 2 + 1 >= 3 returns without change.
                            if (index + 1 >= grid.Items.Count)
                            {
                                return;
                            }
                            grid.SelectedItem = grid.Items[index + 1];
                        }
                        else if (e.Key == Key.Up)
                        {
                            var index = grid.Items.IndexOf(grid.SelectedItem);
                            if (index <= 0)
                            {
                                return;
                            }
                            grid.SelectedItem = grid.Items[index - 1];
                        }
                        wGoods = new WGoods();
                        wGoods = grid.SelectedItem as WGoods;
                    }
                }
            }
            else if (e.Key == Key.Return)
            {
                var vm = this.DataContext as CheckStoreDeatilVm;
                if (wGoods != null)
                {
                    vm.SelectWoods(wGoods);
                    // Clearing it means a second Return does nothing until an arrow key picks an
                    // item again.
                    wGoods = null;
                }


            }
        }

        /// <summary>
        /// 获取指定对象下的指定控件
        /// </summary>
        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            // Depth-first search that checks each child before its descendants; a name match of
            // another type gives null and ends the search.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                string controlName = child.GetValue(NameProperty) as string;
                if (controlName == name)
                {
                    return child as T;
                }
                var result = FindVisualChildByName<T>(child, name);
                if (result != null)
                    return result;
            }
            return null;
        }

        private void UIElement_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RadGridView radGridView = sender as RadGridView;
            if (radGridView == null) return;
            // A click on empty grid space with nothing selected sends nothing to the view model.
            if (radGridView.SelectedItem != null)
                (DataContext as CheckStoreDeatilVm).SelectWoods(radGridView.SelectedItem);
        }

        private void Tb_OnLostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void PutInDataGrid_OnSelectedCellsChanged(object sender, GridViewSelectedCellsChangedEventArgs e)
        {
            // Changes that only remove cells are ignored; newly selected cells put the grid
            // straight into edit mode.
            if (e.AddedCells.Count == 0)
            {
                return;
            }
            PutInDataGrid.BeginEdit();
        }

        private void tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^0-9]+");
            // Input holding any non-digit is marked handled and dropped, so "5" is typed but "5a"
            // or "-" is not.
            e.Handled = re.IsMatch(e.Text);
        }
    }
}
