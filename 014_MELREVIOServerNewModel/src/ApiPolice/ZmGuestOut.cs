/*
 * Holds a guest record as plain fields, with direct get/set properties and no validation or change
 * tracking. Compared with ZmGuest, it adds fields such as FENFIRSTNAME, FENLASTNAME, FNATIONALITY,
 * the visa and entry fields, FWHEREGOTO and FGUESTTYPE. It also types several shared fields
 * differently: FPHOTOFILESIZE is int?, FFLAG is string, and FPHOTOIMAGEBYTES is a string rather
 * than a byte array. The constructor sets every field to null, so a new instance carries no values
 * at all.
 */
namespace MELREVIO.Server.NewModel.ApiPolice
{
    /// <summary>
    /// ZmGuestOut
    /// </summary>
    public class ZmGuestOut
    {
        public ZmGuestOut()
    {
        // Every assignment here equals the field's default, so unlike ZmGuest no field starts at 0
        // or as an empty array; code reading FPHOTOFILESIZE or FPHOTOIMAGEBYTES must handle null.
        _id = null;
        _FCODE = null;
        _FENFIRSTNAME = null;
        _FENLASTNAME = null;
        _FNAME = null;
        _FSEX = null;
        _FBIRTHDAY = null;
        _FNATIONALITY = null;
        _FPAPERTYPE = null;
        _FPAPERCODE = null;
        _FVISATYPE = null;
        _FVISACODE = null;
        _FSTAYDATE = null;
        _FVISAOFFICE = null;
        _FENTERDATE = null;
        _FENTERPORT = null;
        _FRECEIVEOFFICE = null;
        _FLIVEINTIME = null;
        _FLIVEINROOMCODE = null;
        _FISLEAVE = null;
        _FLEAVETIME = null;
        _FWHEREGOTO = null;
        _FCREDITCARDTYPE = null;
        _FCREDITCARDCODE = null;
        _FPHOTOFILESIZE = null;
        _FPHOTOIMAGEBYTES = null;
        _FREMARK = null;
        _FFLAG = null;
        _FGUESTTYPE = null;
        _FOPTIME = null;
    }
    #region Model
    /// <summary>
    /// Two fields are declared on this line; _FCODE is an ordinary string field like the rest.
    /// </summary>
    private int? _id;private string _FCODE;
    private string _FENFIRSTNAME;
    private string _FENLASTNAME;
    private string _FNAME;
    private string _FSEX;
    private string _FBIRTHDAY;
    private string _FNATIONALITY;
    private string _FPAPERTYPE;
    private string _FPAPERCODE;
    private string _FVISATYPE;
    private string _FVISACODE;
    /// <summary>
    /// FSTAYDATE, FENTERDATE, FBIRTHDAY, FLIVEINTIME, FLEAVETIME and FOPTIME are strings, so no
    /// date format is checked or parsed.
    /// </summary>
    private string _FSTAYDATE;
    private string _FVISAOFFICE;
    private string _FENTERDATE;
    private string _FENTERPORT;
    private string _FRECEIVEOFFICE;
    private string _FLIVEINTIME;
    private string _FLIVEINROOMCODE;
    private int? _FISLEAVE;
    private string _FLEAVETIME;
    private string _FWHEREGOTO;
    private string _FCREDITCARDTYPE;
    private string _FCREDITCARDCODE;
    /// <summary>
    /// Nullable here, so a missing size reads as null rather than 0 as in ZmGuest.
    /// </summary>
    private int? _FPHOTOFILESIZE;
    /// <summary>
    /// Photo data is held as text; nothing in this class converts it to or from bytes or derives
    /// FPHOTOFILESIZE from it.
    /// </summary>
    private string _FPHOTOIMAGEBYTES;
    private string _FREMARK;
    /// <summary>
    /// FFLAG is a string here but an int in ZmGuest, so values cannot be copied between the two
    /// classes without conversion.
    /// </summary>
    private string _FFLAG;
    /// <summary>
    /// FGUESTTYPE is int?, null until assigned.
    /// </summary>
    private int? _FGUESTTYPE;
    private string _FOPTIME;
    public int? Id
    {
        set{ _id=value;}
        get{return _id;}
    }
    public string FCODE
    {
        set{ _FCODE=value;}
        get{return _FCODE;}
    }
    public string FENFIRSTNAME
    {
        set{ _FENFIRSTNAME=value;}
        get{return _FENFIRSTNAME;}
    }
    public string FENLASTNAME
    {
        set{ _FENLASTNAME=value;}
        get{return _FENLASTNAME;}
    }
    public string FNAME
    {
        set{ _FNAME=value;}
        get{return _FNAME;}
    }
    public string FSEX
    {
        set{ _FSEX=value;}
        get{return _FSEX;}
    }
    public string FBIRTHDAY
    {
        set{ _FBIRTHDAY=value;}
        get{return _FBIRTHDAY;}
    }
    public string FNATIONALITY
    {
        set{ _FNATIONALITY=value;}
        get{return _FNATIONALITY;}
    }
    public string FPAPERTYPE
    {
        set{ _FPAPERTYPE=value;}
        get{return _FPAPERTYPE;}
    }
    public string FPAPERCODE
    {
        set{ _FPAPERCODE=value;}
        get{return _FPAPERCODE;}
    }
    public string FVISATYPE
    {
        set{ _FVISATYPE=value;}
        get{return _FVISATYPE;}
    }
    public string FVISACODE
    {
        set{ _FVISACODE=value;}
        get{return _FVISACODE;}
    }
    public string FSTAYDATE
    {
        set{ _FSTAYDATE=value;}
        get{return _FSTAYDATE;}
    }
    public string FVISAOFFICE
    {
        set{ _FVISAOFFICE=value;}
        get{return _FVISAOFFICE;}
    }
    public string FENTERDATE
    {
        set{ _FENTERDATE=value;}
        get{return _FENTERDATE;}
    }
    public string FENTERPORT
    {
        set{ _FENTERPORT=value;}
        get{return _FENTERPORT;}
    }
    public string FRECEIVEOFFICE
    {
        set{ _FRECEIVEOFFICE=value;}
        get{return _FRECEIVEOFFICE;}
    }
    public string FLIVEINTIME
    {
        set{ _FLIVEINTIME=value;}
        get{return _FLIVEINTIME;}
    }
    public string FLIVEINROOMCODE
    {
        set{ _FLIVEINROOMCODE=value;}
        get{return _FLIVEINROOMCODE;}
    }
    /// <summary>
    /// Null means not set, which stays distinct from any numeric value such as 0.
    /// </summary>
    public int? FISLEAVE
    {
        set{ _FISLEAVE=value;}
        get{return _FISLEAVE;}
    }
    public string FLEAVETIME
    {
        set{ _FLEAVETIME=value;}
        get{return _FLEAVETIME;}
    }
    public string FWHEREGOTO
    {
        set{ _FWHEREGOTO=value;}
        get{return _FWHEREGOTO;}
    }
    public string FCREDITCARDTYPE
    {
        set{ _FCREDITCARDTYPE=value;}
        get{return _FCREDITCARDTYPE;}
    }
    public string FCREDITCARDCODE
    {
        set{ _FCREDITCARDCODE=value;}
        get{return _FCREDITCARDCODE;}
    }
    public int? FPHOTOFILESIZE
    {
        set{ _FPHOTOFILESIZE=value;}
        get{return _FPHOTOFILESIZE;}
    }
    public string FPHOTOIMAGEBYTES
    {
        set{ _FPHOTOIMAGEBYTES=value;}
        get{return _FPHOTOIMAGEBYTES;}
    }
    public string FREMARK
    {
        set{ _FREMARK=value;}
        get{return _FREMARK;}
    }
    public string FFLAG
    {
        set{ _FFLAG=value;}
        get{return _FFLAG;}
    }
    public int? FGUESTTYPE
    {
        set{ _FGUESTTYPE=value;}
        get{return _FGUESTTYPE;}
    }
    public string FOPTIME
    {
        set{ _FOPTIME=value;}
        get{return _FOPTIME;}
    }
    #endregion Model

    }
}
