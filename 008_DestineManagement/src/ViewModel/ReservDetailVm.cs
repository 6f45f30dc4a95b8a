/*
 * Shows the details of one reservation taken from a DestineManagementBusModel. The constructor
 * copies the reserve, its rooms, the customer and the pricing standard's name, and turns the
 * standard type code into one of four pricing flags. It also calls the warehouse service to find
 * the salesman's name. ShowCheckInInfo fills in check-in details for each reserved room that has
 * none yet, with one user-service query per such room.
 */
using Common.ViewModelBase;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using System.Collections.ObjectModel;
using System.Collections;
using System.Linq;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.BussinessModel.Guest;

namespace DestineManagement.ViewModel
{
    public class ReservDetailVm : BaseViewModel
    {
        private string userName;

        /// <summary>
        /// The constructor assigns through the property setters, so the Daynum adjustment in
        /// _Reserve applies to the model's reserve. Only StandardName is copied into this view
        /// model's own CheckInStandard.
        /// </summary>
        public ReservDetailVm(DestineManagementBusModel model)
        {
            this._SelectStandard.StandardName = model._SelectStandard.StandardName;
            this._Reserve = model._Reserve;
            this._ReserveRoomList = model._ReserveRoomList;
            this._SelectCustomer = model._SelectCustomer;
            // StandardType "1" to "4" sets exactly one flag; any other value, or null, leaves all
            // four false.
            switch (model._Reserve.StandardType)
            {
                case "1":
                    NormalStandard = true;
                    break;
                case "2":
                    HourStandard = true;
                    break;
                case "3":
                    PreferentialStandard = true;
                    break;
                case "4":
                    FreeStandard = true;
                    break;
            }
            // The salesman is looked up only when the reserve names one; if no user matches,
            // UserName stays null.
            if (!string.IsNullOrEmpty(_Reserve.Salesman))
            {
                // Filters users by UserId equal to the salesman code and takes the first match;
                // this service call runs inside the constructor.
                var user = ServiceConnect.WareHouseConnect.SearchHUser(new MELREVIO.Server.Models.Hotel.THUser { UserId = this._Reserve.Salesman })
                .FirstOrDefault();
                if (user != null)
                {
                    UserName = user.Name;
                }
            }
        }
        /// <summary>
        /// 销售员工号
        /// </summary>
        public string UserName { get => userName; set { userName = value; this.RaisePropertyChanged("UserName"); } }



        private TUReserve _reserve;
        public TUReserve _Reserve
        {
            get
            {
                if (_reserve == null)
                {
                    _reserve = new TUReserve();
                }
                return _reserve;
            }
            set
            {
                _reserve = value;
                // A Daynum of 0 is stored as 1 before the change is raised, so a reserve loaded
                // with 0 days shows and keeps 1 day.
                if (_reserve.Daynum == 0)
                {
                    _reserve.Daynum = 1;
                }
                this.RaisePropertyChanged("_Reserve");
            }
        }
        private ObservableCollection<ResserveRoomModel> _reserveroomlist;
        public ObservableCollection<ResserveRoomModel> _ReserveRoomList
        {
            get
            {
                if (_reserveroomlist == null)
                {
                    _reserveroomlist = new ObservableCollection<ResserveRoomModel>();
                }
                return _reserveroomlist;
            }
            set
            {
                _reserveroomlist = value;
                this.RaisePropertyChanged("_ReserveRoomList");
            }
        }

        private CheckInStandard _selectstandard;

        /// <summary>
        /// Created on first read so the constructor can set StandardName without a null check.
        /// </summary>
        public CheckInStandard _SelectStandard { get => _selectstandard ?? (_selectstandard = new CheckInStandard()); set { _selectstandard = value; this.RaisePropertyChanged("_SelectStandard"); } }

        private bool _hourStandard;
        /// <summary>
        /// 小时计价
        /// </summary>
        public bool HourStandard
        {
            get => _hourStandard;
            set { _hourStandard = value; this.RaisePropertyChanged("_SelectStandard"); }
        }



        private bool _NormalStandard;
        /// <summary>
        /// 正常价格
        /// </summary>
        public bool NormalStandard
        {
            get => _NormalStandard;
            set { _NormalStandard = value; this.RaisePropertyChanged("NormalStandard"); }
        }
        private bool _PreferentialStandard;
        /// <summary>
        /// 优惠价格
        /// </summary>
        public bool PreferentialStandard
        {
            get => _PreferentialStandard;
            set { _PreferentialStandard = value; this.RaisePropertyChanged("PreferentialStandard"); }
        }

        private bool _FreeStandard;
        /// <summary>
        /// 免费价格
        /// </summary>
        public bool FreeStandard
        {
            get => _FreeStandard;
            set { _FreeStandard = value; this.RaisePropertyChanged("FreeStandard"); }
        }

        private CheckInCustomer _selectCustomer;
        public CheckInCustomer _SelectCustomer { get => _selectCustomer ?? (_selectCustomer = new CheckInCustomer()); set { _selectCustomer = value; this.RaisePropertyChanged("_SelectCustomer"); } }



        private bool _showCKInfo;
        /// <summary>
        /// 显示入住信息
        /// </summary>
        public bool ShowCKInfo
        {
            get => _showCKInfo;
            set
            {
                _showCKInfo = value;
                this.RaisePropertyChanged("ShowCKInfo");
            }
        }


        /// <summary>
        /// A room is queried only when its check-in name, room number and room title are all null,
        /// and it is matched by the current user's hotel code and the room's OrderNo. The first
        /// result fills all three fields. Rooms with no result stay empty and are queried again on
        /// the next call, while filled rooms are skipped.
        /// </summary>
        public void ShowCheckInInfo()
        {
            if (_ReserveRoomList.Any())
            {
                // The loop runs over a copy made by ToList, and it only updates fields on each
                // room, so the collection itself is left as it is.
                _ReserveRoomList.ToList().ForEach(x =>
                {
                    if (x.CheckInName == null && x.CheckInRoomNo == null && x.CheckInRoomTitle == null)
                    {
                        var list = ServiceConnect.UserConnect.SearchCheckInOfInfo(new System.Collections.Hashtable
                            { {"HotelCode",((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode },
                            {"OrderNo",x._ReserveRoom.OrderNo } });
                        if (list.FirstOrDefault() != null)
                        {
                            x.CheckInName = list.FirstOrDefault().CheckInName;
                            x.CheckInRoomNo = list.FirstOrDefault().CheckInRoomNo;
                            x.CheckInRoomTitle = list.FirstOrDefault().CheckInRoomTitle;
                        }
                    }
                });
            }
        }


    }
}
