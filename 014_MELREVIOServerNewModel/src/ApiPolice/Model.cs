/*
 * Plain data shapes with no logic: seven Pamram classes and Port each pair one string value with a
 * display string. PoliceGuest and ShuZhouGuest hold one guest's check-in record. PoliceInvokeModel
 * puts an interface type, an action type, the seven pamram values, address, port, house id and a
 * guest's fields into one flat object. PoliceInvokeResponseModel carries back a code, a message,
 * error text and a nested data object. No setter validates, trims or converts, so null, empty or
 * any-length strings pass through unchanged, and no member calls another, so the order of
 * assignments never matters.
 */
using System;

namespace MELREVIO.Server.NewModel.ApiPolice
{
    /// <summary>
    /// Pairs a value with a display string; the value property takes the class name in lower case,
    /// so each of the seven classes has a differently named value member and they cannot be handled
    /// alike without naming each one.
    /// </summary>
    public class Pamram1
    {
        public string pamram1 { get; set; }
        public string display { get; set; }
    }
    /// <summary>
    /// Same two-string shape as Pamram1, with the value under pamram2.
    /// </summary>
    public class Pamram2
    {
        public string pamram2 { get; set; }
        public string display { get; set; }
    }
    /// <summary>
    /// Declared between Pamram2 and Pamram3; placement in the file has no effect, since each class
    /// stands alone and none derives from another.
    /// </summary>
    public class Pamram7
    {
        public string pamram7 { get; set; }
        public string display { get; set; }
    }
    public class Pamram3
    {
        public string pamram3 { get; set; }
        public string display { get; set; }
    }
    public class Pamram5
    {
        public string pamram5 { get; set; }
        public string display { get; set; }
    }
    public class Pamram4
    {
        public string pamram4 { get; set; }
        public string display { get; set; }
    }
    public class Pamram6
    {
        public string pamram6 { get; set; }
        public string display { get; set; }
    }

    /// <summary>
    /// Mutable guest record whose backing fields are never initialised, so any property not yet set
    /// reads as null rather than an empty string.
    /// </summary>
    public class PoliceGuest
    {

        /// <summary>
        /// Nullable long, unlike the string fields, so an unset id stays null instead of reading as
        /// 0.
        /// </summary>
        private long? _id;

        private string _type;

        private string _gasthauscode;

        private string _guestid;

        private string _checkintime;

        private string _checkouttime;

        private string _papertypeid;

        private string _paperid;

        private string _name;

        private string _sexid;

        private string _nationid;

        private string _birthdate;

        private string _cityid;

        private string _address;

        private string _roomid;

        private string _checkinmodeid;

        private string _checkintypeid;

        private string _guesttype;

        private string _username;

        private string _is2ndcard;

        /// <summary>
        /// The photo is held as a string, unlike JkGuest's byte[] Photo, so moving a photo between
        /// the two types needs an explicit conversion by the caller.
        /// </summary>
        private string _photostr;

        private string _orderno;

        /// <summary>
        ///扩展字段1
        /// </summary>
        private string _expandpamram1;
        /// <summary>
        ///扩展字段2
        /// </summary>
        private string _expandpamram2;
        /// <summary>
        ///扩展字段3
        /// </summary>
        private string _expandpamram3;


        /// <summary>
        /// Declared apart from the other fields with its property straight after it;
        /// PoliceInvokeModel and ShuZhouGuest have no member that carries this value.
        /// </summary>
        private string _archivesNo;

        public string ArchivesNo
        {
            get { return _archivesNo; }
            set { _archivesNo = value; }
        }

        public long? Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Paperid
        {
            get { return _paperid; }
            set { _paperid = value; }
        }

        public string Gasthauscode
        {
            get { return _gasthauscode; }
            set { _gasthauscode = value; }
        }

        public string Guestid
        {
            get { return _guestid; }
            set { _guestid = value; }
        }

