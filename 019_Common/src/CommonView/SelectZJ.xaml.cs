using System.Windows;
using System.Windows.Controls;
using Common.CommonViewModel;
using Model.HotelModels;
using Common.Control;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;

namespace Common.CommonView
{
    public partial class SelectZJ
    {
        private SelectZJVm _vm;
        /// <summary>
        /// Builds its own view model from the guest state and makes it the DataContext; the grid's
        /// selection mode follows the guest state.
        /// </summary>
        public SelectZJ(GuestState guestState)
        {
            InitializeComponent();
            _vm = new SelectZJVm(guestState);
            DataContext = _vm;
            ZJGrid.SelectionMode = guestState.SelectionMode;
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Falls back to the DataContext in case the field was never set, so paging still
            // refreshes the bound view model.
            if (_vm == null)
            {
                _vm = DataContext as SelectZJVm;
            }
            if (_vm != null)
            {
                // Reloads only the requested page, always using the shared page size.
                _vm.Refresh(e.CurrentPageIndex, Constants.Pagesize);
            }
        }

    }
}
