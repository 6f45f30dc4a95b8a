// 补写：首次提交缺少会员协议价设置视图（040 ViewPairList 的 HTViews.MemberForwardPriceSetting 指向它），
// 仿 UnitForwardPriceSetting，按 MemberForwardPriceSettingVM（flag 1 为会员）写出。
// 看不出：会员价格行的键名，此处按单位/中介两页同一服务 SelectTHForwardPriceByMonthPage 的键（code、name、room_type_code、room_type_title）。
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Common;
using Common.Control;
using CustomerManagement.ChildWindow;
using CustomerManagement.ViewModel;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;

namespace CustomerManagement.View
{
    /// <summary>
    /// 会员协议价设置：按月列出各会员类型各房型的每日价格，双击价格修改，可批量设置。
    /// </summary>
    public partial class MemberForwardPriceSetting : UserControl
    {
        private MemberForwardPriceSettingVM vm;

        /// <summary>
        /// XAML 里的固定列数（会员类型、房型），其后为日期列
        /// </summary>
        private int fixedColumns;

        public MemberForwardPriceSetting()
        {
            InitializeComponent();
            // Counted before any date column is added, so every column past this index is a date
            // column that Init may remove.
            fixedColumns = ContentGridView.Columns.Count;
            vm = new MemberForwardPriceSettingVM();
            this.DataContext = vm;
            // 每次查询后 DateList 换新（在后台线程），日期列随之重建
            vm.PropertyChanged += (s, e) =>
            {
                // The rebuild is queued on the UI thread through BeginInvoke, because the change
                // notice can arrive from another thread.
                if (e.PropertyName == "DateList")
                    Dispatcher.BeginInvoke(new Action(Init));
            };
            // First build, from the DateList the view model holds after construction.
            Init();
        }

        /// <summary>
        /// 按 vm.DateList 重建日期列，每列绑定行的日期键，过去的日期隐藏
        /// </summary>
        private void Init()
        {
            // Strips every date column after the fixed ones before rebuilding, so repeated
            // searches do not stack duplicate columns.
            while (ContentGridView.Columns.Count > fixedColumns)
            {
                ContentGridView.Columns.RemoveAt(fixedColumns);
            }
            foreach (MemberForwardPriceSettingVM.DateInfo info in vm.DateList)
            {
                if (string.IsNullOrEmpty(info.DateForSql)) continue;
                // The cell template is built in code because each date column needs its own
                // indexer binding, "[DateForSql]", plus a mouse handler on the cell text. Seal
                // finalizes the template before the column uses it.
                DataTemplate dt = new DataTemplate();
                FrameworkElementFactory txt = new FrameworkElementFactory(typeof(TextBlock));
                txt.SetValue(TextBlock.TextProperty, new Binding("[" + info.DateForSql + "]"));
                txt.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Center);
                txt.SetValue(TextBlock.WidthProperty, 80.00);
                // The handler is attached to the TextBlock in every cell; the double-click test
                // happens inside the handler.
                txt.AddHandler(TextBlock.MouseLeftButtonDownEvent, new MouseButtonEventHandler(ChangePrice_PreviewMouseDown));
                dt.VisualTree = txt;
                dt.Seal();
                GridViewDataColumn column = new GridViewDataColumn();
                column.CellTemplate = dt;
                column.Header = info.DateForDisplay;
                column.Width = 80;
                column.HeaderTextAlignment = TextAlignment.Center;
                column.IsVisible = info.IsVisible;
                ContentGridView.Columns.Add(column);
            }
        }

        /// <summary>
        /// 双击价格：打开改价窗口（flag 1 会员），确定后重查当前页
        /// </summary>
        private void ChangePrice_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Single clicks pass through; only the second click of a double-click opens the
            // editor.
            if (e.ClickCount == 2)
            {
                TextBlock txt = sender as TextBlock;
                // Row values come from the grid's selected row. Nothing opens when no row is
                // selected.
                if (vm.SelectedForwardPrice != null)
                {
                    string typeCode = vm.SelectedForwardPrice["code"].ToString();
                    string typeName = vm.SelectedForwardPrice["name"].ToString();
                    string roomTypeCode = vm.SelectedForwardPrice["room_type_code"].ToString();
                    string roomTypeName = vm.SelectedForwardPrice["room_type_title"].ToString();
                    // An empty cell gives a null old price. Otherwise the cell text is converted
                    // with Convert.ToDecimal under the current culture.
                    decimal? oldPrice = string.IsNullOrWhiteSpace(txt.Text) ? (decimal?)null : Convert.ToDecimal(txt.Text);
                    // The column header holds the display text, so it is mapped back to the SQL
                    // date by matching DateForDisplay; the first match wins.
                    string date = ContentGridView.CurrentColumn.Header.ToString();
                    foreach (MemberForwardPriceSettingVM.DateInfo item in vm.DateList)
                    {
                        if (item.DateForDisplay == date)
                        {
                            date = item.DateForSql;
                            break;
                        }
                    }
                    // If no entry matched, the header text itself is converted to a date.
                    DateTime Date = Convert.ToDateTime(date);
                    // Week is the numeric DayOfWeek, running from Sunday as 0 to Saturday as 6.
                    THForwardPriceMember fpm = new THForwardPriceMember
                    {
                        Date = Date,
                        RoomTypeCode = roomTypeCode,
                        MemberTypeCode = typeCode,
                        OldPrice = oldPrice,
                        LastModTime = DateTime.Now,
                        LastModPerson = Common.User.GetUser().UserId,
                        Week = Convert.ToInt16(Date.DayOfWeek),
                        RoomTypeName = roomTypeName,
                        MemberTypeName = typeName
                    };
                    // Flag 1 opens the editor for member prices. The current page is queried again
                    // only when the dialog confirms, so cancelling leaves the grid unchanged.
                    SettingPrice settingPrice = new SettingPrice(1, fpm);
                    settingPrice.ShowDialog();
                    if (settingPrice.confirmflag)
                    {
                        vm.search(1, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
                    }
                }
            }
        }

        /// <summary>
        /// 选择月
        /// </summary>
        private void SelectMonth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm == null || SelectMonth.SelectedItem == null) return;
            vm.search(1, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
        }

        /// <summary>
        /// 选择会员类型
        /// </summary>
        private void MemberType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm == null || MemberType.SelectedItem == null) return;
            // Changing the member type queries Constants.PageIndex, while a month change keeps the
            // pager's current page.
            vm.search(1, Constants.PageIndex, Constants.Pagesize * vm.Roomcount);
        }

        /// <summary>
        /// 批量设置
        /// </summary>
        private void AddSettingPrice_Click(object sender, RoutedEventArgs e)
        {
            MemberBatchPriceSetting setting = new MemberBatchPriceSetting();
            setting.ShowDialog();
            // The grid is requeried only after the batch dialog confirms.
            if (setting.confirmflag)
            {
                vm.search(1, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
            }
        }

        /// <summary>
        /// 页码改变
        /// </summary>
        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (vm == null) return;
            // Uses the page index carried by the event rather than DataPager.PageIndex.
            vm.search(1, e.CurrentPageIndex, Constants.Pagesize * vm.Roomcount);
        }
    }
}
