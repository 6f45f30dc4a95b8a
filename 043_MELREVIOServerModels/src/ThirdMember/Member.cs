/*
 * Carries a member record as a plain set of string properties, with no validation, change tracking
 * or notifications. The constructor nulls every backing field, and each setter stores its value
 * unchanged, so the object holds exactly what the last assignment gave it. Properties whose names
 * suggest numbers, dates or flags, such as Point, Money, CreateTime and IsPast, are still strings,
 * so any parsing, range check or format rule is left to the code that fills or reads the object.
 * Unlike the Sms models, the class does not derive from the base view model and has no
 * Serializable attribute.
 */
namespace MELREVIO.Server.Models.ThirdMember
{
    public class Member
    {
        /// <summary>
        /// Explicit null matches the default for string fields, so every property reads null, not
        /// empty, until it is set.
        /// </summary>
        public Member()
        {
            this._CardID=null;
            this._CardCode=null;
            this._CoBrandedCard=null;
            this._Password=null;
            this._Name=null;
            this._Mobile=null;
            this._Photo=null;
            this._Phone=null;
            this._Sex=null;
            this._LevelID=null;
            this._BirthdayType=null;
            this._BirThdayYear=null;
            this._BirthdayMonth=null;
            this._BirthdayDay=null;
            this._IsPast=null;
            this._PastTime=null;
            this._Point=null;
            this._Pay=null;
            this._Money=null;
            this._TotalMoney=null;
            this._TotalCount=null;
            this._OverCount=null;
            this._State=null;
            this._IsPointAuto=null;
            this._RefererID=null;
            this._RefererCard=null;
            this._RefererName=null;
            this._ExtUp=null;
            this._ExtTree=null;
            this._CreateTime=null;
            this._ShopID=null;
            this._ShopName=null;
            this._MasterID=null;
            this._MasterName=null;
            this._IDType=null;
            this._IDNumber=null;
            this._Province=null;
            this._City=null;
            this._Town=null;
            this._VillageName=null;
            this._BuildingNo=null;
            this._UnitNo=null;
            this._HouseNo=null;
            this._Address=null;
            this._WeChatID=null;
            this._PlateNumber=null;
            this._RegSource=null;
            this._Professional=null;
            this._Id = null;
        }

