/*
 * Represents an event header as a serializable view model with change tracking. The header holds
 * name, type, code, dates, enable flag, valid days, audit fields and hotel code, plus three child
 * lists. Each setter checks string length where a limit applies, ORs a difference test into
 * _isChanged, stores the value and raises a property-changed notification. _isChanged only ever
 * moves from false to true in this class. MarkAsDeleted sets both _isChanged and _isDeleted, and
 * IsChanged and IsDeleted expose the two flags to callers.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
  [Serializable]
  public sealed class THEventMain : BaseViewModel
  {
    #region Members

    /// <summary>
    /// This is a sticky dirty flag. It starts false and nothing in this class resets it, so one
    /// real change keeps it true even if the value is later set back.
    /// </summary>
    private bool _isChanged;
    private bool _isDeleted;
    private long? _id;
    private string _event_name;
    private string _event_type;
    private string _event_code;
    private DateTime? _date;
    private DateTime? _start_date;
    private DateTime? _end_date;
    private short? _is_enable;
    private DateTime? _create_time;
    private string _creater;
    private DateTime? _last_mod_time;
    private string _last_mod_person;
    private short? _valid_days;
    private string _hotel_code;
     /// <summary>
     /// These three lists have no access modifier and are therefore private. They are reachable
     /// only through the properties below.
     /// </summary>
     List<THEventPointExchRoom> htEventPointExchRoom;
     List<THEventTarget> htEventTarget;
     List<THEventRoomPrice> thEventRoomPrice;
    

    #endregion



    #region Constructors

    /// <summary>
    /// Leaves _isChanged false, so populating a new object afterwards marks it changed. Setting
    /// EventCode = "A1" compares null with "A1" and sets IsChanged to true, while setting it to
    /// null leaves IsChanged false.
    /// </summary>
    public THEventMain()
    {
      _id = null;
      _event_name = null;
      _event_type = null;
      _event_code = null;
      _start_date = null;
      _date = null;
      _end_date = null;
      _is_enable = null;
      _create_time = null;
      _creater = null;
      _last_mod_time = null;
      _last_mod_person = null;
      _valid_days = null;
      _hotel_code = null;
      htEventPointExchRoom = null;
      htEventTarget = null;
     
      thEventRoomPrice = null;
    }
    #endregion
    #region Public Properties

    public long? Id
    {
        get { return _id; }
        set
        {
            // Nullable.Compare returns 0 when both sides are null or both hold equal values. Only
            // a real difference sets the flag, including going from null to a value or back.
            _isChanged |= Nullable.Compare<long>(_id, value) != 0; _id = value;
            RaisePropertyChanged("Id");
        }
    }
   

    public string EventType
    {
        get { return _event_type; }
        set
        {
            // Null passes, a 32-character value is accepted, and a 33-character value throws
            // before anything is stored. On a throw, the old value, the flag and the notification
            // all stay as they were.
            if ((value != null) && (value.Length > 32))
            {
                // With this constructor overload, the first argument becomes ParamName and the
                // third becomes Message, so the message carries the rejected value itself.
                throw new ArgumentOutOfRangeException("Invalid value for EventType", value, value.ToString());
            }
            // String != compares content ordinally, so a new string instance with the same text
            // doesn't count as a change.
            _isChanged |= (_event_type != value); _event_type = value;
            RaisePropertyChanged("EventType");
        }
    }

    public string EventName
    {
        get { return _event_name; }
        set
        {
            // EventName allows up to 128 characters, unlike the 32-character limit of the other
            // string fields.
            if ((value != null) && (value.Length > 128))
            {
                throw new ArgumentOutOfRangeException("Invalid value for EventName", value, value.ToString());
            }
            _isChanged |= (_event_name != value); _event_name = value;
            RaisePropertyChanged("EventName");
        }
    }


    public string EventCode
    {
        get { return _event_code; }
        set
        {
            if ((value != null) && (value.Length > 32))
            {
                throw new ArgumentOutOfRangeException("Invalid value for EventCode", value, value.ToString());
            }
            _isChanged |= (_event_code != value); _event_code = value;
            RaisePropertyChanged("EventCode");
        }
    }

    public DateTime? StartDate
    {
        get { return _start_date; }
        set
        {
            _isChanged |= Nullable.Compare<DateTime>(_start_date, value) != 0; _start_date = value;
            RaisePropertyChanged("StartDate");
        }
    }


    public DateTime? Date
    {
        get { return _date; }
        set
        {
            _isChanged |= Nullable.Compare<DateTime>(_date, value) != 0; _date = value;
            RaisePropertyChanged("Date");
        }
    }
    

    public DateTime? EndDate
    {
        get { return _end_date; }
        set
        {
            _isChanged |= Nullable.Compare<DateTime>(_end_date, value) != 0; _end_date = value;
            RaisePropertyChanged("EndDate");
        }
    }

    public short? IsEnable
    {
        get { return _is_enable; }
        set
        {
            _isChanged |= Nullable.Compare<short>(_is_enable, value) != 0; _is_enable = value;
            RaisePropertyChanged("IsEnable");
        }
    }

    public DateTime? CreateTime
    {
        get { return _create_time; }
        set
        {
            _isChanged |= Nullable.Compare<DateTime>(_create_time, value) != 0; _create_time = value;
            RaisePropertyChanged("CreateTime");
        }
    }

    public string Creater
    {
        get { return _creater; }
        set
        {
            if ((value != null) && (value.Length > 32))
            {
                throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
            }
            _isChanged |= (_creater != value); _creater = value;
            RaisePropertyChanged("Creater");
        }
    }


    public DateTime? LastModTime
    {
        get { return _last_mod_time; }
        set
        {
            _isChanged |= Nullable.Compare<DateTime>(_last_mod_time, value) != 0; _last_mod_time = value;
            RaisePropertyChanged("LastModTime");
        }
    }

    public string LastModPerson
    {
        get { return _last_mod_person; }
        set
        {
            if ((value != null) && (value.Length > 32))
            {
                throw new ArgumentOutOfRangeException("Invalid value for LastModPerson", value, value.ToString());
            }
            _isChanged |= (_last_mod_person != value); _last_mod_person = value;
            RaisePropertyChanged("LastModPerson");
        }
    }

    public short? ValidDays
    {
        get { return _valid_days; }
        set
        {
            _isChanged |= Nullable.Compare<short>(_valid_days, value) != 0; _valid_days = value;
            RaisePropertyChanged("ValidDays");
        }
    }

    public string HotelCode
    {
        get { return _hotel_code; }
        set
        {
            if ((value != null) && (value.Length > 32))
            {
                throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
            }
            _isChanged |= (_hotel_code != value); _hotel_code = value;
            RaisePropertyChanged("HotelCode");
        }
    }
    
    public List<THEventPointExchRoom> THEventPointExchRoom
    {
        get { return htEventPointExchRoom; }
        set
        {
            // Lists compare by reference. Assigning a different list with the same items marks a
            // change, while adding to or removing from the current list in place does not touch
            // _isChanged.
            _isChanged |= (htEventPointExchRoom != value);
            htEventPointExchRoom = value; 
            RaisePropertyChanged("THEventPointExchRoom");
        }
    }
    

    public List<THEventTarget> THEventTarget
    {
        get { return htEventTarget; }
        set
        {
            _isChanged |= (htEventTarget != value);
            htEventTarget = value; 
            RaisePropertyChanged("THEventTarget");
        }
    }


    public List<THEventRoomPrice> THEventRoomPrice
    {
        get { return thEventRoomPrice; }
        set
        {
            _isChanged |= (thEventRoomPrice != value);
            thEventRoomPrice = value; 
            RaisePropertyChanged("THEventRoomPrice");
        }
    }


    #endregion
    #region Data/Update Methods


    public Boolean IsChanged { get { return _isChanged; } }
    public Boolean IsDeleted { get { return _isDeleted; } }

    /// <summary>
    /// Deletion is one-way here, because no member clears _isDeleted. Setting _isChanged as well
    /// keeps a deleted object flagged even if no property changed.
    /// </summary>
    public void MarkAsDeleted()
    {
      _isDeleted = true;
      _isChanged = true;
    }

    #endregion
  }
}
