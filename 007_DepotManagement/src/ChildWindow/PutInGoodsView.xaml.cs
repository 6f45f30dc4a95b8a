/*
 * Code-behind for a goods put-in dialog whose grid rows each contain a search box with a popup
 * list of goods. Arrow keys move the selection in the popup list of the row being edited, and
 * Return or a mouse click on a list sends the chosen item to the view model's SelectWoods. The row
 * is found by walking up from the text box that raised the key event, and the popup and list
 * inside it are found by a depth-first name search. Quantity and price boxes accept only digits
 * and one decimal point. The window closes on the string message "ClosePutInGoodsView", and F1 or
 * the image named helpBtn opens a help topic.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Model;
using Telerik.Windows.Controls;
using Common;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using DepotManagement.ViewModels;
using System.Text.RegularExpressions;
namespace DepotManagement.ChildWindow
{
    public partial class PutInGoodsView : RadWindow
    {
        public PutInGoodsView()
        {
            this.InitializeComponent();
            PutInGoodsViewModel vm = new PutInGoodsViewModel();
            this.DataContext = vm;//设置上下文

            // Every open instance registered with the messenger closes on this string. Other
            // strings are ignored.
            Messenger.Default.Register<string>(this, cmdSring =>
            {
                if (cmdSring == "ClosePutInGoodsView")
                {
                    this.Close();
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

            // Only the topmost hit is checked, because the callback stops after it.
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

            System.Windows.Forms.Help.ShowHelp(null, path + @"帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, @"库存.html#8.1.1.2");
        }
        private void PutInDataGrid_OnSelectedCellsChanged(object sender, GridViewSelectedCellsChangedEventArgs e)
        {
        }

        /// <summary>
        /// 按客户键盘的“上，下”后，选中行会发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tb_OnKeyDown(object sender, KeyEventArgs e)
        {
            //货品编号 /货品名称 文本框方向键控制
            //SelectDataGrid
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                // The popup named popusBottom2 is searched for in the row that holds the edited
                // text box, since every row's template holds one.
                UIElement child = FindVisualChildByName<Popup>
                    (FindEditedRow(sender), "popusBottom2").Child;
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(child); i++)
                {
                    DependencyObject obj = VisualTreeHelper.GetChild(child, i);
                    string name = obj.GetValue(FrameworkElement.NameProperty) as string;
                    if (name == "SelectDataGrid")
                    {
                        RadGridView grid = obj as RadGridView;
                        if (e.Key == Key.Down)
                        {
                            // With nothing selected, IndexOf gives -1, so Down picks the first
                            // item and Up leaves the list unchanged. Down on the last item and Up
                            // on the first are ignored.
                            int index = grid.Items.IndexOf(grid.SelectedItem);
                            //需要把选中行滚动到可视范围要是最后一行无法实现
                            if (index >= grid.Items.Count - 1)
                                return;
                            grid.SelectedItem = grid.Items[index + 1];
                        }
                        else if (e.Key == Key.Up)
                        {
                            int index = grid.Items.IndexOf(grid.SelectedItem);
                            if (index <= 0)
                                return;
                            grid.SelectedItem = grid.Items[index - 1];
                        }
                        // The item last reached with the arrow keys is kept.
                        this.wGoods = new WGoods();
                        this.wGoods = grid.SelectedItem as WGoods;
                    }
                }
            }
            else if (e.Key == Key.Return)
            {
                // Return submits the item currently selected in the edited row's list. It is null
                // if nothing is selected there.
                var vm = DataContext as PutInGoodsViewModel;
                RadGridView list = FindVisualChildByName<RadGridView>(FindVisualChildByName<Popup>
                    (FindEditedRow(sender), "popusBottom2").Child, "SelectDataGrid");
                this.wGoods = list == null ? null : list.SelectedItem as WGoods;
                // SelectWoods is called even when the looked-up item is null.
                vm.SelectWoods(this.wGoods);
            }
        }
        /// <summary>
        /// Walks up the visual parents of the sender until a GridViewRow is reached. If the sender
        /// has no row above it, the whole PutInDataGrid is returned, and the later name search then
        /// takes the first popusBottom2 anywhere in the grid.
        /// </summary>
        private DependencyObject FindEditedRow(object sender)
        {
            DependencyObject row = sender as DependencyObject;
            while (row != null && !(row is GridViewRow))
                row = VisualTreeHelper.GetParent(row);
            return row ?? PutInDataGrid;
        }
        /// <summary>
        /// Goods item from the last arrow-key move or Return lookup. It is null when the selected
        /// item is not a WGoods.
        /// </summary>
        private WGoods wGoods;
        /// <summary>
        /// Depth-first search by element name. A name match ends that branch even when the element
        /// is not a T, returning null for it, after which the parent continues with its next child.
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
        private void UIElement_OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var _sender = sender as RadGridView;
            if (_sender == null)
            {
                return;
            }
            // The selected item is passed without the WGoods cast used on the keyboard path.
            if (_sender.SelectedItem != null)
            {
                var vm = DataContext as PutInGoodsViewModel;
                vm.SelectWoods(_sender.SelectedItem);
            }
        }

        private void Tb_OnLostFocus(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //数量，单价
            TextBox tb = sender as TextBox;
            // On the numeric keypad, digits, the decimal key, Back and Delete pass, except a
            // second decimal point. For "12" the decimal key is allowed, and for "12.5" it is
            // swallowed.
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                (e.Key == Key.Decimal || e.Key == Key.Back || e.Key == Key.Delete))
            {
                if (tb.Text.Contains(".") && e.Key == Key.Decimal)//如果有小数点再输入小数点则取消录入
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.Handled = false;
                    return;
                }
            }
            else if ((e.Key >= Key.D0 && e.Key <= Key.D9) ||
                (e.Key == Key.OemPeriod || e.Key == Key.Back || e.Key == Key.Delete))
            {
                // Top-row keys pass only when the modifiers are not exactly Shift, which keeps
                // Shift+digit symbols out. The period check matches the keypad branch.
                if (e.KeyboardDevice.Modifiers != ModifierKeys.Shift) //增加 只能输入数字和小数点
                {
                    if (tb.Text.Contains(".") && e.Key == Key.OemPeriod)//如果有小数点再输入小数点则取消录入
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
            }
            // Every key not matched above is swallowed, letters and the minus sign included.
            e.Handled = true;
        }
        /// <summary>
        /// Rejects typed text with any non-digit character, so "3" passes and "A" or "/" do not.
        /// </summary>
        private void Th_CertNo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex re = new Regex("[^0-9]+");//过滤掉非表达式数据
            e.Handled = re.IsMatch(e.Text);//Ishandled说明是否已经处理
        }
    }
}
