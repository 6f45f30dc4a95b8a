/*
 * Prepares the interface settings for three external links: room control, the Ipad registration
 * card and interactive TV. The constructor builds one settings object for each link. It fills each
 * type list with a placeholder entry followed by enum member names. For room control and TV, it
 * then loads the hotel's saved configuration through HotelConnect, keyed by the logged-in user's
 * hotel code. The three on/off flags are not set here, so they start as false, and every property
 * setter raises a change notice for binding.
 */
using Common.ViewModelBase;
using MELREVIO.Client.Services.ServiceConnect;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 接口设置
    /// </summary>
    public class ItvSystemSetingViewModel : BaseViewModel
    {
        #region Constructors

        /// <summary>
        /// 传入信息
        /// </summary>
      
        public ItvSystemSetingViewModel()
        {
            GuestControlSeting = new Model.GuestControlSystem.GuestControlSeting();
            // Clearing first leaves the list holding exactly the placeholder and the six enum
            // names added below, in that order.
            GuestControlSeting.GuestTypeList.Clear();
            GuestControlSeting.GuestTypeList.Add("请选择对接类型");
            GuestControlSeting.GuestTypeList.Add(Model.GuestControlSystem.GuestControlSystemTypeEnum.金房通.ToString());
            GuestControlSeting.GuestTypeList.Add(Model.GuestControlSystem.GuestControlSystemTypeEnum.遵义酒店系统.ToString());
            GuestControlSeting.GuestTypeList.Add(Model.GuestControlSystem.GuestControlSystemTypeEnum.威思达智能科技.ToString());
            GuestControlSeting.GuestTypeList.Add(Model.GuestControlSystem.GuestControlSystemTypeEnum.远御科技.ToString());
            GuestControlSeting.GuestTypeList.Add(Model.GuestControlSystem.GuestControlSystemTypeEnum.西陆电子.ToString());
            GuestControlSeting.GuestTypeList.Add(Model.GuestControlSystem.GuestControlSystemTypeEnum.北京布拓.ToString());
            // The selection is held as a string equal to a list entry; the placeholder stays
            // selected when no saved configuration is found.
            GuestControlSeting.SelectGuestType = "请选择对接类型";
            // Asks for the saved room-control setup with a GuestSystem whose HotelCode comes from
            // the current user cast to THUser; the TV lookup below calls the same method name with
            // an ItvSystem argument instead.
            var model = HotelConnect.GetItvIsReboot(new Server.NewModel.Common.GuestSystem() { HotelCode = ((Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode });
            // A null TypeName is treated as nothing saved, which leaves every field at its default
            // and the placeholder selected.
            if (model.TypeName != null)
            {
                GuestControlSeting.isReboot = model.IsOpen;
                GuestControlSeting.SelectGuestType = model.TypeName;
                GuestControlSeting.Address = model.Address;
                // The generic slots map as Parameter1 to DataBase, Parameter2 to Userid,
                // Parameter3 to Port and Parameter4 to Password.
                GuestControlSeting.Password = model.Parameter4;
                GuestControlSeting.DataBase = model.Parameter1;
                GuestControlSeting.Userid = model.Parameter2;
                GuestControlSeting.Port = model.Parameter3;
            }
            // The Ipad settings get only a type list and the placeholder selection; no saved
            // values are loaded for them in this constructor.
            IpadSystemSeting = new Model.IpadSystem.IpadSystemSeting();
            IpadSystemSeting.IpadTypeList.Clear();
            IpadSystemSeting.IpadTypeList.Add("请选择对接类型");
            IpadSystemSeting.IpadTypeList.Add(Model.IpadSystem.IpadSystemTypeEnum.杰德佳科技.ToString());
            IpadSystemSeting.SelectIpadType = "请选择对接类型";
            ItvSystemSeting = new Model.ItvSystem.ItvSystemSeting();
            ItvSystemSeting.TvTypeList.Clear();
            ItvSystemSeting.TvTypeList.Add("请选择对接类型");
            // Selecting the placeholder before the TV enum names are added does no harm, because
            // the selection is a string and the placeholder is already in the list.
            ItvSystemSeting.SelectTvType = "请选择对接类型";
            ItvSystemSeting.TvTypeList.Add(Model.ItvSystem.ItvSystmTypeEnum.华为.ToString());
            ItvSystemSeting.TvTypeList.Add(Model.ItvSystem.ItvSystmTypeEnum.九联.ToString());
            var modeli = HotelConnect.GetItvIsReboot(new Server.NewModel.Common.ItvSystem() { HotelCode = ((Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode });
            // For TV only IsOpen, TypeName and Address are copied; no parameter slots are read.
            if (modeli.TypeName != null)
            {
                ItvSystemSeting.isReboot = modeli.IsOpen;
                ItvSystemSeting.SelectTvType = modeli.TypeName;
                ItvSystemSeting.Address = modeli.Address;
            }
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// 电视数据
        /// </summary>
        private Model.ItvSystem.ItvSystemSeting _ItvSystemSeting;

        /// <summary>
        /// 接口数据
        /// </summary>
        private Model.GuestControlSystem.GuestControlSeting _GuestControlSeting;

        /// <summary>
        /// ipad登记卡数据
        /// </summary>
        private Model.IpadSystem.IpadSystemSeting _IpadSystemSeting;

        /// <summary>
        /// 开启ipad登记卡
        /// </summary>
        private bool ipadRegister;

        /// <summary>
        /// 开启客控接口
        /// </summary>
        private bool guestControl;

        /// <summary>
        /// 开启ITV
        /// </summary>
        private bool itvSystem;

        #endregion Fields

        #region Properties

        /// <summary>
        /// 电视数据
        /// </summary>
        public Model.ItvSystem.ItvSystemSeting ItvSystemSeting
        {
            get { return _ItvSystemSeting; }
            set
            {
                _ItvSystemSeting = value;
                // Fires only when the whole object is replaced; changes to its inner properties
                // are not announced by this view model.
                RaisePropertyChanged("ItvSystemSeting");
            }
        }

        /// <summary>
        /// 接口数据
        /// </summary>
        public Model.GuestControlSystem.GuestControlSeting GuestControlSeting
        {
            get { return _GuestControlSeting; }
            set
            {
                _GuestControlSeting = value;
                RaisePropertyChanged("GuestControlSeting");
            }
        }

        /// <summary>
        /// ipad登记卡数据
        /// </summary>
        public Model.IpadSystem.IpadSystemSeting IpadSystemSeting
        {
            get { return _IpadSystemSeting; }
            set
            {
                _IpadSystemSeting = value;
                RaisePropertyChanged("IpadSystemSeting");
            }
        }

        /// <summary>
        /// 开启ipad登记卡
        /// </summary>
        public bool IpadRegister
        {
            get { return ipadRegister; }
            set
            {
                ipadRegister = value;
                RaisePropertyChanged("IpadRegister");
            }
        }

        /// <summary>
        /// 开启客控接口
        /// </summary>
        public bool GuestControl
        {
            get { return guestControl; }
            set
            {
                guestControl = value;
                RaisePropertyChanged("GuestControl");
            }
        }

        /// <summary>
        /// 开启ITV
        /// </summary>
        public bool ItvSystem
        {
            get { return itvSystem; }
            set
            {
                itvSystem = value;
                RaisePropertyChanged("ItvSystem");
            }
        }

        #endregion Properties
    }
}
