// 补写：首次提交缺少前台会员协议价查看视图（040 ViewPairList 的 QTViews.MemberForwardPriceView 指向它），
// 仿 UnitForwardPriceView，按 MemberForwardPriceSettingVM（flag 1 为会员）写出；只看不改。
// 看不出：会员价格行的键名，此处按单位/中介两页同一服务的键（name、room_type_title、日期）。
using System;
using System.Windows.Controls;
using System.Windows.Data;
using Common;
using Common.Control;
using CustomerManagement.ViewModel;
using Telerik.Windows.Controls;

namespace CustomerManagement.View
{
    /// <summary>
    /// MemberForwardPriceView.xaml 的交互逻辑
    /// </summary>
    public partial class MemberForwardPriceView : UserControl
    {
        private MemberForwardPriceSettingVM vm;
        private int fixedColumns;

        public MemberForwardPriceView()
        {
            InitializeComponent();
            // Captures the XAML column count before any date column is added, so BuildDateColumns
            // strips only columns past this index.
            fixedColumns = ContentGridView.Columns.Count;
            vm = new MemberForwardPriceSettingVM();
            this.DataContext = vm;
            // 查询后 DateList 换新（在后台线程），日期列随之重建
            vm.PropertyChanged += (s, e) =>
            {
                // DateList can change off the UI thread, so the column rebuild is queued on the
                // dispatcher and runs after this handler returns.
                if (e.PropertyName == "DateList")
                    Dispatcher.BeginInvoke(new Action(BuildDateColumns));
            };
            BuildDateColumns();
        }

        /// <summary>
        /// 每个日期一列，绑定行的日期键；过去的日期隐藏
        /// </summary>
        private void BuildDateColumns()
        {
            // Removing at fixedColumns until the count drops back empties out the previous month's
            // date columns before new ones are added.
            while (ContentGridView.Columns.Count > fixedColumns)
            {
                ContentGridView.Columns.RemoveAt(fixedColumns);
            }
            foreach (MemberForwardPriceSettingVM.DateInfo info in vm.DateList)
            {
                // A date entry with no DateForSql gets no column.
                if (string.IsNullOrEmpty(info.DateForSql)) continue;
                // Columns bind through the row indexer with the date key. Unlike the settings
                // page, cells have no click handler, so prices can only be viewed here.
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
            // Skips events raised before vm exists or when the month selection is cleared.
            if (vm == null || SelectMonth.SelectedItem == null) return;
            // Flag 1 queries member prices with Pagesize × Roomcount rows per page, keeping the
            // current page.
            vm.search(1, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
        }

        private void MemberType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (vm == null || MemberType.SelectedItem == null) return;
            // A member-type change queries Constants.PageIndex instead of the pager's current
            // page.
            vm.search(1, Constants.PageIndex, Constants.Pagesize * vm.Roomcount);
        }

        /// <summary>
        /// 页码改变
        /// </summary>
        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (vm == null) return;
            // The new page index comes from the event rather than DataPager.PageIndex.
            vm.search(1, e.CurrentPageIndex, Constants.Pagesize * vm.Roomcount);
        }
    }
}
