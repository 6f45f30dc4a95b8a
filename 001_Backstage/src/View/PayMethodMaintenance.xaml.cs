/*
 * Lists payment methods through PayMethodMaintenanceVM and opens AddPayMethodWindow to add or edit
 * one. Add and edit show that window modally and then call Refresh, so the list is reloaded only
 * after the dialog closes. Delete hands the row's THSettlement to the view model's
 * ExcuteDelCommand.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;

namespace Backstage.View
{
    /// <summary>
    /// PayMethodMaintenance.xaml 的交互逻辑
    /// </summary>
    public partial class PayMethodMaintenance : UserControl
    {
        /// <summary>
        /// VriewMode
        /// </summary>
        private PayMethodMaintenanceVM _vm;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="container"></param>
        /// <param name="regionManager"></param>
        public PayMethodMaintenance(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _vm = new PayMethodMaintenanceVM(container, regionManager);

            this.DataContext = _vm;
        }

        //添加
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // A new method starts with the Ischarge, Isrefund and Isjf flags at 0 and
            // System_default at "1".
            new AddPayMethodWindow(new THSettlement() { Ischarge = 0, Isrefund = 0, Isjf = 0, System_default = "1" }).ShowDialog();
            if (_vm != null)
            {
                _vm.Refresh();
            }
        }

        //编辑
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as PayMethodMaintenanceVM;
            }
            var btn = sender as RadButton;
            if (btn == null)
            {
                return;
            }
            // The clicked button's DataContext is the row's THSettlement, so the window receives
            // that same object from the list.
            var wpJr = btn.DataContext as THSettlement;
            if (wpJr == null)
            {
                return;
            }
            new AddPayMethodWindow(wpJr).ShowDialog();

            if (_vm != null)
            {
                _vm.Refresh();
            }
        }

        //删除
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as PayMethodMaintenanceVM;
            }
            var btn = sender as RadButton;
            if (btn == null)
            {
                return;
            }
            var wpJr = btn.DataContext as THSettlement;
            if (wpJr == null)
            {
                return;
            }
            if (_vm != null)
            {
                // No Refresh follows here, unlike in add and edit; any list update after a
                // deletion rests with ExcuteDelCommand.
                _vm.ExcuteDelCommand(wpJr);
            }
        }
    }
}
