/*
 * Shows unit forward prices as a grid: the columns declared in XAML stay fixed, and one bound
 * column is added per date in the view model's DateList. Every query passes mode 2, the current
 * page and a page size scaled by vm.Roomcount to vm.search. Whenever DateList changes, the date
 * columns are rebuilt on the UI thread, and they are also built once at construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Common;
using CustomerManagement.ViewModel;
using Common.Control;
using Telerik.Windows.Controls;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.Hotel;
using CustomerManagement.ChildWindow;


namespace CustomerManagement.View
{
    /// <summary>
    /// UnitForwardPriceView.xaml 的交互逻辑
    /// </summary>
    public partial class UnitForwardPriceView : UserControl
    {
        private UnitForwardPriceSettingVM vm;
        /// <summary>
        /// The number of columns declared in XAML, taken right after InitializeComponent, so
        /// rebuilds never remove them.
        /// </summary>
        private int fixedColumns;

        public UnitForwardPriceView()
        {
            InitializeComponent();
            // This must run before any date column is added, or the dates would be counted as
            // fixed.
            fixedColumns = ContentGridView.Columns.Count;
            vm = new UnitForwardPriceSettingVM();
            this.DataContext = vm;
            // 补写：首次提交的表格无列；查询后 DateList 换新（在后台线程），日期列随之重建
            vm.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "DateList")
                    Dispatcher.BeginInvoke(new Action(BuildDateColumns));
            };
            // Builds the initial set from whatever DateList the new view model starts with, so
            // DateList must not be null here.
            BuildDateColumns();
        }

        /// <summary>
        /// 补写：按 MediForwardPriceView 写出。每个日期一列，绑定行的日期键；过去的日期隐藏
        /// </summary>
        private void BuildDateColumns()
        {
            // Removing at index fixedColumns until the count drops trims only the date columns;
            // with 3 fixed and 31 date columns it removes 31 times.
            while (ContentGridView.Columns.Count > fixedColumns)
            {
                ContentGridView.Columns.RemoveAt(fixedColumns);
            }
            foreach (UnitForwardPriceSettingVM.DateInfo info in vm.DateList)
            {
                // Entries with no DateForSql would give an empty binding key, so they get no
                // column.
                if (string.IsNullOrEmpty(info.DateForSql)) continue;
                // Each date column binds to the row indexer keyed by DateForSql and takes its
                // visibility from the entry's IsVisible.
                ContentGridView.Columns.Add(new GridViewDataColumn
                {
                    Header = info.DateForDisplay,
                    Width = 80,
                    DataMemberBinding = new Binding("[" + info.DateForSql + "]"),
                    IsVisible = info.IsVisible
                });
            }
        }
       
        private void SelectMonth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm != null)
            {
                // A month box with no selection does not trigger a query.
                if (SelectMonth.SelectedItem == null) return;
                vm.search(2, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
            }
        }
         
        /// <summary>
        /// 更多
        /// </summary>
        private void Btn_AdQuery_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null)
            {
                // When vm is null, the first click only recovers the view model and does not
                // toggle.
                vm = this.DataContext as UnitForwardPriceSettingVM;
                return;
            }
            vm.IsVisible = !vm.IsVisible;
            vm.IsRemark = vm.IsVisible ? "更多<<" : "更多>>";
            // Hiding the extra fields also clears the unit name filter.
            if (!vm.IsVisible) vm.UnitName = null;
        }

        /// <summary>
        /// 回车查询
        /// </summary>
        private void unitname_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (vm != null)
                {
                    // Only the Return key queries, and it stays on the pager's current page.
                    vm.search(2, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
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
                vm = this.DataContext as UnitForwardPriceSettingVM;
                return;
            }
            // The new page comes from e.CurrentPageIndex, and the page size is scaled by Roomcount
            // as in the other searches.
            vm.search(2, vm.IsVisible, e.CurrentPageIndex, Constants.Pagesize * vm.Roomcount);
        }
    }
}
