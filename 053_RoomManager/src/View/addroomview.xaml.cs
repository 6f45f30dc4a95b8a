/*
 * A room dialog, owned by the main window, built on an AddRoomViewModel created from either a
 * RoomModel or a BuildingCategory. Picking a building reloads the view model's floor list, unless
 * the view model's Iscan flag asks for that one change to be skipped. On load, the orientation
 * radio button whose content matches the view model's Toward is checked. Pressing F1 or clicking
 * the image named helpBtn opens the CHM help file in the application folder at a fixed topic. Most
 * handlers read the view model again from DataContext before using it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Room;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Input;
using System.Windows.Media;

namespace RoomManager.View
{
    /// <summary>
    /// AddRoomView.xaml 的交互逻辑
    /// </summary>
    public partial class AddRoomView : RadWindow
    {
        private AddRoomViewModel viewmodel;
     
        public AddRoomView( RoomModel _room)
        {
            
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            viewmodel = new AddRoomViewModel(_room);
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;
            this.DataContext = viewmodel;
            
        }
         public AddRoomView(Model.BuildingCategory _build)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown += Window_KeyDown;
            viewmodel = new AddRoomViewModel(_build);
            this.DataContext = viewmodel;
           
        }
       

        private void cmb_building_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            viewmodel = this.DataContext as AddRoomViewModel;
            var build = cmb_building.SelectedItem as TRBuilding;
            // Iscan is cleared below on every path that gets past this test, so a true Iscan
            // suppresses exactly one selection change.
            if (!viewmodel.Iscan) //从集中控制内不添加时
            {
                if (build == null || viewmodel == null)
                {
                    return;
                }
                viewmodel.InitializeFloorList(build.Code);
                this.DataContext = viewmodel;
            }
           
            viewmodel.Iscan = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            viewmodel = this.DataContext as AddRoomViewModel;
            // Only the direct children of RadioButtonList are inspected, not nested elements.
            TogglePopups(this.RadioButtonList.Children);
           
        }
        private void TogglePopups(System.Windows.Controls.UIElementCollection uiControls)
        {
            viewmodel = this.DataContext as AddRoomViewModel;
            foreach (UIElement c in uiControls)
            {
                if (c is RadioButton)
                {
                    var cc = ((RadioButton)c);
                    // Matching buttons are checked and nothing is unchecked here.
                    if (cc.Content.Equals(viewmodel.Toward))
                    {
                        cc.IsChecked = true;
                    }
                }
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            viewmodel = this.DataContext as AddRoomViewModel;
            
            if (viewmodel.Save())
            {
                this.Close();
            }
        }
        void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // This tests whether F1 is held at the moment, not which key raised the event, so any
            // key pressed while F1 is down also opens help.
            if (Keyboard.IsKeyDown(System.Windows.Input.Key.F1))
            {
                string f =  AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            Point point = e.GetPosition(sender as UIElement);
            // Stop ends the test at the first visual hit, the topmost one at the click point, so
            // help opens only when that element is the helpBtn image itself.
            VisualTreeHelper.HitTest(this, null, resultHitTest =>
            {

                if (resultHitTest.VisualHit is System.Windows.Controls.Image)
                {
                    if ((resultHitTest.VisualHit as System.Windows.Controls.Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(point));
        }
        private void HelpAction()
        {
            string f =  AppDomain.CurrentDomain.BaseDirectory;
            // The path is built from the application's base directory, and help opens with no
            // parent control at a fixed topic anchor inside the file.
            System.Windows.Forms.Help.ShowHelp(null, f + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "房型房间.html#13.2.2.1");
           
        }
    }
}
