/*
 * Builds an ad page address that carries the user's QlyHotelCode and user id, then hosts a
 * WinForms WebBrowser inside a WindowsFormsHost to show that page. The constructor builds the
 * address once. The Loaded handler creates the browser, but only on the first Loaded. The host
 * stays hidden until a navigation ends on exactly that address with the expected page title.
 */
using MELREVIO.Client.Main.ExView.ViewModel;
using Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using System.Windows.Forms.Integration;
using ContentControl = System.Windows.Controls.ContentControl;
using UserControl = System.Windows.Controls.UserControl;
using WebBrowser = System.Windows.Forms.WebBrowser;
using WebBrowserNavigatedEventArgs = System.Windows.Forms.WebBrowserNavigatedEventArgs;
using WebBrowserNavigatingEventArgs = System.Windows.Forms.WebBrowserNavigatingEventArgs;

namespace MELREVIO.Client.Main.ExView {
    /// <summary>
    /// AdContainer.xaml 的交互逻辑
    /// </summary>
    public partial class AdContainer : UserControl {
        /// <summary>
        /// Stays null until the first Loaded; once set, InitWebBrowser returns at once, so repeated
        /// Loaded events reuse the same browser.
        /// </summary>
        private WindowsFormsHost host;

        private string url = "https://www.adhost.example/adPostion.html";
        public AdContainer() {
            InitializeComponent();
            SetUrlPrams();
        }

        /// <summary>
        /// Appends to url rather than rebuilding it, so it must run only once. It reads HHotels[0],
        /// so the user needs at least one hotel entry. A blank code there falls back to the first
        /// hotel found by HotelCode, or to an empty code if none is found. Example: code "Q1" and
        /// user id 7 give "...?qly_hotel_code=Q1&amp;uid=7".
        /// </summary>
        private void SetUrlPrams() {
            url = url + "?qly_hotel_code=";

            THUser user = (THUser)Common.User.GetUser();
            if (string.IsNullOrWhiteSpace(user.HHotels[0].QlyHotelCode)) {
                //根据HotelCode取QlyHotelCode的值作为查询参数
                var hotel = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel() { HotelCode = user.HotelCode }).FirstOrDefault();
                url = this.url + (hotel != null ? hotel.QlyHotelCode : "") + "&uid=" + user.Id;
            } else {
                url = this.url + user.HHotels[0].QlyHotelCode + "&uid=" + user.Id;
            }
        }

        private void InitWebBrowser() {
            if (host != null)
                return;
            host = new WindowsFormsHost();
            // Kept hidden so an error or half-loaded page is not shown; web_Navigated reveals it.
            host.Visibility = Visibility.Hidden;
            WebBrowser web = new WebBrowser();
            web.Url = new Uri(url);
            web.AllowWebBrowserDrop = false;
            web.IsWebBrowserContextMenuEnabled = false;
            web.WebBrowserShortcutsEnabled = false;
            web.ScriptErrorsSuppressed = true;
            web.ScrollBarsEnabled = false;
            web.Navigating += web_Navigating; ;
            web.Navigated += web_Navigated;
            host.Child = web;
            // Clears the container first so only this host is left in it.
            webContainer.Children.Clear();
            webContainer.Children.Add(host);
        }

        void web_Navigated(object sender, WebBrowserNavigatedEventArgs e) {
            var web = sender as WebBrowser;
            // Compares the whole address, query included, so a redirect or an altered query keeps
            // the host hidden.
            if (web.Document.Url.ToString() == url && web.Document.Title == "星海广告") {
                this.host.Visibility = Visibility.Visible;
            }
        }

        void web_Navigating(object sender, WebBrowserNavigatingEventArgs e) {
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            InitWebBrowser();
        }
    }
}
