/*
 * Shows a Telerik dialog for adding a points-for-room exchange activity, backed by an
 * AddPointExchRoomActivityVM. An existing CTHEventMain can be passed in to seed the view model.
 * Each constructor makes the main window the owner, sets the view model as DataContext, and
 * listens on the default MvvmLight messenger so the dialog closes itself when it receives the
 * string "CloseAddPointExchRoomActivity". Pressing F1, or clicking the image named "helpBtn",
 * opens a topic in the CHM help file in the application's base directory.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MarketingManagement.ViewModel;
using MarketingManagement.MarketingModel;
using GalaSoft.MvvmLight.Messaging;

namespace MarketingManagement.ChildWindow
{
    public partial class AddPointExchRoomActivity : Telerik.Windows.Controls.RadWindow
    {
        private AddPointExchRoomActivityVM _addPointVM;
        public AddPointExchRoomActivity()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;

            _addPointVM = new AddPointExchRoomActivityVM();


            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;
            this.DataContext = _addPointVM;
            // Any string sent on the default messenger reaches this handler, but only the exact
            // close text closes the dialog.
            Messenger.Default.Register<String>(this, msg =>
            {
                if (msg == "CloseAddPointExchRoomActivity")
                {
                    this.Close();
                }

            });


        }
        /// <summary>
        /// Does the same as the parameterless constructor, except that it hands the given event to
        /// the view model.
        /// </summary>
        public AddPointExchRoomActivity(CTHEventMain _eventMain)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;

            _addPointVM = new AddPointExchRoomActivityVM(_eventMain);


            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;
            this.DataContext = _addPointVM;
            Messenger.Default.Register<String>(this, msg =>
            {
                if (msg == "CloseAddPointExchRoomActivity")
                {
                    this.Close();
                }

            });


        }
        //帮助快捷键F1
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Reads the live keyboard state rather than e.Key, so any KeyDown raised while F1 is
            // held opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string fileName = System.AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }

        }
        /// <summary>
        /// 图片帮助点击 添加窗体帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point curPoint = e.GetPosition(sender as UIElement);

            VisualTreeHelper.HitTest(this, null, new HitTestResultCallback(func =>
            {
                if (func.VisualHit is Image)
                {
                    if ((func.VisualHit as Image).Name == "helpBtn")
                    {
                        HelpAction();                      
                    }
                }
                // Stopping after the first result means only the topmost visual under the click is
                // examined. A click that lands on any other element above the help image does
                // nothing.
                return HitTestResultBehavior.Stop;
            }), new PointHitTestParameters(curPoint));
        }

        private void HelpAction()
        {
            string fileName = System.AppDomain.CurrentDomain.BaseDirectory;
            // Opens the named HTML page inside the CHM, using a path built by appending the file
            // name to the base directory.
            System.Windows.Forms.Help.ShowHelp(null, fileName + "帮助手册.chm",
               System.Windows.Forms.HelpNavigator.Topic, "散客与会员.html#13.4.6.1");
        }


    }
}
