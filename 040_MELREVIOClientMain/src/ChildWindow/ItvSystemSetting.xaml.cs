/*
 * Settings window that sets how the hotel connects to an ITV system and a guest-control system,
 * with a third tab set for iPad types. Changing the device type or the chosen type adds a TabItem.
 * Its header is the type name, and its content is an editor seeded from the view model's stored
 * values. On save, each system's handler finds its editor by that header. It copies the editor's
 * values into a request model with the user's hotel code and sends it through HotelConnect, so the
 * header text is the only link between the editor made on selection and the values read on save.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using MELREVIO.Client.Main.ViewModel;
using MELREVIO.Client.Main.ChildWindow.GuestSystem;
using MELREVIO.Client.Main.ChildWindow.ItvSystem;
using MELREVIO.Server.Models.Hotel;
using Model.ItvSystem;
using Common;
using Model.GuestControlSystem;
using MELREVIO.Server.NewModel.Common;

namespace MELREVIO.Client.Main.ChildWindow
{
    public partial class ItvSystemSetting : RadWindow
    {
        /// <summary>
        /// Shared by the XAML bindings and this code-behind; it holds the chosen type for each
        /// device kind and the stored connection values that seed every new editor.
        /// </summary>
        public ItvSystemSetingViewModel _vm;

        public ItvSystemSetting()
        {
            InitializeComponent();
            // The window is owned by the application's main window, and the view model exists
            // before it is set as DataContext.
            this.Owner = App.Current.MainWindow;
            _vm = new ItvSystemSetingViewModel();
            this.DataContext = _vm;
        }

        public void FacilitySet(object sender, RoutedEventArgs e)
        {
            FacilityManage facitlityWindow = new FacilityManage();
            facitlityWindow.ShowDialog();
        }

        /// <summary>
        /// Adds a new tab on every call without first looking for one with the same header.
        /// TabContent returns the first matching header, so with repeated headers the earliest
        /// editor is the one saved. DeviceType index 0 is guest control, 1 is ITV and 2 is iPad.
        /// </summary>
        public void Changed(object sender, SelectionChangedEventArgs e)
        {
            if (DeviceType.SelectedIndex == 0)
            {
                int index = 0;
                TabItem tabitem = new TabItem();
                tabitem.Header = _vm.GuestControlSeting.SelectGuestType;
                tabitem.Content = SelectedGuestTabContent(_vm.GuestControlSeting.SelectGuestType);
                Guesttab.Items.Add(tabitem);
                index = Guesttab.Items.IndexOf(tabitem);
                Guesttab.SelectedIndex = index;
            }
            else if (DeviceType.SelectedIndex == 1)
            {
                int index = 0;
                TabItem tabitem = new TabItem();
                tabitem.Header = _vm.ItvSystemSeting.SelectTvType;
                tabitem.Content = SelectedTabContent(_vm.ItvSystemSeting.SelectTvType);
                itvtab.Items.Add(tabitem);
                index = itvtab.Items.IndexOf(tabitem);
                itvtab.SelectedIndex = index;
            }
            else if (DeviceType.SelectedIndex == 2)
            {
                int index = 0;
                TabItem tabitem = new TabItem();
                tabitem.Header = _vm.IpadSystemSeting.SelectIpadType;
                // iPad tabs use the ITV factory, so only 拼联科技 and 拾光 get an editor; any other iPad
                // type gets a tab whose content is null.
                tabitem.Content = SelectedTabContent(_vm.IpadSystemSeting.SelectIpadType);
                Ipadtab.Items.Add(tabitem);
                index = Ipadtab.Items.IndexOf(tabitem);
                Ipadtab.SelectedIndex = index;
            }
        }
        /// <summary>
        /// ITV is saved before guest control. Each save sends its own request, and both read the
        /// tab of their own TabControl whose header is the chosen type.
        /// </summary>
        public void Save_click(object sender, RoutedEventArgs e)
        {
            SetItvSystem();
            SetGuestSystem();
            // Close is reached only when both calls return, so an exception from either request
            // leaves the window open.
            this.Close();
        }

        /// <summary>
        /// Builds the ITV request from the chosen type and the isReboot flag. Nothing is sent when
        /// the type equals the literal compared below. Only 拼联科技 and 拾光 copy an address from their
        /// editor; any other type is sent with Address as the new model leaves it.
        /// </summary>
        private void SetItvSystem()
        {
            MELREVIO.Server.NewModel.Common.ItvSystem tmdl = new MELREVIO.Server.NewModel.Common.ItvSystem();
            tmdl.TypeName = _vm.ItvSystemSeting.SelectTvType;
            tmdl.IsOpen = _vm.ItvSystemSeting.isReboot;
            if (tmdl.TypeName != "请选择对接类型")
            {
                if (tmdl.TypeName == ItvSystmTypeEnum.拼联科技.ToString())
                {
                    // The editor is taken from the ITV tab whose header matches the chosen type,
                    // whichever tab is currently selected.
                    var uclPingJie = (ItvSystemByPingJie)TabContent(itvtab, tmdl.TypeName);
                    // Only the editor's url is sent for this type, although its editor was built
                    // with Port, ChainID and GroupID as well.
                    tmdl.Address = uclPingJie._vm.url;
                }

                if (tmdl.TypeName == ItvSystmTypeEnum.拾光.ToString())
                {
                    var uclShiGuang = (ItvSystemByShiGuang)TabContent(itvtab, tmdl.TypeName);
                    tmdl.Address = uclShiGuang._vm.url;
                }
                // The current user is cast to THUser to read its hotel code. A user of another
                // type makes this cast throw before any request is sent.
                tmdl.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
                MELREVIO.Client.Services.ServiceConnect.HotelConnect.ThirditvSystemType(tmdl);
            }
        }

        /// <summary>
        /// Linear search over the tab items, comparing header text with the type name; it returns
        /// the first match's content, or null when no header matches. A null result still passes
        /// the callers' casts, so reading _vm on it throws NullReferenceException.
        /// </summary>
        private object TabContent(TabControl tab, string typeName)
        {
            foreach (TabItem item in tab.Items)
            {
                if (item.Header != null && item.Header.ToString() == typeName)
                    return item.Content;
            }
            return null;
        }

        /// <summary>
        /// Follows the same flow as SetItvSystem for the guest-control type. Each known type fills
        /// Address plus its own set of Parameter fields from its editor, and the request is skipped
        /// when the type equals the literal compared below.
        /// </summary>
        private void SetGuestSystem()
        {
            MELREVIO.Server.NewModel.Common.GuestSystem gmdl = new MELREVIO.Server.NewModel.Common.GuestSystem();
            gmdl.TypeName = _vm.GuestControlSeting.SelectGuestType;
            gmdl.IsOpen = _vm.GuestControlSeting.isReboot;
            if (gmdl.TypeName != "请选择对接类型")
            {
                if (gmdl.TypeName == GuestControlSystemTypeEnum.菲尔德.ToString())
                {
                    // The editor is taken from the guest-control tab whose header matches the chosen
                    // type, whichever tab is currently selected.
                    var uclFieErDe = (GuestControlSystemFeiErDe)TabContent(Guesttab, gmdl.TypeName);
                    gmdl.Address = uclFieErDe._vm.url;
                    gmdl.Parameter3 = uclFieErDe._vm.Port;
                }
                if (gmdl.TypeName == GuestControlSystemTypeEnum.丽都.ToString())
                {
                    // 丽都 is the only type that fills all four parameters: DataBase goes to
                    // Parameter1, Userid to Parameter2, Port to Parameter3 and Password to
                    // Parameter4. The other types set only Parameter3, from Port.
                    var uclLidu = (GuestControlSystemByLidu)TabContent(Guesttab, gmdl.TypeName);
                    gmdl.Address = uclLidu._vm.url;
                    gmdl.Parameter1 = uclLidu._vm.DataBase;
                    gmdl.Parameter2 = uclLidu._vm.Userid;
                    gmdl.Parameter3 = uclLidu._vm.Port;
                    gmdl.Parameter4 = uclLidu._vm.Password;
                }
                if (gmdl.TypeName == GuestControlSystemTypeEnum.盛园.ToString())
                {
                    var uclShengYuan = (GuestControlSystemByShengYuan)TabContent(Guesttab, gmdl.TypeName);
                    gmdl.Address = uclShengYuan._vm.url;
                    gmdl.Parameter3 = uclShengYuan._vm.Port;
                }
                if (gmdl.TypeName == GuestControlSystemTypeEnum.众亿鑫.ToString())
                {
                    var uclZhongYiXin = (GuestControlSystemByZhongYiXing)TabContent(Guesttab, gmdl.TypeName);
                    gmdl.Address = uclZhongYiXin._vm.url;
                    gmdl.Parameter3 = uclZhongYiXin._vm.Port;
                }
                if (gmdl.TypeName == GuestControlSystemTypeEnum.天翔园.ToString())
                {
                    var uclTianXiangYuan = (GuestControlSystemByTianXiangYuan)TabContent(Guesttab, gmdl.TypeName);
                    gmdl.Address = uclTianXiangYuan._vm.url;
                    gmdl.Parameter3 = uclTianXiangYuan._vm.Port;
                }
                if (gmdl.TypeName == GuestControlSystemTypeEnum.拾光.ToString())
                {
                    var uclShiGuang = (GuestControlSystemByShiGuang)TabContent(Guesttab, gmdl.TypeName);
                    gmdl.Address = uclShiGuang._vm.url;
                    gmdl.Parameter3 = uclShiGuang._vm.Port;
                }
                // Uses the same THUser cast as the ITV save, so the same failure applies when the
                // user is of another type.
                gmdl.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
                MELREVIO.Client.Services.ServiceConnect.HotelConnect.ThirdGuestSystemType(gmdl);
            }
        }

        /// <summary>
        /// Closes without sending anything, so changes made in the editors are not sent.
        /// </summary>
        public void Cancel_click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Maps an ITV type name to a new editor seeded with the stored settings. The case strings
        /// must equal the enum names that SetItvSystem compares, because the header set from this
        /// name is what TabContent searches for. Unknown names give null.
        /// </summary>
        private object SelectedTabContent(string customertype)
        {
            object content = null;
            switch (customertype)
            {
                case "拼联科技":
                    content = new ItvSystemByPingJie(_vm.ItvSystemSeting.Address, _vm.ItvSystemSeting.Port, _vm.ItvSystemSeting.ChainID, _vm.ItvSystemSeting.GroupID);
                    break;
                case "拾光":
                    // 拾光 is seeded with Address only.
                    content = new ItvSystemByShiGuang(_vm.ItvSystemSeting.Address);
                    break;
            }
            return content;
        }

        /// <summary>
        /// Guest-control counterpart of SelectedTabContent; its six cases are the same six names
        /// that SetGuestSystem handles, so every editor built here has a matching save branch.
        /// </summary>
        private object SelectedGuestTabContent(string customertype)
        {

            object content = null;
            switch (customertype)
            {
                case "天翔园":
                    content = new GuestControlSystemByTianXiangYuan(_vm.GuestControlSeting.Address,_vm.GuestControlSeting.Port);
                    break;
                case "丽都":
                    content = new GuestControlSystemByLidu(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password,_vm.GuestControlSeting.Port);
                    break;
                case "盛园":
                    content = new GuestControlSystemByShengYuan(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port);
                    break;
                case "菲尔德":
                    content = new GuestControlSystemFeiErDe(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port);
                    break;
                case "众亿鑫":
                    // DataBase is passed to this editor, but SetGuestSystem reads back only url
                    // and Port for this type; the same holds for 拾光 below.
                    content = new GuestControlSystemByZhongYiXing(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port, _vm.GuestControlSeting.DataBase);
                    break;
                case "拾光":
                    content = new GuestControlSystemByShiGuang(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port, _vm.GuestControlSeting.DataBase);
                    break;
            }
            return content;
        }

        private object SelectedIpadTabContent(string customertype)
        {
            object content = null;
            switch (customertype)
            {
                case "拼联科技":
                    content = new ItvSystemByPingJie(_vm.ItvSystemSeting.Address, _vm.ItvSystemSeting.Port, _vm.ItvSystemSeting.ChainID, _vm.ItvSystemSeting.GroupID);
                    break;
            }
            return content;
        }

        /// <summary>
        /// Unlike Changed, this handler adds a tab only when no existing header equals the chosen
        /// type. When a match exists, its index is recorded but SelectedIndex is left as it is.
        /// Headers are read with ToString and no null check, unlike TabContent.
        /// </summary>
        private void SelectChange(object sender, SelectionChangedEventArgs e)
        {
            if (DeviceType.SelectedIndex == 0)
            {
                int index = 0;
                bool flag = false;
                foreach (TabItem item in Guesttab.Items)
                {
                    if (item.Header.ToString() == _vm.GuestControlSeting.SelectGuestType)
                    {
                        flag = true;
                        index = Guesttab.Items.IndexOf(item);
                    }
                }
                if (!flag)
                {
                    TabItem tabitem = new TabItem();
                    tabitem.Header = _vm.GuestControlSeting.SelectGuestType;
                    tabitem.Content = SelectedGuestTabContent(_vm.GuestControlSeting.SelectGuestType);
                    Guesttab.Items.Add(tabitem);
                    index = Guesttab.Items.IndexOf(tabitem);
                    Guesttab.SelectedIndex = index;
                }
            }
            else if (DeviceType.SelectedIndex == 1)
            {
                int index = 0;
                bool flag = false;
                foreach (TabItem item in itvtab.Items)
                {
                    if (item.Header.ToString() == _vm.ItvSystemSeting.SelectTvType)
                    {
                        flag = true;
                        index = itvtab.Items.IndexOf(item);
                    }
                }
                if (!flag)
                {
                    TabItem tabitem = new TabItem();
                    tabitem.Header = _vm.ItvSystemSeting.SelectTvType;
                    tabitem.Content = SelectedTabContent(_vm.ItvSystemSeting.SelectTvType);
                    itvtab.Items.Add(tabitem);
                    index = itvtab.Items.IndexOf(tabitem);
                    itvtab.SelectedIndex = index;
                }
            }
            else if (DeviceType.SelectedIndex == 2)
            {
                int index = 0;
                bool flag = false;
                foreach (TabItem item in Ipadtab.Items)
                {
                    if (item.Header.ToString() == _vm.IpadSystemSeting.SelectIpadType)
                    {
                        flag = true;
                        index = Ipadtab.Items.IndexOf(item);
                    }
                }
                if (!flag)
                {
                    TabItem tabitem = new TabItem();
                    tabitem.Header = _vm.IpadSystemSeting.SelectIpadType;
                    // As in Changed, the iPad branch builds its content with the ITV factory.
                    tabitem.Content = SelectedTabContent(_vm.IpadSystemSeting.SelectIpadType);
                    Ipadtab.Items.Add(tabitem);
                    index = Ipadtab.Items.IndexOf(tabitem);
                    Ipadtab.SelectedIndex = index;
                }
            }
        }
    }
}