        /// <summary>
        /// CardID and CardCode are two separate strings. Nothing here derives one from the other or
        /// checks that they belong together.
        /// </summary>
        public string CardID
        {
            get
            {
                return this._CardID;
            }
            set
            {
                this._CardID = value;

            }
        }
        public string CardCode
        {
            get
            {
                return this._CardCode;
            }
            set
            {

                this._CardCode = value;

            }
        }
        public string CoBrandedCard
        {
            get
            {
                return this._CoBrandedCard;
            }
            set
            {
                this._CoBrandedCard = value;

            }
        }
        /// <summary>
        /// Password is an ordinary string property with no length limit, unlike the 32-character
        /// limit in the Sms register model, and its value is stored as given.
        /// </summary>
        public string Password
        {
            get
            {
                return this._Password;
            }
            set
            {

                this._Password = value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        public string Mobile
        {
            get
            {
                return this._Mobile;
            }
            set
            {

                this._Mobile = value;

            }
        }

        public string Photo
        {
            get
            {
                return this._Photo;
            }
            set
            {

                this._Photo = value;
            }
        }

        public string Phone
        {
            get
            {
                return this._Phone;
            }
            set
            {
                this._Phone = value;
            }
        }

        /// <summary>
        /// Any string is accepted here; no set of allowed values is enforced.
        /// </summary>
        public string Sex
        {
            get
            {
                return this._Sex;
            }
            set
            {


                this._Sex = value;

            }
        }
        public string LevelID
        {
            get
            {
                return this._LevelID;
            }
            set
            {

                this._LevelID = value;


            }
        }
        /// <summary>
        /// The birthday is split into type, year, month and day strings that are set independently.
        /// Nothing prevents a combination that is not a real date, such as month "2" with day "30",
        /// or a day set without a year.
        /// </summary>
        public string BirthdayType
        {
            get
            {
                return this._BirthdayType;
            }
            set
            {

                this._BirthdayType = value;
            }
        }

        public string BirThdayYear
        {
            get
            {
                return this._BirThdayYear;
            }
            set
            {

                this._BirThdayYear = value;

            }
        }

        public string BirthdayMonth
        {
            get
            {
                return this._BirthdayMonth;
            }
            set
            {

                this._BirthdayMonth = value;



            }
        }

        public string BirthdayDay
        {
            get
            {
                return this._BirthdayDay;
            }
            set
            {
                this._BirthdayDay = value;

            }
        }

        /// <summary>
        /// IsPast and PastTime are unrelated as far as this class goes: setting one does not touch
        /// the other, so IsPast can hold any text while PastTime stays null.
        /// </summary>
        public string IsPast
        {
            get
            {
                return this._IsPast;
            }
            set
            {


                this._IsPast = value;

            }
        }

        public string PastTime
        {
            get
            {
                return this._PastTime;
            }
            set
            {

                this._PastTime = value;

            }
        }

        /// <summary>
        /// Point, Pay, Money, TotalMoney, TotalCount and OverCount are strings, so totals or
        /// comparisons need parsing first. Compared as text, "10" sorts before "9".
        /// </summary>
        public string Point
        {
            get
            {
                return this._Point;
            }
            set
            {

                this._Point = value;
            }
        }

        public string Pay
        {
            get
            {
                return this._Pay;
            }
            set
            {

                this._Pay = value;


            }
        }

        public string Money
        {
            get
            {
                return this._Money;
            }
            set
            {

                this._Money = value;


            }
        }

        public string TotalMoney
        {
            get
            {
                return this._TotalMoney;
            }
            set
            {


                this._TotalMoney = value;

            }
        }
        public string TotalCount
        {
            get
            {
                return this._TotalCount;
            }
            set
            {

                this._TotalCount = value;
            }
        }
        public string OverCount
        {
            get
            {
                return this._OverCount;
            }
            set
            {
                this._OverCount = value;
            }
        }
        /// <summary>
        /// State takes any string; the class defines no allowed states or transitions.
        /// </summary>
        public string State
        {
            get
            {
                return this._State;
            }
            set
            {
                this._State = value;
            }
        }
        /// <summary>
        /// IsPointAuto is flag-like by name but is held as free text, so "1", "true" and "yes" are
        /// all accepted and stay different values.
        /// </summary>
        public string IsPointAuto
        {
            get
            {
                return this._IsPointAuto;
            }
            set
            {
                this._IsPointAuto = value;
            }
        }
        /// <summary>
        /// RefererID, RefererCard and RefererName are stored independently, so changing the ID
        /// neither clears nor refreshes the card or the name.
        /// </summary>
        public string RefererID
        {
            get
            {
                return this._RefererID;
            }
            set
            {
                this._RefererID = value;
            }
        }
        public string RefererCard
        {
            get
            {
                return this._RefererCard;
            }
            set
            {
                this._RefererCard = value;
            }
        }
        public string RefererName
        {
            get
            {
                return this._RefererName;
            }
            set
            {
                this._RefererName = value;
            }
        }
        /// <summary>
        /// ExtUp and ExtTree are opaque strings that this class stores without interpreting them.
        /// </summary>
        public string ExtUp
        {
            get
            {
                return this._ExtUp;
            }
            set
            {
                this._ExtUp = value;
            }
        }
        public string ExtTree
        {
            get
            {
                return this._ExtTree;
            }
            set
            {
                this._ExtTree = value;
            }
        }
        /// <summary>
        /// CreateTime is held as text rather than DateTime, so its format is whatever the source
        /// supplied, and no parsing or time-zone handling happens here.
        /// </summary>
        public string CreateTime
        {
            get
            {
                return this._CreateTime;
            }
            set
            {

                this._CreateTime = value;
            }
        }

        /// <summary>
        /// ShopID and ShopName form a pair that is not kept in sync; either can be set alone.
        /// </summary>
        public string ShopID
        {
            get
            {
                return this._ShopID;
            }
            set
            {
                this._ShopID = value;


            }
        }

        public string ShopName
        {
            get
            {
                return this._ShopName;
            }
            set
            {
                this._ShopName = value;

            }
        }

        /// <summary>
        /// MasterID and MasterName likewise are independent, and updating one leaves the other as
        /// it was.
        /// </summary>
        public string MasterID
        {
            get
            {
                return this._MasterID;
            }
            set
            {

                this._MasterID = value;

            }
        }

        public string MasterName
        {
            get
            {
                return this._MasterName;

            }
            set
            {

                this._MasterName = value;

            }
        }

        /// <summary>
        /// IDType and IDNumber are separate strings, and no check ties the format of the number to
        /// the type.
        /// </summary>
        public string IDType
        {
            get
            {
                return this._IDType;
            }
            set
            {
                this._IDType = value;



            }
        }

        public string IDNumber
        {
            get
            {
                return this._IDNumber;
            }
            set
            {

                this._IDNumber = value;

            }
        }

        /// <summary>
        /// Province, City, Town, VillageName, BuildingNo, UnitNo and HouseNo are separate from
        /// Address. Address is not built from them, and setting them leaves it unchanged.
        /// </summary>
        public string Province
        {
            get
            {
                return this._Province;
            }
            set
            {
                this._Province = value;

            }
        }

        public string City
        {
            get
            {
                return this._City;

            }
            set
            {


                this._City = value;

            }
        }
        public string Town
        {
            get
            {
                return this._Town;

            }
            set
            {


                this._Town = value;
            }
        }
        public string VillageName
        {
            get
            {
                return this._VillageName;

            }
            set
            {
                this._VillageName = value;
            }
        }
        public string BuildingNo
        {
            get
            {
                return this._BuildingNo;
            }
            set
            {

                this._BuildingNo = value;

            }
        }
        public string UnitNo
        {
            get
            {
                return this._UnitNo;
            }
            set
            {

                this._UnitNo = value;

            }
        }
        public string HouseNo
        {
            get
            {
                return this._HouseNo;
            }
            set
            {

                this._HouseNo = value;

            }
        }
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {

                this._Address = value;

            }
        }

        public string WeChatID
        {
            get
            {
                return this._WeChatID;
            }
            set
            {

                this._WeChatID = value;


            }
        }


        public string PlateNumber
        {
            get
            {
                return this._PlateNumber;
            }
            set
            {
                this._PlateNumber = value;

            }
        }

        public string RegSource
        {
            get
            {
                return this._RegSource;

            }
            set
            {

                this._RegSource = value;


            }
        }


        public string Professional
        {
            get
            {
                return this._Professional;

            }
            set
            {

                this._Professional = value;

            }
        }


        /// <summary>
        /// Id is a string here, whereas TSField, TSQueue and TSRegisterInfo use long?, so an Id
        /// cannot be passed between them without conversion.
        /// </summary>
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;

            }
        }

