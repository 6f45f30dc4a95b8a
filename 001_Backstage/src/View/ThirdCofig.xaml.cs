/*
 * Lets a user set up third-party integrations for the current hotel in ten categories, chosen by
 * DeviceType.SelectedIndex from 0 to 9: guest control, TV, iPad, navigation, police, mobile lock,
 * Xiezhu, e-sign, financial and parking. Changed and SelectChange add a TabItem to the category's
 * TabControl. The tab's header is the selected type string, and its content comes from a
 * Selected*Content factory seeded from ThirdConfigViewModel. Save_click then runs one Set* method
 * per category. Each builds a model from the selected type and isReboot, reads values back from
 * the selected tab's control, adds the user's hotel code and passes the model to a HotelConnect
 * method.
 */
using Backstage.View.GuestSystem;
using Backstage.View.IpadSystem;
using Backstage.View.ItvSystem;
using Backstage.View.NaviGationSystem;
using Backstage.View.PoliceSetting;
using Backstage.ViewModel;
using Common;
using Common.Event;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.NewModel.ApiPolice;
using Backstage.View.LockMobileSystem;
using Model.LockMSystem;
using Model.FinancialSystem;
using Model.GuestControlSystem;
using Model.ItvSystem;
using Model.IpadSystem;
using Model.NavigationSystem;
using Model.XiezhuSystem;
using Model.ESignSystem;
using LockMobileEnum = Model.LockMSystem.LockMobileEnum;
using XiezhuEnum = Model.XiezhuSystem.XiezhuEnum;
using ESignEnum = Model.ESignSystem.ESignEnum;
using FinancialSystemTypeEnum = Model.FinancialSystem.FinancialSystemTypeEnum;
using ParkSystemTypeEnum = Model.FinancialSystem.ParkSystemTypeEnum;
using FinancialSeting = MELREVIO.Server.NewModel.Common.FinancialSeting;

namespace Backstage.View
{
    /// <summary>
    /// ThirdCofig.xaml 的交互逻辑
    /// </summary>
    public partial class ThirdCofig : UserControl
    {
        /// <summary>
        /// The public view model that the XAML binds to. Each factory and Set* method reads its
        /// per-category setting objects, such as GuestControlSeting, ItvSystemSeting and
        /// LockMobileSeting. From these it takes the selected type string, the isReboot flag and
        /// the stored connection values that seed new tab controls.
        /// </summary>
        public ThirdConfigViewModel _vm;

        /// <summary>
        /// Each instance gets its own ThirdConfigViewModel, so tabs and saves always work against
        /// this control's settings and not against shared state.
        /// </summary>
        public ThirdCofig()
        {
            // Must run first: it builds the named elements (DeviceType, Guesttab, itvtab and the
            // other tab controls) that the handlers below read directly.
            InitializeComponent();
            _vm = new ThirdConfigViewModel();
            // Assigned after InitializeComponent, so the XAML bindings resolve against this view
            // model once it exists.
            DataContext = _vm;
        }

        public void FacilitySet(object sender, RoutedEventArgs e)
        {
        }

        //第三方设备类型切换
        public void Changed(object sender, SelectionChangedEventArgs e)
        {
            // For the current DeviceType index, builds a new TabItem whose header is that
            // category's selected type string and whose content comes from the category's factory.
            // It appends the tab to the category's TabControl and selects it. Unlike SelectChange,
            // this handler does not look for an existing tab with the same header before adding.
            if (DeviceType.SelectedIndex == 0)
            {
                // After Add the new item is last, so IndexOf returns Items.Count - 1. For example,
                // with two tabs already present it returns 2, and that index then becomes the
                // selection.
                int index = 0;
                TabItem item = new TabItem();
                // The raw type string becomes the header. SelectChange later finds tabs by
                // comparing Header.ToString() with the same selected string, so the header text
                // serves as the tab's key.
                item.Header = _vm.GuestControlSeting.SelectGuestType;
                // The factory returns null for a type string it has no case for, which leaves an
                // empty tab. SetGuestSystem later reads this tab through Guesttab.SelectedContent.
                item.Content = SelectedGuestTabContent(_vm.GuestControlSeting.SelectGuestType);
                Guesttab.Items.Add(item);
                index = Guesttab.Items.IndexOf(item);
                // Selecting the new tab makes its content the TabControl's SelectedContent, which
                // is the only place the Set* methods look for entered values when saving.
                Guesttab.SelectedIndex = index;
                // Guest, TV and iPad branches return right away. The later branches use plain if
                // tests on the same DeviceType.SelectedIndex against other values.
                return;
            }
            if (DeviceType.SelectedIndex == 1)
            {
                int index = 0;
                TabItem item = new TabItem();
                // TV category: same pattern as above, with SelectedTabContent as the factory that
                // maps the TV type string to its control.
                item.Header = _vm.ItvSystemSeting.SelectTvType;
                item.Content = SelectedTabContent(_vm.ItvSystemSeting.SelectTvType);
                itvtab.Items.Add(item);
                index = itvtab.Items.IndexOf(item);
                itvtab.SelectedIndex = index;
                return;
            }
            if (DeviceType.SelectedIndex == 2)
            {
                int index = 0;
                TabItem item = new TabItem();
                // iPad category. SelectedIpadTabContent recognises a single type string and
                // returns null for any other.
                item.Header = _vm.IpadSystemSeting.SelectIpadType;
                item.Content = SelectedIpadTabContent(_vm.IpadSystemSeting.SelectIpadType);
                Ipadtab.Items.Add(item);
                index = Ipadtab.Items.IndexOf(item);
                Ipadtab.SelectedIndex = index;
                return;
            }
            if (DeviceType.SelectedIndex == 3)
            {
                int index = 0;
                TabItem item = new TabItem();
                // Navigation category. This branch and the ones after it do not return; the
                // remaining if tests compare the same index against other values.
                item.Header = _vm.NavigationSeting.SelectNavigationType;
                item.Content = SelectedNavigationContent(_vm.NavigationSeting.SelectNavigationType);
                Navigation.Items.Add(item);
                index = Navigation.Items.IndexOf(item);
                Navigation.SelectedIndex = index;
            }
            if (DeviceType.SelectedIndex == 4)
            {
                int index = 0;
                TabItem item = new TabItem();
                item.Header = _vm.Policesetting.SelectPoliceType;
                // Police content is built inline, not through a factory. PoliceConfig gets the
                // selected police type and the hotel code from User.GetUser() cast to THUser. An
                // object of another type makes the explicit cast throw InvalidCastException.
                item.Content =new PoliceSetting.PoliceConfig(_vm.Policesetting.SelectPoliceType, ((THUser)User.GetUser()).HotelCode);
                GongAn.Items.Add(item);
                index = GongAn.Items.IndexOf(item);
                GongAn.SelectedIndex = index;
            }
            if (DeviceType.SelectedIndex == 5)
            {
                int index = 0;
                TabItem item = new TabItem();
                item.Header = _vm.LockMobileSeting.SelectLmType;
                // Mobile-lock category, filled by SelectedLockMTabContent, which has the largest
                // set of cases after the guest factory.
                item.Content = SelectedLockMTabContent(_vm.LockMobileSeting.SelectLmType);
                LockMtab.Items.Add(item);
                index = LockMtab.Items.IndexOf(item);
                LockMtab.SelectedIndex = index;
            }
            if (DeviceType.SelectedIndex == 6)
            {
                int index = 0;
                TabItem item = new TabItem();
                item.Header = _vm.XiezhuSetting.SelectXiezhuType;
                // Xiezhu category. Its factory only builds XiezhuConfig for one type string and
                // gives null otherwise.
                item.Content = SelectedXiezhuTabContent(_vm.XiezhuSetting.SelectXiezhuType);
                Xztab.Items.Add(item);
                index = Xztab.Items.IndexOf(item);
                Xztab.SelectedIndex = index;
            }
            if (DeviceType.SelectedIndex == 7)
            {
                int index = 0;
                TabItem item = new TabItem();
                // The e-sign tab gets a header but no content. SetESignSystem reads nothing from
                // the tab, only the type, the open flag and the hotel code.
                item.Header = _vm.eSignSetting.SelectESignType;
                ESigntab.Items.Add(item);
                index = ESigntab.Items.IndexOf(item);
                ESigntab.SelectedIndex = index;
            }
            //增加财务对接
            if (DeviceType.SelectedIndex == 8)
            {
                int index = 0;
                TabItem item = new TabItem();
                item.Header = _vm.FinancialSeting.SelectFinancialType;
                // Financial category, filled by SelectedFinancialTabContent, which knows one type.
                item.Content = SelectedFinancialTabContent(_vm.FinancialSeting.SelectFinancialType);
                Financialtab.Items.Add(item);
                index = Financialtab.Items.IndexOf(item);
                Financialtab.SelectedIndex = index;
            }
            //增加停车牌对接
            if (DeviceType.SelectedIndex == 9)
            {
                int index = 0;
                TabItem item = new TabItem();
                item.Header = _vm.ParkSeting.SelectParkType;
                // Parking category, filled by SelectedParkTabContent, which also knows one type.
                item.Content = SelectedParkTabContent(_vm.ParkSeting.SelectParkType);
                Parktab.Items.Add(item);
                index = Parktab.Items.IndexOf(item);
                Parktab.SelectedIndex = index;
            }
        }

