/*
 * Marquee control bound to a new MarQueeVM. Hovering a radio button checks it, and the list box is
 * shown only when it holds more than one item.
 */
using MELREVIO.Client.Main.ExView.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MELREVIO.Client.Main.ExView {
    /// <summary>
    /// MarQuee.xaml 的交互逻辑
    /// </summary>
    public partial class MarQuee : UserControl {
        public MarQuee() {
            this.InitializeComponent();
            this.DataContext = new MarQueeVM();
        }

        private void RadioButton_MouseEnter(object sender, MouseEventArgs e) {
            RadioButton radioButton = sender as RadioButton;
            radioButton.IsChecked = true;
        }

        private void listbox_Loaded(object sender, RoutedEventArgs e) {
            ListBox listBox = sender as ListBox;
            if (listBox.Items.Count > 1) {
                listBox.Visibility = Visibility.Visible;
            } else {
                // Hidden rather than collapsed, so the list keeps its layout space with zero or
                // one item.
                listBox.Visibility = Visibility.Hidden;
            }
        }
    }
}
