/*
 * Loads a web page into the panel. The constructor looks up the current user's hotel, fills the
 * configured address's query placeholders, and navigates a Windows Forms browser held by an
 * overlay placed over a XAML element. A separate handler can silence script errors on a WPF
 * WebBrowser through reflection.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Backstage.ViewModel;
using Model;
using System.Windows.Interop;
using WebBrowserOnTransparentWindow;
using System.Windows.Threading;

namespace Backstage.View
{
    /// <summary>
    /// WisdomWulian.xaml 的交互逻辑
    /// </summary>
    public partial class WisdomWulian : UserControl
    {
        /// <summary>
        /// The configured address is prefixed to a query with placeholders {0} to {3}. If the key
        /// is missing, the null concatenates as empty and new Uri later throws.
        /// </summary>
        string uri = ConfigurationManager.AppSettings["WulianUri"] + "?partnerId={0}&hotelId={1}&factory={2}&token={3}";
        public WebBrowser wb;

        public WebBrowserOverlay wbo;
        public System.Windows.Forms.WebBrowser wbWF;
        public WebBrowserOverlayWF wboWF;
        public WisdomWulian()
        {

            InitializeComponent();

            HUser u = Common.User.GetUser();
            // Only the first hotel matching the user's code is used; if none matches, extend is
            // null and the next line throws.
            var extend = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel()
            {
                HotelCode = u.HotelCode
            }).FirstOrDefault();
            var hotelcode = extend.QlyHotelCode;
            var linkcode = extend.LinkCode;
            var partnerId = "bradefen";
            var factory = "token";
            // Values fill {0} to {3} in argument order: the hotel code becomes hotelId, linkcode
            // fills factory, and "token" fills token.
            uri = string.Format(uri, partnerId , hotelcode, linkcode, factory);
           
           
            // Needs _webBrowserPlacementTarget, which exists only after InitializeComponent has
            // run.
            wboWF = new WebBrowserOverlayWF(_webBrowserPlacementTarget);
            wboWF._form.Visible = false;
            wbWF = wboWF.WebBrowser;
           
           
            // Script error dialogs, the context menu and browser shortcuts are all turned off
            // before the first navigation.
            wbWF.ScriptErrorsSuppressed = true;
            wbWF.IsWebBrowserContextMenuEnabled = false;
            wbWF.WebBrowserShortcutsEnabled = false;

            wbWF.Navigate(new Uri(uri));
            this.DataContext = new WisdomWulianVM();
        }

        private void wb_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            SetWebBrowserSilent(sender as WebBrowser, true);
        }

        /// <summary>
        /// 右键菜单禁用
        /// </summary>
        /// <returns></returns>
        private bool ExtendFrameControl_oncontextmenu()
        {
            return false;
        }

        /// <summary>
        /// 脚本错误提示
        /// </summary>
        /// <param name="webBrowser"></param>
        /// <param name="silent"></param>
        private void SetWebBrowserSilent(WebBrowser webBrowser, bool silent)
        {
            // Reads the private COM browser field and sets its Silent property by late binding. It
            // returns early if the field is absent or the COM object is not yet created.
            var fiComWebBrowser = typeof(WebBrowser).GetField("_axIWebBrowser2",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (fiComWebBrowser == null) return;
            object objComWebBrowser = fiComWebBrowser.GetValue(webBrowser);
            if (objComWebBrowser == null) return;
            objComWebBrowser.GetType().InvokeMember("Silent",
                System.Reflection.BindingFlags.SetProperty, null, objComWebBrowser, new object[] { silent });
        }
    }
}
