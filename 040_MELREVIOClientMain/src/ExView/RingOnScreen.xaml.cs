/*
 * Popup window for an incoming call, whose view model RingScreenResourceVm is built from the phone
 * number. The chosen skin name is saved under the local setting "LocalSetting.RingSkin" and
 * applied by loading "/ExView/SkinResource/<name>.xaml". That dictionary replaces the window's
 * merged dictionaries. The reserve button opens a DestineBussinessWindow for the guest the view
 * model found, and closes this window if that window sets isRingClose.
 */
using MELREVIO.Client.Main.ExView.ViewModel;
using MELREVIO.Client.Main.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DestineManagement.ChildWindow;
using Model;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;

namespace MELREVIO.Client.Main.ExView
{
    /// <summary>
    /// RingOnScreen.xaml 的交互逻辑
    /// </summary>
    public partial class RingOnScreen : Window
    {
        /// <summary>
        /// Kept as a field because ReserverButton_Click reads its TUGuest.
        /// </summary>
        RingScreenResourceVm _RingScreenResourceVM;
        public RingOnScreen(string phonenum)
        {
            this.InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            GetRingSkin();
            _RingScreenResourceVM = new RingScreenResourceVm(phonenum);
            this.DataContext = _RingScreenResourceVM;

        }

        private void GetRingSkin()
        {
            // Creates the key when missing so the read below has an entry. A blank value keeps the
            // resources declared in XAML.
            if (!Common.LocalConfigProperties.IsExistKey("LocalSetting.RingSkin"))
            {
                Common.LocalConfigProperties.InsertProperties("LocalSetting.RingSkin");
            }
            string bgName = Common.LocalConfigProperties.GetLocalSettingRingSkin();
            if (!string.IsNullOrWhiteSpace(bgName))
            {
                ResourceD(bgName);
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is pressed, hence the check.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void minimizeBtn_Click(object sender, RoutedEventArgs e)
        {
           
            this.WindowState = WindowState.Minimized;
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void skinBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!popus.IsOpen)
                popus.IsOpen = true;
            else
                popus.IsOpen = false;
        }

        private void ReserverButton_Click(object sender, RoutedEventArgs e) {
            // With no matched guest the click does nothing.
            if (_RingScreenResourceVM.TUGuest!=null)
            {
                DestineBussinessWindow w = new DestineBussinessWindow(null,((THUser)Common.User.GetUser()).HotelCode,_RingScreenResourceVM.TUGuest,false, null);
                w.Owner = Application.Current.MainWindow;
                w.Header = "预订";
                w.ShowDialog();
                if (w.isRingClose) {
                    this.Close();
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's Tag holds the skin name; it is saved first, so the choice
            // persists for later windows.
            string bgName = (e.OriginalSource as Button).Tag.ToString();
            Common.LocalConfigProperties.SetValue("LocalSetting.RingSkin",bgName);
            ResourceD(bgName);
        }

        /// <summary>
        /// Example: "Blue" loads "/ExView/SkinResource/Blue.xaml". Clearing the merged dictionaries
        /// first keeps only one skin active at a time. Resources declared directly in
        /// this.Resources are left untouched.
        /// </summary>
        void ResourceD(string bgName)
        {
            ResourceDictionary rd = Application.LoadComponent(new Uri("/ExView/SkinResource/" + bgName + ".xaml", UriKind.Relative)) as ResourceDictionary;
            Collection<ResourceDictionary> map = this.Resources.MergedDictionaries;
            map.Clear();
            map.Add(rd);
        }
    }
}
