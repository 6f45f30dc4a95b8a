/*
 * Builds the third-party integration settings screen for the current hotel: guest control, iPad,
 * ITV, navigation, police, mobile lock, Xiezhu PMS, e-signature, finance and parking. The
 * constructor fills every section the same way. It creates a settings object, resets its type list
 * to a prompt entry plus the supported type names, and selects the prompt. It then asks
 * ServiceConnect.HotelConnect for the saved record keyed by the logged-in user's hotel code, and
 * copies its fields when a type name is present. Each property raises a change notification so
 * bound controls pick up the filled objects.
 */
using System.Collections.Generic;
using Model.PoliceSystem;
using Common.ViewModelBase;
using Model.ItvSystem;
using Model.GuestControlSystem;
using Model.NavigationSystem;
using Model.IpadSystem;
using Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.ApiPolice;
using Model.LockMSystem;
using Model.XiezhuSystem;
using Model.ESignSystem;
using Model.FinancialSystem;
using Model.ParkSystem;
using LockMobileEnum = Model.LockMSystem.LockMobileEnum;
using XiezhuEnum = Model.XiezhuSystem.XiezhuEnum;
using ESignEnum = Model.ESignSystem.ESignEnum;
using FinancialSystemTypeEnum = Model.FinancialSystem.FinancialSystemTypeEnum;
using ParkSystemTypeEnum = Model.FinancialSystem.ParkSystemTypeEnum;


namespace Backstage.ViewModel
{
   public class ThirdConfigViewModel:BaseViewModel
    {
        #region 酒店上下级

        #region

        #region 公安

        private PoliceSetting _policesetting;

        /// <summary>
        /// Every setter here raises PropertyChanged with a literal that must match the property
        /// name exactly, or bindings to the property stop updating.
        /// </summary>
        public PoliceSetting Policesetting
        {
            get { return _policesetting; }
            set { _policesetting = value; this.RaisePropertyChanged("Policesetting"); }
        }

        #endregion

        #region itv系统

        private ItvSystemSeting _ItvSystemSeting;
        public ItvSystemSeting ItvSystemSeting
        {
            get { return _ItvSystemSeting; }
            set { _ItvSystemSeting = value; this.RaisePropertyChanged("ItvSystemSeting"); }
        }

        #endregion

        #region 导航系统

        private NavigationSeting _NavigationSeting;

        public NavigationSeting NavigationSeting
        {
            get { return _NavigationSeting; }
            set { _NavigationSeting = value; this.RaisePropertyChanged("NavigationSeting"); }
        }

        #endregion
        #region 管家系统

        /// <summary>
        /// Filled from the guest-control record; its Parameter1 to Parameter4 fields map to
        /// DataBase, Userid, Port and Password.
        /// </summary>
        private GuestControlSeting _GuestControlSeting;
        public GuestControlSeting GuestControlSeting
        {
            get { return _GuestControlSeting; }
            set { _GuestControlSeting = value; this.RaisePropertyChanged("GuestControlSeting"); }
        }                                                                            

        #endregion
        #region Ipad管家系统

        private IpadSystemSeting _IpadSystemSeting;
        public IpadSystemSeting IpadSystemSeting
        {
            get { return _IpadSystemSeting; }
            set { _IpadSystemSeting = value; this.RaisePropertyChanged("IpadSystemSeting"); }
        }

        #endregion

        #region
        private bool ipadRegister;

        /// <summary>
        /// The constructor never sets IpadRegister, GuestControl or ItvSystem, so they stay false
        /// until a caller assigns them.
        /// </summary>
        public bool IpadRegister
        {
            get { return ipadRegister; }
            set { ipadRegister = value;this.RaisePropertyChanged("IpadRegister"); }
        }

        private bool guestControl;

        public bool GuestControl
        {
            get { return guestControl; }
            set { guestControl = value; this.RaisePropertyChanged("GuestControl"); }
        }

        private bool itvSystem;

        public bool ItvSystem
        {
            get { return itvSystem; }
            set { itvSystem = value; this.RaisePropertyChanged("ItvSystem"); }
        }
        private ApiPoliceType policetype;

