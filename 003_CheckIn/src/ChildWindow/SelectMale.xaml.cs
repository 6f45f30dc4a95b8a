/*
 * Lets the user choose settlement entries from a collection the caller passes in. That collection
 * is handed to a new SelectMaleViewModel, which is refreshed before being bound. OK saves through
 * the view model and then raises ReturnSelect. The other button closes without saving or raising
 * the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using CheckIn.ViewModel;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;

namespace CheckIn.ChildWindow
{
    public partial class SelectMale : RadWindow
    {
        private SelectMaleViewModel _selectMaleViewModel;
        
        public SelectMale(ObservableCollection<THSettlement> thSettlements)
        {
            InitializeComponent();
            this._selectMaleViewModel = new SelectMaleViewModel();
            _selectMaleViewModel.SelectSysTypeObc = thSettlements;
            _selectMaleViewModel.Refresh();
            this.DataContext = _selectMaleViewModel;
        }
        #region Event

        public event EventHandler ReturnSelect;

        protected virtual void OnReturnSelect()
        {
            if (ReturnSelect != null)
            {
                ReturnSelect(this, new EventArgs());
            }
        }
        #endregion

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RadButton_Click_Ok(object sender, RoutedEventArgs e)
        {
            // Save runs before the event so subscribers see the saved state.
            _selectMaleViewModel.Save();
            OnReturnSelect();
            this.Close();
        }
        
    }
}
