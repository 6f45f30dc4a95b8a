// 补写：首次提交缺少前台中介协议价查看视图（040 ViewPairList 的 QTViews.MediForwardPriceView 指向它），
// 仿 UnitForwardPriceView（单位为 flag 2），按 MediForwardPriceSettingVM（flag 3 为中介）写出；只看不改。
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Common;
using Common.Control;
using CustomerManagement.ViewModel;
using Telerik.Windows.Controls;

namespace CustomerManagement.View
{
    /// <summary>
    /// MediForwardPriceView.xaml 的交互逻辑
    /// </summary>
    public partial class MediForwardPriceView : UserControl
    {
        private MediForwardPriceSettingVM vm;
        /// <summary>
        /// Number of columns declared in XAML. Every column after this index is a date column
        /// rebuilt from DateList.
        /// </summary>
        private int fixedColumns;

        public MediForwardPriceView()
        {
            InitializeComponent();
            // Counted right after InitializeComponent, before any date column exists, so it covers
            // only the fixed columns.
            fixedColumns = ContentGridView.Columns.Count;
            vm = new MediForwardPriceSettingVM();
            this.DataContext = vm;
            // 查询后 DateList 换新（在后台线程），日期列随之重建
            vm.PropertyChanged += (s, e) =>
            {
                // BeginInvoke queues the rebuild on the UI thread, where grid columns can be
                // changed. The rebuild runs after this handler returns, not inside it.
                if (e.PropertyName == "DateList")
                    Dispatcher.BeginInvoke(new Action(BuildDateColumns));
            };
            // First build, from whatever DateList holds when the view model is constructed.
            BuildDateColumns();
        }

        /// <summary>
        /// 每个日期一列，绑定行的日期键；过去的日期隐藏
        /// </summary>
        private void BuildDateColumns()
        {
            // Repeatedly removing at index fixedColumns strips the trailing date columns until
            // only the fixed ones remain. With 2 fixed and 31 date columns, that is 31 removals.
            while (ContentGridView.Columns.Count > fixedColumns)
            {
                ContentGridView.Columns.RemoveAt(fixedColumns);
            }
            foreach (MediForwardPriceSettingVM.DateInfo info in vm.DateList)
            {
                // A date entry without a DateForSql gets no column.
                if (string.IsNullOrEmpty(info.DateForSql)) continue;
                // The "[key]" path is an indexer binding, so each cell reads its row by the
                // DateForSql string.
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
            // Guards against events raised before vm is assigned and against a cleared selection.
            if (vm == null || SelectMonth.SelectedItem == null) return;
            // Flag 3 queries intermediary prices, and the open state of the extra search area is
            // passed along. The row count is Pagesize times Roomcount, for example 10 × 5 = 50.
            vm.search(3, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
        }

        /// <summary>
        /// 更多
        /// </summary>
        private void Btn_AdQuery_Click(object sender, RoutedEventArgs e)
        {
            if (vm == null) return;
            // Toggles the extra search area and its button text. Closing the area clears MediName,
            // so a name the user can no longer see is not sent in later searches.
            vm.IsVisible = !vm.IsVisible;
            vm.IsRemark = vm.IsVisible ? "更多<<" : "更多>>";
            if (!vm.IsVisible) vm.MediName = null;
        }

        /// <summary>
        /// 回车查询
        /// </summary>
        private void mediname_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the Return key triggers a search, and it keeps the current page index.
            if (e.Key == System.Windows.Input.Key.Return && vm != null)
            {
                vm.search(3, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
            }
        }

        /// <summary>
        /// 页码改变
        /// </summary>
        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (vm == null) return;
            // Uses the new page index from the event rather than DataPager.PageIndex.
            vm.search(3, vm.IsVisible, e.CurrentPageIndex, Constants.Pagesize * vm.Roomcount);
        }
    }
}
