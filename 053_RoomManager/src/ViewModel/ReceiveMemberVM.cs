/*
 * Loads the receptionists of the logged-in user's hotel into a selectable list. It preselects the
 * one whose UserId matches the room's current ReceiveMember and remembers that person's name. Once
 * the view has changed SelectRecive, WriteLogs saves one check-in log entry describing the change
 * from the remembered name to the new selection. The order number, room number, room code and the
 * room's _name are copied from the RoomMinStateModel in the constructor, and WriteLogs reuses
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using Common;
using Model.RoomModels;
using RoomManager.ChildWindow;
using Common.Event;
using Model;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Shared.Utils;
using Model.Common;
using Model.HotelModels;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.Room;
using Telerik.Windows.Data;
using GalaSoft.MvvmLight;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.Models.User;


namespace RoomManager.ViewModel
{
    public class ReceiveMemberVM : BaseViewModel, INotifyPropertyChanged
    {
        private string _orderNo;
        private string _RoomNo;
        public string _RoomCode;
        private DateTime _InTimes;
        private DateTime _OutTimes;
        private List<ReceiveModel> _ReciveList;
        private ReceiveModel _SelectRecive;
        /// <summary>
        /// Name of the receive member that was selected when the view model was built. It stays
        /// empty when no list entry matched, and it is the "from" value in the log text.
        /// </summary>
        private string _oldRecive = string.Empty;
        private string _username = string.Empty;
        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="minroom">房间信息</param>
        public ReceiveMemberVM(RoomMinStateModel minroom)
        {
            this.orderNo = minroom._order_no;
            this.RoomNo = minroom._room_no;
            this.RoomCode = minroom._room_code;
            this._username = minroom._name;
            ReciveList = new List<ReceiveModel>();
            // Query template: only receptionist users (IsReceptionist = 1) of the logged-in user's
            // hotel are requested. The service call runs synchronously inside the constructor.
            THUser _hotelReceptionist = new THUser();
            _hotelReceptionist.IsReceptionist = 1;
            _hotelReceptionist.HotelCode = ((THUser)User.GetUser()).HotelCode;
            foreach (var item in ServiceConnect.WareHouseConnect.SearchHUser(_hotelReceptionist))
            {
                // Each returned user becomes a ReceiveModel that carries only its UserId and Name,
                // kept in the order the service returned them.
                ReceiveModel _model = new ReceiveModel();
                _model.Usid = item.UserId;
                _model.Name = item.Name;
                ReciveList.Add(_model);
            }
            // FirstOrDefault yields null when ReceiveMember matches no listed UserId, for example
            // when the current member is not among the receptionists returned for this hotel; in
            // that case nothing is preselected.
            SelectRecive = ReciveList.Where(cc => cc.Usid == minroom.ReceiveMember).FirstOrDefault();
            if (SelectRecive !=null)  //这里赋值为修改前的接单员 写入日志用
            {
                _oldRecive = SelectRecive.Name;
            }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderNo
        {
            get { return this._orderNo; }
            set
            {
                this._orderNo = value;
                this.RaisePropertyChanged("orderNo");
            }
        }

        /// <summary>
        /// 房间编号
        /// </summary>
        public string RoomNo
        {
            get { return _RoomNo; }
            set
            {
                _RoomNo = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// 房间Code
        /// </summary>
        public string RoomCode
        {
            get { return _RoomCode; }
            set
            {
                _RoomCode = value;
            }
        }

        /// <summary>
        /// 预计入住时间
        /// </summary>
        public DateTime InTimes
        {
            get { return this._InTimes; }
            set
            {
                this._InTimes = value;
                this.RaisePropertyChanged("InTimes");
            }
        }


        /// <summary>
        /// 预计离店时间
        /// </summary>
        public DateTime OutTimes
        {
            get { return this._OutTimes; }
            set
            {
                this._OutTimes = value;
                this.RaisePropertyChanged("OutTimes");
            }
        }

        /// <summary>
        /// 接单员集合
        /// </summary>
        public List<ReceiveModel> ReciveList
        {
            get { return this._ReciveList; }
            set
            {
                this._ReciveList = value;
                this.RaisePropertyChanged("ReciveList");
            }
        }
        /// <summary>
        /// 选择的
        /// </summary>
        public ReceiveModel SelectRecive
        {
            get { return this._SelectRecive; }
            set
            {
                this._SelectRecive = value;
                this.RaisePropertyChanged("SelectRecive ");
            }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        public void WriteLogs()
        {
            // Builds one TUCheckInLog from the order number, the logged-in user's name, IP and
            // hotel code, the current time, and the room data captured by the constructor.
            // SelectRecive.Name is read without a null check, so a receptionist must be selected
            // before this is called.
            TUCheckInLog _log = new TUCheckInLog { OrderNo = this.orderNo };
            string Hotelcode = ((THUser)Common.User.GetUser()).HotelCode;               
             _log.Creater = ((THUser)Common.User.GetUser()).Name;
             _log.CreateTime = DateTime.Now;
             _log.Ip = ((THUser)Common.User.GetUser()).Ip;
             _log.Name = _username;
             _log.RoomNo = this.RoomNo;
             // BusinessType and Bigbusinesstype are fixed codes, written unchanged on every log
             // this method produces.
             _log.BusinessType = "Y6-5";//写死
             _log.HotelCode = Hotelcode;
             _log.Bigbusinesstype = "Y6";
             // For an old member "A" changed to "B", the detail reads 其他:(修改接单员(结果:由A 修改为:B)).
             // When nothing was preselected, the part after 由 is empty.
             _log.BusinessDetail = string.Format("其他:(修改接单员(结果:由{0} 修改为:{1}))", _oldRecive, SelectRecive.Name);
             ServiceConnect.UserConnect.SaveUCheckInLog(_log);                    
        }
    }
}
