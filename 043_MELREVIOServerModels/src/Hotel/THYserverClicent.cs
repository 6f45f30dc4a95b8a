/*
 * Holds one row pairing a table and column under an S suffix with a table and column under a C
 * suffix, plus key, description, type and flag values. It also records whether the row was edited
 * or flagged for deletion, so a persistence layer can decide what to write. Each string setter
 * throws ArgumentOutOfRangeException before storing when the text exceeds that column's length
 * limit. Each setter raises the changed flag only when the new value differs from the old one, and
 * MarkAsDeleted raises both flags.
 */
namespace MELREVIO.Server.Models.Hotel
{
  #region Using Directives

  using System;

  #endregion

  /// <summary>
  /// THYserver_clicent : 服务器客户机对应表	
  /// </summary>
  [Serializable()]
  public sealed class THYserverClicent
  {
    #region Variables Declaration

    /// <summary>
    /// Raised by any setter that actually changes a value and by MarkAsDeleted; nothing in this
    /// class resets it, so once true it stays true.
    /// </summary>
    private bool _isChanged;
    private bool _isDeleted;
    private long? _id;
    private string _table_s;
    private string _column_s;
    private string _table_c;
    private string _column_c;
    private string _pk_s;
    private string _desc_s;
    private string _yt;
    private string _pk_c;
    private string _datatype;
    private int? _flag;
    #endregion

    #region 构造器
    /// <summary>
    ///  默认构造器
    /// </summary>
    public THYserverClicent()
    {
      // Assigning fields directly bypasses the setters, so a new instance starts with IsChanged
      // false even though every value is null.
      _id = null;
      _table_s = null;
      _column_s = null;
      _table_c = null;
      _column_c = null;
      _pk_s = null;
      _desc_s = null;
      _yt = null;
      _pk_c = null;
      _datatype = null;
      _flag = null;
    }
    #endregion

    #region Properties

    public long? Id
    {
      get
      {
        return _id;
      }
      set
      {
        // Lifted != on nullable longs treats null to 5 as a change and null to null as none.
        // Because of |=, setting the old value back does not clear an earlier true.
        this._isChanged |= (this._id != value);
        this._id = value;
      }
    }

    public string TableS
    {
      get
      {
        return _table_s;
      }

      set
      {

        // Null skips the length check and is allowed. The limit counts UTF-16 characters, so a
        // 30-character name passes and a 31-character name throws.
        if (value != null)
        {
          if (value.Length > 30)
          {
            // The throw happens before assignment, so a rejected value leaves both the field and
            // IsChanged untouched. With this overload the first string becomes the parameter name,
            // value the actual value, and its text the message.
            throw new ArgumentOutOfRangeException("Invalid value for TableS", value, value.ToString());
          }
        }
        // String != compares contents, not references, so assigning an equal string built
        // elsewhere leaves the flag unchanged.
        this._isChanged |= (this._table_s != value); this._table_s = value;
      }
    }

    public string ColumnS
    {
      get
      {
        return _column_s;
      }

      set
      {

        if (value != null)
        {
          if (value.Length > 30)
          {
            throw new ArgumentOutOfRangeException("Invalid value for ColumnS", value, value.ToString());
          }
        }
        this._isChanged |= (this._column_s != value); this._column_s = value;
      }
    }

    public string TableC
    {
      get
      {
        return _table_c;
      }

      set
      {

        if (value != null)
        {
          if (value.Length > 30)
          {
            throw new ArgumentOutOfRangeException("Invalid value for TableC", value, value.ToString());
          }
        }
        this._isChanged |= (this._table_c != value); this._table_c = value;
      }
    }

    public string ColumnC
    {
      get
      {
        return _column_c;
      }

      set
      {

        if (value != null)
        {
          if (value.Length > 30)
          {
            throw new ArgumentOutOfRangeException("Invalid value for ColumnC", value, value.ToString());
          }
        }
        this._isChanged |= (this._column_c != value); this._column_c = value;
      }
    }

    public string PkS
    {
      get
      {
        return _pk_s;
      }

      set
      {

        if (value != null)
        {
          // PkS allows up to 100 characters, wider than the 30 allowed for table and column names.
          if (value.Length > 100)
          {
            throw new ArgumentOutOfRangeException("Invalid value for PkS", value, value.ToString());
          }
        }
        this._isChanged |= (this._pk_s != value); this._pk_s = value;
      }
    }

    public string DescS
    {
      get
      {
        return _desc_s;
      }

      set
      {

        if (value != null)
        {
          // DescS is limited to 20 characters, so a 21-character description throws.
          if (value.Length > 20)
          {
            throw new ArgumentOutOfRangeException("Invalid value for DescS", value, value.ToString());
          }
        }
        this._isChanged |= (this._desc_s != value); this._desc_s = value;
      }
    }

    public string Yt
    {
      get
      {
        return _yt;
      }

      set
      {
        if (value != null)
        {
          // Yt and Datatype share the tightest limit of 10 characters.
          if (value.Length > 10)
          {
            throw new ArgumentOutOfRangeException("Invalid value for Yt", value, value.ToString());
          }
        }
        this._isChanged |= (this._yt != value); this._yt = value;
      }
    }

    public string PkC
    {
      get
      {
        return _pk_c;
      }

      set
      {

        if (value != null)
        {
          // PkC is limited to 50 characters, half the limit of PkS.
          if (value.Length > 50)
          {
            throw new ArgumentOutOfRangeException("Invalid value for PkC", value, value.ToString());
          }
        }
        this._isChanged |= (this._pk_c != value); this._pk_c = value;
      }
    }

    public string Datatype
    {
      get
      {
        return _datatype;
      }

      set
      {

        if (value != null)
        {
          if (value.Length > 10)
          {
            throw new ArgumentOutOfRangeException("Invalid value for Datatype", value, value.ToString());
          }
        }
        this._isChanged |= (this._datatype != value); this._datatype = value;
      }
    }

    public int? Flag
    {
      get
      {
        return _flag;
      }
      set
      {
        // As with Id, a change between null and any number counts, and the flag never drops back
        // to false.
        this._isChanged |= (this._flag != value);
        this._flag = value;
      }
    }

    /// <summary>
    /// Returns true if this Object instance has been changed since it was retrieved from the database or last submitted and
    /// false otherwise.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is changed; otherwise, <c>false</c>.
    /// </value>
    public bool IsChanged
    {
      get
      {
        return _isChanged;
      }
    }

    /// <summary>
    /// Returns true if this Object instance has been marked as a item to be deleted upon execution of the insert/update/delete()
    /// method and false otherwise.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is deleted; otherwise, <c>false</c>.
    /// </value>
    public bool IsDeleted
    {
      get
      {
        return _isDeleted;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// This method marks the current instance as one which should be deleted.
    /// </summary>
    public void MarkAsDeleted()
    {
      // Raising IsChanged as well lets code that checks only IsChanged still pick up a deleted
      // row. There is no method to undo the mark.
      _isDeleted = true;
      _isChanged = true;
    }
    #endregion
  }
}
