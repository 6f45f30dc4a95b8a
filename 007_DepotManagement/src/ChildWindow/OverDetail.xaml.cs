/*
 * Window for entering overage-report lines, with the same structure as LossOverDetail but bound to
 * OverDeatilViewModel. Up and Down step through the popup grid SelectDataGrid inside PutInDataGrid
 * and keep the highlighted WGoods in wGoods, and Enter passes it to SelectWoods. A mouse release
 * on a grid passes its selection directly. The window closes on the messenger text
 * "CloseOverDetail", and F1 or the helpBtn image opens the CHM help, here at the same topic that
 * LossOverDetail uses.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DepotManagement.ViewModels;
using Telerik.Windows.Controls.GridView;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Messaging;
using GridView = Telerik.Windows.Controls.GridView.GridViewDataControl;
using Telerik.Windows.Controls;
using System.Text.RegularExpressions;
using System.Windows.Controls.Primitives;
using Model;

namespace DepotManagement.ChildWindow
{
    /// <summary>
    /// 报溢窗体
    /// </summary>
    public partial class OverDetail
    {
        #region 变量

        /// <summary>
        /// Holds the goods row highlighted by the last Up or Down press; Enter forwards it, even if
        /// still null.
        /// </summary>
        private WGoods wGoods;

        #endregion

        public OverDetail()
        {
            InitializeComponent();
            DataContext = new OverDeatilViewModel();

            #region 消息关闭窗体

            // Reacts only to "CloseOverDetail", keeping this window apart from the dialogs that
            // close on "Close".
            Messenger.Default.Register<string>(this, cmdString =>
            {
                if (cmdString == "CloseOverDetail")
                {
                    this.Close();
                }

            });

            #endregion
            this.MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);

            #region 键盘F1事件

            this.KeyDown += Window_KeyDown;

            #endregion
        }

        #region 键盘F1事件

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Tests the current keyboard state for F1 instead of the event's own key.
            if (System.Windows.Input.Keyboard.IsKeyDown(Key.F1))
            {
                //获取应用程序的当前工作目录。
                string stration = AppDomain.CurrentDomain.BaseDirectory;
                //启动帮助文件
                HelpAction();
            }

        }
        #endregion

        #region 实现帮助上下文
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The point is taken relative to the window, the same element the hit test below is
            // run against.
            Point p = e.GetPosition(sender as UIElement);    //将鼠标事件指定为UIElement对象，以确定 MouseButtonEventArgs是否对该对象发生

            //开始对特定的点测试可视进行对象  
            VisualTreeHelper.HitTest(this, null, o =>
            {
                //判断对象类型为image，并且对象的名字为help 则执行"?"符号链接的程序。
                if (o.VisualHit is Image && (o.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Stop ends the test after the topmost hit, so elements under helpBtn are never
                // considered.
                return HitTestResultBehavior.Stop;
            },
            new PointHitTestParameters(p)
            );
        }

        private void HelpAction()
        {
            string stration = AppDomain.CurrentDomain.BaseDirectory;
            Help.ShowHelp(null, stration + "帮助手册.chm", HelpNavigator.Topic, "库存.html#8.1.1.1");
        }
        #endregion

        #region RadWindow KeyDown实现上下键

        private void Tb_OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
               // The popup is found by name anywhere under PutInDataGrid; its Child is the root
               // whose direct children are then scanned.
               var uie = FindVisualChildByName<Popup>(PutInDataGrid, "popusBottom2").Child;

                //对象上下文
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(uie); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(uie, i);

                    // The goods grid must be a direct child of the popup content and named
                    // SelectDataGrid.
                    if (child.GetValue(NameProperty) as string == "SelectDataGrid")
                    {
                        var dataGrid = child as RadGridView;

                        if (e.Key == Key.Down)
                        {
                            var index = dataGrid.Items.IndexOf(dataGrid.SelectedItem);
                            // Blocks moving past the last row: with 3 items, index 2 satisfies 2
                            // >= 2 and returns; an index of -1 (no selection) moves to row 0.
                            if (index >= dataGrid.Items.Count - 1)
                            {
                                return;
                            }

                            dataGrid.SelectedItem = dataGrid.Items[index + 1];

                        }
                        else if (e.Key == Key.Up)
                        {
                            var index = dataGrid.Items.IndexOf(dataGrid.SelectedItem);
                            // At row 0, or with no selection (-1), Up leaves the selection as it
                            // is.
                            if (index <= 0)
                            {
                                return;
                            }
                            dataGrid.SelectedItem = dataGrid.Items[index - 1];
                        }

                        wGoods = new WGoods();
                        // Becomes null if the selected row is not a WGoods.
                        wGoods = dataGrid.SelectedItem as WGoods;

                    }
                }
            }
            else if (e.Key == Key.Return)
            {
                (this.DataContext as OverDeatilViewModel).SelectWoods(wGoods);
            }
        }

        /// <summary>
        /// Recursive depth-first walk that returns the first descendant whose Name equals name,
        /// cast to T, or null when none matches.
        /// </summary>
        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            //核对 parent 中子项的数量。（包括多级孩子）  
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                //上线文对象  
                if (child.GetValue(NameProperty) as string == name)
                {
                    // A match of the wrong type returns null here and ends the search.
                    return child as T;
                }
                else
                {
                    // Descends into this child's subtree before trying its next sibling.
                    T result = FindVisualChildByName<T>(child, name);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        #endregion

        #region 窗体内部选择货物并转移焦点

        private void UIElement_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var grid = sender as RadGridView;

            if (grid == null)
            {
                return;
            }

            // With nothing selected, the release does nothing.
            if (grid.SelectedItem != null)
            {
                (this.DataContext as OverDeatilViewModel).SelectWoods(grid.SelectedItem);
            }
        }
        #endregion

        #region 在dataGrid中更改单元格中的值
        private void PutInDataGrid_OnSelectedCellsChanged(object sender, GridViewSelectedCellsChangedEventArgs e)
        {
            // Ignores selection changes that only remove cells.
            if (e.AddedCells.Count == 0)
                return;

            // Puts the grid's current cell into edit mode so a newly selected cell can be typed
            // into at once.
            PutInDataGrid.BeginEdit();
        }

        #endregion

        private void Tb_OnLostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void tb_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            Regex re = new Regex("[^0-9]+");
            // Any non-digit in the typed text makes the regex match, and the handled event keeps
            // all of that text out of the box.
            e.Handled = re.IsMatch(e.Text);
        }

    }
}
