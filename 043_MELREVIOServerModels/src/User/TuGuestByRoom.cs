/*
 * Pairs a room number, a room code and an order number with a TUGuest in a bindable view model.
 * Setters store the value and call RaisePropertyChanged without comparing or tracking changes.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
    [Serializable()]
    public class TuGuestByRoom : BaseViewModel
    {
        public TuGuestByRoom()
        {            
            _roomnum = null;
            _tuguest = null;
            _orderno = null;
            _roomcode = null;
        }
        #region 自定义属性
        private string _roomnum;
        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNum
        {
            get { return _roomnum; }
            set
            {
                this._roomnum = value;
                this.RaisePropertyChanged("RoomNum");
            }
        }

        private string _roomcode;
        /// <summary>
        /// 房型
        /// </summary>
        public string RoomCode
        {
            get { return _roomcode; }
            set
            {
                this._roomcode = value;
                this.RaisePropertyChanged("RoomCode");
            }
        }

        private string _orderno;
        /// <summary>
        /// 订单单号
        /// </summary>
        public string OrderNo
        {
            get { return _orderno; }
            set
            {
                this._orderno = value;
                this.RaisePropertyChanged("OrderNo");
            }
        }

        private TUGuest _tuguest;
        /// <summary>
        /// 顾客信息
        /// </summary>
        public TUGuest TuGuest
        {
            // Reading the property while the field is null creates and stores a new TUGuest, so
            // the getter never returns null, even right after TuGuest is set to null. That
            // creation writes the field directly and raises no property-changed call.
            get { return _tuguest ?? (_tuguest = new TUGuest()); }
            set
            {
                this._tuguest = value;
                this.RaisePropertyChanged("TuGuest");
            }
        }
        #endregion
    }
}
