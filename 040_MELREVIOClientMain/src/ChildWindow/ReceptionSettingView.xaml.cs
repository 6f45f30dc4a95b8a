/*
 * Code-behind for a settings panel: one button toggles the popups under it, another opens a shift
 * window modally, and on load the content control's rendered width is handed to the view model
 * before it refreshes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Model;
using MELREVIO.Client.Main.ViewModel;
using System.Linq;
using Telerik.Windows.Controls;

namespace MELREVIO.Client.Main.ChildWindow
{
    public partial class ReceptionSettingView : UserControl
    {
        ReceptionSettingViewModel _vm;

        public ReceptionSettingView()
        {
            InitializeComponent();
            // DataContext may not be set yet during construction, so _vm can be null here; the
            // Loaded handler reads it again.
            _vm = this.DataContext as ReceptionSettingViewModel;
        }

        private void TogglePopups(System.Windows.Controls.UIElementCollection uiControls)
        {
            // Only direct children are checked, and each popup flips on its own, so two popups in
            // different states stay different.
            foreach (UIElement element in uiControls)
            {
                if (element is Popup)
                {
                    Popup pop = (Popup)element;

                    if (pop.IsOpen == false)
                        pop.IsOpen = true;
                    else
                        pop.IsOpen = false;
                }
            }
        }

        void Btn_Customer_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RadButton btn = sender as RadButton;

            // First() throws if the button holds no Grid.
            var g = btn.ChildrenOfType<Grid>().First();

            TogglePopups(g.Children);
        }

        #region 交班管理

        void BtnShift_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Reception.AccountsProcessView.ShiftWindowNew shift = new Reception.AccountsProcessView.ShiftWindowNew();
            // ShowDialog blocks until the shift window closes.
            shift.ShowDialog();
        }

        #endregion

        private void ContentControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            _vm = this.DataContext as ReceptionSettingViewModel;

            if (_vm != null)
            {
                // ActualWidth is only set after layout, which is why it is read on Loaded.
                _vm._contentwidth = ContentControl.ActualWidth;
                _vm.Refersh();
            }
        }
    }
}
