/*
 * Holds one room-occupancy record as plain mutable properties: hotel identity, room and building
 * location, guest identity and contact details, stay dates, room-move details, an order number, a
 * push channel and an optional guest list. No property checks or derives anything. Each getter
 * returns exactly what its setter last stored, so callers fill the object field by field and read
 * it back unchanged. The constructor starts every value at null, so an unset field reads as null
 * rather than as an empty string or a default date.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Server.Common;

public class AddressBook
{
    /// <summary>
    /// Each assignment below restates the default for a reference or nullable field. The two
    /// room-id lines go through the public setters, which store straight into their backing fields,
    /// so the result is the same.
    /// </summary>
    public AddressBook()
    {
        this._state = null;
        this._roomID = null;
        this._RooMNO = null;
        this._sex = null;
        this._Mobile = null;
        this._ArrDate = null;
        this._DepDate = null;
        this._oldroom = null;
        this._newroom = null;
        this._guestname = null;
        this._certno = null;
        this.oldroomid = null;
        this.newroomid = null;

        this._hotelcode = null;
        this._hotelname = null;

        _optator = null;
        
        _checkouttime = null;
        _checkindate = null;
        _checkoutdate = null;
        _orderNo = null;
        _building = null;
        _floor = null;
        _pushType = null;

        _guestList = null;
     }

    /// <summary>
    /// Stays null until a caller assigns a list, so readers must handle null rather than expect an
    /// empty list.
    /// </summary>
    List<guestList> _guestList;
    public List<guestList> guestList
    {
        get { return this._guestList; }
        set { this._guestList = value; }
    }

    string _pushType;
    /// <summary>
    /// 推送渠道
    /// </summary>
    public string PushType
    {
        get { return this._pushType; }
        set { this._pushType = value; }
    }

    string _building;
    /// <summary>
    /// 楼栋
    /// </summary>
    public string Building
    {
        get { return this._building; }
        set { this._building = value; }
    }
    string _floor;
    /// <summary>
    /// 楼层
    /// </summary>
    public string Floor
    {
        get { return this._floor; }
        set { this._floor = value; }
    }

    string _orderNo;
    /// <summary>
    /// 订单号
    /// </summary>
    public string orderNo
    {
        get { return this._orderNo; }
        set { this._orderNo = value; }

    }

    /// <summary>
    /// This field is public, so it and the Checkouttime property are two ways to reach the same
    /// value, and a write through either one is seen by both.
    /// </summary>
    public DateTime? _checkouttime;
    /// <summary>
    /// 结束时间
    /// </summary>
    public DateTime? Checkouttime
    {
        get { return this._checkouttime; }
        set { this._checkouttime = value; }
    }

    DateTime? _checkoutdate;
    /// <summary>
    /// 离店时间
    /// </summary>
    public DateTime? Checkoutdate
    {
        get { return this._checkoutdate; }
        set { this._checkoutdate = value; }
    }

    DateTime? _checkindate;
    /// <summary>
    /// 入住时间
    /// </summary>
    public DateTime? Checkindate
    {
        get { return this._checkindate; }
        set { this._checkindate = value;}
    }


    /// <summary>
    /// 操作人id
    /// </summary>
    string _optator;
    public string Optator
    {
        get { return this._optator; }
        set { this._optator = value; }
    }

    string _hotelcode;
    /// <summary>
    /// 酒店编码
    /// </summary>
    public string HotelCode
    {
        get { return this._hotelcode; }
        set { this._hotelcode = value; }
    }

    string _hotelname;

    public string HotelName
    {
        get { return this._hotelname; }
        set { this._hotelname = value; }
    }


		/// <summary>
		/// Any string is accepted here, and the create, delete and update values named below are
		/// not checked.
		/// </summary>
		private string _state;
        /// <summary>
        /// 状态 create-创建 delete-删除 update-更新
        /// </summary>
        public string state
        {
            set{ _state = value;}
            get{return _state;}
        }

		/// <summary>
		/// The room id is a nullable number, while oldroomid and newroomid further down are
		/// strings, so the caller has to convert between them.
		/// </summary>
		private long? _roomID;
        public long? roomid
        {
            set{ _roomID = value;}
            get{return _roomID;}
        }

		private string _RooMNO;
        public string roomno
        {
            set{ _RooMNO = value;}
            get{return _RooMNO;}
        }

		private string _guestname;
        public string guestname
        {
            set{ _guestname = value;}
            get{return _guestname;}
        }

		private string _sex;
        public string sex
        {
            set{ _sex = value;}
            get{return _sex;}
        }

		private string _certno;
        public string certno
        {
            set{ _certno = value;}
            get{return _certno;}
        }

		private string _oldroom;
        /// <summary>
        /// 入住前所在房间
        /// </summary>
        public string oldroom
        {
            set{ _oldroom = value;}
            get{return _oldroom;}
        }

		private string _newroom;
        /// <summary>
        /// 所住房间
        /// </summary>
        public string newroom
        {
            set{ _newroom = value;}
            get{return _newroom;}
        }

		/// <summary>
		/// Arrival and departure are nullable DateTime values, and nothing here checks that
		/// departure falls after arrival.
		/// </summary>
		private DateTime? _ArrDate;
        /// <summary>
        /// 抵店日期
        /// </summary>
        public DateTime? arrdate
        {
            set{ _ArrDate = value;}
            get{return _ArrDate;}
        }

		private DateTime? _DepDate;
        /// <summary>
        /// 离店日期
        /// </summary>
        public DateTime? depdate
        {
            set{ _DepDate = value;}
            get{return _DepDate;}
        }


		private string _Mobile;
        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile
        {
            set { _Mobile = value; }
            get { return _Mobile; }
        }

        /// <summary>
        /// newroomid and oldroomid pair with newroom and oldroom above, but nothing here keeps the
        /// ids and the room numbers in step.
        /// </summary>
        string _newroomid;

        public string newroomid
        {
            get { return _newroomid; }
            set { _newroomid = value; }
        }

        string _oldroomid;

        public string oldroomid
        {
            get { return _oldroomid; }
            set { _oldroomid = value; }
        }
}