        /// <summary>
        /// 保存所有第三方对接设置
        /// </summary>
        public void Save_click(object sender, RoutedEventArgs e)
        {
            // Runs all ten category saves in a fixed order: TV, guest, iPad, navigation, police,
            // lock, Xiezhu, e-sign, financial, parking. A category left on the placeholder text,
            // or whose tab content is missing where a null check exists, just skips its call, and
            // the next category still runs. The boolean results are not inspected here.
            SetItvSystem();

            SetGuestSystem();

            SetIpadSystem();

            SetNavigationSystem();

            SetPolicetSystem();

            SetLockMSystem();

            SetXiezhuSystem();

            SetESignSystem();

            SetFinancialTypeSystem();

            SetParkTypeSystem();
            // The message is built and shown after all ten calls, whatever each of them did. An
            // exception thrown by an earlier Set* call would skip it.
            EventHandlerArgs arg = new EventHandlerArgs() { Message = "保存成功！" };
            // Raised with a null sender and the message text in the args. How the message is
            // displayed is up to whatever CustomShowMessage.ShowMessage refers to.
            CustomShowMessage.ShowMessage.Invoke(null, arg);
        } /// <summary>
          /// 设置Ipad对接 
          /// </summary>
        void SetIpadSystem()
        {
            // A new model is built on every save, so no field from a previous save carries over.
            // Fields the branches below don't touch keep the model's defaults.
            MELREVIO.Server.NewModel.Common.IpadSystem ipadsystem = new MELREVIO.Server.NewModel.Common.IpadSystem();

            ipadsystem.TypeName = _vm.IpadSystemSeting.SelectIpadType;
            // IsOpen mirrors the category's isReboot flag. Every Set* method maps isReboot to
            // IsOpen the same way.
            ipadsystem.IsOpen = _vm.IpadSystemSeting.isReboot;

            // The placeholder type text means no vendor was chosen, and then nothing at all is
            // sent for the iPad category.
            if (ipadsystem.TypeName != "请选择对接类型")
            {
                // The selected type string is compared with the enum member name, so the combo box
                // values must equal these names. By contrast, SelectedIpadTabContent matches the
                // literal "lannotro", which must produce the same value.
                if (ipadsystem.TypeName == IpadSystemTypeEnum.lannotro.ToString())
                {
                    // With no selected tab, SelectedContent is null and the explicit cast yields
                    // null. A tab holding a different control type makes the cast throw
                    // InvalidCastException.
                    IpadSystemByLannoTro lannotro = (IpadSystemByLannoTro)Ipadtab.SelectedContent;
                    if (lannotro != null)
                    {
                        // Address and Port are read from the tab control's own view model (url,
                        // Port) rather than from IpadSystemSeting. The saved values are therefore
                        // those held by the tab, not the seeds passed to its constructor.
                        ipadsystem.Address = lannotro._vm.url;
                        ipadsystem.Port = lannotro._vm.Port;
                    }
                    else
                    {
                        // Without the tab there is no source for Address and Port, so the whole
                        // iPad save stops here and HotelConnect is not called.
                        return;
                    }
                }

                // Set only once a call is certain. It comes from the logged-in user at save time,
                // not from the view model.
                ipadsystem.HotelCode = ((THUser)User.GetUser()).HotelCode;
                // Reached for any non-placeholder type. A type other than lannotro reaches this
                // point with Address and Port unset.
                HotelConnect.ThirdIpadSystemType(ipadsystem);
            }
        }
        /// <summary>
        /// 开启导航设置
        /// </summary>
        void SetNavigationSystem()
        {
            // Same shape as the iPad save: a fresh NaviGationSystem model with TypeName and IsOpen
            // from NavigationSeting, then connection values taken from the selected tab.
            MELREVIO.Server.NewModel.Common.NaviGationSystem navigationsystem = new MELREVIO.Server.NewModel.Common.NaviGationSystem();

            navigationsystem.TypeName = _vm.NavigationSeting.SelectNavigationType;
            navigationsystem.IsOpen = _vm.NavigationSeting.isReboot;

            // The placeholder type text skips the navigation category entirely.
            if (navigationsystem.TypeName != "请选择对接类型")
            {
                // Only the oukewei type reads connection values, from a NaviGationSystemByOvk
                // control in the Navigation tab.
                if (navigationsystem.TypeName == NavigaionSystem.oukewei.ToString())
                {
                    // Direct cast: null when no tab is selected, InvalidCastException when the
                    // selected tab holds a different control.
                    NaviGationSystemByOvk oukewei = (NaviGationSystemByOvk)Navigation.SelectedContent;
                    if (oukewei != null)
                    {
                        navigationsystem.Address = oukewei._vm.url;
                        navigationsystem.Port = oukewei._vm.Port;
                    }
                    else
                    {
                        // A missing tab abandons the navigation save before the hotel code is set
                        // or HotelConnect is called.
                        return;
                    }
                }


                // Any non-placeholder type gets here. Types other than oukewei arrive with only
                // TypeName, IsOpen and HotelCode set.
                navigationsystem.HotelCode = ((THUser)User.GetUser()).HotelCode;
                HotelConnect.ThirdNaviGationSystemType(navigationsystem);
            }
        }
        /// <summary>
        /// 开启PMS电视对接
        /// </summary>
        bool SetItvSystem()
        {
            // Builds the TV setting. Five TV types each copy their own subset of Address, Port,
            // ChainID, GroupID and Key from the matching tab control.
            MELREVIO.Server.NewModel.Common.ItvSystem itvsystem = new MELREVIO.Server.NewModel.Common.ItvSystem();

            itvsystem.TypeName = _vm.ItvSystemSeting.SelectTvType;
            itvsystem.IsOpen = _vm.ItvSystemSeting.isReboot;
            // Set to true once a known type's control supplied values. It stays false for the
            // placeholder and for a type string no branch recognises.
            bool b = false;

            // With the placeholder type nothing is sent and the method returns false.
            if (itvsystem.TypeName != "请选择对接类型")
            {
                // The branches are separate if statements, not else-if. Only one can match because
                // TypeName is one string and enum member names are distinct.
                if (itvsystem.TypeName == ItvSystmTypeEnum.pingjiekeji.ToString())
                {
                    // Several TV types share itvtab, so the content is read with "as": an inner
                    // tab of another type gives null and the TV save is skipped.
                    ItvSystemByPingJie pingjie = itvtab.SelectedContent as ItvSystemByPingJie;
                    // When the tab holds another control or none, the method returns true without
                    // calling HotelConnect. A true result therefore does not by itself mean the TV
                    // setting was sent.
                    if (pingjie != null)
                    {
                        // This type carries the most TV fields: url to Address, Port, and the
                        // ChainID and GroupID values.
                        itvsystem.Address = pingjie._vm.url;
                        itvsystem.Port = pingjie._vm.Port;
                        itvsystem.ChainID = pingjie._vm.ChainID;
                        itvsystem.GroupID = pingjie._vm.GroupID;

                        b = true;
                    }
                    else
                        return true;
                }

                // This type copies url and Port only. ChainID, GroupID and Key keep the defaults
                // of the fresh model.
                if (itvsystem.TypeName == ItvSystmTypeEnum.shiguang.ToString())
                {
                    ItvSystemByShiGuang shiguang = itvtab.SelectedContent as ItvSystemByShiGuang;
                    if (shiguang != null)
                    {
                        itvsystem.Address = shiguang._vm.url;
                        itvsystem.Port = shiguang._vm.Port;

                        b = true;
                    }
                    else
                        return true;
                }

                if (itvsystem.TypeName == ItvSystmTypeEnum.pinweidao.ToString())
                {
                    // Safe cast. A foreign control gives null and ends the method with true, as in
                    // the other TV branches.
                    ItvSystemByPingWeiDao pinweidao = itvtab.SelectedContent as ItvSystemByPingWeiDao;
                    if (pinweidao != null)
                    {
                        itvsystem.Address = pinweidao._vm.url;
                        // GroupID comes from the control's Groupid property; no Port is sent for
                        // this type.
                        itvsystem.GroupID = pinweidao._vm.Groupid;

                        b = true;
                    }
                    else
                        return true;
                }

                if (itvsystem.TypeName == ItvSystmTypeEnum.deLai.ToString())
                {
                    ItvSystemByDeLai delai = itvtab.SelectedContent as ItvSystemByDeLai;
                    if (delai != null)
                    {
                        // Only Address is copied here, although SelectedTabContent also passes
                        // GroupID to this control's constructor.
                        itvsystem.Address = delai._vm.url;

                        b = true;
                    }
                    else
                        return true;
                }

                if (itvsystem.TypeName == ItvSystmTypeEnum.leshi.ToString())
                {
                    ItvSystemByLeShi leshi = itvtab.SelectedContent as ItvSystemByLeShi;
                    if (leshi != null)
                    {
                        // Sends Address, GroupID (from Groupid) and Key; this is the only TV type
                        // that fills Key.
                        itvsystem.Address = leshi._vm.url;
                        itvsystem.GroupID = leshi._vm.Groupid;
                        itvsystem.Key = leshi._vm.Key;

                        b = true;
                    }
                    else
                        return true;
                }

                //有参数时设置参数，调用HotelConnect类的ThirditvSystemType.设置电视对接系统类型。
                itvsystem.HotelCode = ((THUser)User.GetUser()).HotelCode;
                // Called for every non-placeholder type, including one that matched no branch; in
                // that case only TypeName, IsOpen and HotelCode are set.
                HotelConnect.ThirditvSystemType(itvsystem);
            }
            return b;
        }
        /// <summary>
        /// 开启PMS客控对接系统
        /// </summary>
        bool SetGuestSystem()
        {
            // Builds the guest-control setting. The generic Parameter1 to Parameter4 slots carry
            // different values per vendor type. Parameter3 is mostly the port and Parameter4
            // mostly a password or key.
            MELREVIO.Server.NewModel.Common.GuestSystem guestsystem = new MELREVIO.Server.NewModel.Common.GuestSystem();

            guestsystem.TypeName = _vm.GuestControlSeting.SelectGuestType;
            guestsystem.IsOpen = _vm.GuestControlSeting.isReboot;
            // Becomes true when a recognised type copied values. The branch for moorgen copies
            // Address only.
            bool b = false;

            // The placeholder type text skips the guest category and returns false.
            if (guestsystem.TypeName != "请选择对接类型")
            {
                // Guest branches cast directly without a null check. The selected Guesttab content
                // must be the matching control: null makes the _vm read throw
                // NullReferenceException, and another type throws InvalidCastException.
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.fuierde.ToString())
                {
                    GuestControlSystemFeiErDe fuierde = (GuestControlSystemFeiErDe)Guesttab.SelectedContent;
                    guestsystem.Address = fuierde._vm.url;
                    // Port goes into Parameter3; Parameter1, 2 and 4 keep the fresh model's
                    // defaults for this type.
                    guestsystem.Parameter3 = fuierde._vm.Port;

                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.lidu.ToString())
                {
                    GuestControlSystemByLidu lidu = (GuestControlSystemByLidu)Guesttab.SelectedContent;
                    guestsystem.Address = lidu._vm.url;
                    // Four-field layout: DataBase to Parameter1, Userid to Parameter2, Port to
                    // Parameter3, Password to Parameter4. The lidu, taiGeFangZhou,
                    // alnoliodajiudian, kenttianPMS and zunbao branches all use it.
                    guestsystem.Parameter1 = lidu._vm.DataBase;
                    guestsystem.Parameter2 = lidu._vm.Userid;
                    guestsystem.Parameter3 = lidu._vm.Port;
                    guestsystem.Parameter4 = lidu._vm.Password;

                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.shengyuan.ToString())
                {
                    GuestControlSystemByShengYuan shengyuan = (GuestControlSystemByShengYuan)Guesttab.SelectedContent;
                    guestsystem.Address = shengyuan._vm.url;
                    guestsystem.Parameter3 = shengyuan._vm.Port;

                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.zhongyixin.ToString())
                {
                    // LocalAddress goes into Parameter1. The factory passes DataBase as the third
                    // constructor value for this control.
                    GuestControlSystemByZhongYiXing zhongyixin = (GuestControlSystemByZhongYiXing)Guesttab.SelectedContent;
                    guestsystem.Address = zhongyixin._vm.url;
                    guestsystem.Parameter3 = zhongyixin._vm.Port;
                    guestsystem.Parameter1 = zhongyixin._vm.LocalAddress;
                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.tianxiangyuan.ToString())
                {
                    // Address plus Port in Parameter3, the same minimal pattern as fuierde,
                    // shengyuan, hao_tai and zhi_yuan.
                    GuestControlSystemByTianXiangYuan tianxiangyuan = (GuestControlSystemByTianXiangYuan)Guesttab.SelectedContent;
                    guestsystem.Address = tianxiangyuan._vm.url;
                    guestsystem.Parameter3 = tianxiangyuan._vm.Port;
                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.shiguang.ToString())
                {
                    GuestControlSystemByShiGuang shiguang = (GuestControlSystemByShiGuang)Guesttab.SelectedContent;
                    guestsystem.Address = shiguang._vm.url;
                    // Like zhongyixin, LocalAddress goes into Parameter1 and Port into Parameter3.
                    guestsystem.Parameter1 = shiguang._vm.LocalAddress;
                    guestsystem.Parameter3 = shiguang._vm.Port;
                    b = true;
                }
                //创科金马新增参数和判断
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.zhongkejinma.ToString())
                {
                    // Reads URL, in upper case, from this control's view model; only Address is
                    // sent.
                    GuestControlSystemByZhongKeJinMa jinma = (GuestControlSystemByZhongKeJinMa)Guesttab.SelectedContent;
                    guestsystem.Address = jinma._vm.URL;
                    b = true;
                }
                //品为道版本7.X新增
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.pinweidao.ToString())
                {
                    GuestControlSystemByPingWeiDao pinwei = (GuestControlSystemByPingWeiDao)Guesttab.SelectedContent;
                    // Address comes from RemoteAddress here rather than url, with LocalAddress in
                    // Parameter1 and Port in Parameter3.
                    guestsystem.Address = pinwei._vm.RemoteAddress;
                    guestsystem.Parameter3 = pinwei._vm.Port;
                    guestsystem.Parameter1 = pinwei._vm.LocalAddress;
                    // Parameter4 carries the Name of the control's _SelectAir object rather than a
                    // password.
                    guestsystem.Parameter4 = pinwei._vm._SelectAir.Name;
                    b = true;
                }
                //泰格方舟
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.taiGeFangZhou.ToString())
                {
                    // Uses the same control class and field mapping as lidu;
                    // SelectedGuestTabContent also builds GuestControlSystemByLidu for this type.
                    GuestControlSystemByLidu lidu = (GuestControlSystemByLidu)Guesttab.SelectedContent;
                    guestsystem.Address = lidu._vm.url;
                    guestsystem.Parameter1 = lidu._vm.DataBase;
                    guestsystem.Parameter2 = lidu._vm.Userid;
                    guestsystem.Parameter3 = lidu._vm.Port;
                    guestsystem.Parameter4 = lidu._vm.Password;

                    b = true;
                }
                //广州合敏源信息科技有限公司
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.Guangzhouminyuan.ToString())
                {
                    GuestControlSystemGuangZhouMingYuan gzmy = (GuestControlSystemGuangZhouMingYuan)Guesttab.SelectedContent;
                    guestsystem.Address = gzmy._vm.url;
                    // AppKey goes into Parameter1, AppNo into Parameter2 and Password into
                    // Parameter4; Parameter3 is not set.
                    guestsystem.Parameter1 = gzmy._vm.AppKey;
                    guestsystem.Parameter2 = gzmy._vm.AppNo;
                    guestsystem.Parameter4 = gzmy._vm.Password;

                    b = true;
                }
                //肯特
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.kente.ToString())
                {
                    // Only Address and Parameter4, filled from AppKey, are set. The factory seeds
                    // this control with Password as its second value.
                    GuestControlSystemKenTe kente = (GuestControlSystemKenTe)Guesttab.SelectedContent;
                    guestsystem.Address = kente._vm.url;
                    guestsystem.Parameter4 = kente._vm.AppKey;

                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.alnoliodajiudian.ToString())
                {
                    GuestControlSystemByAlnoLio alnolio = (GuestControlSystemByAlnoLio)Guesttab.SelectedContent;
                    guestsystem.Address = alnolio._vm.url;
                    // The four-field layout again: DataBase, Userid, Port, Password into
                    // Parameter1 to Parameter4.
                    guestsystem.Parameter1 = alnolio._vm.DataBase;
                    guestsystem.Parameter2 = alnolio._vm.Userid;
                    guestsystem.Parameter3 = alnolio._vm.Port;
                    guestsystem.Parameter4 = alnolio._vm.Password;

                    b = true;
                }
                //东河
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.dongheeast.ToString())
                {
                    GuestControlSystemByEastRiver dongheeast = (GuestControlSystemByEastRiver)Guesttab.SelectedContent;
                    guestsystem.Address = dongheeast._vm.url;
                    // PmsId goes into Parameter1. SelectedGuestTabContent seeds this control from
                    // Userid.
                    guestsystem.Parameter1 = dongheeast._vm.PmsId;

                    b = true;
                }
                //肯天
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.kenttianPMS.ToString())
                {
                    GuestControlSystemByKenTian alnolio = (GuestControlSystemByKenTian)Guesttab.SelectedContent;
                    // The four-field layout, read from a GuestControlSystemByKenTian control.
                    guestsystem.Address = alnolio._vm.url;
                    guestsystem.Parameter1 = alnolio._vm.DataBase;
                    guestsystem.Parameter2 = alnolio._vm.Userid;
                    guestsystem.Parameter3 = alnolio._vm.Port;
                    guestsystem.Parameter4 = alnolio._vm.Password;

                    b = true;
                }
                //浩泰
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.hao_tai.ToString())
                {
                    GuestControlSystemByHaoTai haotai = (GuestControlSystemByHaoTai)Guesttab.SelectedContent;
                    guestsystem.Address = haotai._vm.url;
                    // Address plus Port in Parameter3.
                    guestsystem.Parameter3 = haotai._vm.Port;

                    b = true;
                }
                //致远
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.zhi_yuan.ToString())
                {
                    GuestControlSystemByZhiYuan zhiyuan = (GuestControlSystemByZhiYuan)Guesttab.SelectedContent;
                    guestsystem.Address = zhiyuan._vm.url;
                    // Address plus Port in Parameter3.
                    guestsystem.Parameter3 = zhiyuan._vm.Port;

                    b = true;
                }
                //比特
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.bi_te.ToString())
                {
                    GuestControlSystemByBiTe bite = (GuestControlSystemByBiTe)Guesttab.SelectedContent;
                    guestsystem.Address = bite._vm.url;
                    // AppKey goes into Parameter1 and AppNo into Parameter2. The factory seeds the
                    // control from DataBase and Userid.
                    guestsystem.Parameter1 = bite._vm.AppKey;
                    guestsystem.Parameter2 = bite._vm.AppNo;

                    b = true;
                }
                //摩根
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.moorgen.ToString())
                {
                    GuestControlSystemByMoorgen moorgen = (GuestControlSystemByMoorgen)Guesttab.SelectedContent;
                    // Only Address is copied for this type.
                    guestsystem.Address = moorgen._vm.url;
                }
                //智能飞科
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.activity_zhiNengFeiKe.ToString())
                {
                    GuestControlSystemByZhiNengFeiKe _feike = (GuestControlSystemByZhiNengFeiKe)Guesttab.SelectedContent;
                    // Port into Parameter3, DataBase into Parameter1 and Userid into Parameter2;
                    // no password field.
                    guestsystem.Address = _feike._vm.url;
                    guestsystem.Parameter3 = _feike._vm.Port;
                    guestsystem.Parameter1 = _feike._vm.DataBase;
                    guestsystem.Parameter2 = _feike._vm.Userid;

                    b = true;
                }
                //岭博和爱瑟菲
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.activity_lingBo_aiSeFei.ToString())
                {
                    GuestControlSystemByLingBoAndAiSeFei kongzhi = (GuestControlSystemByLingBoAndAiSeFei)Guesttab.SelectedContent;
                    // Port into Parameter3 and DataBase into Parameter1; Parameter2 and Parameter4
                    // are left unset.
                    guestsystem.Address = kongzhi._vm.url;
                    guestsystem.Parameter3 = kongzhi._vm.Port;
                    guestsystem.Parameter1 = kongzhi._vm.DataBase;

                    b = true;
                }
                //宿猫项目
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.activity_suMao.ToString())
                {
                    GuestControlSystemBySuMao suMao = (GuestControlSystemBySuMao)Guesttab.SelectedContent;
                    // Same mapping as the branch above: Address, Port into Parameter3, DataBase
                    // into Parameter1.
                    guestsystem.Address = suMao._vm.url;
                    guestsystem.Parameter3 = suMao._vm.Port;
                    guestsystem.Parameter1 = suMao._vm.DataBase;
                    b = true;
                }
                //智慧酒店FIAS协议
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.zhiHuiJiuDian.ToString())
                {
                    GuestControlSystemByZhiHuiJiuDian zhj = (GuestControlSystemByZhiHuiJiuDian)Guesttab.SelectedContent;
                    // zhiHuiJiuDian, chunYang and weiKong share a layout: Userid into Parameter2,
                    // Port into Parameter3, Password into Parameter4, with Parameter1 untouched.
                    guestsystem.Address = zhj._vm.url;
                    guestsystem.Parameter2 = zhj._vm.Userid;
                    guestsystem.Parameter3 = zhj._vm.Port;
                    guestsystem.Parameter4 = zhj._vm.Password;
                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.chunYang.ToString())
                {
                    GuestControlSystemByChunYang zhj = (GuestControlSystemByChunYang)Guesttab.SelectedContent;
                    guestsystem.Address = zhj._vm.url;
                    guestsystem.Parameter2 = zhj._vm.Userid;
                    guestsystem.Parameter3 = zhj._vm.Port;
                    guestsystem.Parameter4 = zhj._vm.Password;
                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.weiKong.ToString())
                {
                    GuestControlSystemByWeiKong zhj = (GuestControlSystemByWeiKong)Guesttab.SelectedContent;
                    guestsystem.Address = zhj._vm.url;
                    guestsystem.Parameter2 = zhj._vm.Userid;
                    guestsystem.Parameter3 = zhj._vm.Port;
                    guestsystem.Parameter4 = zhj._vm.Password;
                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.kangSheng.ToString())
                {
                    GuestControlSystemByKangSheng kangSheng = (GuestControlSystemByKangSheng)Guesttab.SelectedContent;
                    // kangSheng and kangZhuo send Address and Userid in Parameter2 only.
                    guestsystem.Address = kangSheng._vm.url;
                    guestsystem.Parameter2 = kangSheng._vm.Userid;
                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.kangZhuo.ToString())
                {
                    GuestControlSystemByKangZhuo kangZhuo = (GuestControlSystemByKangZhuo)Guesttab.SelectedContent;
                    guestsystem.Address = kangZhuo._vm.url;
                    guestsystem.Parameter2 = kangZhuo._vm.Userid;
                    b = true;
                }
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.zunbao.ToString())
                {
                    GuestControlSystemByZunBao _zunbao = (GuestControlSystemByZunBao)Guesttab.SelectedContent;
                    // The full four-field layout with DataBase, Userid, Port and Password.
                    guestsystem.Address = _zunbao._vm.url;
                    guestsystem.Parameter3 = _zunbao._vm.Port;
                    guestsystem.Parameter1 = _zunbao._vm.DataBase;
                    guestsystem.Parameter2 = _zunbao._vm.Userid;
                    guestsystem.Parameter4 = _zunbao._vm.Password;
                    b = true;
                }
                //杰龙先创
                if (guestsystem.TypeName == GuestControlSystemTypeEnum.selvoRaXianChuang.ToString())
                {
                    GuestControlSystemBySelvoRa _selvora = (GuestControlSystemBySelvoRa)Guesttab.SelectedContent;
                    // AppNo goes into Parameter2. The factory seeds this control from Userid.
                    guestsystem.Address = _selvora._vm.url;
                    guestsystem.Parameter2 = _selvora._vm.AppNo;
                    b = true;
                }
                //有参数时设置参数，调用HotelConnect类的ThirdGuestSystemType.设置酒店对接系统类型。
                guestsystem.HotelCode = ((THUser)User.GetUser()).HotelCode;
                // Runs for any non-placeholder type, including one that matched none of the
                // branches above.
                HotelConnect.ThirdGuestSystemType(guestsystem);
            }
            return b;
        }
        /// <summary>
        /// 外挂接口 公安系统对接
        /// </summary>
        bool SetPolicetSystem()
        {
            // Police settings use one wrapper object per field (Ipaddress, Port, HotelId, Pamram1
            // to Pamram7), each holding a single string. Every wrapper is created before its value
            // is assigned.
            ApiPoliceType police = new ApiPoliceType();
            police.TypeName = _vm.Policesetting.SelectPoliceType;
            police.IsOpen = _vm.Policesetting.isReboot;
            bool b = false;
            // The placeholder type text skips the police category.
            if (police.TypeName != "请选择对接类型")
            {
                // A missing tab does not stop the police save. Each field falls back to an empty
                // string when police1 is null, and the setting is still sent with blanks. A tab
                // holding another control throws on the cast.
                PoliceConfig police1 = (PoliceSetting.PoliceConfig)GongAn.SelectedContent;
                police.Ipaddress = new Ipaddress();
                // Each value is read through police1._vm.Configs, whose nested objects mirror the
                // wrappers built here.
                police.Ipaddress.ipaddress = police1 == null ? "" : police1._vm.Configs.Ipaddress.ipaddress;
                police.Port = new Port();
                police.Port.port = police1 == null ? "" : police1._vm.Configs.Port.port;
                police.HotelId = new HotelId();
                police.HotelId.hotelId = police1 == null ? "" : police1._vm.Configs.HotelId.hotelId;
                police.Pamram1 = new Pamram1();
                police.Pamram1.pamram1 = police1 == null ? "" : police1._vm.Configs.Pamram1.pamram1;
                police.Pamram2 = new Pamram2();
                police.Pamram2.pamram2 = police1 == null ? "" : police1._vm.Configs.Pamram2.pamram2;
                police.Pamram3 = new Pamram3();
                police.Pamram3.pamram3 = police1 == null ? "" : police1._vm.Configs.Pamram3.pamram3;
                police.Pamram4 = new Pamram4();
                police.Pamram4.pamram4 = police1 == null ? "" : police1._vm.Configs.Pamram4.pamram4;
                police.Pamram5 = new Pamram5();
                police.Pamram5.pamram5 = police1 == null ? "" : police1._vm.Configs.Pamram5.pamram5;
                police.Pamram6 = new Pamram6();
                police.Pamram6.pamram6 = police1 == null ? "" : police1._vm.Configs.Pamram6.pamram6;
                police.Pamram7 = new Pamram7();
                police.Pamram7.pamram7 = police1 == null ? "" : police1._vm.Configs.Pamram7.pamram7;
                // The hotel code is read once into a local, since Setconfig takes it as a separate
                // argument.
                string hotelCode = ((THUser)User.GetUser()).HotelCode;
                // Unlike the other HotelConnect calls, this one takes the type name and hotel code
                // as arguments alongside the model.
                HotelConnect.Setconfig(police.TypeName, hotelCode, police);

            }
            return b;
        }
        /// <summary>
        /// 手机锁对接
        /// </summary>
        bool SetLockMSystem()
        {
            // One LockMobileSystemByMeiTuan object serves most lock types. Each branch fills only
            // its vendor's fields, sets the hotel code and calls setApiLockMobileSystemByMeituan
            // itself. If no branch matches, or the tab is missing, nothing is sent.
            LockMobileSystemByMeiTuan _lms = new LockMobileSystemByMeiTuan();
            _lms.TypeName = _vm.LockMobileSeting.SelectLmType;
            _lms.IsOpen = _vm.LockMobileSeting.isReboot;
            // Set to true only inside a branch that has just called HotelConnect, so here it means
            // a lock setting was sent.
            bool b = false;
            // The placeholder type text skips the whole lock category.
            if (_lms.TypeName != "请选择对接类型")
            {
                if (_lms.TypeName == LockMobileEnum.bidaKeJi.ToString())
                {
                    // A safe cast: no tab, or a different control, gives null and that type is
                    // skipped without an error.
                    LockMobileByBiDa lockMeituan = LockMtab.SelectedContent as LockMobileByBiDa;
                    if (lockMeituan != null)
                    {
                        _lms.Address = lockMeituan._vm.url;
                        _lms.HotelId = lockMeituan._vm.HotelId;
                        // TokenKey is stored in Tokenkey, alongside url as Address and the
                        // HotelId.
                        _lms.Tokenkey = lockMeituan._vm.TokenKey;
                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.jinweiMen.ToString())
                {
                    LockMobileByJWM lockMeituan = LockMtab.SelectedContent as LockMobileByJWM;
                    if (lockMeituan != null)
                    {
                        _lms.Address = lockMeituan._vm.Url;
                        _lms.HotelId = lockMeituan._vm.HotelId;
                        // For this type the control's AppId is stored in Tokenkey, and Address
                        // comes from the capitalised Url property.
                        _lms.Tokenkey = lockMeituan._vm.AppId;
                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.quHuhu.ToString())
                {
                    LockMobileByQuHuHu lockMeituan = LockMtab.SelectedContent as LockMobileByQuHuHu;
                    if (lockMeituan != null)
                    {
                        _lms.Address = lockMeituan._vm.url;
                        _lms.HotelId = lockMeituan._vm.HotelId;
                        _lms.Tokenkey = lockMeituan._vm.TokenKey;
                        // Adds ReadCardId to the bidaKeJi field set.
                        _lms.ReadCardId = lockMeituan._vm.ReadCardId;
                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.yingTaiTongWire.ToString())
                {
                    LockMobileByYinTaiWire lockMeituan = LockMtab.SelectedContent as LockMobileByYinTaiWire;
                    if (lockMeituan != null)
                    {
                        _lms.Address = lockMeituan._vm.url;
                        // Only Address and ReadCardId are sent; HotelId and Tokenkey are not set.
                        _lms.ReadCardId = lockMeituan._vm.ReadCardId;
                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }

                 if(_lms.TypeName == LockMobileEnum.Door.ToString())
                {
                    LockMobileByDoorDing lockMeituan = LockMtab.SelectedContent as LockMobileByDoorDing;
                    if (lockMeituan != null)
                    {
                        _lms.Address = lockMeituan._vm.URL;
                        // PmsId is stored in ReadCardId and SecretKey in Tokenkey; Address comes
                        // from URL.
                        _lms.ReadCardId = lockMeituan._vm.PmsId;
                        _lms.HotelId = lockMeituan._vm.HotelId;
                        _lms.Tokenkey = lockMeituan._vm.SecretKey;
                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.meituandianping.ToString())
                {
                    // Uses its own fresh object with TypeName and IsOpen copied from _lms. It
                    // fills URL rather than Address, plus partner, POI, city, business account and
                    // app credential fields.
                    LockMobileSystemByMeiTuan meituandianping = new LockMobileSystemByMeiTuan();
                    meituandianping.TypeName = _lms.TypeName;
                    meituandianping.IsOpen = _lms.IsOpen;
                    LockMobileByMeiTuanDianPing lockMeituan = LockMtab.SelectedContent as LockMobileByMeiTuanDianPing;
                    if (lockMeituan != null)
                    {
                        meituandianping.URL = lockMeituan._vm.Url;
                        meituandianping.partnerId = lockMeituan._vm.Partnerid;
                        meituandianping.HotelId = lockMeituan._vm.HotelId;
                        meituandianping.poiId = lockMeituan._vm.PoiId;
                        meituandianping.poiName = lockMeituan._vm.PoiName;
                        meituandianping.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        meituandianping.cityAdCode = lockMeituan._vm.CityAdCode;
                        meituandianping.cityName = lockMeituan._vm.CityName;
                        meituandianping.bizAccountId = lockMeituan._vm.BizAccountId;
                        meituandianping.bizLogin = lockMeituan._vm.BizLogin;
                        meituandianping.app_secret = lockMeituan._vm.App_secret;
                        meituandianping.appid = lockMeituan._vm.Appid;
                        // This object, not _lms, is passed to HotelConnect for this type.
                        HotelConnect.setApiLockMobileSystemByMeituan(meituandianping);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.hang.ToString())
                {
                    // Another separate object: URL, bizAccountId, Tokenkey and partnerId are
                    // filled from the tab control.
                    LockMobileSystemByMeiTuan HangManager = new LockMobileSystemByMeiTuan();
                    HangManager.TypeName = _lms.TypeName;
                    HangManager.IsOpen = _lms.IsOpen;
                    LockMobileByHansManager lockMeituan = LockMtab.SelectedContent as LockMobileByHansManager;
                    if (lockMeituan != null)
                    {
                        HangManager.URL = lockMeituan._vm.url;
                        HangManager.bizAccountId = lockMeituan._vm.BizAccountId;
                        HangManager.Tokenkey = lockMeituan._vm.TokenKey;
                        HangManager.partnerId = lockMeituan._vm.PartnerId;
                        HangManager.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(HangManager);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.guojia.ToString())
                {
                    LockMobileSystemByMeiTuan guojia = new LockMobileSystemByMeiTuan();
                    guojia.TypeName = _lms.TypeName;
                    guojia.IsOpen = _lms.IsOpen;
                    LockMobileByGuoJia gjLockMobile = LockMtab.SelectedContent as LockMobileByGuoJia;
                    if (gjLockMobile != null)
                    {
                        guojia.URL = gjLockMobile._vm.url;
                        // Fields are reused under other names: VerSion goes to partnerId,
                        // AccountsId to bizLogin, Accountspwd to app_secret, and Key to Tokenkey.
                        guojia.partnerId = gjLockMobile._vm.VerSion;
                        guojia.bizLogin = gjLockMobile._vm.AccountsId;
                        guojia.app_secret = gjLockMobile._vm.Accountspwd;
                        guojia.Tokenkey = gjLockMobile._vm.Key;
                        guojia.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(guojia);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.yunYou.ToString())
                {
                    LockMobileByYunYou gjLockMobile = LockMtab.SelectedContent as LockMobileByYunYou;
                    if (gjLockMobile != null)
                    {
                        // Back on _lms. This branch sets URL, not Address, together with Tokenkey.
                        _lms.URL = gjLockMobile._vm.Url;
                        _lms.Tokenkey = gjLockMobile._vm.TokenKey;
                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.diantang.ToString())
                {
                    LockMobileByDianTang dianTang = LockMtab.SelectedContent as LockMobileByDianTang;
                    if (dianTang != null)
                    {
                        // No address is sent for this type; only appid and app_secret come from
                        // the control.
                        _lms.appid = dianTang._vm.Appid;
                        _lms.app_secret = dianTang._vm.App_secret;

                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.liFeng.ToString())
                {
                    LockMobileByLiFeng dianTang = LockMtab.SelectedContent as LockMobileByLiFeng;
                    if (dianTang != null)
                    {
                        // URL, appid and app_secret are sent. The danBei and tianQianDiKun
                        // branches use the same set.
                        _lms.URL = dianTang._vm.url;
                        _lms.appid = dianTang._vm.Appid;
                        _lms.app_secret = dianTang._vm.App_secret;

                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.tongTongSuo.ToString())
                {
                    LockMobileByTongTongSuo tongTongSuo = LockMtab.SelectedContent as LockMobileByTongTongSuo;
                    if (tongTongSuo != null)
                    {
                        // Adds poiId, poiName and Tokenkey to the URL, appid and app_secret set.
                        _lms.URL = tongTongSuo._vm.url;
                        _lms.appid = tongTongSuo._vm.Appid;
                        _lms.app_secret = tongTongSuo._vm.App_secret;
                        _lms.poiId = tongTongSuo._vm.PoiId;
                        _lms.poiName = tongTongSuo._vm.PoiName;
                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        _lms.Tokenkey = tongTongSuo._vm.TokenKey;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.danBei.ToString())
                {
                    LockMobileByDanBei danbei = LockMtab.SelectedContent as LockMobileByDanBei;
                    if (danbei != null)
                    {
                        // Same three fields as liFeng: URL, appid and app_secret.
                        _lms.URL = danbei._vm.url;
                        _lms.appid = danbei._vm.Appid;
                        _lms.app_secret = danbei._vm.App_secret;

                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
                if (_lms.TypeName == LockMobileEnum.tianQianDiKun.ToString())
                {
                    LockMobileByTianQianDiKun tianqianDiKun = LockMtab.SelectedContent as LockMobileByTianQianDiKun;
                    if (tianqianDiKun != null)
                    {
                        // Same three fields again, read from a LockMobileByTianQianDiKun control.
                        _lms.URL = tianqianDiKun._vm.url;
                        _lms.appid = tianqianDiKun._vm.Appid;
                        _lms.app_secret = tianqianDiKun._vm.App_secret;

                        _lms.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.setApiLockMobileSystemByMeituan(_lms);
                        b = true;
                    }
                }
            }
            return b;
        }
        /// <summary>
        /// 携住对接
        /// </summary>
        bool SetXiezhuSystem()
        {
            // True only after SetXiezhuSystem has been called on HotelConnect.
            bool b = false;
            MELREVIO.Server.NewModel.Common.XiezhuSystem xz = new MELREVIO.Server.NewModel.Common.XiezhuSystem();
            xz.TypeName = _vm.XiezhuSetting.SelectXiezhuType;
            xz.IsOpen = _vm.XiezhuSetting.isReboot;
            // The placeholder type text skips the Xiezhu category.
            if (xz.TypeName != "请选择对接类型")
            {
                if (xz.TypeName == XiezhuEnum.xiezhu.ToString())
                {
                    //携住对接
                    XiezhuSystem.XiezhuConfig Xianzhu = (XiezhuSystem.XiezhuConfig)Xztab.SelectedContent;
                    // A direct cast: a null SelectedContent skips the save, while a tab holding
                    // another control throws InvalidCastException.
                    if (Xianzhu != null)
                    {
                        // Values come from the control's _xzcvm: Url, Username and Password.
                        xz.Url = Xianzhu._xzcvm.Url;
                        xz.Username = Xianzhu._xzcvm.Username;
                        xz.Password = Xianzhu._xzcvm.Password;
                        xz.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        HotelConnect.SetXiezhuSystem(xz);
                        b = true;
                    }
                }
            }
            return b;
        }
        /// <summary> 
        /// 电子签名对接
        /// </summary>
        bool SetESignSystem()
        {
            bool b = false;
            // E-sign needs no connection values, so no tab content is read.
            ESignSystem es = new ESignSystem();
            es.TypeName = _vm.eSignSetting.SelectESignType;
            es.IsOpen = _vm.eSignSetting.isReboot;

            if (es.TypeName != "请选择对接类型")
            {
                // Only the XingYi type is sent. Any other non-placeholder type leaves the method
                // with false and sends nothing.
                if (es.TypeName == ESignEnum.XingYi.ToString())
                {
                    es.HotelCode = ((THUser)User.GetUser()).HotelCode;
                    HotelConnect.SetESignSystem(es);
                    b = true;
                }
            }
            return b;

        }
        /// <summary>
        /// 财务对接
        /// </summary>
        bool SetFinancialTypeSystem()
        {
            bool b = false;
            // The alias at the top resolves FinancialSeting to the server model type, not the view
            // model property of the same name.
            FinancialSeting financial = new FinancialSeting();
            financial.TypeName = _vm.FinancialSeting.SelectFinancialType;
            financial.IsOpen = _vm.FinancialSeting.isReboot;
            if (financial.TypeName != "请选择对接类型")
            {
                if (financial.TypeName == FinancialSystemTypeEnum.yonyou.ToString())
                {
                    // A direct cast. A null tab skips the save, and a foreign control throws.
                    FinancialSetingByYU yu = (FinancialSetingByYU)Financialtab.SelectedContent;
                    if (yu != null)
                    {
                        financial.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        financial.Address = yu._vm.url;
                        // The four-field layout: DataBase, Userid, Port and Password into
                        // Parameter1 to Parameter4.
                        financial.Parameter1 = yu._vm.DataBase;
                        financial.Parameter2 = yu._vm.Userid;
                        financial.Parameter3 = yu._vm.Port;
                        financial.Parameter4 = yu._vm.Password;
                        b = true;
                        // Sent only for the yonyou type with a present tab.
                        HotelConnect.SetFinancialSeting(financial);
                        b = true;
                    }

                }
            }
            return b;

        }
        /// <summary>
        /// 停车牌接口
        /// </summary>
        bool SetParkTypeSystem()
        {
            bool b = false;
            // Built like the financial model: TypeName and IsOpen from ParkSeting, then Address
            // from the tab.
            ParkSeting financial = new ParkSeting();
            financial.TypeName = _vm.ParkSeting.SelectParkType;
            financial.IsOpen = _vm.ParkSeting.isReboot;
            if (financial.TypeName != "请选择对接类型")
            {
                if (financial.TypeName == ParkSystemTypeEnum.ParkQianjiang.ToString())
                {
                    // A direct cast. Null skips the save, and a different control throws
                    // InvalidCastException.
                    ParkSetingByDralaVan qianjiang = (ParkSetingByDralaVan)Parktab.SelectedContent;
                    if (qianjiang != null)
                    {
                        financial.HotelCode = ((THUser)User.GetUser()).HotelCode;
                        // Only Address, from the control's url, is sent for the parking type.
                        financial.Address = qianjiang._vm.url;

                        HotelConnect.SetParkSeting(financial);
                        b = true;
                    }
                }
            }
            return b;

        }
        /// <summary>
        /// 撤销按钮方法
        /// </summary>
        public void Cancel_click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 根据电视对接类型返回对应的设置界面
        /// </summary>
        /// <returns>设置界面UserControl</returns>
        private object SelectedTabContent(string customertype)
        {
            // Returns null when the type string has no case. The tab then has no content, and
            // SetItvSystem's safe cast for a known type returns early with true.
            object obj = null;

            // The cases match exact, case-sensitive display strings; a string with extra spaces
            // falls through to null.
            switch (customertype)
            {
                case "拼联科技":
                    // Each control is seeded from the stored ItvSystemSeting values. Only the
                    // first type gets ChainID, and the constructor value count varies from two to
                    // four.
                    obj = new ItvSystemByPingJie(_vm.ItvSystemSeting.Address, _vm.ItvSystemSeting.Port, _vm.ItvSystemSeting.ChainID,_vm.ItvSystemSeting.GroupID);
                    break;
                case "拾光":
                    obj = new ItvSystemByShiGuang(_vm.ItvSystemSeting.Address, _vm.ItvSystemSeting.Port);
                    break;
                case "品为道":
                    obj = new ItvSystemByPingWeiDao(_vm.ItvSystemSeting.Address,_vm.ItvSystemSeting.GroupID);
                    break;
                case "德徕":
                    obj = new ItvSystemByDeLai(_vm.ItvSystemSeting.Address, _vm.ItvSystemSeting.GroupID);
                    break;
                case "乐视":
                    // Three seed values: Address, GroupID and Key.
                    obj = new ItvSystemByLeShi(_vm.ItvSystemSeting.Address, _vm.ItvSystemSeting.GroupID,_vm.ItvSystemSeting.Key);
                    break;
            }
            return obj;
        }
        /// <summary>
        /// 根据客控对接类型返回对应的设置界面
        /// </summary>
        /// <returns>设置界面UserControl</returns>
        private object SelectedGuestTabContent(string customertype)
        {
            // Returns null for an unknown type string. SetGuestSystem then casts null for any
            // matching enum branch and throws when it reads _vm.
            object obj = null;

            switch (customertype)
            {
                case "天翔园":
                    // Seeds are drawn from GuestControlSeting. The constructor order differs per
                    // control, so argument positions must match each class.
                    obj = new GuestControlSystemByTianXiangYuan(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port);
                    break;
                case "丽都":
                    // Five seeds in the order Address, DataBase, Userid, Password, Port. The type
                    // that reuses this control gets the same order.
                    obj = new GuestControlSystemByLidu(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password, _vm.GuestControlSeting.Port);
                    break;
                case "盛园":
                    obj = new GuestControlSystemByShengYuan(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port);
                    break;
                case "菲尔德":
                    obj = new GuestControlSystemFeiErDe(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port);
                    break;
                case "众亿鑫":
                    // The third seed here is DataBase, while saving reads LocalAddress into
                    // Parameter1.
                    obj = new GuestControlSystemByZhongYiXing(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port, _vm.GuestControlSeting.DataBase);
                    break;
                case "拾光":
                    obj = new GuestControlSystemByShiGuang(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port, _vm.GuestControlSeting.DataBase);
                    break;
                case "中科金马"://中科金马新增内容
                    obj = new GuestControlSystemByZhongKeJinMa(_vm.GuestControlSeting.Address);
                    break;
                case "品为道":
                    // Four seeds with no Userid: Address, DataBase, Password, Port.
                    obj = new GuestControlSystemByPingWeiDao(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Password, _vm.GuestControlSeting.Port);
                    break;
                case "泰格方舟":
                    // The same control and seed order as the earlier case that builds
                    // GuestControlSystemByLidu.
                    obj = new GuestControlSystemByLidu(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password, _vm.GuestControlSeting.Port);
                    break;
                case "广州合敏源信息科技": //广州合敏源信息科技有限公司
                    // Four seeds, Address, DataBase, Userid and Password, with no Port.
                    obj = new GuestControlSystemGuangZhouMingYuan(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password);
                    break;
                case "肯特": //创科金马 中的一个酒店版本
                    // Two seeds, Address and Password.
                    obj = new GuestControlSystemKenTe(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Password);
                    break;
                case "和成大酒店":
                    obj = new GuestControlSystemByAlnoLio(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password, _vm.GuestControlSeting.Port);
                    break;
                case "河东":
                    // Seeded with Address and Userid.
                    obj = new GuestControlSystemByEastRiver(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Userid);
                    break;
                case "肯天":
                    obj = new GuestControlSystemByKenTian(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password, _vm.GuestControlSeting.Port);
                    break;
                case "浩泰":
                    obj = new GuestControlSystemByHaoTai(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port);
                    break;
                case "致远":
                    obj = new GuestControlSystemByZhiYuan(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port);
                    break;
                case "比特":
                    // Three seeds: Address, DataBase and Userid.
                    obj = new GuestControlSystemByBiTe(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Userid);
                    break;
                case "摩根":
                    obj = new GuestControlSystemByMoorgen(_vm.GuestControlSeting.Address);
                    break;
                case "智能飞科":
                    // Seed order here is Address, Port, DataBase, Userid, with the port second.
                    obj = new GuestControlSystemByZhiNengFeiKe(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Userid);
                    break;
                case "岭博爱瑟菲":
                    obj = new GuestControlSystemByLingBoAndAiSeFei(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port, _vm.GuestControlSeting.DataBase);
                    break;
                case "宿猫":
                    obj = new GuestControlSystemBySuMao(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Port, _vm.GuestControlSeting.DataBase);
                    break;
                case "智慧酒店":
                    // Address, Userid, Password, Port; the next two cases use the same order.
                    obj = new GuestControlSystemByZhiHuiJiuDian(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password, _vm.GuestControlSeting.Port);
                    break;
                case "淳阳":
                    obj = new GuestControlSystemByChunYang(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password, _vm.GuestControlSeting.Port);
                    break;
                case "威控":
                    obj = new GuestControlSystemByWeiKong(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password, _vm.GuestControlSeting.Port);
                    break;
                case "康晟":
                    obj = new GuestControlSystemByKangSheng(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Userid);
                    break;
                case "伯图康卓":
                    obj = new GuestControlSystemByKangZhuo(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.Userid);
                    break;
                case "尊宝":
                    // Five seeds in the lidu order: Address, DataBase, Userid, Password, Port.
                    obj = new GuestControlSystemByZunBao(_vm.GuestControlSeting.Address, _vm.GuestControlSeting.DataBase, _vm.GuestControlSeting.Userid, _vm.GuestControlSeting.Password, _vm.GuestControlSeting.Port);
                    break;
                case "杰龙先创":
                    obj = new GuestControlSystemBySelvoRa(_vm.GuestControlSeting.Address,_vm.GuestControlSeting.Userid);
                    break;
            }
            return obj;
        }
        /// <summary>
        /// 根据Ipad对接类型返回对应的设置界面
        /// </summary>
        /// <returns>设置界面UserControl</returns>
        private object SelectedIpadTabContent(string customertype)
        {
            // Null unless the exact lannotro string is passed. That string is the same value
            // SetIpadSystem compares against the enum name.
            object obj = null;
            if (customertype == "lannotro")
            {
                obj = new IpadSystemByLannoTro(_vm.IpadSystemSeting.Address, _vm.IpadSystemSeting.Port);
            }
            return obj;
        }
        /// <summary>
        /// 根据导航对接类型返回对应的设置界面
        /// </summary>
        /// <returns>设置界面UserControl</returns>
        private object SelectedNavigationContent(string customertype)
        {
            // Null for anything but its one recognised type string, which leaves the navigation
            // tab empty.
            object obj = null;
            if (customertype == "欧维客")
            {
                obj = new NaviGationSystemByOvk(_vm.NavigationSeting.Address, _vm.NavigationSeting.Port);
            }
            return obj;
        }
        /// <summary>
        /// 根据手机锁对接类型返回对应的设置界面
        /// </summary>
        /// <returns>设置界面UserControl</returns>
        private object SelectedLockMTabContent(string customertype)
        {
            // Returns null for an unknown lock type. SetLockMSystem then skips that type, because
            // its safe casts yield null.
            object obj = null;
            switch (customertype)
            {
                case "必达":
                    // The first five lock cases seed from Address. The later cases use URL or, for
                    // two types, no address at all.
                    obj = new LockMobileByBiDa(_vm.LockMobileSeting.Address, _vm.LockMobileSeting.HotelId, _vm.LockMobileSeting.TokenKey);
                    break;
                case "劲卫门":
                    // Seeded with TokenKey as the third value; saving reads the control's AppId
                    // into Tokenkey.
                    obj = new LockMobileByJWM(_vm.LockMobileSeting.Address, _vm.LockMobileSeting.HotelId, _vm.LockMobileSeting.TokenKey);
                    break;
                case "去呼呼":
                    obj = new LockMobileByQuHuHu(_vm.LockMobileSeting.Address, _vm.LockMobileSeting.HotelId, _vm.LockMobileSeting.TokenKey, _vm.LockMobileSeting.ReadCardId);
                    break;
                case "英泰通网络门锁":
                    obj = new LockMobileByYinTaiWire(_vm.LockMobileSeting.Address, _vm.LockMobileSeting.ReadCardId);
                    break;
                case "门丁":
                    obj = new LockMobileByDoorDing(_vm.LockMobileSeting.Address, _vm.LockMobileSeting.HotelId, _vm.LockMobileSeting.TokenKey,_vm.LockMobileSeting.ReadCardId);
                    break;
                case "美团点评":
                    // Eleven seeds, passed in the order this control's constructor takes them.
                    obj = new LockMobileByMeiTuanDianPing(_vm.LockMobileSeting.URL, _vm.LockMobileSeting.partnerId, _vm.LockMobileSeting.bizAccountId, _vm.LockMobileSeting.bizLogin, _vm.LockMobileSeting.cityAdCode, _vm.LockMobileSeting.cityName, _vm.LockMobileSeting.poiId, _vm.LockMobileSeting.poiName, _vm.LockMobileSeting.appid, _vm.LockMobileSeting.app_secret, _vm.LockMobileSeting.HotelId);
                    break;
                case "锁掌柜":
                    obj = new LockMobileByHansManager(_vm.LockMobileSeting.URL,_vm.LockMobileSeting.bizAccountId,_vm.LockMobileSeting.TokenKey,_vm.LockMobileSeting.partnerId);
                    break;
                case "果加":
                    obj = new LockMobileByGuoJia(_vm.LockMobileSeting.URL, _vm.LockMobileSeting.partnerId, _vm.LockMobileSeting.bizLogin, _vm.LockMobileSeting.app_secret, _vm.LockMobileSeting.TokenKey);
                    break;

                case "云柚":
                    obj = new LockMobileByYunYou(_vm.LockMobileSeting.URL, _vm.LockMobileSeting.TokenKey);
                    break;
                case "电堂":
                    // Only appid and app_secret are passed; no address seed exists for this type.
                    obj = new LockMobileByDianTang(_vm.LockMobileSeting.appid, _vm.LockMobileSeting.app_secret);
                    break;
                case "力枫":
                    obj = new LockMobileByLiFeng(_vm.LockMobileSeting.appid, _vm.LockMobileSeting.app_secret, _vm.LockMobileSeting.URL);
                    break;
                case "通通锁":
                    // Six seeds: appid, app_secret, URL, poiId, poiName, TokenKey.
                    obj = new LockMobileByTongTongSuo(_vm.LockMobileSeting.appid, _vm.LockMobileSeting.app_secret, _vm.LockMobileSeting.URL,_vm.LockMobileSeting.poiId,_vm.LockMobileSeting.poiName,_vm.LockMobileSeting.TokenKey);
                    break;
                case "蛋贝":
                    obj = new LockMobileByDanBei(_vm.LockMobileSeting.appid, _vm.LockMobileSeting.app_secret, _vm.LockMobileSeting.URL);
                    break;
                case "天乾地坤":
                    obj = new LockMobileByTianQianDiKun(_vm.LockMobileSeting.appid, _vm.LockMobileSeting.app_secret, _vm.LockMobileSeting.URL);
                    break;
            }
            return obj;
        }
        /// <summary>
        /// 根据携住对接类型返回对应的设置界面
        /// </summary>
        /// <returns>设置界面UserControl</returns>
        private object SelectedXiezhuTabContent(string customertype)
        {
            // Null for any string other than the single Xiezhu type. In that case SetXiezhuSystem
            // finds no content and sends nothing.
            object obj = null;
            if (customertype == "携住")
            {
                obj = new XiezhuSystem.XiezhuConfig(_vm.XiezhuSetting.Url, _vm.XiezhuSetting.Username, _vm.XiezhuSetting.Password);
            }
            return obj;
        }
        /// <summary>
        /// 根据财务对接类型返回对应的设置界面
        /// </summary>
        /// <returns>设置界面UserControl</returns>
        private object SelectedFinancialTabContent(string customertype)
        {
            // One financial type is recognised, seeded with Address, DataBase, Userid, Password
            // and Port.
            object obj = null;
            if (customertype == "用友")
            {
                obj = new FinancialSetingByYU(_vm.FinancialSeting.Address, _vm.FinancialSeting.DataBase, _vm.FinancialSeting.Userid, _vm.FinancialSeting.Password, _vm.FinancialSeting.Port);
            }
            return obj;
        }
        /// <summary>
        /// 根据停车牌对接类型返回对应的设置界面
        /// </summary>
        /// <returns>设置界面UserControl</returns>
        private object SelectedParkTabContent(string customertype)
        {
            // One parking type is recognised, seeded only with Address.
            object obj = null;
            if (customertype == "黔江党校")
            {
                obj = new ParkSetingByDralaVan(_vm.ParkSeting.Address);
            }
            return obj;
        }

        //TabControl SelectChange Event 
        private void SelectChange(object sender, SelectionChangedEventArgs e)
        {
            // For the current category, looks for a tab whose header equals the selected type
            // string and adds and selects a new tab only if none exists. Returning to a type
            // therefore reuses its tab and the values already entered there.
            if (DeviceType.SelectedIndex == 0)
            {
                int index = 0;
                bool isGuest = false;
                // The loop doesn't break on a match, so with duplicate headers index ends on the
                // last one. For example, headers A, B, A and type A give index 2.
                foreach (TabItem it in Guesttab.Items)
                {
                    // Exact string comparison between the header text and the selected type, the
                    // same key Changed writes into the header.
                    if (it.Header.ToString() == _vm.GuestControlSeting.SelectGuestType)
                    {
                        isGuest = true;
                        index = Guesttab.Items.IndexOf(it);
                    }
                }
                // Only a type with no existing tab gets a new TabItem, built and selected just as
                // in Changed.
                if (!isGuest)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.GuestControlSeting.SelectGuestType;
                    item.Content = SelectedGuestTabContent(_vm.GuestControlSeting.SelectGuestType);
                    Guesttab.Items.Add(item);
                    index = Guesttab.Items.IndexOf(item);
                    Guesttab.SelectedIndex = index;
                }
                return;
            }
            if (DeviceType.SelectedIndex == 1)
            {
                int index = 0;
                bool isITV = false;
                foreach (TabItem it in itvtab.Items)
                {
                    // The same header lookup for the TV tab control.
                    if (it.Header.ToString() == _vm.ItvSystemSeting.SelectTvType)
                    {
                        isITV = true;
                        index = itvtab.Items.IndexOf(it);
                    }
                }
                if (!isITV)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.ItvSystemSeting.SelectTvType;
                    item.Content = SelectedTabContent(_vm.ItvSystemSeting.SelectTvType);
                    itvtab.Items.Add(item);
                    index = itvtab.Items.IndexOf(item);
                    itvtab.SelectedIndex = index;
                }
                return;
            }
            if (DeviceType.SelectedIndex == 2)
            {
                int index = 0;
                bool isIpad = false;
                foreach (TabItem it in Ipadtab.Items)
                {
                    // The same header lookup for the iPad tab control.
                    if (it.Header.ToString() == _vm.IpadSystemSeting.SelectIpadType)
                    {
                        isIpad = true;
                        index = Ipadtab.Items.IndexOf(it);
                    }
                }
                if (!isIpad)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.IpadSystemSeting.SelectIpadType;
                    item.Content = SelectedIpadTabContent(_vm.IpadSystemSeting.SelectIpadType);
                    Ipadtab.Items.Add(item);
                    index = Ipadtab.Items.IndexOf(item);
                    Ipadtab.SelectedIndex = index;
                }
                return;
            }
            if (DeviceType.SelectedIndex == 3)
            {
                int index = 0;
                bool isnavigation = false;
                foreach (TabItem it in Navigation.Items)
                {
                    // The same header lookup for the navigation tab control.
                    if (it.Header.ToString() == _vm.NavigationSeting.SelectNavigationType)
                    {
                        isnavigation = true;
                        index = Navigation.Items.IndexOf(it);
                    }
                }
                if (!isnavigation)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.NavigationSeting.SelectNavigationType;
                    item.Content = SelectedNavigationContent(_vm.NavigationSeting.SelectNavigationType);
                    Navigation.Items.Add(item);
                    index = Navigation.Items.IndexOf(item);
                    Navigation.SelectedIndex = index;
                }
                return;
            }
            if (DeviceType.SelectedIndex == 4)
            {
                int index = 0;
                bool ispolice = false;
                foreach (TabItem it in GongAn.Items)
                {
                    // The same lookup for the police tabs. From this branch on, there is no
                    // return; the later tests use other index values.
                    if (it.Header.ToString() == _vm.Policesetting.SelectPoliceType)
                    {
                        ispolice = true;
                        index = GongAn.Items.IndexOf(it);
                    }
                }
                if (!ispolice)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.Policesetting.SelectPoliceType;
                    // Police content is again built inline, with the selected type and the current
                    // user's hotel code from the THUser cast.
                    item.Content = new PoliceSetting.PoliceConfig(_vm.Policesetting.SelectPoliceType, ((THUser)User.GetUser()).HotelCode);
                    GongAn.Items.Add(item);
                    index = GongAn.Items.IndexOf(item);
                    GongAn.SelectedIndex = index;
                }
            }
            if (DeviceType.SelectedIndex == 5)
            {
                int index = 0;
                bool isLM = false;
                foreach (TabItem it in LockMtab.Items)
                {
                    // The same header lookup for the mobile-lock tab control.
                    if (it.Header.ToString() == _vm.LockMobileSeting.SelectLmType)
                    {
                        isLM = true;
                        index = LockMtab.Items.IndexOf(it);
                    }
                }
                if (!isLM)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.LockMobileSeting.SelectLmType;
                    item.Content = SelectedLockMTabContent(_vm.LockMobileSeting.SelectLmType);
                    LockMtab.Items.Add(item);
                    index = LockMtab.Items.IndexOf(item);
                    LockMtab.SelectedIndex = index;
                }
            }
            if (DeviceType.SelectedIndex == 6)
            {
                int index = 0;
                bool isLM = false;
                foreach (TabItem it in Xztab.Items)
                {
                    // The same header lookup for the Xiezhu tab control.
                    if (it.Header.ToString() == _vm.XiezhuSetting.SelectXiezhuType)
                    {
                        isLM = true;
                        index = Xztab.Items.IndexOf(it);
                    }
                }
                if (!isLM)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.XiezhuSetting.SelectXiezhuType;
                    item.Content = SelectedXiezhuTabContent(_vm.XiezhuSetting.SelectXiezhuType);
                    Xztab.Items.Add(item);
                    index = Xztab.Items.IndexOf(item);
                    Xztab.SelectedIndex = index;
                }
            }
            if (DeviceType.SelectedIndex == 7)
            {
                int index = 0;
                bool isLM = false;
                foreach (TabItem it in ESigntab.Items)
                {
                    // The same lookup for the e-sign tabs. A new e-sign tab gets only a header, as
                    // in Changed.
                    if (it.Header.ToString() == _vm.eSignSetting.SelectESignType)
                    {
                        isLM = true;
                        index = ESigntab.Items.IndexOf(it);
                    }
                }
                if (!isLM)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.eSignSetting.SelectESignType;
                    ESigntab.Items.Add(item);
                    index = ESigntab.Items.IndexOf(item);
                    ESigntab.SelectedIndex = index;
                }
            }
            if (DeviceType.SelectedIndex == 8)
            {
                int index = 0;
                bool isFinancial = false;
                foreach (TabItem it in Financialtab.Items)
                {
                    // The same header lookup for the financial tab control.
                    if (it.Header.ToString() == _vm.FinancialSeting.SelectFinancialType)
                    {
                        isFinancial = true;
                        index = Financialtab.Items.IndexOf(it);
                    }
                }
                if (!isFinancial)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.FinancialSeting.SelectFinancialType;
                    item.Content = SelectedFinancialTabContent(_vm.FinancialSeting.SelectFinancialType);
                    Financialtab.Items.Add(item);
                    index = Financialtab.Items.IndexOf(item);
                    Financialtab.SelectedIndex = index;
                }
            }
            if (DeviceType.SelectedIndex == 9)
            {
                int index = 0;
                bool isPark = false;
                foreach (TabItem it in Parktab.Items)
                {
                    // The same header lookup for the parking tab control, the last category index
                    // handled.
                    if (it.Header.ToString() == _vm.ParkSeting.SelectParkType)
                    {
                        isPark = true;
                        index = Parktab.Items.IndexOf(it);
                    }
                }
                if (!isPark)
                {
                    TabItem item = new TabItem();
                    item.Header = _vm.ParkSeting.SelectParkType;
                    item.Content = SelectedParkTabContent(_vm.ParkSeting.SelectParkType);
                    Parktab.Items.Add(item);
                    index = Parktab.Items.IndexOf(item);
                    Parktab.SelectedIndex = index;
                }
            }
        }
    }
}
