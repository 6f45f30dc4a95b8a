/*
 * Holds one guest record as plain fields: each property reads or writes its private field
 * directly, with no validation, length limit or change tracking. Date and time fields such as
 * FBIRTHDAY, FLIVEINTIME, FLEAVETIME and FOPTIME are typed string, so whatever text is assigned is
 * kept as is, without parsing. The constructor leaves the object with null strings, null nullable
 * ints, zeros for the two plain ints and an empty photo array.
 */
namespace MELREVIO.Server.NewModel.ApiPolice
{
    /// <summary>
    /// ZmGuest
    /// </summary>
    public class ZmGuest
    {
        public ZmGuest()
        {
            // _FCANTONCODE is not assigned here but starts as null by default like the other
            // strings. Apart from the photo array, the assignments in this constructor only
            // restate defaults.
            _id = null;
            _FCODE = null;
            _FNAME = null;
            _FSEX = null;
            _FFOLK = null;
            _FBIRTHDAY = null;
            _FPAPERTYPE = null;
            _FPAPERCODE = null;
            _FGUESTADDRESS = null;
            _FLIVEINTIME = null;
            _FLIVEINROOMCODE = null;
            _FISLEAVE = null;
            _FLEAVETIME = null;
            _FCREDITCARDTYPE = null;
            _FCREDITCARDCODE = null;
            // A size of 0 and an empty array agree at construction, but the setters do not keep
            // FPHOTOFILESIZE in step with FPHOTOIMAGEBYTES afterwards.
            _FPHOTOFILESIZE = 0;
            _FPHOTOIMAGEBYTES = new byte[0];
            _FREMARK = null;
            // _FFLAG is a plain int starting at 0, while _FISLEAVE is int? starting at null, so
            // only FISLEAVE can tell "not set" apart from 0.
            _FFLAG = 0;
            _FOPTIME = null;
        }
        #region Model
        private int? _id;
        private string _FCODE;
        private string _FNAME;
        private string _FSEX;
        private string _FFOLK;
        private string _FBIRTHDAY;
        private string _FPAPERTYPE;
        private string _FPAPERCODE;
        private string _FCANTONCODE;
        private string _FGUESTADDRESS;
        private string _FLIVEINTIME;
        private string _FLIVEINROOMCODE;
        private int? _FISLEAVE;
        private string _FLEAVETIME;
        private string _FCREDITCARDTYPE;
        private string _FCREDITCARDCODE;
        private int _FPHOTOFILESIZE;
        private byte[] _FPHOTOIMAGEBYTES;
        private string _FREMARK;
        private int _FFLAG;
        private string _FOPTIME;
        public int? Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string FCODE
        {
            set { _FCODE = value; }
            get { return _FCODE; }
        }
        public string FNAME
        {
            set { _FNAME = value; }
            get { return _FNAME; }
        }
        public string FSEX
        {
            set { _FSEX = value; }
            get { return _FSEX; }
        }
        public string FFOLK
        {
            set { _FFOLK = value; }
            get { return _FFOLK; }
        }
        public string FBIRTHDAY
        {
            set { _FBIRTHDAY = value; }
            get { return _FBIRTHDAY; }
        }
        public string FPAPERTYPE
        {
            set { _FPAPERTYPE = value; }
            get { return _FPAPERTYPE; }
        }
        public string FPAPERCODE
        {
            set { _FPAPERCODE = value; }
            get { return _FPAPERCODE; }
        }
        public string FCANTONCODE
        {
            set { _FCANTONCODE = value; }
            get { return _FCANTONCODE; }
        }
        public string FGUESTADDRESS
        {
            set { _FGUESTADDRESS = value; }
            get { return _FGUESTADDRESS; }
        }
        public string FLIVEINTIME
        {
            set { _FLIVEINTIME = value; }
            get { return _FLIVEINTIME; }
        }
        public string FLIVEINROOMCODE
        {
            set { _FLIVEINROOMCODE = value; }
            get { return _FLIVEINROOMCODE; }
        }
        public int? FISLEAVE
        {
            set { _FISLEAVE = value; }
            get { return _FISLEAVE; }
        }
        public string FLEAVETIME
        {
            set { _FLEAVETIME = value; }
            get { return _FLEAVETIME; }
        }
        public string FCREDITCARDTYPE
        {
            set { _FCREDITCARDTYPE = value; }
            get { return _FCREDITCARDTYPE; }
        }
        public string FCREDITCARDCODE
        {
            set { _FCREDITCARDCODE = value; }
            get { return _FCREDITCARDCODE; }
        }
        /// <summary>
        /// Non-nullable, so an unset size reads as 0, not null.
        /// </summary>
        public int FPHOTOFILESIZE
        {
            set { _FPHOTOFILESIZE = value; }
            get { return _FPHOTOFILESIZE; }
        }
        public byte[] FPHOTOIMAGEBYTES
        {
            // The setter keeps the caller's array reference, so later changes the caller makes to
            // that array show through this property.
            set { _FPHOTOIMAGEBYTES = value; }
            get { return _FPHOTOIMAGEBYTES; }
        }
        public string FREMARK
        {
            set { _FREMARK = value; }
            get { return _FREMARK; }
        }
        public int FFLAG
        {
            set { _FFLAG = value; }
            get { return _FFLAG; }
        }
        public string FOPTIME
        {
            set { _FOPTIME = value; }
            get { return _FOPTIME; }
        }
        #endregion Model

    }
}
