/*
 * Builds the client's main tile screen, creates its view model and decides which feature tiles the
 * current user may use. The constructor runs permission checks before phone billing starts,
 * because the permission step sets the flag that billing reads. It also starts a timer that
 * periodically runs a background execution task. Selecting a tile passes the tile's caption text
 * to the view model. Several buttons open web pages, and on load the view applies branding images
 * and visibility settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Media;
using Common.Public;
using Common.TelephoneFee.TelFee.Base;
using Common.TelephoneFee.TelFee.Factory;
using MELREVIO.Shared.UserCommon;
using Telerik.Windows.Controls;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// MainViewNew.xaml 的交互逻辑
    /// </summary>
    public partial class MainViewNew : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Windows Forms timer whose Tick handler runs the periodic upload task every 1800000 ms,
        /// which is 30 minutes.
        /// </summary>
        System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// 电话计费是否打开  
        /// </summary>
        private bool DHVerify;
        /// <summary>
        /// View model shared with the data context; tilelist_SelectionChanged reassigns it from the
        /// DataContext before each use.
        /// </summary>
        public MELREVIO.Client.Main.ViewModel.MainViewModelNew vm; 

        public MainViewNew(Microsoft.Practices.Unity.IUnityContainer container,
            Microsoft.Practices.Prism.Regions.IRegionManager regionManager)
        {
            this.InitializeComponent();
            vm = new ViewModel.MainViewModelNew(container, regionManager);
            this.DataContext = vm;
            // 权限控制
            this.PerionControl(); 
            // Must follow PerionControl, since DHVerify stays false until that method copies it
            // from the version control object, and billing would then never start.
            StartTelFee();

            //绑定Tick事件                     
            myTimer.Tick += new EventHandler(UploadJiangXiPublic);
            //启动计时器 
            myTimer.Enabled = true;
            //设置计时时间 
            myTimer.Interval = 1800000 ;
        }


        /// <summary>
        /// 启动电话计费
        /// </summary>
        private void StartTelFee()
        {
            // The factory may return null, so Scan runs only when DHVerify is set and a billing
            // object was created.
            if (DHVerify)
            {
                //启动计费
                TelFeeBase telfee = TelFeeFactory.CreateTelFee();
                if (telfee != null)
                {
                    telfee.Scan();
                }
            }
        }

        //向服务器发送

        private void UploadJiangXiPublic(object sender, EventArgs e)
        {
            // Runs on every Tick, including the first one 30 minutes after construction, and
            // creates a new BaseExecute each time.
            myTimer.Start();
            BaseExecute execute = new BaseExecute();
            if (execute != null)
            {
                execute.Execute();
            }

        }

        /// <summary>
        /// 权限控制
        /// </summary>
        private void PerionControl()
        {
            // Reads the version type from the first hotel of the logged-in user, so that user must
            // have at least one entry in HHotels.
            MaleControlByVesersiontype controlobj = StockUsers.VerifyByVersiontype(((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HHotels[0].VersionType);
            
            DHVerify = controlobj.DHMenuItems;//电话计费是否打开  

            //隐藏前台应用权限判断  用户权限控制
            if (!Common.User.VerifyRolePerm(Common.Constants.QTYY0001))
            {
                // Role checks come first and can only disable tiles; later steps may disable them
                // further.
                QTYY.IsEnabled = false;
            }

            //合同凭证
            if (!Common.User.VerifyRolePerm(Common.Constants.HTPZ0001))
            {
                HTPZ.IsEnabled = false;
            }
            //库存管理   
            if (!Common.User.VerifyRolePerm(Common.Constants.KCGL0001))
            {
                KCGL.IsEnabled = false;
            }
            //信息中心
            if (!Common.User.VerifyRolePerm(Common.Constants.SMS00001))
            {
                SMS.IsEnabled = false;
            }
            //营销管理
            if (!Common.User.VerifyRolePerm(Common.Constants.YXGL0001))
            {
                YXGL.IsEnabled = false;
            }
            //房务管理 
            if (!Common.User.VerifyRolePerm(Common.Constants.FWGL0001))
            {
                FWGL.IsEnabled = false;
            }


            //财务中心
            if (!Common.User.VerifyRolePerm(Common.Constants.CWGL0001))
            {
                CWGL.IsEnabled = false;
            }

            // The RJZC tile stays enabled only for the user whose UserId is exactly "admin".
            if (((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).UserId != "admin")
            {
                RJZC.IsEnabled = false;
            }
            if (((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).Remark != null)
            {
                // When Remark equals this exact text, six tiles are disabled and QTYY is forced
                // on, even if the role check above disabled it.
                if (((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).Remark.Equals("注册码过期"))
                {
                    HTPZ.IsEnabled = false;
                    KCGL.IsEnabled = false;
                    SMS.IsEnabled = false;
                    YXGL.IsEnabled = false;
                    FWGL.IsEnabled = false;
                    CWGL.IsEnabled = false;
                    QTYY.IsEnabled = true;
                }
            }
                //最后根据级别控制权限
                //房务控制级别
                if (!controlobj.Fwmale)
            {
                // Version-level checks run last, so they override the Remark step; for example, if
                // Remark matches and Qtmale is false, QTYY is re-enabled above and then disabled
                // here.
                FWGL.IsEnabled = false;
            }

            //合同控制级别
            if (!controlobj.Htmale)
            {
                HTPZ.IsEnabled = false;
               
            }

            //财务控制级别
            if (!controlobj.Cwmale)
            {
                CWGL.IsEnabled = false;
            }

            //库存控制级别 
            if (!controlobj.Kcmale)
            {
                KCGL.IsEnabled = false;
            }

            //前台控制级别
            if (!controlobj.Qtmale)
            {
                QTYY.IsEnabled = false;
            }

            //消费购控制级别
            if (!controlobj.Xfgmale)
            {
                SMS.IsEnabled = false;
            }

            //注册控制级别
            if (!controlobj.Zcmale)
            {
                RJZC.IsEnabled = false;
            }
            //营销控制级别
            if (!controlobj.Yxmale)
            {
                YXGL.IsEnabled = false;
            }
        }

        private void tilelist_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // With no data context there is no view model to initialize, so the selection is
            // ignored.
            if (this.DataContext == null)
            {
                return;
            }
            this.vm = this.DataContext as ViewModel.MainViewModelNew;
            Telerik.Windows.Controls.RadTileList RTList = sender as Telerik.Windows.Controls.RadTileList;
            Telerik.Windows.Controls.Tile tile;
            //修复了点击小铃铛空白边界的加载事件重复问题
            if (RTList.SelectedItem == null && e.RemovedItems.Count > 0)
            {
                // When the selection is cleared, the tile that was just deselected is used
                // instead, so clicking a tile that is already selected still counts as a click on
                // it.
                tile = e.RemovedItems[0] as Telerik.Windows.Controls.Tile;
            }
            else
            {
                tile = RTList.SelectedItem as Telerik.Windows.Controls.Tile;
            }
            // The XYZ tile has its own click handler, so selecting it does not initialize any
            // module.
            if (tile.Name == "XYZ")
            {
                return;
            }

            // The module key is the text of the last TextBlock inside the tile's first Grid; First
            // throws if the tile contains no Grid.
            string btnHeader = tile.ChildrenOfType<System.Windows.Controls.Grid>()
                .First().ChildrenOfType<System.Windows.Controls.TextBlock>().Last().Text;
            this.vm.Initialize(btnHeader);
        }

        private void BtnChangeHotel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void BtnLinkManagement_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void WarningBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the address with the system's default handler, usually the default browser.
            System.Diagnostics.Process.Start("http://www.service-portal.example/app/warning.do");
        }

        private void WeChatBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.hotel-software.example/winxinDf.html");
        }

        private void TelescopeBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.service-portal.example/kiloeye/index.do");
        }

        private void CreditInManualBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.hotel-software.example/zhilian.html");
        }


        private void SoftwareManualBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.hotel-software.example/video.html");
        }

        private void AdvisoryQQBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://wpa.b.qq.com/cgi/wpa.php?ln=1&key=YOUR_QQ_WPA_KEY");
        }

        private void Tile_IsEnabledChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Only a disabled tile gets a white background; re-enabling it does not restore the
            // earlier brush.
            if ((bool)e.NewValue == false)
            {
                (sender as Telerik.Windows.Controls.Tile).Background = new SolidColorBrush(Colors.White);
            }
        }


        private void xyzBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.hotel-software.example/xinyongzhu.html");
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Branding is applied on Loaded rather than in the constructor, so the named elements
            // already exist when it runs.
            this.LoadOEMSettings();
        }

        private void LoadOEMSettings()
        {
            try
            {
                string oemName = Common.OEM.GetOEMName();
                // If the branding name fails verification, every element keeps the look defined in
                // XAML.
                if (!Common.OEM.Verify(oemName))
                {
                    return;
                }


                //设置底部Logo
                System.Windows.Media.ImageSource logo_bottom = Common.OEM.GetBitmapImage(Directory.GetCurrentDirectory() + "\\OEM\\" + oemName + "\\主界面底部logo.png", UriKind.Absolute);
                // Each image path is the current working directory plus OEM, the branding name and
                // a fixed file name; a null result keeps the existing image.
                if (logo_bottom != null)
                {
                    this.Logo_Bottom.Source = logo_bottom;
                }
                //设置底部右侧Logo
                System.Windows.Media.ImageSource logo_bottomR = Common.OEM.GetBitmapImage(Directory.GetCurrentDirectory() + "\\OEM\\" + oemName + "\\主界面底部右.png", UriKind.Absolute);
                if (logo_bottomR != null)
                {
                    //设置界面元素是否显示

                    this.Logo_BottomR.Visibility = System.Windows.Visibility.Visible;
                    // The right-hand logo is shown only when its image loads, so it stays at its
                    // XAML visibility otherwise.
                    this.Logo_BottomR.Source = logo_bottomR;
                }

                //设置广告显示
                this.XYZ.Visibility = Common.OEM.GetADsVisibility();
                //设置slogan
                this.Slogan.Visibility = Common.OEM.GetSloganVisibility();
                //设置版权信息
                this.Version_Rights.Visibility = Common.OEM.GetCopyRightsVisibility();

               //设置服务联系方式
                this.Services.Visibility = Common.OEM.GetServicesVisibility();
                 
            }
            catch (Exception exception)
            {
                // Any exception is logged and not rethrown, so the branding steps after the
                // failing one are skipped without stopping the view.
                log4net.LogManager.GetLogger(typeof(LS_MainViewNew)).Error(exception.Message, exception);
            }
        }

        private void CommandBinding_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Opens the account-room selection window modally, so this handler returns only after
            // the window closes.
            RoomManager.ChildWindow.SelectAccountRooom select = new RoomManager.ChildWindow.SelectAccountRooom();
            select.ShowDialog();
        }

        private void Hyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.hotel-software.example");
        }
    }
}
