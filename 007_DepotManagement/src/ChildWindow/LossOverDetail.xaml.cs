/*
 * Window for entering loss-report lines in PutInDataGrid, with a popup grid for picking goods.
 * Arrow keys move the selection in the popup grid named SelectDataGrid and remember the
 * highlighted item in wGoods; Enter then hands that item to LossOverDetailViewModel.SelectWoods,
 * while a mouse release on a grid passes its selected item at once. Selecting cells in
 * PutInDataGrid starts editing, and a text box accepts digits only. As in the other dialogs, a
 * messenger string ("CloseLossOverDetail") closes it and F1 or the helpBtn image opens the CHM
 * help.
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
    /// LossOverDetail.xaml 的交互逻辑
    /// </summary>
    public partial class LossOverDetail
    {
        #region 变量

        /// <summary>
        /// Goods item last reached with Up or Down in the popup grid; Enter sends it to the view
        /// model, and it stays null if Enter comes before any arrow move.
        /// </summary>
        private WGoods wGoods;

        #endregion

        public LossOverDetail()
        {
            InitializeComponent();
            DataContext = new LossOverDetailViewModel();

            #region 消息关闭窗体

            // Uses its own close text, so a plain "Close" sent to the add dialogs does not close
            // this window.
            Messenger.Default.Register<string>(this, cmdString =>
            {
                if (cmdString == "CloseLossOverDetail")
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
            // Sender is the window the handler is attached to, so p lines up with the hit test's
            // reference visual this.
            Point p = e.GetPosition(sender as UIElement);    //将鼠标事件指定为UIElement对象，以确定 MouseButtonEventArgs是否对该对象发生

            //开始对特定的点测试可视进行对象  
            VisualTreeHelper.HitTest(this, null, o =>
            {
                //判断对象类型为image，并且对象的名字为help 则执行"?"符号链接的程序。
                if (o.VisualHit is Image && (o.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                // Only the topmost visual at p is checked before the test stops.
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
                // Searches PutInDataGrid's visual tree for the Popup named popusBottom2 and takes
                // its content, where the goods grid is expected.
                var uie = FindVisualChildByName<Popup>(PutInDataGrid, "popusBottom2").Child;

                //对象上下文
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(uie); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(uie, i);

                    // Only direct children of the popup content are scanned, so the grid must sit
                    // one level below it.
                    if (child.GetValue(NameProperty) as string == "SelectDataGrid")
                    {
                        var dataGrid = child as RadGridView;

                        if (e.Key == Key.Down)
                        {
                            var index = dataGrid.Items.IndexOf(dataGrid.SelectedItem);
                            // No wrap-around: with 5 items and index 4 selected, 4 >= 4 returns
                            // and the selection stays; with nothing selected IndexOf gives -1, so
                            // Down selects index 0.
                            if (index >= dataGrid.Items.Count - 1)
                            {
                                return;
                            }
                            dataGrid.SelectedItem = dataGrid.Items[index + 1];

                        }
                        else if (e.Key == Key.Up)
                        {
                            var index = dataGrid.Items.IndexOf(dataGrid.SelectedItem);
                            // Stops at the first row; with nothing selected the index is -1, so Up
                            // does nothing.
                            if (index <= 0)
                            {
                                return;
                            }
                            dataGrid.SelectedItem = dataGrid.Items[index - 1];
                        }

                        wGoods = new WGoods();
                        // The as cast yields null when the selected row is not a WGoods, and that
                        // null is what a later Enter would pass on.
                        wGoods = dataGrid.SelectedItem as WGoods;

                    }
                }
            }
            else if (e.Key == Key.Return)
            {
                (this.DataContext as LossOverDetailViewModel).SelectWoods(wGoods);
            }
        }

        /// <summary>
        /// Depth-first search: each child's Name is checked, and if it does not match, its own
        /// subtree is searched before the next sibling, so the first match in that order wins.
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
                    // A child whose name matches but whose type is not T gives null here, and the
                    // search ends without looking further.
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

        #endregion

        #region 窗体内部选择货物并转移焦点

        private void UIElement_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var grid = sender as RadGridView;

            // Only RadGridView senders are handled; other elements raising the event are ignored.
            if (grid == null)
            {
                return;
            }

            // A mouse release commits the selected item straight away, unlike the keyboard path,
            // which waits for Enter.
            if (grid.SelectedItem != null)
            {
                (this.DataContext as LossOverDetailViewModel).SelectWoods(grid.SelectedItem);
            }
        }
        #endregion

        #region 在dataGrid中更改单元格中的值
        private void PutInDataGrid_OnSelectedCellsChanged(object sender, GridViewSelectedCellsChangedEventArgs e)
        {
            // Fires also when cells are only deselected; editing starts only when at least one
            // cell was added to the selection.
            if (e.AddedCells.Count == 0)
                return;

            PutInDataGrid.BeginEdit();
        }

        #endregion

        private void Tb_OnLostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void Th_CertNo_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            Regex re = new Regex("[^0-9]+");
            // The pattern matches any non-digit, so marking the event handled rejects the whole
            // typed text, e.g. "12" passes but "1a" is dropped entirely.
            e.Handled = re.IsMatch(e.Text);
        }
    }
}
