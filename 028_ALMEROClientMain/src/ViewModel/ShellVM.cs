/*
 * Backs the main window shell. It fills the side HamburgerMenu with a single home entry, shows the
 * current user's name, and changes the logo, left menu and right button margins as the pane opens
 * and closes. The restaurant logo comes from the current business site, or from a site passed to
 * the public getLogo, which then skips the query. The same site images are handed to StockUsers
 * for printing.
 */
using ALMERO.Client.Main.View;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.StockManage;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.ShowImage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MahApps.Metro.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ALMERO.Client.Main.ViewModel
{
    public class ShellVM : BaseViewModel
    {
        #region 公共变量

        /// <summary>
        /// 页面外边距
        /// </summary>
        static double margin = 140;
        /// <summary>
        /// 边框粗细
        /// </summary>
        static double borderThickness = 0;
        /// <summary>
        /// Assigned in the constructor before the home view is built, because MainView receives it.
        /// </summary>
        HamburgerMenu LeftMenu;
        #endregion

        #region 公共属性

        #region 侧边栏展开/收起状态
        private bool _IsPaneOpen = true;
        /// <summary>
        /// The layout properties are set before the flag is stored. With borderThickness 0, opening
        /// gives the left menu a top margin of 140 and the right buttons a top margin of -140,
        /// while closing sets both tops to 0 and collapses the logo. LogoMargin is set only on
        /// opening.
        /// </summary>
        public bool IsPaneOpen
        {
            get { return _IsPaneOpen; }
            set
            {
                if (value)
                {
                    LogoVisibility = Visibility.Visible;
                    LogoMargin = new Thickness(borderThickness, borderThickness, 0, 0);
                    LeftMenuMargin = new Thickness(borderThickness, margin, borderThickness, borderThickness);
                    RightMenuMargin = new Thickness(0, -margin, borderThickness, borderThickness);
                }
                else
                {
                    LogoVisibility = Visibility.Collapsed;
                    LeftMenuMargin = new Thickness(borderThickness, borderThickness, borderThickness, borderThickness);
                    RightMenuMargin = new Thickness(0, borderThickness, borderThickness, borderThickness);
                }
                _IsPaneOpen = value;
                RaisePropertyChanged("IsPaneOpen");
            }
        }
        #endregion

        #region 侧边栏展开时菜单边距

        /// <summary>
        /// The initial margins match the open state, since _IsPaneOpen starts true and the setter
        /// has not run yet.
        /// </summary>
        private Thickness _LeftMenuMargin = new Thickness(borderThickness, margin + borderThickness, borderThickness, borderThickness);
        public Thickness LeftMenuMargin
        {
            get { return _LeftMenuMargin; }
            set
            {
                _LeftMenuMargin = value;
                RaisePropertyChanged("LeftMenuMargin");
            }
        }
        #endregion

        #region 侧边栏logo显示状态
        /// <summary>
        /// The default enum value is Visible, which matches the initially open pane.
        /// </summary>
        private Visibility _LogoVisibility;
        public Visibility LogoVisibility
        {
            get { return _LogoVisibility; }
            set
            {
                _LogoVisibility = value;
                RaisePropertyChanged("LogoVisibility");
            }
        }
        #endregion

        #region 右侧功能按钮上边距
        private Thickness _RightMenuMargin = new Thickness(0, -margin + borderThickness, borderThickness, borderThickness);
        public Thickness RightMenuMargin
        {
            get { return _RightMenuMargin; }
            set
            {
                _RightMenuMargin = value;
                RaisePropertyChanged("RightMenuMargin");
            }
        }
        #endregion

        #region 侧边栏展开时Logo边距
        private Thickness _LogoMargin = new Thickness(borderThickness, borderThickness, 0, 0);
        public Thickness LogoMargin
        {
            get { return _LogoMargin; }
            set
            {
                _LogoMargin = value;
                RaisePropertyChanged("LogoMargin");
            }
        }
        #endregion

        #region 当前logo
        private ImageSource _logoSource;
        public ImageSource LogoSource
        {
            get { return _logoSource; }
            set
            {
                _logoSource = value;
                RaisePropertyChanged("LogoSource");
            }
        }
        #endregion

        #region 当前操作员
        private string _btnEmployees;
        public string BtnEmployees
        {
            get { return _btnEmployees; }
            set
            {
                _btnEmployees = value;
                RaisePropertyChanged("BtnEmployees");
            }
        }
        #endregion

        #endregion

        #region 构造函数
        public ShellVM(HamburgerMenu menu)
        {
            // getLogo runs during construction, so building the shell queries the site service.
            BtnEmployees = User.GetUser().Name;
            getLogo();
            // Assigned before MainView is created below, since that view receives LeftMenu;
            // reversing the order would pass null.
            LeftMenu = menu;
            HamburgerMenuItemCollection Items = new HamburgerMenuItemCollection();

            #region 首页
            // The home entry's page instance is created now and carried in Tag, with its close
            // button turned off.
            CustomHamburgerMenuItem MainMenu = new CustomHamburgerMenuItem()
            {
                PathData = "M96.834,36.834L51.502,2.753c-0.889-0.669-2.115-0.669-3.004,0L3.166,36.834c-0.86,0.646-1.21,1.77-0.869,2.79\r\n\ts1.296,1.708,2.371,1.708H11.5v53.917c0,1.381,1.119,2.5,2.5,2.5h21.75c1.381,0,2.5-1.119,2.5-2.5V68.333h23.5v26.916\r\n\tc0,1.381,1.119,2.5,2.5,2.5H86c1.381,0,2.5-1.119,2.5-2.5V41.332h6.832c1.075,0,2.03-0.688,2.371-1.708S97.694,37.48,96.834,36.834z",
                Label = "首页",
                ToolTip = "首页",
                Tag = new MainView(LeftMenu),
                TargetPageType = typeof(MainView),
                CloseButtonEnabled = false
            };
            #endregion
            Items.Add(MainMenu);
            // ItemsSource is set before SelectedItem, so the selected entry is already among the
            // menu's items.
            LeftMenu.ItemsSource = Items;
            LeftMenu.SelectedItem = MainMenu;
        }

        #region 设置餐厅logo
        /// <summary>
        /// With no site given, it queries sites that are not deleted, are enabled, and match the
        /// user's hotel and site codes. An empty result returns without touching the logo or the
        /// print images.
        /// </summary>
        public void getLogo(SvcModel.Dining.BusinessSiteInfoModel switchSite = null)
        {
            if (switchSite == null)
            {
                var siteService = Services.ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel()
                {
                    IsDelete = (int)DeleteFlag.No,
                    HotelCode = User.GetUser().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode,
                    State = (short?)SiteInfoState.Enable
                });
                if (siteService.Count == 0)
                {
                    return;
                }
                // When several sites match, the first one returned is used.
                var currentSite = siteService.FirstOrDefault();
                SetLogoSource(currentSite);
            }
            else
            {
                SetLogoSource(switchSite);
            }
        }

        /// <summary>
        /// 设置餐厅logo
        /// </summary>
        /// <param name="currentSite"></param>
        private void SetLogoSource(BusinessSiteInfoModel currentSite)
        {
            // Without logo bytes, the packaged default image is shown; the print images are
            // refreshed after either branch.
            if (currentSite.LogByte != null)
            {
                LogoSource = ImageCommon.ShowImg(currentSite.LogByte);
            }
            else
            {
                BitmapImage logoImg = new BitmapImage(new Uri("pack://application:,,,/CY.Resources;component/Images/left_logo.png", UriKind.Absolute));
                LogoSource = logoImg;
            }
            SetPrintSource(currentSite);
        }
        /// <summary>
        /// Builds a new StockPrintImageInfo on each call, so any image whose bytes are null is left
        /// unset on the new object instead of keeping an earlier site's image.
        /// </summary>
        private void SetPrintSource(BusinessSiteInfoModel model)
        {
            StockPrintImageInfo printInfo = new StockPrintImageInfo();
            if (model.LogByte != null)
            {
                // One decoded logo fills both the A4 and the 76 logo slots.
                printInfo.LogoSourceA4 = printInfo.LogoSource76 = ImageCommon.ShowImg(model.LogByte);
            }
            if (model.PhotoByte != null)
            {
                // PhotoByte fills only the 76 QR slot; no A4 QR slot is set here.
                printInfo.QRSource76 = ImageCommon.ShowImg(model.PhotoByte);
            }
            StockUsers.SetStockPrintImageInfo(printInfo);
        }
        #endregion

        #endregion
    }
}
