/*
 * Code-behind for a breakfast list view: the constructor creates a BreakfastManagementVM, makes it
 * the DataContext, and each handler then works on that instance. Type and time selection changes
 * clear _SearchType and search again from BusinessConstants.PageIndex with the last argument true.
 * Pager changes keep the requested page and pass false, and every search uses
 * BusinessConstants.PageSize.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.CommonBusiness.ViewModel;

namespace MELREVIO.CommonBusiness.View
{
    /// <summary>
    /// Interaction logic for BreakfastManagement.xaml
    /// </summary>
    public partial class BreakfastManagement
    {
        private BreakfastManagementVM _breakVM;

        public BreakfastManagement()
        {
            InitializeComponent();
            _breakVM = new BreakfastManagementVM();
            DataContext = _breakVM;
        }

        //翻页
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Falls back to the DataContext if the field is unset; if that is not a
            // BreakfastManagementVM, the page change is ignored.
            if (_breakVM == null)
                _breakVM = DataContext as BreakfastManagementVM;
            if (_breakVM != null)
                _breakVM.BreakfastSearch(e.CurrentPageIndex, BusinessConstants.PageSize, false);
        }

        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_breakVM == null)
                _breakVM = DataContext as BreakfastManagementVM;
            if (_breakVM != null)
                _breakVM.IsBreakfast = !_breakVM.IsBreakfast;
            // The label is chosen from the already toggled value: "更多<<" while IsBreakfast is
            // true, "更多>>" once it is false.
            if (_breakVM != null) _breakVM.IsRemark = _breakVM.IsBreakfast ? "更多<<" : "更多>>";
            // Turning IsBreakfast off also resets BeginTime, EndTime and Roomno to null, so values
            // entered while it was on are not kept.
            if (_breakVM != null && !_breakVM.IsBreakfast)
            {
                _breakVM.BeginTime = null;
                _breakVM.EndTime = null;
                _breakVM.Roomno = null;
            }
        }

        private void TypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Nothing was deselected, as on the first selection, so no search is run.
            if (e.RemovedItems.Count == 0)
                return;
            if (_breakVM != null)
            {
                _breakVM._SearchType = false;
                _breakVM.BreakfastSearch(BusinessConstants.PageIndex, BusinessConstants.PageSize, true);
            }
        }

        private void TimeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count == 0)
                return;
            if (_breakVM != null)
            {
                // BusinessConstants.date5 is the "自定义" option. Picking it shows the date inputs
                // and fills any empty bound, so on day D with neither set BeginTime becomes D
                // 00:00 and EndTime D+1 00:00; bounds already set are kept.
                if (_breakVM.SelectedTime.Date == BusinessConstants.date5)
                {
                    _breakVM.IsShowDateTime = Visibility.Visible;
                    if (!_breakVM.BeginTime.HasValue)
                        _breakVM.BeginTime = DateTime.Now.Date;
                    if (!_breakVM.EndTime.HasValue)
                        _breakVM.EndTime = DateTime.Now.Date.AddDays(1);
                }
                else
                {
                    _breakVM.IsShowDateTime = Visibility.Collapsed;
                }
                _breakVM._SearchType = false;
                _breakVM.BreakfastSearch(BusinessConstants.PageIndex, BusinessConstants.PageSize, true);
            }
        }
    }
}
