/*
 * Code-behind for a goods-selection dialog whose view model does the selection work. Up and Down
 * in the search box move the highlight through a grid inside a popup, which is found by name in
 * the visual tree, and the highlighted goods item is kept in a field. Return, or a mouse click on
 * that grid, hands the item to the view model's SelectWoods. The window closes itself when the
 * string message "CloseAllotDetail" is broadcast, and F1 or a click on the image named helpBtn
 * opens a help file at a fixed topic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Model;
using Common;
using Common.Event;
using MELREVIO.Server.Models;
using System.Xml.Serialization;
using MELREVIO.Controls;
using GalaSoft.MvvmLight.Messaging;
using DepotManagement.ViewModels;
using System.Text.RegularExpressions;

namespace DepotManagement.ChildWindow
{
    public partial class AllotDetail : RadWindow
    {

        /// <summary>
        /// Goods item last reached with Up or Down. Return sends it to the view model and does
        /// nothing while it is null.
        /// </summary>
        private WGoods wGoods;
        public AllotDetail()
        {
            InitializeComponent();
            DataContext = new AllotDetailViewModel();
            // The handler is keyed to this window as recipient, so every open instance that
            // receives this string closes. Other strings are ignored.
            Messenger.Default.Register<string>(this, cmdString =>
            {
                if (cmdString == "CloseAllotDetail")
                {
                    Close();
                }
            });
            MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            this.KeyDown += new KeyEventHandler(Window_KeyDown);

        }

        //添加f1快捷帮助方法
        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string path = System.AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)//对话筐中出现chm问题
        {
            Point p = e.GetPosition(sender as UIElement);

            // Only the topmost visual under the click is examined, because the callback stops
            // after the first hit. Clicking an element layered over the help image does not open
            // help.
            VisualTreeHelper.HitTest(this, null,
                new HitTestResultCallback(
                    (func) =>
                    {
                        if (func.VisualHit is Image)
                        {
                            if ((func.VisualHit as Image).Name == "helpBtn")
                            {
                                HelpAction();
                            }
                        }
                        return HitTestResultBehavior.Stop;
                    }),
                new PointHitTestParameters(p));
        }
        private void HelpAction()
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory;

            // The help file is expected beside the executable, and the topic string selects the
            // page and anchor opened inside it.
            System.Windows.Forms.Help.ShowHelp(null, path + @"帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, @"库存.html#8.1.1.4");
        }
        //设置上下键选中行
        private void tb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                UIElement child = FindVisualChildByName<Popup>
                    (PutInDataGrid, "popusBottom2").Child;
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(child); i++)
                {
                    DependencyObject obj = VisualTreeHelper.GetChild(child, i);
                    string name = obj.GetValue(FrameworkElement.NameProperty) as string;
                    if (name == "SelectDataGrid")
                    {
                        RadGridView grid = obj as RadGridView;
                        if (e.Key == Key.Down)
                        {
                            // IndexOf gives -1 when nothing is selected, so Down then selects the
                            // first item. With 5 items and the item at index 4 selected, Down
                            // returns here without change.
                            int index = grid.Items.IndexOf(grid.SelectedItem);
                            //需要把选中行滚动到可视范围要是最后一行无法实现
                            if (index >= grid.Items.Count - 1)
                                return;
                            grid.SelectedItem = grid.Items[index + 1];
                        }
                        else if (e.Key == Key.Up)
                        {
                            int index = grid.Items.IndexOf(grid.SelectedItem);
                            // Up on the first item, or with nothing selected, leaves the selection
                            // unchanged.
                            if (index <= 0)
                                return;
                            grid.SelectedItem = grid.Items[index - 1];
                        }
                        this.wGoods = new WGoods();
                        this.wGoods = grid.SelectedItem as WGoods;
                    }
                }
            }
            else if (e.Key == Key.Return)
            {
                if (wGoods == null) return;
                var vm = DataContext as AllotDetailViewModel;
                vm.SelectWoods(this.wGoods);
            }
        }
        /// <summary>
        /// Depth-first search by element name. A name match ends that branch even when the element
        /// is not a T, returning null for it, and the parent then continues with its next child.
        /// </summary>
        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject obj = VisualTreeHelper.GetChild(parent, i);
                string controlName = obj.GetValue(FrameworkElement.NameProperty) as string;
                if (controlName == name)
                {
                    return obj as T;
                }
                else
                {
                    T result = FindVisualChildByName<T>(obj, name);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }

        //点击选中一项
        private void SelectDataGrid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RadGridView grid = sender as RadGridView;
            if (grid == null)
            {
                return;
            }
            // A click that leaves no selection sends nothing. Otherwise the selected item goes to
            // the view model as is, without the WGoods cast used on the keyboard path.
            if (grid.SelectedItem != null)
            {
                var vm = DataContext as AllotDetailViewModel;
                vm.SelectWoods(grid.SelectedItem);
            }
        }

        private void tb_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void tb_PreviewKeyDown(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Rejects any typed text containing a non-digit, so "7" gets through while "a", "." or "-"
        /// are blocked. Key presses that produce no text, such as Back, are not affected.
        /// </summary>
        private void tb_sum_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex re = new Regex("[^0-9]+");//过滤掉非表达式数据
            e.Handled = re.IsMatch(e.Text);//Ishandled说明是否已经处理
        }
    }
}
