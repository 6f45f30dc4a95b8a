/*
 * Code-behind for a top navigation bar. It sets a view model built from the injected container and
 * region manager as its data context, then applies role permissions to six entries. The permission
 * pass sets Visibility on named elements from the markup, so it runs after InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using MELREVIO.Client.Main.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Common.Control;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// TopNavLS.xaml 的交互逻辑
    /// </summary>
    public partial class TopNavLS : UserControl
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        public TopNavLS(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _container = container;
            _regionManager = regionManager;
            this.DataContext = new TopNavLSViewModel(container, regionManager);
            // The checks read only the user's role permissions, not the view model that was
            // assigned just before.
            GetPermssion();
        }

        /// <summary>
        /// 检查权限
        /// </summary>
        private void GetPermssion()
        {
            // All six entries are made visible first, so each ends up collapsed only when its own
            // check fails, regardless of earlier visibility. Every entry is tested separately
            // against its own permission constant, so a user may see any subset of the six.
            JSGL.Visibility = System.Windows.Visibility.Visible;
            YHGL.Visibility = System.Windows.Visibility.Visible;
            LSXX.Visibility = System.Windows.Visibility.Visible;
            JTCS.Visibility = System.Windows.Visibility.Visible;
            JYSK.Visibility = System.Windows.Visibility.Visible;
            LSQX.Visibility = System.Windows.Visibility.Visible;
            //角色管理
            if (!User.VerifyRolePerm(Constants.LinkFD0002))
            {
                JSGL.Visibility = Visibility.Collapsed;
            }
            //用户管理
            if (!User.VerifyRolePerm(Constants.LinkFD0003))
            {
                YHGL.Visibility = Visibility.Collapsed;
            }
            //历史信息
            if (!User.VerifyRolePerm(Constants.LinkFD0004))
            {
                LSXX.Visibility = Visibility.Collapsed;
            }
            //交易撤销
            if (!User.VerifyRolePerm(Constants.LinkFD0005))
            {
                JTCS.Visibility = Visibility.Collapsed;
            }
            //交易收款
            if (!User.VerifyRolePerm(Constants.LinkFD0006))
            {
                JYSK.Visibility = Visibility.Collapsed;
            }
            //历史清洗
            if (!User.VerifyRolePerm(Constants.LinkFD0007))
            {
                LSQX.Visibility = Visibility.Collapsed;
            }
        }
    }
}
