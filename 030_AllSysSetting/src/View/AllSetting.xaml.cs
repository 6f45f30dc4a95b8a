/*
 * Clicking a RadButton toggles every Popup placed directly in the first Grid found inside that
 * button, opening closed ones and closing open ones.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using Telerik.Windows.Controls;

namespace AllSysSetting.View
{
    public partial class AllSetting : UserControl
    {
        public AllSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only direct children are checked, and any child that is not a Popup is skipped; with two
        /// Popups, one open and one closed, one call swaps both states.
        /// </summary>
        private void TogglePopups(UIElementCollection uiControls)
        {
            foreach (var uiTemp in uiControls)
            {
                if (uiTemp is Popup)
                {
                    var tmp = (Popup) uiTemp;
                    if (! tmp.IsOpen)
                    {
                        tmp.IsOpen = true;
                    }
                    else
                    {
                        tmp.IsOpen = false;
                    }

                }
            }
        }

        private void Btn_Customer_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Telerik.Windows.Controls.RadButton;
            // First() throws if the button contains no Grid.
            var grd = btn.ChildrenOfType<Grid>().First();
            TogglePopups(grd.Children);
        }
    }
}
