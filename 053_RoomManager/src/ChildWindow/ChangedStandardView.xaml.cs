/*
 * Shows a dialog for changing a room's rate standard. The name, the summed price and the
 * standard-type radio button are filled in straight from the RoomMaxStateModel. Editing and saving
 * go through ChangedStandardViewModel, which the OK, price-detail and price-code handlers call.
 */
using Model;
using Model.RoomModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using RoomManager.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Common.CommonView;

namespace RoomManager.ChildWindow
{
    public partial class ChangedStandardView : RadWindow
    {
        ChangedStandardViewModel _changedStandardVm;
        public ChangedStandardView(RoomMaxStateModel maxmodel)
        {
            InitializeComponent();
            StandardName.Text = maxmodel._standard_name;
            // The price shown is the sum of all PriceList entries, for example 200 and 180 give
            // 380. An empty list shows 0.
            PriceTb.Text = maxmodel.PriceList.Sum(x => x.Price).ToString();
            // Type 1 selects standard, 2 hourly and 4 free; any other value, including null,
            // selects special.
            if (maxmodel._standard_type == "1")
            {
                StandardRb.IsChecked = true;
            }
            else if (maxmodel._standard_type == "2")
            {
                HourRb.IsChecked = true;
            }
            else if (maxmodel._standard_type == "4")
            {
                FreeRb.IsChecked = true;
            }
            else
            {
                SpecialRb.IsChecked = true;
            }
            _changedStandardVm = new ChangedStandardViewModel(maxmodel);
            // Init runs before the view model becomes the DataContext, so the bindings see it
            // already loaded.
            _changedStandardVm.Init();
            this.DataContext = _changedStandardVm; 
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RadButton_Click_Ok(object sender, RoutedEventArgs e)
        {
            // When Save returns false the window stays open for the user to correct the input.
            if (!_changedStandardVm.Save())
            {
                return;
            }
            this.Close();
        }

        private void Fjmx_Click(object sender, RoutedEventArgs e)
        {

            // The date list comes from the view model and is shown in a modal window owned by the
            // main window.
            BatchShowRoomPriceWin _batchshowroomprice = new BatchShowRoomPriceWin(_changedStandardVm.DateList);
            _batchshowroomprice.Owner = (ContentControl)Application.Current.MainWindow;
            _batchshowroomprice.ShowDialog();
        }

        private void RadComboBox_SelectionChanged(object sender, EventArgs e)
        {
            // The price is only fetched again when the selected item is a THRoomPriceCode.
            if (rcb_pricecode.SelectionBoxItem is THRoomPriceCode)
            {
                _changedStandardVm.GetPrice();
            }
        }

    }
}
