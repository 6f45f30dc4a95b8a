/*
 * Carries one room-status notice as plain mutable properties: a record id, a creation time, a room
 * number, an operator and a set of status strings. The statuses cover cleaning, do-not-disturb,
 * service, checkout, linen, SOS, box, door and window. Each getter returns what its setter last
 * stored, with no checking or conversion. The constructor sets each nullable value to null and the
 * open flag to false, so a freshly built instance reports no status at all.
 */
using System;

/// <summary>
/// 接收LD通知消息的抄写
/// </summary>
public class MessageByLidu
{
	/// <summary>
	/// RoomNo is not set here, but it still starts null as a field default, so every
	/// reference-typed value begins null.
	/// </summary>
	public MessageByLidu()
	{
		this._Id = null;
		this._Creatime = null;
		this._Clear_status = null;
		this._DND_status = null;
		this._Serve_state = null;
		this._CheckOut_state = null;
		this._Clothes_state = null;
		this._SOS_state = null;
        this._Box_status = null;
        this._Door_status = null;
        this._Window_status = null;
        this._isOpen = false;
        this._optator = null;
     }

    string _optator;

    public string Optator
    {
        get { return _optator; }
        set { _optator = value; }
    }

    string _roomNo;
    /// <summary>
    /// 房间号
    /// </summary>
    public string RoomNo
    {
        get { return _roomNo; }
        set { _roomNo = value; }
    }

    /// <summary>
    /// Because this is a plain bool, an unset flag reads as false, so a notice that never set it
    /// cannot be told apart from one that set it to false.
    /// </summary>
    bool _isOpen;
    /// <summary>
    /// 是否开启
    /// </summary>
    public bool IsOpen
    {
        get { return _isOpen; }
        set { _isOpen = value; }
    }

		private Int64? _Id;
        public Int64? Id
        {
            set{ _Id = value;}
            get{return _Id;}
        }
		/// <summary>
		/// 创建时间
		/// </summary>
		private DateTime? _Creatime;
        public DateTime? Creatime
        {
            set{ _Creatime = value;}
            get{return _Creatime;}
        }
		/// <summary>
		/// 清扫状态
		/// </summary>
		private string _Clear_status;
        /// <summary>
        /// Status values are free-form strings, and this class accepts whatever codes the sender
        /// uses without mapping them to fixed states.
        /// </summary>
        public string Clear_status
        {
            set{ _Clear_status = value;}
            get{return _Clear_status;}
        }
		/// <summary>
		/// 免打扰状态
		/// </summary>
		private string _DND_status;
        public string DND_status
        {
            set{ _DND_status = value;}
            get{return _DND_status;}
        }
		/// <summary>
		/// 问询状态
		/// </summary>
		private string _Serve_state;
        public string Serve_state
        {
            set{ _Serve_state = value;}
            get{return _Serve_state;}
        }
		/// <summary>
		/// 退房状态
		/// </summary>
		private string _CheckOut_state;
        public string CheckOut_state
        {
            set{ _CheckOut_state = value;}
            get{return _CheckOut_state;}
        }
		/// <summary>
		/// 更换布草状态
		/// </summary>
		private string _Clothes_state;
        public string Clothes_state
        {
            set{ _Clothes_state = value;}
            get{return _Clothes_state;}
        }
		/// <summary>
		/// SOS状态
		/// </summary>
		private string _SOS_state;
        public string SOS_state
        {
            set{ _SOS_state = value;}
            get{return _SOS_state;}
        }
		private string _Box_status;
        public string Box_status
        {
            set{ _Box_status = value;}
            get{return _Box_status;}
        }
		private string _Door_status;
        public string Door_status
        {
            set{ _Door_status = value;}
            get{return _Door_status;}
        }
		private string _Window_status;
        public string Window_status
        {
            set{ _Window_status = value;}
            get{return _Window_status;}
        }

}
