/*
 * A modal window for adding or editing one point accrual rule. It wraps the passed model in
 * AddAccRuleNewViewModel and hides the hotel selector unless the user is a chain headquarters
 * user; for those users it enlarges the window to fit the selector. While editing, the hotel
 * cannot be changed. F1, or a click whose topmost hit is the image named "helpBtn", opens the help
 * topic. OK saves and closes only on success, while Cancel closes without saving.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Common.ShowWindow;
using MarketManager.ViewModel;
using Model.Member;
using Telerik.Windows.Controls;
using WF = System.Windows.Forms;

namespace MarketManager.View
{
    /// <summary>
    /// AddAccRuleNew.xaml 的交互逻辑
    /// </summary>
    public partial class AddAccRuleNew : RadWindow
    {
        AddAccRuleNewViewModel _AddVm;

        public AddAccRuleNew(MemberPointExchangeModel memberPointExchangeModel)
        {
            InitializeComponent();
            // Making the main window the owner keeps this dialog above it.
            Owner = Application.Current.MainWindow;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            _AddVm = new AddAccRuleNewViewModel(memberPointExchangeModel);
            DataContext = _AddVm;
            if (!_AddVm.IsFromLink)
            {
                HotelStack.Visibility=Visibility.Collapsed;
            }
            else
            {
                Height = 334;
            }
            // Hotel codes are written only when adding, so the hotel combo is locked for an
            // existing rule.
            if (_AddVm.IsEdit)
            { HotelCb.IsEnabled = false; }
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // This reads the live keyboard state rather than e.Key, so F1 counts while it is held
            // down.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point mouseLocationFrmThisWindow = e.GetPosition(sender as UIElement);
            // The filter lets every element be tested, and the result callback stops at the first
            // (topmost) hit, so help opens only when that element is the help image.
            HitTestFilterCallback hitTestFilterCallback = delegate { return HitTestFilterBehavior.Continue; };
            HitTestResultCallback hitTestResultCallback = delegate (HitTestResult func)
            {
                if (func.VisualHit is System.Windows.Controls.Image
                    && (func.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            };
            VisualTreeHelper.HitTest(this, hitTestFilterCallback, hitTestResultCallback, new PointHitTestParameters(mouseLocationFrmThisWindow));
        }

        private void HelpAction()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // This opens the compiled help file from the application's base directory at a fixed
            // topic.
            WF.Help.ShowHelp(null, path+"帮助手册.chm", WF.HelpNavigator.Topic, "散客与会员.html#13.4.2.1");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

            // On failure the view model has already shown the reason, and the window stays open
            // for correction.
            if (_AddVm.OkAddOrEdit())
            {
                Close();
            }
          
        }

        private void ButtonCanel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
