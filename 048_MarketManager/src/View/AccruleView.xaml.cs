/*
 * Hosts the list of point accrual rules. The constructor builds an AccruleViewModel from the Unity
 * container and region manager and makes it the DataContext. The add and edit buttons both open
 * the modal AddAccRuleNew window and ask the view model to reload the list once that window
 * closes. Add passes a new empty model, and edit passes the model of the clicked row.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using MarketManager.ViewModel;
using Common;
using Common.Event;
using Common.ShowWindow;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.Member;
using Telerik.Windows.Controls;

namespace MarketManager.View
{
    /// <summary>
    /// AccruleView.xaml 的交互逻辑
    /// </summary>
    public partial class AccruleView : UserControl
    {

        private AccruleViewModel Vm;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="container"></param>
        /// <param name="regionManager"></param>
        public AccruleView(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            Vm = new AccruleViewModel(container, regionManager);
            this.DataContext = Vm;
        }

        /// <summary>
        /// 添加规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            AddAccRuleNew addAccRule = new AddAccRuleNew(new MemberPointExchangeModel());
            // ShowDialog blocks until the window closes, so the Refresh below runs after both a
            // save and a cancel.
            addAccRule.ShowDialog();
            // Vm is set in the constructor; this fallback only reads it back from the DataContext
            // if it is still null.
            if (Vm == null)
                Vm = this.DataContext as AccruleViewModel;
            Vm.Refresh();
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (Vm == null)
                Vm = this.DataContext as AccruleViewModel;

            var btn=sender as RadButton;
            if (btn == null)
                return;
            // The button's DataContext is the row's item, so the edit window works on that same
            // instance and Refresh then reloads the list from the service.
            var vm = btn.DataContext as MemberPointExchangeModel;

            if (vm == null)
                return;
            AddAccRuleNew addAccRule = new AddAccRuleNew(vm);
            addAccRule.ShowDialog();
            Vm.Refresh();
        }
    }
}
