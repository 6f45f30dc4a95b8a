/*
 * Window for storing a guest's goods. StoreGuestGoodsVM is created and initialised in the
 * constructor and holds the form. The user picks a guest through a GuestInfo dialog, whose
 * selection comes back as a Hashtable and is passed to GetGuestInfo. F1, or a click on the image
 * named helpBtn, opens a topic in the help file beside the executable. Saving disables the button
 * while SaveGoodsInfo runs, then closes the window on success or re-enables the button on failure.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;

using GuestInformation.ViewModel;

using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Utils;
using Application = System.Windows.Application;


namespace GuestInformation.ChildWindow
{
    /// <summary>
    /// 物品存储
    /// </summary>
    public partial class StoreGuestGoods
    {
        public StoreGuestGoodsVM _vm;
        public StoreGuestGoods()
        {
            InitializeComponent();
            _vm = new StoreGuestGoodsVM();
            // The mouse handler covers the whole window and decides by hit test whether the click
            // was on the help image.
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            DataContext = _vm;
            if (_vm != null) _vm.Init();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown reads the current key state rather than e.Key, so pressing any
            // key while F1 is held also opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string exeFolder = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(sender as UIElement);
            // The hit test stops at the topmost visual under the click, and help opens only if
            // that visual is an Image named helpBtn; a click anywhere else does nothing.
            VisualTreeHelper.HitTest(this, null, delegate(HitTestResult func)
            {
                if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(p));
        }

        private void HelpAction()
        {
            string exeFolder = AppDomain.CurrentDomain.BaseDirectory;
            // The help file is looked up in the application's base directory and opened at a fixed
            // topic anchor.
            System.Windows.Forms.Help.ShowHelp(null, exeFolder + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "客人.html#7.10.2.1");
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as StoreGuestGoodsVM;
            if (_vm != null)
            {
                // Disabled while saving to block repeated clicks, and re-enabled on failure so the
                // user can try again.
                Btn_Save.IsEnabled = false;
                if (_vm.SaveGoodsInfo())
                    Close();
                else
                    Btn_Save.IsEnabled = true;
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void SelectGuest_Click(object sender, RoutedEventArgs e)
        {
            // An empty type is passed unless the view model reports IsLive, in which case the
            // in-residence guest type string is sent to the picker.
            string type = "";
            if (_vm == null)
                _vm = DataContext as StoreGuestGoodsVM;
            if (_vm != null)
            {
                if (_vm.IsLive)
                    type = "在住客人";
            }
            // The picker opens on page 1 with 20 rows, while later searches and page changes
            // inside GuestInfo use the Constants values.
            PageUtil pageUtil = new PageUtil(1);
            pageUtil.PageIndex = 1;
            pageUtil.Pagesize = 20;
            var guestqueryWindow = new GuestInfo(type, pageUtil);
            guestqueryWindow.ReturnSelect += SelectGuest_ReturnSelect;
            guestqueryWindow.Owner = this;
            guestqueryWindow.ShowDialog();
        }

        private void SelectGuest_ReturnSelect(object sender, EventArgs e)
        {
            GuestInfo win = sender as GuestInfo;
            if (win != null)
            {
                GuestInfoVM win_vm = win.DataContext as GuestInfoVM;
                if (win_vm != null)
                {
                    // The selection arrives as a Hashtable rather than a TUGuest and is passed to
                    // GetGuestInfo unchanged.
                    Hashtable ht = win_vm.SelectGuest;
                    _vm.GetGuestInfo(ht);

                }
            }
        }
    }
}
