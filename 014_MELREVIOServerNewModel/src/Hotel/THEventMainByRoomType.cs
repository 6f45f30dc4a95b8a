/*
 * Ties an event header to a room type, target type, market type, standard type, archive number and
 * hotel code. It uses the same change-tracking pattern as THEventMain: setters check length where
 * limited, OR a difference test into _isChanged, store the value and raise a notification. It
 * holds its THEventMain by reference and has no Id of its own.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.Hotel
{
  [Serializable]
  public sealed class THEventMainByRoomType : BaseViewModel
  {
    #region Members

    private bool _isChanged;
    private bool _isDeleted;
    /// <summary>
    /// This is a reference to the parent event. Editing that THEventMain's properties changes that
    /// object's IsChanged, not this object's.
    /// </summary>
    private THEventMain _thEventMain;
    private short? _target_type;
    private string _room_type_code;
    private short? _standard_type;
    private string _market_type;
    private string _hotel_code;
    private string _archives_no;
    

    #endregion



    #region Constructors

    public THEventMainByRoomType()
    {
      _thEventMain = null;
      _target_type = null;
      _hotel_code = null;
      _room_type_code = null;
      _market_type = null;
      _standard_type = null;
      _archives_no = null;
    }
    #endregion
    #region Public Properties

    public THEventMain ThEventMain
    {
        get { return _thEventMain; }
        set
        {
            // The comparison is by reference, so only assigning a different THEventMain instance
            // sets the flag, even when two instances hold identical data.
            _isChanged |= (_thEventMain != value);
            _thEventMain = value;
            RaisePropertyChanged("ThEventMain");
        }
    }

    public string HotelCode
    {
        get { return _hotel_code; }
        set
        {
            // The limit matches the other classes: null or up to 32 characters is accepted.
            // Anything longer throws ArgumentOutOfRangeException and leaves the field and flag
            // unchanged.
            if ((value != null) && (value.Length > 32))
            {
                throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
            }
            _isChanged |= (_hotel_code != value); _hotel_code = value;
            RaisePropertyChanged("HotelCode");
        }
    }
    
    public short? TargetType
    {
        get { return _target_type; }
        set
        {
            // TargetType and StandardType are short? with no range check, so any short or null is
            // stored.
            _isChanged |= Nullable.Compare<short>(_target_type, value) != 0; _target_type = value;
            RaisePropertyChanged("TargetType");
        }
    }

    public string RoomTypeCode
    {
        get { return _room_type_code; }
        set
        {
            if ((value != null) && (value.Length > 32))
            {
                throw new ArgumentOutOfRangeException("Invalid value for RoomTypeCode", value, value.ToString());
            }
            _isChanged |= (_room_type_code != value); _room_type_code = value;
            RaisePropertyChanged("RoomTypeCode");
        }
    }

    public string MarketType
    {
        get { return _market_type; }
        set
        {
            if ((value != null) && (value.Length > 32))
            {
                throw new ArgumentOutOfRangeException("Invalid value for MarketType", value, value.ToString());
            }
            _isChanged |= (_market_type != value); _market_type = value;
            RaisePropertyChanged("MarketType");
        }
    }


    public short? StandardType
    {
        get { return _standard_type; }
        set
        {
            _isChanged |= Nullable.Compare<short>(_standard_type, value) != 0; _standard_type = value;
            RaisePropertyChanged("StandardType");
        }
    }

    public string ArchivesNo
    {
        get { return _archives_no; }
        set
        {
            if ((value != null) && (value.Length > 32))
            {
                throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());
            }
            _isChanged |= (_archives_no != value); _archives_no = value;
            RaisePropertyChanged("ArchivesNo");
        }
    }

    
    
    
    #endregion
    #region Data/Update Methods


    public Boolean IsChanged { get { return _isChanged; } }
    public Boolean IsDeleted { get { return _isDeleted; } }

    /// <summary>
    /// Both flags are set together and neither is cleared in this class, so after this call
    /// IsChanged stays true whatever else happens.
    /// </summary>
    public void MarkAsDeleted()
    {
      _isDeleted = true;
      _isChanged = true;
    }

    #endregion
  }
}