        #region private members static

       /// <summary>
       /// These are plain per-instance backing fields, one for each property, with no initialisers
       /// beyond the constructor's nulls.
       /// </summary>
       private string _CardID;
        private string _CardCode;
        private string _CoBrandedCard;
        private string _Password;
        private string _Name;
        private string _Mobile;
        private string _Photo;
        private string _Phone;
        private string _Sex;
        private string _LevelID;
        private string _BirthdayType;
        private string _BirThdayYear;
        private string _BirthdayMonth;
        private string _BirthdayDay;
        private string _IsPast;
        private string _PastTime;
        private string _Point;
        private string _Pay;
        private string _Money;
        private string _TotalMoney;
        private string _TotalCount;
        private string _OverCount;
        private string _State;
        private string _IsPointAuto;
        private string _RefererID;
        private string _RefererCard;
        private string _RefererName;
        private string _ExtUp;
        private string _ExtTree;
        private string _CreateTime;
        private string _ShopID;
        private string _ShopName;
        private string _MasterID;
        private string _MasterName;
        private string _IDType;
        private string _IDNumber;
        private string _Province;
        private string _City;
        private string _Town;
        private string _VillageName;
        private string _BuildingNo;
        private string _UnitNo;
        private string _HouseNo;
        private string _Address;
        private string _WeChatID;
        private string _PlateNumber;
        private string _RegSource;
        private string _Professional;
        private string _Id;
        #endregion
    }
}