        /// <summary>
        /// The constructor's local variable policetype hides this field, so the police config it
        /// loads is copied into Policesetting and never stored here.
        /// </summary>
        public ApiPoliceType Policetype
        {
            get { return policetype; }
            set { policetype = value; this.RaisePropertyChanged("Policetype"); }
        }

        #endregion

        #endregion
        #region

        #region

        #region 手机控制客房系统

        private LockMobileSeting _LockMobileSeting;
        /// <summary>
        /// The constructor fills this from the mobile lock record, and which fields are copied
        /// depends on the saved type name.
        /// </summary>
        public LockMobileSeting LockMobileSeting
        {
            get { return _LockMobileSeting; }
            set { _LockMobileSeting = value; this.RaisePropertyChanged("LockMobileSeting"); }
        }

        #endregion

        #endregion

        #endregion

        #region
        #region

        #region

        #region 携住PMS

        private XiezhuSetting _xiezhuSetting;

        public XiezhuSetting XiezhuSetting
        {
            get { return _xiezhuSetting; }
            set { _xiezhuSetting = value; this.RaisePropertyChanged("XiezhuSetting"); }
        }

        #endregion

        #endregion

        #endregion

        #region 山石电子签名

        private ESignSetting _eSignSetting;

        public ESignSetting eSignSetting
        {
            get { return _eSignSetting; }
            set { _eSignSetting = value; this.RaisePropertyChanged("eSignSetting"); }
        }

        #endregion

        #region 金财财务

        private Model.FinancialSystem.FinancialSeting _financialSeting;

        /// <summary>
        /// Written fully qualified because the imported MELREVIO.Server.NewModel.Common namespace
        /// also has a FinancialSeting type, and that one is the server record read in the
        /// constructor.
        /// </summary>
        public Model.FinancialSystem.FinancialSeting FinancialSeting
        {
            get { return _financialSeting; }
            set { _financialSeting = value; this.RaisePropertyChanged("FinancialSeting"); }
        }

        #endregion

        #region 封锁停车场
        private Model.ParkSystem.ParkSeting _parkSeting;

        /// <summary>
        /// Qualified for the same reason as FinancialSeting, since the server namespace also
        /// declares a ParkSeting.
        /// </summary>
        public Model.ParkSystem.ParkSeting ParkSeting
        {
            get { return _parkSeting; }
            set { _parkSeting = value; this.RaisePropertyChanged("ParkSeting"); }
        }
        #endregion
        #endregion
        #endregion

         /// <summary>
         /// The constructor makes its server calls directly and in sequence, so building this view
         /// model needs a logged-in user whose object casts to THUser; otherwise the cast throws.
         /// </summary>
         public ThirdConfigViewModel()
        {

            #region  酒店管家设置内容

            GuestControlSeting = new GuestControlSeting();
            // The list is cleared before adding, so afterwards it holds the prompt at index 0
            // followed by the guest control type names in this fixed order.
            this.GuestControlSeting.GuestTypeList.Clear();
            this.GuestControlSeting.GuestTypeList.Add("请选择对接类型");
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.普通管家.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.谷歌.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.管家3代.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.科络思.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.小遛10086.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.道依.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.道依7_3.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.友勉惠.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.云客.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.车来了.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.车来了untw10604.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.美团.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.开门宝UNTW10708.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.车来了UNTW10703.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.云客ZTE.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.青云.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.云维.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.云维1022.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.空调管家.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.企美.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.车来了1114.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.云客1113.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.云客1114.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.兰奈.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.客控系统25.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.客控系统26.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.客控系统27.ToString());
            this.GuestControlSeting.GuestTypeList.Add(GuestControlSystemTypeEnum.客控系统28.ToString());
            // The prompt string is the "nothing configured" marker, and it stays selected unless a
            // saved record replaces it.
            this.GuestControlSeting.SelectGuestType = "请选择对接类型";

