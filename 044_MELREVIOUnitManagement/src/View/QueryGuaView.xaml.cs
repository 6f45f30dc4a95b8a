/*
 * Code-behind for the query page: it creates a QueryGuaVM as the DataContext and shows or hides
 * controls depending on IsFromLink and Platform. Paging reloads the chosen page with false as
 * Refresh's second argument, while filter changes reload page 1 with true. Choosing the "自定义"
 * period in either time list only reveals the date inputs and waits for the user instead of
 * reloading. The "more" toggle shows the extra filters and, when hiding them, clears their values
 * in the view model without refreshing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.UnitManagement.ViewModel;
using MELREVIO.Controls.CustomControls;

namespace MELREVIO.UnitManagement.View
{
    /// <summary>
    /// QueryGuaView.xaml 的交互逻辑
    /// </summary>
    public partial class QueryGuaView : UserControl
    {
        private QueryGuaVM _VM;

        public QueryGuaView()
        {
            InitializeComponent();
            _VM = new QueryGuaVM();
            this.DataContext = _VM;
            // Opened from a link, the page swaps the site selector for a hotel selector and adds a
            // hotel column to the grid.
            if (_VM.IsFromLink)
            {
                this.HotelColumn.Visibility = System.Windows.Visibility.Visible;
                this.Lbl_Site.Visibility = Visibility.Hidden;
                this.Cb_Site.Visibility = Visibility.Hidden;
                this.Lbl_Hotel.Visibility = Visibility.Visible;
                this.Cb_Hotel.Visibility = Visibility.Visible;
            }
            // Platform 2 hides the check-in filter panel and the check-in, check-out, type, OTA
            // and name columns.
            if (this._VM.Platform == 2)
            {
                this.Sp_InTime.Visibility = Visibility.Hidden;
                this.Sp_Fj.Visibility = Visibility.Hidden;
                this.InColumn.Visibility = Visibility.Hidden;
                this.OutColumn.Visibility = Visibility.Hidden;
                this.TypeColumn.Visibility = Visibility.Hidden;
                this.OtaColumn.Visibility = Visibility.Hidden;
                this.NameColumn.Visibility = Visibility.Hidden;
            }
        }
         private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _VM.Refresh(e.CurrentPageIndex,false);
        }

        private void TimeListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection with nothing removed, such as the initial one, is ignored, so the page
            // does not reload on load.
            if (e.RemovedItems.Count > 0)
            {
                // For any period other than custom, the date range is collapsed and page 1 reloads
                // immediately. For custom, only the date range becomes visible and loading waits
                // for the user.
                if (_VM.CycleItem != "自定义")
                {
                    this._VM.IsShowDateTime = System.Windows.Visibility.Collapsed;
                    _VM.Refresh(1, true);
                }
                else
                {
                    this._VM.IsShowDateTime = System.Windows.Visibility.Visible;
                }

            }

        }
        private void SettleSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1, true);
            }
        }
        private void moreBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //入住时间、房间信息、人员等
            if (this.moreContent.Visibility.Equals(System.Windows.Visibility.Collapsed))
            {
                this.moreContent.Visibility = Visibility.Visible;
              
            }
            else if (this.moreContent.Visibility.Equals(System.Windows.Visibility.Visible))
            {
                this.moreContent.Visibility = System.Windows.Visibility.Collapsed;
                //重置 数据
                this._VM.SelectText = null;
                if (!_VM.IsFromLink)
                {
                    // First() throws on an empty sequence, so BusinessSourceList must contain at
                    // least one entry whenever the page was not opened from a link.
                    _VM.BusinessSourceItem = _VM.BusinessSourceList.First();
                }
                // Room and name are cleared only on Platform 1, matching the room and name filters
                // that Platform 2 does not use.
                if (this._VM.Platform == 1)
                {
                    this._VM.RoomText = null;
                    this._VM.NameText = null;
                }
            }
        }


        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // Works like the period list above, but for the check-in time filter and its
                // IsShowInTime date inputs.
                if (_VM.IntimeItem != "自定义")
                {
                    this._VM.IsShowInTime = System.Windows.Visibility.Collapsed;
                    _VM.Refresh(1, true);
                }
                else
                {
                    this._VM.IsShowInTime = System.Windows.Visibility.Visible;
                }

            }
        }
    }
}
