/*
 * A Telerik RadWindow dialog for adding a call-fee area or editing an existing TUCallFeeSetting.
 * The constructor chosen sets the header and the AddAreaVM, which is also the binding source. The
 * save buttons hand over to the view model and react only when Save returns true. Four two-digit
 * time boxes check themselves once two characters are present and move focus forward in order.
 * Start boxes come first, then end boxes; the first box of each pair accepts 00–23 and the second
 * accepts 00–59. Preview handlers block any typed non-digit.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.TelephoneFee.ViewModel;
using MELREVIO.Server.NewModel.User;
using Telerik.Windows.Controls;

namespace Common.TelephoneFee.ChildView
{
    /// <summary>
    /// AddArea.xaml 的交互逻辑
    /// </summary>
    public partial class AddArea : RadWindow
    {
        /// <summary>
        /// Holds the form state; the buttons call its Save and Reset methods.
        /// </summary>
        private AddAreaVM _vm;
        public AddArea()
        {
            InitializeComponent();
            Win_AddArea.Header = "新增区域";
            _vm = new AddAreaVM();

            // Owner is set only when a main window exists.
            if (Application.Current.MainWindow != null) this.Owner = Application.Current.MainWindow;

            this.DataContext = _vm;
        }

        public AddArea(TUCallFeeSetting callFeeSetting)
        {
            InitializeComponent();
            Win_AddArea.Header = "修改区域";
            _vm = new AddAreaVM(callFeeSetting);

            if (Application.Current.MainWindow != null) this.Owner = Application.Current.MainWindow;

            this.DataContext = _vm;
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// After a successful save the form is reset for the next entry and the window stays open;
        /// after a failed save the input is kept so it can be corrected.
        /// </summary>
        private void btn_saveandcontinue_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.Save())
            {
                _vm.Reset();
            }
        }

        /// <summary>
        /// The window closes only when Save succeeds.
        /// </summary>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            if (_vm.Save())
            {
                this.Close();
            }
        }

        /// <summary>
        /// Once two or more characters are present, a value under 24 moves focus to Tb_StartSec;
        /// otherwise the text becomes "00". For example, "07" moves focus, "25" or "123" becomes
        /// "00", and that "00" re-raises TextChanged, parses to 0 and then moves focus.
        /// </summary>
        private void Tb_StartMin_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Tb_StartMin.Text.Length >= 2)
            {
                int mm;
                if (int.TryParse(Tb_StartMin.Text, out mm))
                {
                    if (mm < 24)
                    {
                        Tb_StartSec.Focus();
                    }
                    else
                    {
                        Tb_StartMin.Text = "00";
                    }
                }
                else
                {
                    Tb_StartMin.Text = "00";
                }
            }
        }

        /// <summary>
        /// Same check with a limit of 60; a valid value moves focus to Tb_EndMin.
        /// </summary>
        private void Tb_StartSec_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Tb_StartSec.Text.Length >= 2)
            {
                int ss;
                if (int.TryParse(Tb_StartSec.Text, out ss))
                {
                    if (ss < 60)
                    {
                        Tb_EndMin.Focus();
                    }
                    else
                    {
                        Tb_StartSec.Text = "00";
                    }
                }
                else
                {
                    Tb_StartSec.Text = "00";
                }
            }
        }

        /// <summary>
        /// Same 0–23 rule as the start box; a valid value moves focus to Tb_EndSec.
        /// </summary>
        private void Tb_EndMin_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Tb_EndMin.Text.Length >= 2)
            {
                int mm;
                if (int.TryParse(Tb_EndMin.Text, out mm))
                {
                    if (mm < 24)
                    {
                        Tb_EndSec.Focus();
                    }
                    else
                    {
                        Tb_EndMin.Text = "00";
                    }
                }
                else
                {
                    Tb_EndMin.Text = "00";
                }
            }
        }

        /// <summary>
        /// Last box in the chain, so it only resets values of 60 or more, and text that does not
        /// parse, to "00".
        /// </summary>
        private void Tb_EndSec_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Tb_EndSec.Text.Length >= 2)
            {
                int ss;
                if (int.TryParse(Tb_EndSec.Text, out ss))
                {
                    if (ss >= 60)
                    {
                        Tb_EndSec.Text = "00";
                    }
                }
                else
                {
                    Tb_EndSec.Text = "00";
                }
            }
        }

        /// <summary>
        /// The pattern matches any non-digit, and marking the event handled drops that input, so
        /// only 0–9 can be typed.
        /// </summary>
        private void Tb_StartMin_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Same digits-only rule for the unit length box.
        /// </summary>
        private void Tb_UnitLength_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
    }
}
