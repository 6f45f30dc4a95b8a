/*
 * Code-behind for a modal three-button message box owned by the main window. Each button handler
 * stores a code in Flag (1 yes, 2 no, 0 cancel or close) and closes the window. The static Show
 * helpers block in ShowDialog and then map Flag to true, false or null.
 */
using System.Windows;
using System.Windows.Input;

namespace MELREVIO.Controls.CustomControls {
    /// <summary>
    /// MsgBoxTo3Btn.xaml 的交互逻辑
    /// </summary>
    public partial class MsgBoxTo3Btn {
        /// <summary>
        /// With needTip false the yes button is hidden, a fixed exit-confirmation message is shown
        /// and the no button is relabelled, so the dialog becomes an exit prompt.
        /// </summary>
        public MsgBoxTo3Btn(bool needTip = true) {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            if (!needTip) {
                yes.Visibility = Visibility.Collapsed;
                lblMsg.Text = "请确认是否退出系统?";
                no.Content = "退出";
            }
        }

        public string Title {
            get { return lblTitle.Text;}
            set { lblTitle.Text = value;}
        }
        public string Message
        {
            get { return lblMsg.Text; }
            set { lblMsg.Text = value; }
        }

        public object YesStr
        {
            get { return yes.Content; }
            set { yes.Content = value; }
        }

        public object NOStr
        {
            get { return no.Content; }
            set { no.Content = value; }
        }

        public object CancelStr {
            get { return cancel.Content; }
            set { cancel.Content = value; }
        }

        /// <summary>
        /// Result code read by Show after ShowDialog returns; it stays at its default 0 if the
        /// window closes without any button handler running, which Show reports as null.
        /// </summary>
        public short Flag { get; set;}

        //使外部能窗体拖动
        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            DragMove();
        }

        static public bool? Show(string title,string msg) {
            var mBox = new MsgBoxTo3Btn(true) { Title = title, Message = msg };
            mBox.ShowDialog();
            // Example: clicking yes sets Flag 1 and returns true; no sets 2 and returns false;
            // cancel sets 0 and returns null.
            return mBox.Flag == 1 ? true : mBox.Flag == 2 ? (bool?)false : null;
        }

        static public bool? Show(string title, string msg, string yesStr, string noStr, string cancelStr) {
            var mBox = new MsgBoxTo3Btn(true) { Title = title, Message = msg, YesStr = yesStr, NOStr = noStr, CancelStr = cancelStr};
            mBox.ShowDialog();
            return mBox.Flag == 1 ? true : mBox.Flag == 2 ? (bool?)false : null;
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e) {
            Flag = 1;
            Close();
        }

        private void NoButtonBase_OnClick(object sender, RoutedEventArgs e) {
            Flag = 2;
            Close();
        }

        private void TryClose_Click(object sender, RoutedEventArgs e) {
            Flag = 0;
            Close();
        }

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e) {
            Flag = 0;
            Close();
        }
    }
}
