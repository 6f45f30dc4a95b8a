/*
 * Shows team details and team accounts on two tabs bound to a TeamAccountInfoViewModel. The
 * constructor selects the starting tab by index, and each change of tab reloads that tab's data.
 * The export buttons and the name update call into the view model. The window closes only when
 * UpdateTeamName returns true.
 */
using System.Windows;
using Model.UserModels;
using Telerik.Windows.Controls;
using RoomManager.ViewModel;

namespace RoomManager.ChildWindow
{
    public partial class TeamAccountInfoWin
    {
        TeamAccountInfoViewModel _VM;
              
        public TeamAccountInfoWin(TUTeamModel t, int index)
        {
            InitializeComponent();
            // The view model is created before a tab is selected because selecting a tab runs the
            // SelectionChanged handler, which uses it.
            _VM = new TeamAccountInfoViewModel(t);
            Owner = Application.Current.MainWindow;
            this.DataContext = _VM;
            // index must be a valid position in RTC.Items, or the indexer throws. Selecting a tab
            // here triggers the first data load.
            RTC.SelectedItem = RTC.Items[index];
        }

        private void RadTabControl_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = DataContext as TeamAccountInfoViewModel; 
            }

            RadTabControl control = sender as RadTabControl;
            if (control == null)
            {
                return;
            }
            int selectIndex = control.SelectedIndex;

            // -1 means no tab is selected, so there is nothing to load.
            if (selectIndex == -1)
            {

                return;
            }
            // Tab 0 reloads team information and tab 1 reloads accounts; any other index loads
            // nothing.
            if (selectIndex == 0)
            {
                _VM.Search();
            }
            else if (selectIndex == 1)
            {
                _VM.RefreshAccounts();
            }
        }

        private void TeamInfoExport_Click(object sender, RoutedEventArgs e)
        {

            if (_VM != null)
            {
                _VM.ExportInfoData();
            }
        }

        private void TeamAccountExport_Click(object sender, RoutedEventArgs e)
        {
            if (_VM != null)
            {
                _VM.ExportAccountData();
            }
        }

        /// <summary>
        /// 更新团队名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_updateteamname_Click(object sender, RoutedEventArgs e)
        {
            if (_VM != null)
            {
                // A false result keeps the window open so the user can correct the name.
                if (_VM.UpdateTeamName())
                {
                    this.Close();
                }
            }
        }
    }
}
