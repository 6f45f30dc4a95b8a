/*
 * Modal RadWindow for editing operator rights, owned by the application's main window and bound to
 * an OperatorRightsManageVM. One constructor builds the view model from the Unity container and
 * region manager, and the other builds it from a given HRole.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Backstage.ViewModel;
using Model;
using MELREVIO.Server.Models.Hotel;

namespace Backstage.ReceptionistBasicInfoSet
{
    /// <summary>
    /// OperatorRightsManage.xaml 的交互逻辑
    /// </summary>
    public partial class OperatorRightsManage : RadWindow
    {
        OperatorRightsManageVM _vm;
        public OperatorRightsManage(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new OperatorRightsManageVM(container, regionManager);
            this.DataContext = _vm;
        }

        /// <summary>
        /// In this role-based entry point the view model receives the HRole directly instead of the
        /// container and region manager.
        /// </summary>
        public OperatorRightsManage(HRole role)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new OperatorRightsManageVM(role);
            this.DataContext = _vm;
        }
        //递归调用，查找对象
        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            // Depth-first search below parent; the first descendant whose Name matches is returned
            // through as T, so a match of another type yields null rather than continuing.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if ((child.GetValue(FrameworkElement.NameProperty) as string) == name)
                {
                    return child as T;
                }
                else
                {
                    var result = FindVisualChildByName<T>(child, name);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }
    }
}
