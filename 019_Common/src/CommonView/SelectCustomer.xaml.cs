/*
 * Picker window that opens one tab per customer type chosen in its list box, each holding a
 * selector view picked by the header text and built from the shared GuestState. Through the
 * default messenger, "SelectedCustomer" payloads are stored in _Customer, and the string
 * "CloseSelectCustomer" closes the window. F1, or a click on the image named helpBtn, opens the
 * help file in the application directory. The code given to the second constructor decides how the
 * "单位" tab is built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common.CommonViewModel;
using Model.HotelModels;
using System;
using Common.Control;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Hotel;

namespace Common.CommonView
{
    /// <summary>
    /// SelectCustomer.xaml 的交互逻辑
    /// </summary>
    public partial class SelectCustomer
    {
        /// <summary>
        /// Stays empty unless the second constructor gets a non-empty code. Empty means the "单位"
        /// tab skips the link-system query and opens in link mode.
        /// </summary>
        private string _code = string.Empty;
        public SelectCustomerVm _vm;
        public GuestState _guestState;
        public ObservableCollection<CheckInCustomer> _Customer;
        /// <summary>
        /// Passed to SelectHYType and not changed here. The local flag in
        /// RadListBox_SelectionChanged shadows it.
        /// </summary>
        public bool flag = true;
        /// <summary>
        /// Leaves _code empty, so the "单位" tab always opens in link mode.
        /// </summary>
        public SelectCustomer(GuestState guestState)
        {
            InitializeComponent();
            _guestState = guestState;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            _vm = new SelectCustomerVm(_guestState);
            DataContext = _vm;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<object>(this, "SelectedCustomer", SelectCustom);
            // Every string message on the default messenger reaches this handler, but only
            // "CloseSelectCustomer" acts.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, (paraSring) =>
            {
                if (paraSring == "CloseSelectCustomer")
                {
                    this.Close();
                }
            });

        }

        public SelectCustomer(GuestState guestState,string code)
        {
            InitializeComponent();
            _code = string.Empty;
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            if (!string.IsNullOrEmpty(code))
            {
                _code = code;
            }

            _guestState = guestState;
            _vm = new SelectCustomerVm(_guestState);
            DataContext = _vm;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<object>(this, "SelectedCustomer", SelectCustom);
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, (paraSring) =>
            {
                if (paraSring == "CloseSelectCustomer")
                {
                    this.Close();
                }
            });

        }

        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown reads the live key state rather than e.Key, so any key event
            // while F1 is held opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string appDir = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(sender as UIElement);
            // The callback stops at the first hit, the topmost visual, so help opens only when
            // that visual is the Image named helpBtn itself.
            VisualTreeHelper.HitTest(this, null, n =>
            {
                if (n.VisualHit is Image && (n.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            },
                                         new PointHitTestParameters(p));
        }

        private void HelpAction()
        {
            string appDir = AppDomain.CurrentDomain.BaseDirectory;
            System.Windows.Forms.Help.ShowHelp(null, appDir + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.1.4");
        }

        void SelectCustom(Object obj)
        {
            // as gives null for any other payload type, which clears an earlier selection.
            _Customer=obj as ObservableCollection<CheckInCustomer>;
        }

        /// <summary>
        /// Reuses the tab whose header equals the selected type, or creates and adds one, then
        /// selects it, so each type gets a single tab. If several match, the last index wins.
        /// </summary>
        private void RadListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var i = 0;
            var flag = false;
            foreach (TabItem tabItem in tab.Items)
            {
                if (tabItem.Header.ToString() == _vm.SelectedCustomerType)
                {
                    flag = true;
                    i = tab.Items.IndexOf(tabItem);
                }
            }
            if (!flag)
            {
                var curTabItem = new TabItem
                {
                    Header = _vm.SelectedCustomerType,
                    Content = SelectedTabContent(_vm.SelectedCustomerType)
                };
                tab.Items.Add(curTabItem);
                i = tab.Items.IndexOf(curTabItem);
            }
            tab.SelectedIndex = i;
        }

        private object SelectedTabContent(string customertype)
        {
            object content = null;
            // An unknown type returns null, and the new tab is still added with no content.
            switch (customertype)
            {
                case "会员":
                    content = new SelectHY(_guestState);
                    break;
                case "单位":
                    {
                        var isLinkSystem = true;
                        // Only a non-empty _code triggers the link-system query; otherwise link
                        // mode is assumed.
                        if (!string.IsNullOrEmpty(_code))
                        {
                        isLinkSystem = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetLinkSystemControl(_code);
                        }
                        if (!isLinkSystem)
                        {
                            // Non-link mode fills a blank hotel code from the logged-in user, and
                            // link mode clears it to null. Both changes land in the GuestState
                            // shared with the other tabs.
                            if (string.IsNullOrWhiteSpace(_guestState.HotelCode))
                            {
                                _guestState.HotelCode = ((THUser)User.GetUser()).HotelCode;
                            }
                            
                            content = new SelectDW(_guestState, false);
                        }
                        else
                        {
                            _guestState.HotelCode = null;
                            content = new SelectDW(_guestState,true);
                        }
                        
                        break;
                    }
                case "中介":
                    content = new SelectZJ(_guestState);
                    break;
                case "会员类型":
                    content = new SelectHYType(_guestState.SelectionMode, flag);
                    break;
            }
            return content;
        }
    }
}
