/*
 * Backs a data-initialization screen. The constructor creates a DataInitViewModel, makes it the
 * DataContext, and sets its IsEnabled visibility to Visible when the hotel connection reports a
 * non-chain version. The button handler asks the user to confirm, calls the hotel service's
 * BackUp, and depending on its result runs the view model's Init. The radio-button handler keeps
 * the sub-option flags of the two reset modes, IsBusyInit and IsAllInit, consistent with whichever
 * mode is selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using MELREVIO.Shared;
using Common.Event;

using Backstage.ViewModel;
using MELREVIO.Client.Services;


namespace Backstage.View
{
    /// <summary>
    /// 数据初始化
    /// </summary>
    public partial class DataInitView : UserControl
    {
        /// <summary>
        /// ViewMode
        /// </summary>
        private DataInitViewModel _vm;


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="container"></param>
        /// <param name="regionManager"></param>
        public DataInitView(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _vm = new DataInitViewModel();
            this.DataContext = _vm;
            //设置是否酒店连锁版本
            if (ServiceConnect.HotelConnect.IsLinkHotelVesion() == false)
            {
                _vm.IsEnabled = Visibility.Visible;
            }
        }

       

        /// <summary>
        /// 数据初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The wait cursor is reset to Arrow both on the normal path and in the catch, so a
                // throwing BackUp or Init does not leave it showing.
                this.Cursor = System.Windows.Input.Cursors.Wait;
                if (MessageBox.Show("初始化完数据将无法恢复，请慎重！！！确定要初始化吗？", "系统提示", MessageBoxButton.YesNo, MessageBoxImage.Asterisk).
                     Equals(MessageBoxResult.Yes))
                {                    
                    if (!ServiceConnect.HotelConnect.BackUp())
                    {
                        _vm.Init();
                    }
                   
                }
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "初始化失败" + ex.Message });
                this.Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }
        /// <summary>
        /// RadioButtonUnchecked事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            // Each mode clears its own sub-flags when it is off, then forces one default sub-flag
            // back on while it is on; for example, with IsBusyInit true, unchecking IsBusyFront
            // sets it straight back to true.
            if (!_vm.IsBusyInit)
            {
                _vm.IsBusyCk = _vm.IsBusyFront = false;
            }
            if (!_vm.IsAllInit)
            {
                _vm.IsAllCkinit = _vm.IsAllFBInit = _vm.IsMarketing = false;
            }
            if (_vm.IsBusyInit)
            {
                _vm.IsBusyFront = true;
            }
            if (_vm.IsAllInit)
            {
                _vm.IsAllFBInit = true;
            }
        }

        
    }
}