        /// <summary>
        /// Check-in and check-out times are plain strings, so no format, time zone or ordering
        /// between Checkintime and Checkouttime is enforced here.
        /// </summary>
        public string Checkintime
        {
            get { return _checkintime; }
            set { _checkintime = value; }
        }

        public string Checkouttime
        {
            get { return _checkouttime; }
            set { _checkouttime = value; }
        }

        public string Papertypeid
        {
            get { return _papertypeid; }
            set { _papertypeid = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Nationid
        {
            get { return _nationid; }
            set { _nationid = value; }
        }

        public string Sexid
        {
            get { return _sexid; }
            set { _sexid = value; }
        }

        public string Birthdate
        {
            get { return _birthdate; }
            set { _birthdate = value; }
        }

        public string Cityid
        {
            get { return _cityid; }
            set { _cityid = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string Roomid
        {
            get { return _roomid; }
            set { _roomid = value; }
        }

        /// <summary>
        /// PoliceInvokeModel names these two values checkinmodecode and checkintypecode, so copying
        /// a PoliceGuest into it must map the differing names by hand or the values are lost.
        /// </summary>
        public string Checkinmodeid
        {
            get { return _checkinmodeid; }
            set { _checkinmodeid = value; }
        }

        public string Checkintypeid
        {
            get { return _checkintypeid; }
            set { _checkintypeid = value; }
        }

        public string Guesttype
        {
            get { return _guesttype; }
            set { _guesttype = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Is2ndcard
        {
            get { return _is2ndcard; }
            set { _is2ndcard = value; }
        }

        public string Photostr
        {
            get { return _photostr; }
            set { _photostr = value; }
        }

        public string Expandpamram1
        {
            get { return _expandpamram1; }
            set { _expandpamram1 = value; }
        }

        public string Expandpamram2
        {
            get { return _expandpamram2; }
            set { _expandpamram2 = value; }
        }

        public string Expandpamram3
        {
            get { return _expandpamram3; }
            set { _expandpamram3 = value; }
        }

        /// <summary>
        /// Like ArchivesNo, this has no matching member in PoliceInvokeModel or ShuZhouGuest, so it
        /// is dropped when a guest is copied into either.
        /// </summary>
        private string _policeNo;

        public string PoliceNo
        {
            get { return _policeNo; }
            set { _policeNo = value; }
        }

    }

    /// <summary>
    /// Reply shape with code, msg and errorData as strings and a nested data object; data stays
    /// null until assigned, so a reader should check it before touching url or prefix.
    /// </summary>
    public class PoliceInvokeResponseModel
    {
        public string code { get; set; }
        /// <summary>
        /// The property and its type share the lower-case name data, so inside this class the name
        /// refers to the property unless the type is qualified.
        /// </summary>
        public data data { get; set; }
        public string msg { get; set; }
        public string errorData { get; set; }
    }


    /// <summary>
    /// Holds url and prefix as two separate strings; nothing here joins them or checks that url is
    /// well formed.
    /// </summary>
    public class data
    {
        public string url { get; set; }
        public string prefix { get; set; }
    }


    /// <summary>
    /// Flat request that keeps the interface and action type, the seven pamram values, ipaddress,
    /// port, houseid and one guest's fields side by side; unlike PoliceGuest it has no id, order
    /// number, gasthauscode, archives number or police number.
    /// </summary>
    public class PoliceInvokeModel
    {
        public string interfaceType { get; set; }
        public string actionType { get; set; }
        public string pamram1 { get; set; }
        public string pamram2 { get; set; }
        public string pamram3 { get; set; }
        public string pamram4 { get; set; }
        public string pamram5 { get; set; }
        public string pamram6 { get; set; }
        public string pamram7 { get; set; }
        /// <summary>
        /// The address and port are strings with no parsing, so a bad address or a non-numeric port
        /// is carried as given.
        /// </summary>
        public string ipaddress { get; set; }

        /// <summary>
        /// Same string type as the value in the Port class, so a Port's port can be assigned here
        /// directly.
        /// </summary>
        public string port { get; set; }
        public string houseid { get; set; }


        public string guestid { get; set; }


        public string checkintime { get; set; }


        public string checkouttime { get; set; }


        public string papertypeid { get; set; }

        public string paperid { get; set; }

        public string name { get; set; }

        public string sexid { get; set; }

        public string nationid { get; set; }

        public string birthdate { get; set; }

        public string cityid { get; set; }

        public string address { get; set; }

        public string roomid { get; set; }

        /// <summary>
        /// Matches Checkinmodeid in PoliceGuest and ShuZhouGuest despite the different suffix.
        /// </summary>
        public string checkinmodecode { get; set; }

        public string checkintypecode { get; set; }

        public string guesttype { get; set; }


        public string username { get; set; }

        public string is2ndcard { get; set; }

        public string photostr { get; set; }

        /// <summary>
        ///扩展字段1
        /// </summary>
        public string expandpamram1 { get; set; }
        /// <summary>
        ///扩展字段2
        /// </summary>
        public string expandpamram2 { get; set; }
        /// <summary>
        ///扩展字段3
        /// </summary>
        public string expandpamram3 { get; set; }
    }
    /// <summary>
    /// Same value-plus-display pair as the Pamram classes, with the value under port.
    /// </summary>
    public class Port
    {
        public string port { get; set; }
        public string display { get; set; }
    }

    /// <summary>
    /// Subset of PoliceGuest: it lacks Id, Checkouttime, the three expand fields, ArchivesNo and
    /// PoliceNo, so copying a PoliceGuest into it drops those values while every remaining name
    /// matches.
    /// </summary>
    public class ShuZhouGuest
    {
        private string _type;

        private string _gasthauscode;

        private string _guestid;

        private string _checkintime;

        private string _papertypeid;

        private string _paperid;

        private string _name;

        private string _sexid;

        private string _nationid;

        private string _birthdate;

        private string _cityid;

        private string _address;

        private string _roomid;

        private string _checkinmodeid;

        private string _checkintypeid;

        private string _guesttype;

        private string _username;

        private string _is2ndcard;

        private string _photostr;

        /// <summary>
        /// Like PoliceGuest, the order number is held in _orderno but exposed as OrderNo, the only
        /// property whose casing differs from its field beyond the first letter.
        /// </summary>
        private string _orderno;

        public string OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Gasthauscode
        {
            get { return _gasthauscode; }
            set { _gasthauscode = value; }
        }

        public string Guestid
        {
            get { return _guestid; }
            set { _guestid = value; }
        }

        public string Checkintime
        {
            get { return _checkintime; }
            set { _checkintime = value; }
        }

        public string Paperid
        {
            get { return _paperid; }
            set { _paperid = value; }
        }

        public string Papertypeid
        {
            get { return _papertypeid; }
            set { _papertypeid = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Nationid
        {
            get { return _nationid; }
            set { _nationid = value; }
        }

        public string Sexid
        {
            get { return _sexid; }
            set { _sexid = value; }
        }

        public string Birthdate
        {
            get { return _birthdate; }
            set { _birthdate = value; }
        }

        public string Cityid
        {
            get { return _cityid; }
            set { _cityid = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string Roomid
        {
            get { return _roomid; }
            set { _roomid = value; }
        }

        public string Checkinmodeid
        {
            get { return _checkinmodeid; }
            set { _checkinmodeid = value; }
        }

        public string Checkintypeid
        {
            get { return _checkintypeid; }
            set { _checkintypeid = value; }
        }

        public string Guesttype
        {
            get { return _guesttype; }
            set { _guesttype = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Is2ndcard
        {
            get { return _is2ndcard; }
            set { _is2ndcard = value; }
        }

        /// <summary>
        /// Last member; as with every setter in this class, the value is stored exactly as given
        /// with no length or format check, unlike the bounded setters in JkGuest.
        /// </summary>
        public string Photostr
        {
            get { return _photostr; }
            set { _photostr = value; }
        }
    }
}
