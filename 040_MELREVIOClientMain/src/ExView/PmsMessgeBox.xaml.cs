/*
 * Modal message box owned by the main window, with a settable title, message and labels for the
 * Yes, No and Cancel buttons. The static Show overloads build a box, block in ShowDialog and turn
 * Flag into true, false or null. The constructor looks up the system constant "P-BFE"; when it
 * exists with FirstValue "1", the Yes button is collapsed and the text and No label become an exit
 * prompt. Show assigns Message after construction, which replaces that prompt text. The
 * five-argument overload also replaces the No label.
 */
using MELREVIO.Client.Main.ExView;
using MELREVIO.Client.Services;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace MELREVIO.Client.Main.ExView {
    /// <summary>
    /// PmsMessgeBox.xaml 的交互逻辑
    /// </summary>
    public partial class PmsMessgeBox : Window {
        public PmsMessgeBox() {
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            // Stays true unless the constant exists and its FirstValue is exactly "1".
            var isShow = true;
            var pbe = ServiceConnect.HotelConnect.SearchHSysConstantNew(new Server.Models.Hotel.THSysConstant()
            {
                Code = "P-BFE"
            }).FirstOrDefault();
            if (pbe != null) {
                if (pbe.FirstValue == "1") {
                    isShow = false;
                }
            }
            if (!isShow) {
                yes.Visibility = Visibility.Collapsed;
                this.lblMsg.Text = "请确认是否退出系统?";
                no.Content = "退出";
            }
        }

        public string Title {
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }

        public string Message {
            get { return this.lblMsg.Text; }
            set { this.lblMsg.Text = value; }
        }
        public object YesStr {
            get { return yes.Content; }
            set { yes.Content = value; }
        }
        public object NOStr {
            get { return no.Content; }
            set { no.Content = value; }
        }
        public object CancelStr {
            get { return cancel.Content; }
            set { cancel.Content = value; }
        }

        /// <summary>
        /// Records which button closed the box: 1 for Yes, 2 for No, 0 for Cancel or ×. No button
        /// sets DialogResult; the static Show overloads return true for Yes, false for No, null otherwise.
        /// </summary>
        public short Flag { get; set; }


        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // Lets the user drag the borderless window by the element that raises this event.
            this.DragMove();
        }

        /// <summary>
        /// Each call creates a new window and blocks until it closes; closing it any way other than
        /// Yes or No yields null.
        /// </summary>
        public static bool? Show(string title, string msg) {
            PmsMessgeBox win = new PmsMessgeBox();
            win.Title = title;
            win.Message = msg;
            win.ShowDialog();
            return win.Flag == 1 ? true : (win.Flag == 2 ? (bool?)false : null);
        }

        public static bool? Show(string title, string msg, string yesStr, string noStr, string cancelStr) {
            PmsMessgeBox win = new PmsMessgeBox();
            win.Title = title;
            win.Message = msg;
            win.YesStr = yesStr;
            win.NOStr = noStr;
            win.CancelStr = cancelStr;
            win.ShowDialog();
            return win.Flag == 1 ? true : (win.Flag == 2 ? (bool?)false : null);
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e) {
            this.Flag = 1;
            this.Close();
        }

        private void NoButtonBase_OnClick(object sender, RoutedEventArgs e) {
            this.Flag = 2;
            this.Close();
        }

        /// <summary>
        /// Shares Flag 0 with Cancel, so both make Show return null.
        /// </summary>
        private void TryClose_Click(object sender, RoutedEventArgs e) {
            this.Flag = 0;
            this.Close();
        }

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e) {
            this.Flag = 0;
            this.Close();
        }
    }
}
