/*
 * A modal yes/no dialog owned by the application's main window. Each static Show overload builds
 * one, sets the title, the message and optionally the button captions, and returns the result of
 * ShowDialog. The yes button gives true and the no button gives false. Closing without either
 * button leaves DialogResult unset, which ShowDialog reports as false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ALMERO.StockManage
{
    /// <summary>
    /// WUMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class WUMessageBox
    {
        public WUMessageBox()
        {
            InitializeComponent();
            // An owned window stays above its owner and is minimized with it.
            // Application.Current.MainWindow must already exist when the dialog is created.
            Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// This Title shadows the window's own Title and writes into the lblTitle text block, so
        /// the window caption itself does not change.
        /// </summary>
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public string Message
        {
            get { return lblMsg.Text; }
            set { lblMsg.Text = value; }
        }

        /// <summary>
        /// The button captions are typed object so that any button content can be set; the
        /// four-argument Show passes strings.
        /// </summary>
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

        /// <summary>
        /// Lets the user move the dialog by pressing the left button on the element wired to this
        /// handler.
        /// </summary>
        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// 显示msgbox
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="msg">消息</param>
        /// <returns>返回dialogresult 结果，用来进行判断</returns>
        public static bool? Show(string title, string msg)
        {
            return new WUMessageBox { Title = title, Message = msg }.ShowDialog();
        }

        /// <summary>
        /// 显示msgbox
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="msg">消息</param>
        /// <param name="yesStr">确定按钮，用来继承已存在程序中资源字符</param>
        /// <param name="noStr">取消按钮，用来继承已存在程序中资源字符</param>
        /// <returns>返回dialogresult 结果，用来进行判断</returns>
        public static bool? Show(string title, string msg, string yesStr, string noStr)
        {
            return new WUMessageBox { Title = title, Message = msg, YesStr = yesStr, NOStr = noStr }.ShowDialog();
        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true is what makes Show return true for the yes button.
            DialogResult = true;
            this.Close();
        }

        private void NoButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // False here gives the same result that closing the dialog without a choice gives.
            DialogResult = false;
            this.Close();
        }

        private void UMessageBox_OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Closes without setting DialogResult, so Show returns false, the same as the no button.
        /// </summary>
        private void TryClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
