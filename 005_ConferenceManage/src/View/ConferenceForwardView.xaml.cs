/*
 * Code-behind for a conference schedule view: it creates its ConferenceForwardVm, sets it as
 * DataContext and turns user actions into view model updates. Month buttons move CurrentMonthDt,
 * while date and list-mode actions use CurrentDay. Each handler calls SetQueryTime before Refresh
 * so the reload uses the new range. In list mode, SetXaml writes seven day headers starting at
 * CurrentDay and marks today's column.
 */
using System;
using ConferenceManage.ViewModel;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;

namespace ConferenceManage.View
{
    /// <summary>
    /// ConferenceForwardView.xaml 的交互逻辑
    /// </summary>
    public partial class ConferenceForwardView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Shared by every handler. It is set in the constructor, and handlers read it back from
        /// DataContext if it is null.
        /// </summary>
        private ConferenceForwardVm vm;
        public ConferenceForwardView()
        {
            InitializeComponent();
            vm = new ConferenceForwardVm();
            this.DataContext = vm;

            // Headers are filled here only when the view model starts in list mode; otherwise
            // RbList_Click or a date change writes them.
            if (vm.IsList)
            {
                SetXaml();
            }
        }
       

        private void BtLast_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = this.DataContext as ConferenceForwardVm;
            }
            if (vm.IsMonth)//月份
            {
                // AddMonths clamps the day when needed, so day 31 moved into a 30-day month
                // becomes day 30, and January minus one gives December of the year before.
                // CurrentMonth is the yyyy-MM label; it is set after the query time and before
                // Refresh.
                vm.CurrentMonthDt = vm.CurrentMonthDt.Value.AddMonths(-1);
                vm.SetQueryTime(vm.CurrentMonthDt.Value);
                vm.CurrentMonth = vm.CurrentMonthDt.Value.ToString("yyyy-MM");
                vm.Refresh();
            }
        }

        private void BtNext_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = this.DataContext as ConferenceForwardVm;
            }
            if (vm.IsMonth)//月份
            {
                // Same steps as BtLast_Click but forward one month, so December moves to January
                // of the next year.
                vm.CurrentMonthDt = vm.CurrentMonthDt.Value.AddMonths(1);
                vm.SetQueryTime(vm.CurrentMonthDt.Value);
                vm.CurrentMonth = vm.CurrentMonthDt.Value.ToString("yyyy-MM");
                vm.Refresh();
            }
        }

        private void RadDatePicker_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // An empty RemovedItems means there was no earlier date, as when the first value is
            // set, so no reload is made.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (vm == null)
            {
                vm = this.DataContext as ConferenceForwardVm;
            }
            //day
            if (vm.IsList)
            {
                // The query time is set before Refresh. SetXaml reads CurrentDay itself, so the
                // headers and the data start on the same day.
                vm.SetQueryTime(vm.CurrentDay.Value);
                //设置xal
                SetXaml();
                vm.Refresh();
            }
        }

        private void RbMonth_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = this.DataContext as ConferenceForwardVm;
            }
            // Month mode reuses the stored CurrentMonthDt and resets the room choice to the first
            // entry, which needs RoomList to hold at least one room.
            vm.SetQueryTime(vm.CurrentMonthDt.Value);
            vm.CurrentMonth = vm.CurrentMonthDt.Value.ToString("yyyy-MM");
            vm.SelectRoom = vm.RoomList[0];
            vm.Refresh();
        }

        private void RbList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (vm == null)
            {
                vm = this.DataContext as ConferenceForwardVm;
            }
            // List mode re-bases the query on CurrentDay and redraws the seven headers before the
            // reload.
            vm.SetQueryTime(vm.CurrentDay.Value);
            //设置xaml
            SetXaml();
            vm.Refresh();
        }

        /// <summary>
        /// Builds seven headers as MM-dd plus a bracketed weekday; for example, a Monday start
        /// gives (一) first and (日) on the seventh column. Does nothing outside list mode.
        /// </summary>
        private void SetXaml()
        {
            if (vm.IsList)
            {
                // Today is compared by date only, so a column matches only when CurrentDay has no
                // time part.
                var now = DateTime.Now.Date;  //今天日期
                var n1 = vm.CurrentDay.Value;  //开始日期
                var n2 = n1.AddDays(1);
                var n3 = n1.AddDays(2);
                var n4 = n1.AddDays(3);
                var n5 = n1.AddDays(4);
                var n6 = n1.AddDays(5);
                var n7 = n1.AddDays(6);

                TbList1.Text = n1.ToString("MM-dd") + GetCNDayOfWeek(n1.DayOfWeek);
                TbList2.Text = n2.ToString("MM-dd") + GetCNDayOfWeek(n2.DayOfWeek);
                TbList3.Text = n3.ToString("MM-dd") + GetCNDayOfWeek(n3.DayOfWeek);
                TbList4.Text = n4.ToString("MM-dd") + GetCNDayOfWeek(n4.DayOfWeek);
                TbList5.Text = n5.ToString("MM-dd") + GetCNDayOfWeek(n5.DayOfWeek);
                TbList6.Text = n6.ToString("MM-dd") + GetCNDayOfWeek(n6.DayOfWeek);
                TbList7.Text = n7.ToString("MM-dd") + GetCNDayOfWeek(n7.DayOfWeek);

                // Every column gets a colour on each call, so a column highlighted for an earlier
                // range goes back to white when the range moves.
                if (n1 == now)
                {
                    TbList1.Foreground = GetGround(true);
                }
                else
                {
                    TbList1.Foreground = GetGround(false);
                }

                if (n2 == now)
                {
                    TbList2.Foreground = GetGround(true);
                }
                else
                {
                    TbList2.Foreground = GetGround(false);
                }

                if (n3 == now)
                {
                    TbList3.Foreground = GetGround(true);
                }
                else
                {
                    TbList3.Foreground = GetGround(false);
                }

                if (n4 == now)
                {
                    TbList4.Foreground = GetGround(true);
                }
                else
                {
                    TbList4.Foreground = GetGround(false);
                }

                if (n5 == now)
                {
                    TbList5.Foreground = GetGround(true);
                }
                else
                {
                    TbList5.Foreground = GetGround(false);
                }

                if (n6 == now)
                {
                    TbList6.Foreground = GetGround(true);
                }
                else
                {
                    TbList6.Foreground = GetGround(false);
                }

                if (n7 == now)
                {
                    TbList7.Foreground = GetGround(true);
                }
                else
                {
                    TbList7.Foreground = GetGround(false);
                }

               
            }
        }


        /// <summary>
        /// Returns a new brush on each call: red for true, white for false.
        /// </summary>
        System.Windows.Media.SolidColorBrush GetGround(bool IsSet)
        {
            if (IsSet)
            {
                return new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF0000"));
            }
            else
            {
                return new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFFFFF"));
            }
        }

        /// <summary>
        /// Wraps the weekday's numeral in brackets; an unmatched value would give an empty ().
        /// </summary>
        private string GetCNDayOfWeek(DayOfWeek dayOfWeek)
        {
            string str = "(";
            switch (dayOfWeek)
            {
                case DayOfWeek.Monday:
                    str += "一";
                    break;
                case DayOfWeek.Tuesday:
                    str += "二";
                    break;
                case DayOfWeek.Wednesday:
                    str += "三";
                    break;
                case DayOfWeek.Thursday:
                    str += "四";
                    break;
                case DayOfWeek.Friday:
                    str += "五";
                    break;
                case DayOfWeek.Saturday:
                    str += "六";
                    break;
                case DayOfWeek.Sunday:
                    str += "日";
                    break;
                default:
                    break;
            }
            str += ")";
            return str;

        }

        private void RadGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // Ignores events with nothing removed, then reloads after a real change of grid
            // selection.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (vm == null)
            {
                vm = this.DataContext as ConferenceForwardVm;
            }
            vm.Refresh();

        }

       
       
    }
}
