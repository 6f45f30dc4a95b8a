/*
 * Member picker window for a sales activity. Its view model is built from the activity, the
 * related members, a disabled-card-type flag and an optional hotel filter, and it supplies pages
 * of members. Add merges the checked members into SelectMemberList by card number, and Clear
 * empties that list. Save requires the list to be non-empty before closing with DialogResult true.
 * The two-argument constructor passes false for the flag and leaves the hotel filter null.
 */
using System.Windows;
using System.Linq;
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using ALMERO.SvcModel.Member;
using System.Collections.Generic;
using ALMERO.SvcModel.Marketing;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// SelectMembersView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectMembersView : MetroWindow
    {
        public SelectMemberViewVM _VM;
        public SelectMembersView(YMSalesActivity salesActivity, List<MemberModel> memberRelateList) : this(salesActivity, memberRelateList, false) { }
        public SelectMembersView(YMSalesActivity salesActivity, List<MemberModel> memberRelateList, bool ignoreDisabledCardType, string whereHotelCode = null)
        {
            InitializeComponent();
            _VM = new SelectMemberViewVM(salesActivity, memberRelateList, ignoreDisabledCardType, whereHotelCode);
            DataContext = _VM;
            // Owned by the application main window, so it stays in front of it.
            this.Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (_VM.SelectMemberList.Count==0)
            {
                NotificationShow.ShowWarningBox("请选择会员！");
                return;
            }
            this.DialogResult = true;
            this.Close();
        }


        /// <summary>
        /// 添加按钮事件
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // The warning shows only when result is false and nothing is checked. When result is
            // true, an empty SelectList gets through and the loop adds nothing.
            if (!_VM.result && _VM.SelectList.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择会员！");
                return;
            }

            foreach (MemberModel item in _VM.SelectList)
            {
                // Members are matched by CardNo, so adding the same card twice keeps one entry.
                // Example: with card 1001 chosen, adding 1001 and 1002 appends only 1002.
                bool isExist = _VM.SelectMemberList.Any(s => s.CardNo == item.CardNo);
                if (!isExist)
                {
                    _VM.SelectMemberList.Add(item);
                }
            }
        }


        /// <summary>
        /// 删除按钮事件
        /// </summary>
        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            _VM.SelectMemberList.Clear();
        }

        /// <summary>
        /// 表格分页事件
        /// </summary>  
        private void pageChanged(object sender, MELREVIO.Controls.CustomControls.PageChangedEventArgs e)
        {
            // Only the new page index is passed; the second argument is null.
            _VM.Refresh(e.CurrentPageIndex, null);
        }

    }
}