            // The guest-control query goes through the GetItvIsReboot overload that takes a
            // GuestSystem, with only HotelCode filled in.
            GuestSystem checkGuestSystem = ServiceConnect.HotelConnect.GetItvIsReboot(new GuestSystem() { HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
            // A null TypeName means the hotel has no saved record, so the prompt and the default
            // field values remain.
            if (checkGuestSystem.TypeName != null)
            {
                this.GuestControlSeting.isReboot = checkGuestSystem.IsOpen;
                this.GuestControlSeting.SelectGuestType = checkGuestSystem.TypeName;
                this.GuestControlSeting.Address = checkGuestSystem.Address;
                // The generic parameter slots are not in order: Parameter4 holds the password, and
                // Parameter1 to Parameter3 hold database, user id and port.
                this.GuestControlSeting.Password = checkGuestSystem.Parameter4;
                this.GuestControlSeting.DataBase = checkGuestSystem.Parameter1;
                this.GuestControlSeting.Userid = checkGuestSystem.Parameter2;
                this.GuestControlSeting.Port = checkGuestSystem.Parameter3;
            }
            #endregion

            #region ipad管家设置内容

            IpadSystemSeting = new IpadSystemSeting();
            this.IpadSystemSeting.IpadTypeList.Clear();
            this.IpadSystemSeting.IpadTypeList.Add("请选择对接类型");
            this.IpadSystemSeting.IpadTypeList.Add(IpadSystemTypeEnum.IPAD管家.ToString());
            this.IpadSystemSeting.SelectIpadType = "请选择对接类型";

            // The iPad record supplies only on/off, type, address and port.
            IpadSystem checkIpadSystem = ServiceConnect.HotelConnect.GetIpadIsReboot(new IpadSystem() { HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
            if (checkIpadSystem.TypeName != null)
            {
                this.IpadSystemSeting.isReboot = checkIpadSystem.IsOpen;
                this.IpadSystemSeting.SelectIpadType = checkIpadSystem.TypeName;
                this.IpadSystemSeting.Address = checkIpadSystem.Address;
                this.IpadSystemSeting.Port = checkIpadSystem.Port;
            }
            #endregion

            #region  ITV系统设置内容

            // The prompt is selected before the type names are added; since the selection is a
            // string, the order of these steps does not change the result.
            ItvSystemSeting = new ItvSystemSeting();
            this.ItvSystemSeting.TvTypeList.Clear();
            this.ItvSystemSeting.TvTypeList.Add("请选择对接类型");
            this.ItvSystemSeting.SelectTvType = "请选择对接类型";
            this.ItvSystemSeting.TvTypeList.Add(ItvSystmTypeEnum.瑞华视.ToString());
            this.ItvSystemSeting.TvTypeList.Add(ItvSystmTypeEnum.IPTV.ToString()); ;
            this.ItvSystemSeting.TvTypeList.Add(ItvSystmTypeEnum.华视饭店icp.ToString());
            this.ItvSystemSeting.TvTypeList.Add(ItvSystmTypeEnum.Echome.ToString());
            this.ItvSystemSeting.TvTypeList.Add(ItvSystmTypeEnum.Echome_MCT.ToString());

            ItvSystem checkSystem = ServiceConnect.HotelConnect.GetItvIsReboot(new ItvSystem() { HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
            if (checkSystem.TypeName != null)
            {
                this.ItvSystemSeting.isReboot = checkSystem.IsOpen;
                this.ItvSystemSeting.SelectTvType = checkSystem.TypeName;

                this.ItvSystemSeting.Address = checkSystem.Address;
                this.ItvSystemSeting.Port = checkSystem.Port;
                // Only the ITV section copies ChainID, GroupID and Key from its record.
                this.ItvSystemSeting.ChainID = checkSystem.ChainID;
                this.ItvSystemSeting.GroupID = checkSystem.GroupID;
                this.ItvSystemSeting.Key = checkSystem.Key;
            }
            #endregion

            #region 导航系统设置内容

            NavigationSeting = new NavigationSeting();
            this.NavigationSeting.NavigationTypeList.Clear();
            this.NavigationSeting.NavigationTypeList.Add("请选择对接类型");
            this.NavigationSeting.NavigationTypeList.Add(NavigaionSystem.晶点.ToString());
            this.NavigationSeting.SelectNavigationType = "请选择对接类型";

            NaviGationSystem checkNaviGationSystem = ServiceConnect.HotelConnect.GetNaviGationIsReboot(new NaviGationSystem() { HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
            if (checkNaviGationSystem.TypeName != null)
            {
                this.NavigationSeting.isReboot = checkNaviGationSystem.IsOpen;
                this.NavigationSeting.SelectNavigationType = checkNaviGationSystem.TypeName;
                this.NavigationSeting.Address = checkNaviGationSystem.Address;
                this.NavigationSeting.Port = checkNaviGationSystem.Port;
            }

            #endregion

            #region 公安状态初始化

            // Police types come from the server instead of an enum, so the list shows whatever
            // GetGongAnTypes returns.
            Policesetting = new PoliceSetting();


            this.Policesetting.PoliceTypeList.Clear();
            //公安类型列表
            List<string> list = ServiceConnect.HotelConnect.GetGongAnTypes();
            // The prompt is added after the fetch but before the loop, so it always sits first,
            // ahead of the server's entries.
            this.Policesetting.PoliceTypeList.Add("请选择对接类型");
            foreach (var li in list)
            {
                this.Policesetting.PoliceTypeList.Add(li);
            }


            // This falls back to the prompt only if the new PoliceSetting leaves the selection
            // blank.
            if (string.IsNullOrWhiteSpace(Policesetting.SelectPoliceType))
            {
                Policesetting.SelectPoliceType = "请选择对接类型";
            }
            //获取



            var policetype = new ApiPoliceType();

            // GetHaveconfigName returns the name of the hotel's saved police config; an empty or
            // null result leaves the prompt selected.
            string configname = ServiceConnect.HotelConnect.GetHaveconfigName(((THUser)Common.User.GetUser()).HotelCode);

            //先去判断有没有配置
            if (!string.IsNullOrEmpty(configname))
            {
                Policesetting.SelectPoliceType = configname;
            }

            // The full config is fetched only when a real type is selected, and it is fetched by
            // that name. For example, a saved name "X" leads to Getconfig("X", hotelCode).
            if (Policesetting.SelectPoliceType != "请选择对接类型")
            {
                policetype = ServiceConnect.HotelConnect.Getconfig(Policesetting.SelectPoliceType, ((THUser)Common.User.GetUser()).HotelCode);
                Policesetting.isReboot = policetype.IsOpen;
                Policesetting.SelectPoliceType = policetype.TypeName;
                // Each police field comes wrapped in its own object, so the value is read one
                // level down, for example Ipaddress.ipaddress and Port.port.
                Policesetting.Address = policetype.Ipaddress.ipaddress;
                Policesetting.Port = policetype.Port.port;
                Policesetting.Hotelid = policetype.HotelId.hotelId;
                Policesetting.Pamram1 = policetype.Pamram1.pamram1;
                Policesetting.Pamram2 = policetype.Pamram2.pamram2;
                Policesetting.Pamram3 = policetype.Pamram3.pamram3;
                Policesetting.Pamram4 = policetype.Pamram4.pamram4;
                Policesetting.Pamram5 = policetype.Pamram5.pamram5;
                Policesetting.Pamram6 = policetype.Pamram6.pamram6;
                Policesetting.Pamram7 = policetype.Pamram7.pamram7;
            }


            #endregion

            //手机控制客房系统
            LockMobileSeting = new LockMobileSeting();
            // The mobile lock list has the prompt plus fourteen type names, in the order shown.
            this.LockMobileSeting.LmTypeList.Clear();
            this.LockMobileSeting.LmTypeList.Add("请选择对接类型");
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.智锁.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.iRoom.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.松下.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.万豪盛.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.微锁联盐.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.万住.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.万住2.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.雄迈.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.智捷联.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.美盾.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.万达铂涛.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.开门宝.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.万达铂涛2.ToString());
            this.LockMobileSeting.LmTypeList.Add(LockMobileEnum.美团.ToString());
            this.LockMobileSeting.SelectLmType = "请选择对接类型";

            // Despite its name, GetLockMSystemByMeiTuan is the single source for the saved mobile
            // lock record, whatever its type.
            var lms = ServiceConnect.HotelConnect.GetLockMSystemByMeiTuan(new LockMobileSystem() { HotelCode = ((THUser)Common.User.GetUser()).HotelCode });

            if (((LockMobileSystem)lms).TypeName != null)
            {
                // For 万住, 万住2 and 雄迈 the record carries merchant and POI identifiers (partnerId,
                // bizAccountId, bizLogin, city code and name), and Address and ReadCardId are not
                // copied.
                if (((LockMobileSystem)lms).TypeName == Model.LockMSystem.LockMobileEnum.万住.ToString() || ((LockMobileSystem)lms).TypeName == Model.LockMSystem.LockMobileEnum.万住2.ToString() 
                    || ((LockMobileSystem)lms).TypeName == Model.LockMSystem.LockMobileEnum.雄迈.ToString())
                {
                    this.LockMobileSeting.isReboot = ((LockMobileSystem)lms).IsOpen;
                    this.LockMobileSeting.SelectLmType = ((LockMobileSystem)lms).TypeName;
                    this.LockMobileSeting.HotelId = ((LockMobileSystem)lms).HotelId;
                    this.LockMobileSeting.URL = lms.URL;
                    this.LockMobileSeting.partnerId = lms.partnerId;
                    this.LockMobileSeting.bizAccountId = lms.bizAccountId;
                    this.LockMobileSeting.bizLogin = lms.bizLogin;
                    this.LockMobileSeting.cityAdCode = lms.cityAdCode;
                    this.LockMobileSeting.cityName = lms.cityName;
                    this.LockMobileSeting.poiId = lms.poiId;
                    this.LockMobileSeting.poiName = lms.poiName;
                    this.LockMobileSeting.appid = lms.appid;
                    this.LockMobileSeting.TokenKey = ((LockMobileSystem)lms).Tokenkey;
                    this.LockMobileSeting.app_secret = lms.app_secret;
                }
                else
                {
                    // For every other type, Address and ReadCardId are copied along with the app
                    // and POI fields, but the merchant login fields are not.
                    this.LockMobileSeting.isReboot = ((LockMobileSystem)lms).IsOpen;
                    this.LockMobileSeting.SelectLmType = ((LockMobileSystem)lms).TypeName;
                    this.LockMobileSeting.Address = ((LockMobileSystem)lms).Address;
                    this.LockMobileSeting.HotelId = ((LockMobileSystem)lms).HotelId;
                    this.LockMobileSeting.TokenKey = ((LockMobileSystem)lms).Tokenkey;
                    this.LockMobileSeting.ReadCardId = ((LockMobileSystem)lms).ReadCardId;
                    this.LockMobileSeting.URL = lms.URL;
                    this.LockMobileSeting.appid = lms.appid;
                    this.LockMobileSeting.app_secret = lms.app_secret;
                    this.LockMobileSeting.poiId = lms.poiId;
                    this.LockMobileSeting.poiName = lms.poiName;
                }
            }

            #region 携住PMS设置

            XiezhuSetting = new XiezhuSetting();
            this.XiezhuSetting.XiezhuTypeList.Clear();
            this.XiezhuSetting.XiezhuTypeList.Add("请选择对接类型");
            this.XiezhuSetting.XiezhuTypeList.Add(XiezhuEnum.携住.ToString());
            this.XiezhuSetting.SelectXiezhuType = "请选择对接类型";

            // The Xiezhu record supplies on/off, type, URL, user name and password.
            XiezhuSystem ss = ServiceConnect.HotelConnect.GetXiezhuSystem(new XiezhuSystem() { HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
            if (ss.TypeName != null)
            {
                this.XiezhuSetting.isReboot = ss.IsOpen;
                this.XiezhuSetting.SelectXiezhuType = ss.TypeName;
                this.XiezhuSetting.Url = ss.Url;
                this.XiezhuSetting.Username = ss.Username;
                this.XiezhuSetting.Password = ss.Password;
            }

            #endregion

            #region 电子签名
            eSignSetting = new ESignSetting();
            this.eSignSetting.ESignTypeList.Clear();
            this.eSignSetting.ESignTypeList.Add("请选择对接类型");
            this.eSignSetting.ESignTypeList.Add(ESignEnum.山石.ToString());
            this.eSignSetting.SelectESignType = "请选择对接类型";

            ESignSystem esS = ServiceConnect.HotelConnect.GetESignSystem(new ESignSystem() { HotelCode = ((THUser)Common.User.GetUser()).HotelCode });
            if (esS.TypeName != null)
            {
                // Only the on/off state and the type name are restored for e-signature; there are
                // no connection fields.
                this.eSignSetting.isReboot = esS.IsOpen;
                this.eSignSetting.SelectESignType = esS.TypeName;
            }
            #endregion

            #region 财务
            FinancialSeting = new Model.FinancialSystem.FinancialSeting();
            this.FinancialSeting.FinancialTypeList.Clear();
            this.FinancialSeting.FinancialTypeList.Add("请选择对接类型");
            this.FinancialSeting.FinancialTypeList.Add(FinancialSystemTypeEnum.金财.ToString());
            this.FinancialSeting.SelectFinancialType = "请选择对接类型";

            // A server-side settings object with only HotelCode set is used as the query, and the
            // reply comes back as the same type.
            MELREVIO.Server.NewModel.Common.FinancialSeting fS = new MELREVIO.Server.NewModel.Common.FinancialSeting();
            fS.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            MELREVIO.Server.NewModel.Common.FinancialSeting financialSeting = ServiceConnect.HotelConnect.GetFinancialSeting(fS);

            if (financialSeting.TypeName != null)
            {
                this.FinancialSeting.isReboot = financialSeting.IsOpen;
                this.FinancialSeting.SelectFinancialType = financialSeting.TypeName;
                this.FinancialSeting.Address = financialSeting.Address;
                // Same parameter mapping as guest control: Parameter4 is the password, and
                // Parameter1 to Parameter3 are database, user id and port.
                this.FinancialSeting.Password = financialSeting.Parameter4;
                this.FinancialSeting.DataBase = financialSeting.Parameter1;
                this.FinancialSeting.Userid = financialSeting.Parameter2;
                this.FinancialSeting.Port = financialSeting.Parameter3;
            }
            #endregion

            #region 停车场设置
            ParkSeting = new Model.ParkSystem.ParkSeting();
            this.ParkSeting.ParkTypeList.Clear();
            this.ParkSeting.ParkTypeList.Add("请选择对接类型");
            this.ParkSeting.ParkTypeList.Add(ParkSystemTypeEnum.信源天下.ToString());
            this.ParkSeting.SelectParkType = "请选择对接类型";

            MELREVIO.Server.NewModel.Common.ParkSeting pS = new MELREVIO.Server.NewModel.Common.ParkSeting();
            pS.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            // The parking lookup follows the finance pattern exactly, including the Parameter1 to
            // Parameter4 mapping below.
            MELREVIO.Server.NewModel.Common.ParkSeting parkSeting = ServiceConnect.HotelConnect.GetParkSeting(pS);

            if (parkSeting.TypeName != null)
            {
                this.ParkSeting.isReboot = parkSeting.IsOpen;
                this.ParkSeting.SelectParkType = parkSeting.TypeName;
                this.ParkSeting.Address = parkSeting.Address;
                this.ParkSeting.Password = parkSeting.Parameter4;
                this.ParkSeting.DataBase = parkSeting.Parameter1;
                this.ParkSeting.Userid = parkSeting.Parameter2;
                this.ParkSeting.Port = parkSeting.Parameter3;
            }
            #endregion
        
        }
    }
}
