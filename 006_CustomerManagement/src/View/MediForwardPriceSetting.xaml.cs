/*
 * Shows forward prices for the intermediary mode as a grid with one row per intermediary and room
 * type, plus one column for each day. Every query passes mode 3, the current page and a page size
 * scaled by vm.Roomcount to vm.search. When the view model reports a new ForwardPriceList, Init
 * rebuilds all columns on the UI thread and then rebinds the rows. Double-clicking a price cell
 * turns that row and column into a THForwardPriceMedi, opens the price dialog, and queries again
 * if the change was confirmed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls.GridView;
using Common;
using CustomerManagement.ViewModel;
using Common.Control;
using CustomerManagement.ChildWindow;
using Telerik.Windows.Controls;
using System.Windows.Data;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Hotel;


namespace CustomerManagement.View
{
    /// <summary>
    /// MediForwardPriceSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MediForwardPriceSetting : UserControl
    {
        /// <summary>
        /// Created in the constructor and set as DataContext; the handlers that find it null read
        /// it back from DataContext instead.
        /// </summary>
        private MediForwardPriceSettingVM vm;
        public MediForwardPriceSetting()
        {
            InitializeComponent();
            vm = new MediForwardPriceSettingVM();
            this.DataContext = vm;
            // 补写：首次提交无处调用 Init，也不给 txtMouseDown 挂处理（Init 挂到价格格子上）；按 UnitForwardPriceSetting 写出：
            // 双击价格格子改价，查询后 ForwardPriceList 换新（在后台线程）时按所选月份的日期重建价格列
            txtMouseDown += new MouseButtonEventHandler(ChangePrice_PreviewMouseDown);
            // The txtMouseDown subscription above has to come before any Init run, because Init
            // copies that delegate into every price cell template and a null or later value would
            // not reach those cells.
            vm.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "ForwardPriceList")
                    Dispatcher.BeginInvoke(new Action(Init));
            };
        }

        private void Init()
        {
            if (vm != null)
            {
                // Clearing first lets Init run again on every refresh without stacking duplicate
                // columns.
                ContentGridView.Columns.Clear();
                GridViewDataColumn Hmid = new GridViewDataColumn();
                Hmid.Header = "中介类型";
                Hmid.Width = 100;
                // Rows are read through a string indexer, so each column binds to a key such as
                // [name], the same keys ChangePrice_PreviewMouseDown reads from the selected row.
                Hmid.DataMemberBinding = new Binding("[name]");
                Hmid.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                Hmid.TextAlignment = System.Windows.TextAlignment.Center;
                ContentGridView.Columns.Add(Hmid);

                GridViewDataColumn Hmname = new GridViewDataColumn();
                Hmname.Header = "房型";
                Hmname.Width = 80;
                Hmname.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                Hmname.DataMemberBinding = new Binding("[room_type_title]");
                Hmname.TextAlignment = System.Windows.TextAlignment.Center;
                ContentGridView.Columns.Add(Hmname);

                // The two code columns are hidden and only carry the intermediary code and room
                // type code for each row.
                GridViewDataColumn Hid = new GridViewDataColumn();
                Hid.Width = 80;
                Hid.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                Hid.DataMemberBinding = new Binding("[code]");
                Hid.IsVisible = false;
                Hid.TextAlignment = System.Windows.TextAlignment.Center;
                ContentGridView.Columns.Add(Hid);

                GridViewDataColumn Hid1 = new GridViewDataColumn();
                Hid1.Width = 80;
                Hid1.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                Hid1.DataMemberBinding = new Binding("[room_type_code]");
                Hid1.TextAlignment = System.Windows.TextAlignment.Center;
                Hid1.IsVisible = false;
                ContentGridView.Columns.Add(Hid1);
                // Called before DateList is enumerated so the view model can prepare the date set
                // that the columns below are built from.
                vm.ChangeDateColumn();

                foreach (MediForwardPriceSettingVM.DateInfo item in vm.DateList)
                {
                    GridViewDataColumn Date = new GridViewDataColumn();
                    DataTemplate dt1 = new DataTemplate();
                    FrameworkElementFactory txt = new FrameworkElementFactory(typeof(TextBlock));
                    // The row key for a day is its DateForSql text, so each row must expose one
                    // indexer entry per date in DateList.
                    Binding binding = new Binding("[" + item.DateForSql + "]");
                    binding.Mode = BindingMode.TwoWay;
                    // WPF element names cannot contain hyphens, so they are stripped from the date
                    // to form a valid name.
                    txt.SetValue(TextBlock.NameProperty, "txt" + item.DateForSql.Replace("-", ""));
                    txt.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Center);
                    txt.SetValue(TextBlock.TextProperty, binding);
                    txt.SetValue(TextBlock.WidthProperty, 80.00);
                    // A delegate is immutable, so the cells get the handlers subscribed at this
                    // moment and later subscriptions do not reach them.
                    txt.AddHandler(TextBlock.MouseLeftButtonDownEvent, txtMouseDown);
                    dt1.VisualTree = txt;
                    // The template is sealed before use, so later changes to its factory tree are
                    // refused.
                    dt1.Seal();
                    Date.CellTemplate = dt1;
                    // The header shows DateForDisplay; the double-click handler maps this text
                    // back to DateForSql.
                    Date.Header = item.DateForDisplay;
                    Date.Width = 80;
                    Date.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                    Date.TextAlignment = System.Windows.TextAlignment.Center;
                    ContentGridView.Columns.Add(Date);
                }
                ContentGridView.ItemsSource = vm.ForwardPriceList;
                // The selection is restored after the rows are replaced, so the row used by the
                // double-click handler stays highlighted.
                ContentGridView.SelectedItem = vm.SelectedForwardPrice;
            }
        }
        /// <summary>
        /// 修改预期价格的事件
        /// </summary>
        event MouseButtonEventHandler txtMouseDown;
        /// <summary>
        /// Attached to every price TextBlock through txtMouseDown; the clicked TextBlock supplies
        /// only the old price.
        /// </summary>
        private void ChangePrice_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A single click does nothing, so only a double-click opens the dialog.
            if (e.ClickCount == 2) {
                TextBlock txt = sender as TextBlock;
                // The row data comes from the grid's selected row rather than from the cell, and
                // with no selection nothing happens.
                if (vm.SelectedForwardPrice != null)
                {
                    string mediCode = vm.SelectedForwardPrice["code"].ToString();
                    string roomTypeCode = vm.SelectedForwardPrice["room_type_code"].ToString();
                    string roomTypeName = vm.SelectedForwardPrice["name"].ToString();

                    string MediName = vm.SelectedForwardPrice["room_type_title"].ToString();

                    // An empty or whitespace cell is passed on as a null old price instead of
                    // zero.
                    decimal? oldPrice = string.IsNullOrWhiteSpace(txt.Text) ? (decimal?)null : Convert.ToDecimal(txt.Text);

                    // The current column's header is the display date, which the loop turns back
                    // into the SQL date.
                    string date = ContentGridView.CurrentColumn.Header.ToString();

                    // If no DateForDisplay matches, date keeps the header text and
                    // Convert.ToDateTime parses that text directly.
                    foreach (MediForwardPriceSettingVM.DateInfo item in vm.DateList)
                    {
                        if (item.DateForDisplay == date)
                        {
                            date = item.DateForSql;
                            break;
                        }
                    }
                    DateTime Date = Convert.ToDateTime(date);
                    // Week uses the DayOfWeek enum value, so Sunday is 0 and Saturday is 6.
                    THForwardPriceMedi fpm = new THForwardPriceMedi
                    {
                        Date = Date,
                        RoomTypeCode = roomTypeCode,
                        MediCode = mediCode,
                        OldPrice = oldPrice,
                        LastModTime = DateTime.Now,
                        LastModPerson =  Common.User.GetUser().UserId,
                        Week = Convert.ToInt16(Date.DayOfWeek),
                        RoomTypeName = MediName,
                        MediName = roomTypeName
 
                    };
                    // The dialog gets the same mode 3 that this view passes to every search.
                    SettingPrice settingPrice = new SettingPrice(3,fpm);
                    settingPrice.ShowDialog();
                    // Only a confirmed dialog queries again, and it stays on the current page.
                    if (settingPrice.confirmflag)
                    {
                        vm.search(3,vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
                    }
                }
            }
        }

 

        /// <summary>
        /// 选择月事件
        /// </summary>
        private void SelectMonth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm != null)
            {
                // A month box with no selection does not trigger a query.
                if (SelectMonth.SelectedItem == null) return;
                // With a Pagesize of 10 and a Roomcount of 3, for example, each page asks for 30
                // rows.
                vm.search(3, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
            }
        }

        /// <summary>
        /// 新增价格
        /// </summary>
        private void AddSettingPrice_Click(object sender, RoutedEventArgs e)
        {
            // The batch dialog takes the same mode 3, and a confirmed batch reloads the current
            // page.
            UnitBatchPriceSetting settingPrice = new UnitBatchPriceSetting(3);
            settingPrice.ShowDialog();
            if (settingPrice.confirmflag)//添加
            {
                vm.search(3, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
            }
        }

        /// <summary>
        /// 更多
        /// </summary>
        private void Btn_AdQuery_Click(object sender, RoutedEventArgs e)
        {
            // When vm is null, the first click only recovers the view model and does not toggle.
            if (vm == null)
            {
                vm = this.DataContext as MediForwardPriceSettingVM;
                return;
            }
            vm.IsVisible = !vm.IsVisible;
            vm.IsRemark = vm.IsVisible ? "更多<<" : "更多>>";
            // Hiding the extra fields also clears the intermediary name filter.
            if (!vm.IsVisible) vm.MediName = null;
        }

        /// <summary>
        /// 回车查询
        /// </summary>
        private void mediname_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the Return key runs the query; other keys fall through.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (vm != null)
                {
                    vm.search(3, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
                }
            }
        }

        /// <summary>
        /// 页码改变
        /// </summary>
        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (vm == null)
            {
                vm = this.DataContext as MediForwardPriceSettingVM;
                return;
            }
            // The new page comes from e.CurrentPageIndex, because the pager's own index may not
            // reflect the change yet.
            vm.search(3, vm.IsVisible, e.CurrentPageIndex, Constants.Pagesize * vm.Roomcount);
        }
 
    }
}
