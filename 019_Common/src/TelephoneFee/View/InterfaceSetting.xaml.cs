/*
 * Lets the user pick a telephone system type, shows a settings control for that type in a new tab,
 * and saves the choice through ServiceConnect.HotelConnect.SetTelSystem. A change in the type
 * combo box calls SelectedTelTabContent. It builds the per-type control from the values in
 * _vm.telSetting and sets whether chk_wakeup and chk_compute are visible. On save, SetTelSystem
 * reads the control back from Xztab.SelectedContent, so the selected tab must hold the control for
 * the type now chosen. After saving, a TelFeeBase is created by TelFeeFactory and its Scan is run.
 */
using Common.Event;
using Common.TelephoneFee.TelType;
using Common.TelephoneFee.Util;
using Common.TelephoneFee.ViewModel;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.User;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Common.TelephoneFee.View
{
    public partial class InterfaceSetting : UserControl
    {
        /// <summary>
        /// View model set as DataContext; its telSetting holds the selected type name and the
        /// values used to seed each type's control.
        /// </summary>
        InterfaceSettingVM _vm;
        public InterfaceSetting()
        {
            InitializeComponent();
            _vm = new InterfaceSettingVM();
            this.DataContext = _vm;


        }

        /// <summary>
        /// Each selection appends a new tab and keeps the earlier ones, so choosing type A and then
        /// type B leaves two tabs with B selected.
        /// </summary>
        private void cmb_type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int tabindex = 0;
            TabItem tabItem = new TabItem();
            tabItem.Header = _vm.telSetting.SelectTelType;
            tabItem.Content = SelectedTelTabContent(_vm.telSetting.SelectTelType);
            Xztab.Items.Add(tabItem);

            // The tab was just added at the end, so IndexOf returns the last index and selecting
            // it brings the new tab to the front.
            tabindex = Xztab.Items.IndexOf(tabItem);
            Xztab.SelectedIndex = tabindex;
        }

        /// <summary>
        /// 根据不同的tab设置中控类型
        /// </summary>
        /// <param name="customertype"></param>
        /// <returns></returns>
        private object SelectedTelTabContent(string customertype)
        {
            // Stays null for a name that no case matches, which gives a tab with no content.
            object content = null;
            // The type name is matched as a plain string against the case labels. The first five
            // cases hide chk_wakeup, while the GuoWei, PMSi3CJ, C18, Resend and default cases show
            // it. chk_compute is made visible in every case.
            switch (customertype)
            {
                case "申瓯":
                    chk_wakeup.Visibility = Visibility.Collapsed;
                    chk_compute.Visibility = Visibility.Visible;
                    content = new TelType.ShenOuConfig(_vm.telSetting.FilePath);
                    break;
                case "华为":
                    chk_wakeup.Visibility = Visibility.Collapsed;
                    chk_compute.Visibility = Visibility.Visible;

                    // ASU, ZhongXing, C18 and Resend are seeded with both FilePath and
                    // SerialNumber, while ShenOuConfig, ZiBo and Motorola get only FilePath.
                    content = new TelType.ASU(_vm.telSetting.FilePath, _vm.telSetting.SerialNumber);
                    break;
                case "中兴":
                    chk_wakeup.Visibility = Visibility.Collapsed;
                    chk_compute.Visibility = Visibility.Visible;

                    content = new TelType.ZhongXing(_vm.telSetting.FilePath, _vm.telSetting.SerialNumber);
                    break;
                case "梓博":
                    chk_wakeup.Visibility = Visibility.Collapsed;
                    chk_compute.Visibility = Visibility.Visible;
                    content = new TelType.ZiBo(_vm.telSetting.FilePath);
                    break;
                case "摩托罗拉":
                    chk_wakeup.Visibility = Visibility.Collapsed;
                    chk_compute.Visibility = Visibility.Visible;

                    content = new TelType.Motorola(_vm.telSetting.FilePath);
                    break;
                case "国威":
                    chk_compute.Visibility = Visibility.Visible;
                    chk_wakeup.Visibility = Visibility.Visible;
                    // GuoWei is seeded only with WakeUpSerialNumber, and PMSi3CJ below only with
                    // Ip and Port.
                    content = new TelType.GuoWei(_vm.telSetting.WakeUpSerialNumber);
                    break;
                case "ThreeCJ":
                    chk_compute.Visibility = Visibility.Visible;
                    chk_wakeup.Visibility = Visibility.Visible;
                    content = new TelType.PMSi3CJ(_vm.telSetting.Ip, _vm.telSetting.Port);
                    break;
                case "C18":
                    chk_wakeup.Visibility = Visibility.Visible;
                    chk_compute.Visibility = Visibility.Visible;
                    content = new TelType.C18(_vm.telSetting.FilePath, _vm.telSetting.SerialNumber);
                    break;
                case "Resend":
                    chk_wakeup.Visibility = Visibility.Visible;
                    chk_compute.Visibility = Visibility.Visible;
                    content = new TelType.Resend(_vm.telSetting.FilePath, _vm.telSetting.SerialNumber);
                    break;
                default:
                    chk_compute.Visibility = Visibility.Visible;
                    chk_wakeup.Visibility = Visibility.Visible;
                    break;
            }
            return content;
        }

        /// <summary>
        /// 保存对接设置内容
        /// </summary>
        /// <returns></returns>
        private bool SetTelSystem()
        {
            // Becomes true only in a branch that sends the model. A type name that matches no
            // branch returns false without any call.
            bool result = false;
            TelSystem model = new TelSystem();
            // The type name and the two switches are copied for every type, before the branch for
            // that type fills in its own fields.
            model.TypeName = _vm.telSetting.SelectTelType;
            model.IsOpen = _vm.telSetting.isReboot;
            model.IsWakeUpOpen = _vm.telSetting.IsWakeUpOpen;
            // The content is read with "as", so it is null and nothing is saved when the selected
            // tab holds another type's control, e.g. after the type is changed and a different tab
            // is then chosen by hand.
            if (model.TypeName == Model.TelSystem.TelSystem.申瓯.ToString())//申瓯
            {
                // Values come from the control's own view model, not from _vm.telSetting, so the
                // edits made inside the tab are what is saved.
                ShenOuConfig shenOu = Xztab.SelectedContent as ShenOuConfig;
                if (shenOu != null)
                {
                    model.FilePath = shenOu._xzcvm.FilePath;
                    // HotelCode comes from the current user, cast to THUser, and every sending
                    // branch sets it just before the call.
                    model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    ServiceConnect.HotelConnect.SetTelSystem(model);
                    result = true;
                }
            }
            else if (model.TypeName == Model.TelSystem.TelSystem.华为.ToString())//华为
            {
                ASU asu = Xztab.SelectedContent as ASU;
                if (asu != null)
                {
                    model.FilePath = asu._vm.FilePath;
                    model.SerialNumber = asu._vm.SerialNumber;
                    model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    ServiceConnect.HotelConnect.SetTelSystem(model);
                    result = true;
                }
            }
            else if (model.TypeName == Model.TelSystem.TelSystem.中兴.ToString())//中兴
            {
                ZhongXing zt = Xztab.SelectedContent as ZhongXing;
                if (zt != null)
                {
                    model.FilePath = zt._vm.FilePath;
                    model.SerialNumber = zt._vm.SerialNumber;
                    model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    ServiceConnect.HotelConnect.SetTelSystem(model);
                    result = true;
                }
            }
            else if (model.TypeName == Model.TelSystem.TelSystem.梓博.ToString())
            {
                ZiBo zb = Xztab.SelectedContent as ZiBo;
                if (zb != null)
                {
                    model.FilePath = zb._vm.FilePath;
                    model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    ServiceConnect.HotelConnect.SetTelSystem(model);
                    result = true;
                }
            }
            else if (model.TypeName == Model.TelSystem.TelSystem.摩托罗拉.ToString())
            {
                Motorola tl = Xztab.SelectedContent as Motorola;
                if (tl != null)
                {
                    model.FilePath = tl._vm.FilePath;
                    model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    ServiceConnect.HotelConnect.SetTelSystem(model);
                    result = true;
                }
            }
            else if (model.TypeName == Model.TelSystem.TelSystem.国威.ToString())
            {
                GuoWei wakeup = Xztab.SelectedContent as GuoWei;
                if (wakeup != null)
                {
                    model.WakeUpSerialNumber = wakeup._vm.WakeUpSerialNumber;
                    model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    ServiceConnect.HotelConnect.SetTelSystem(model);
                    result = true;
                }
            }
            else if (model.TypeName == Model.TelSystem.TelSystem.ThreeCJ.ToString())
            {
                PMSi3CJ pms = Xztab.SelectedContent as PMSi3CJ;
                if (pms != null)
                {
                    model.Ip = pms._vm.IpAddress;
                    model.Port = pms._vm.Port;
                    model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    ServiceConnect.HotelConnect.SetTelSystem(model);


                    // Only this type also passes the model to CustomSetting.Setting after sending
                    // it to the server.
                    CustomSetting setting = new CustomSetting();
                    setting.Setting(model);
                    result = true;
                }
            }
            else if (model.TypeName == Model.TelSystem.TelSystem.C18.ToString())//C18
            {
                C18 c18 = Xztab.SelectedContent as C18;
                if (c18 != null)
                {
                    // C18 and Resend expose their values through _xzcvm, as ShenOuConfig does,
                    // while the other controls use _vm.
                    model.FilePath = c18._xzcvm.FilePath;
                    model.SerialNumber = c18._xzcvm.SerialNumber;
                    model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    ServiceConnect.HotelConnect.SetTelSystem(model);
                    result = true;
                }
            }
            else if (model.TypeName == Model.TelSystem.TelSystem.Resend.ToString())//Resend
            {
                TelType.Resend c18 = Xztab.SelectedContent as TelType.Resend;
                if (c18 != null)
                {
                    model.FilePath = c18._xzcvm.FilePath;
                    model.SerialNumber = c18._xzcvm.SerialNumber;
                    model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    ServiceConnect.HotelConnect.SetTelSystem(model);
                    result = true;
                }
            }
            else if (model.TypeName == "请选择对接类型")
            {

                // This name is compared as a literal rather than through the TelSystem enum. It is
                // sent with FilePath and SerialNumber cleared and without reading the selected
                // tab.
                model.FilePath = null;
                model.HotelCode = ((THUser)User.GetUser()).HotelCode;
                model.SerialNumber = null;
                ServiceConnect.HotelConnect.SetTelSystem(model);
                result = true;
            }

            return result;
        }


        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {


            SetTelSystem();
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存成功！" });


            // CreateTelFee can yield null, so Scan runs only when an instance was created.
            TelFee.Base.TelFeeBase _telfee = TelFee.Factory.TelFeeFactory.CreateTelFee();
            if (_telfee != null)
            {
                _telfee.Scan();
            }
        }
    }
}
