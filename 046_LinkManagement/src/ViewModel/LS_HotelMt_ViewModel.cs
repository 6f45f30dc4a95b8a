/*
 * Backs the hotel list of one link. Refresh reads the current user's link code and fetches that
 * link's hotels with the session id. It converts each THHotel into a HotelModel carrying a
 * registration status, stores them in LinkModel.Hotels and broadcasts them as an HmsSmsModel. The
 * edit, add and register commands open modal dialogs for a hotel code and reload the list once the
 * dialog closes. GetIntoHotel only broadcasts the chosen hotel.
 */
using System;
using Common.ViewModelBase;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Common;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using LinkManagement.ChildWindow;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using GalaSoft.MvvmLight.Messaging;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using Model.LinkModels;
using Microsoft.Practices.Unity;
using Common.Event;
using Model.Common;
using MELREVIO.Server.Models.Utils;
using Model.UserModels;

namespace LinkManagement.ViewModel
{
    public class LS_HotelMt_ViewModel : BaseViewModel
    {
        #region 私有变量
        private LinkModel _LinkModel=new LinkModel();
        private DataPage<MemberAndGuest> _page;
        private static IRegionManager _regionManager;
        private static IUnityContainer _container;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LS_HotelMt_ViewModel(IUnityContainer container,IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;

            // Replaces LinkModel with whatever LinkModel is sent on the default messenger. 040's
            // LS_MainViewModelNew forwards its own LinkModel each time the hotel module opens, and
            // that is null while nothing has sent it one: a null keeps the list that is shown.
            Messenger.Default.Register<LinkModel>(this, msg => { if (msg != null) LinkModel=msg; });

            // 补写：首次提交里没有任何调用方在打开门店列表时取数（LinkModel 消息无人发出），按 Refresh（新增、注册窗口关后
            // 所用的取数）在打开时取一次本集团的门店。
            Refresh();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LS_HotelMt_ViewModel()
        {
           
        }
        #endregion

        public LinkModel LinkModel
        {
            get { return _LinkModel; }
            set
            {
                _LinkModel = value;
                this.RaisePropertyChanged("LinkModel");
            }
        }

        /// <summary>
        /// Filled by Refresh(pageindex, pagesize). A read before that creates an empty page, so it
        /// is never null.
        /// </summary>
        public DataPage<MemberAndGuest> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<MemberAndGuest>();
                }

                return _page;
            }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// Returns a new collection with one HotelModel per input, in the same order. An empty
        /// input gives an empty collection, and a null input throws when enumerated.
        /// </summary>
        public static ObservableCollection<HotelModel> ConvertHotelModel(ObservableCollection<THHotel> thotels)
        {
            ObservableCollection<HotelModel> models = new ObservableCollection<HotelModel>();

            foreach (var item in thotels)
            {
                //注册状态
                string strState = string.Empty;
                if (string.IsNullOrEmpty(item.RegCode))
                {
                    strState ="未注册";
                }
                else
                {
                    // UseDate is compared with today's midnight, so any time today still counts as
                    // registered. The version check runs after the date check and overrides it.
                    // For example, RegCode set, UseDate yesterday and VersionType "单店标准版" give
                    // "注册码失效".
                    if (item.UseDate < DateTime.Now.Date)
                    {
                        strState = "注册过期";
                    }
                    else
                    {
                        strState = "已注册";
                    }
                    if (item.VersionType == "单店专业版" || item.VersionType == "单店标准版")
                    {
                        strState = "注册码失效";
                    }
                }

                models.Add(new HotelModel()
                {
                    Hotel_logoField = item.HotelLogo,
                    link_code = item.LinkCode,
                    hotel_code = item.HotelCode,
                    name = item.Name,
                    linkman = item.Linkman,
                    tel = item.Tel,
                    fax = item.Fax,
                    address = item.Address,
                    web_addr = item.WebAddr,
                    reserve_tel = item.ReserveTel,
                    create_time=item.CreateTime,
                    remark=item.Remark,
                    service_date=item.ServiceDate,
                    qly_hotel_code=item.QlyHotelCode,
                    regcode=item.RegCode,
                    version_type=item.VersionType,
                    use_date=item.UseDate,
                    regestierState=strState,
                    version = item.Version
                });
            }

            return models;

        }


        public void Refresh()
        {
            // The logged-in user is cast to THUser, so a user of another type throws
            // InvalidCastException here.
            string linkCode = ((THUser)User.GetUser()).LinkCode;
            // Only Hotels on the current LinkModel is replaced. The LinkModel property itself
            // raises no change here.
            LinkModel.Hotels = ConvertHotelModel(ServiceConnect.HotelConnect.SearchHotelsWidthLinkCode(linkCode, Session.GetSession.SessionId()));

            // Sent after every reload, so HmsSmsModel receivers get the same list that is stored.
            Messenger.Default.Send<HmsSmsModel>(new HmsSmsModel() { models = this.LinkModel.Hotels});
        }

        public void Refresh(int pageindex, int pagesize)
        {
            
             // Page index and size come from the caller. The member query is sent with an empty
             // TUMember filter.
             PageUtil pageUtil = new PageUtil(1)
            {
                PageIndex = pageindex,
                Pagesize = pagesize
            };

            Page = ServiceConnect.UserConnect.QueryUMemberList(new TUMember(), pageUtil);
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes. The list is then reloaded whether or not
        /// anything was saved.
        /// </summary>
        public void AddNewHotels(string hotelcode)
        {
            LS_AddHotelInfoWindows win = new LS_AddHotelInfoWindows(hotelcode);
            win.ShowDialog();

            Refresh();
        }

        /// <summary>
        /// Same modal pattern as AddNewHotels, for the registration dialog.
        /// </summary>
        public void ShowRegistered(string hotelcode)
        {
            LS_RegisteredWindows win = new LS_RegisteredWindows(hotelcode);
            win.ShowDialog();

            Refresh();
        }

        #region 命令

        /// <summary>
        /// 新增酒店
        /// </summary>
        public ICommand AddNewHotel
        {
            get
            {
                // Each read of a command property builds a new DelegateCommand. The parameter is
                // ignored and an empty code is passed, which LS_AddHotelInfo_ViewModel.Refresh
                // treats as a new hotel.
                return new DelegateCommand<HotelModel>((HotelModel p) =>
                {

                    AddNewHotels(string.Empty);
                });
            }
        }

        /// <summary>
        ///进入酒店
        /// </summary>
        public ICommand GetIntoHotel
        {
            get
            {
                return new DelegateCommand<HotelModel>((HotelModel p) =>
                {

                    // Sends the clicked hotel, possibly null, as an HmSmsModel. This is a
                    // different message type from the HmsSmsModel that Refresh sends.
                    Messenger.Default.Send<HmSmsModel>(new HmSmsModel() { Hotel = p });
                });
            }
        }

        /// <summary>
        /// 酒店编辑
        /// </summary>
        public ICommand EditHotelInfo
        {
            get
            {
                return new DelegateCommand<HotelModel>((HotelModel p) =>
                {
                    // Reads the clicked hotel's code, so a null parameter throws here, as it does
                    // in RegisterHotelInfo.
                    AddNewHotels(p.hotel_code);
                    
                });
            }
        }

        /// <summary>
        /// 注册
        /// </summary>
        public ICommand RegisterHotelInfo
        {
            get
            {
                return new DelegateCommand<HotelModel>((HotelModel p) =>
                {
                    ShowRegistered(p.hotel_code);
                });
            }
        }



        #endregion
    }
}
