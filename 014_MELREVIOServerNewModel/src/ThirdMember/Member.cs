/*
 * Holds a third-party membership record: card identifiers, password, personal and contact details,
 * level and expiry, points and money, referrer, shop and master, identity document, address,
 * WeChat ID, plate number and registration source. Every value, including amounts, counts, dates
 * and flags, is a string behind a private field and a pass-through property with no checks.
 * Callers must parse and validate the values themselves.
 */
namespace MELREVIO.Server.NewModel.ThirdMember
{
  public  class Member
    {
      /// <summary>
      /// There is one backing field per property, named as the property with a leading underscore.
      /// Properties only read and write these fields, so a value set through a property is exactly
      /// what the field holds.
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
      /// <summary>
      /// The birthday is split into a type and separate year, month and day strings. Nothing joins
      /// or checks them, so building a DateTime means parsing all three, and a value such as month
      /// "13" is stored as given.
      /// </summary>
      private string _BirthdayType;
      private string _BirThdayYear;
      private string _BirthdayMonth;
      private string _BirthdayDay;
      /// <summary>
      /// The expiry flag and time are text too. Nothing relates IsPast to PastTime, so the two can
      /// disagree unless the filler keeps them in step.
      /// </summary>
      private string _IsPast;
      private string _PastTime;
      /// <summary>
      /// Points, payment, balance, totals and counts are strings, so ordering or summing them needs
      /// parsing first. Compared as text, "100.50" sorts before "99" because '1' is less than '9'.
      /// </summary>
      private string _Point;
      private string _Pay;
      private string _Money;
      private string _TotalMoney;
      private string _TotalCount;
      private string _OverCount;
      private string _State;
      private string _IsPointAuto;
      /// <summary>
      /// The referrer is held three ways (ID, card and name), each set separately with no link
      /// between them.
      /// </summary>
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
      /// <summary>
      /// Document type and number are independent strings, and the type isn't checked against the
      /// number.
      /// </summary>
      private string _IDType;
      private string _IDNumber;
      /// <summary>
      /// The address is kept both split from province down to house number and as one Address
      /// string, and neither is built from the other.
      /// </summary>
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

      /// <summary>
      /// Sets every field to null, which is what C# would leave anyway. A fresh Member therefore
      /// returns null from each getter, so readers must null-check before parsing or comparing.
      /// </summary>
      public Member()
      {
          _CardID = null;
          _CardCode = null;
          _CoBrandedCard = null;
          _Password = null;
          _Name = null;
          _Mobile = null;
          _Photo = null;
          _Phone = null;
          _Sex = null;
          _LevelID = null;
          _BirthdayType = null;
          _BirThdayYear = null;
          _BirthdayMonth = null;
          _BirthdayDay = null;
          _IsPast = null;
          _PastTime = null;
          _Point = null;
          _Pay = null;
          _Money = null;
          _TotalMoney = null;
          _TotalCount = null;
          _OverCount = null;
          _State = null;
          _IsPointAuto = null;
          _RefererID = null;
          _RefererCard = null;
          _RefererName = null;
          _ExtUp = null;
          _ExtTree = null;
          _CreateTime = null;
          _ShopID = null;
          _ShopName = null;
          _MasterID = null;
          _MasterName = null;
          _IDType = null;
          _IDNumber = null;
          _Province = null;
          _City = null;
          _Town = null;
          _VillageName = null;
          _BuildingNo = null;
          _UnitNo = null;
          _HouseNo = null;
          _Address = null;
          _WeChatID = null;
          _PlateNumber = null;
          _RegSource = null;
          _Professional = null;
          _Id = null;
      }
      public string CardID
      {
          set { _CardID = value; }
          get { return _CardID; }
      }
      public string CardCode
      {
          set { _CardCode = value; }
          get { return _CardCode; }
      }
      public string CoBrandedCard
      {
          set { _CoBrandedCard = value; }
          get { return _CoBrandedCard; }
      }
      public string Password
      {
          set { _Password = value; }
          get { return _Password; }
      }
      public string Name
      {
          set { _Name = value; }
          get { return _Name; }
      }
      public string Mobile
      {
          set { _Mobile = value; }
          get { return _Mobile; }
      }
      public string Photo
      {
          set { _Photo = value; }
          get { return _Photo; }
      }
      public string Phone
      {
          set { _Phone = value; }
          get { return _Phone; }
      }
      public string Sex
      {
          set { _Sex = value; }
          get { return _Sex; }
      }
      public string LevelID
      {
          set { _LevelID = value; }
          get { return _LevelID; }
      }
      public string BirthdayType
      {
          set { _BirthdayType = value; }
          get { return _BirthdayType; }
      }
      /// <summary>
      /// The property keeps the capital T in BirThdayYear, unlike BirthdayMonth and BirthdayDay, so
      /// any mapping by name must use that exact spelling.
      /// </summary>
      public string BirThdayYear
      {
          set { _BirThdayYear = value; }
          get { return _BirThdayYear; }
      }
      public string BirthdayMonth
      {
          set { _BirthdayMonth = value; }
          get { return _BirthdayMonth; }
      }
      public string BirthdayDay
      {
          set { _BirthdayDay = value; }
          get { return _BirthdayDay; }
      }
      public string IsPast
      {
          set { _IsPast = value; }
          get { return _IsPast; }
      }
      public string PastTime
      {
          set { _PastTime = value; }
          get { return _PastTime; }
      }
      public string Point
      {
          set { _Point = value; }
          get { return _Point; }
      }
      public string Pay
      {
          set { _Pay = value; }
          get { return _Pay; }
      }
      public string Money
      {
          set { _Money = value; }
          get { return _Money; }
      }
      public string TotalMoney
      {
          set { _TotalMoney = value; }
          get { return _TotalMoney; }
      }
      public string TotalCount
      {
          set { _TotalCount = value; }
          get { return _TotalCount; }
      }
      public string OverCount
      {
          set { _OverCount = value; }
          get { return _OverCount; }
      }
      public string State
      {
          set { _State = value; }
          get { return _State; }
      }
      public string IsPointAuto
      {
          set { _IsPointAuto = value; }
          get { return _IsPointAuto; }
      }
      public string RefererID
      {
          set { _RefererID = value; }
          get { return _RefererID; }
      }
      public string RefererCard
      {
          set { _RefererCard = value; }
          get { return _RefererCard; }
      }
      public string RefererName
      {
          set { _RefererName = value; }
          get { return _RefererName; }
      }
      public string ExtUp
      {
          set { _ExtUp = value; }
          get { return _ExtUp; }
      }
      public string ExtTree
      {
          set { _ExtTree = value; }
          get { return _ExtTree; }
      }
      /// <summary>
      /// The creation time is text with no enforced format, so parse it before comparing dates.
      /// </summary>
      public string CreateTime
      {
          set { _CreateTime = value; }
          get { return _CreateTime; }
      }
      public string ShopID
      {
          set { _ShopID = value; }
          get { return _ShopID; }
      }
      public string ShopName
      {
          set { _ShopName = value; }
          get { return _ShopName; }
      }
      public string MasterID
      {
          set { _MasterID = value; }
          get { return _MasterID; }
      }
      public string MasterName
      {
          set { _MasterName = value; }
          get { return _MasterName; }
      }
      public string IDType
      {
          set { _IDType = value; }
          get { return _IDType; }
      }
      public string IDNumber
      {
          set { _IDNumber = value; }
          get { return _IDNumber; }
      }
      public string Province
      {
          set { _Province = value; }
          get { return _Province; }
      }
      public string City
      {
          set { _City = value; }
          get { return _City; }
      }
      public string Town
      {
          set { _Town = value; }
          get { return _Town; }
      }
      public string VillageName
      {
          set { _VillageName = value; }
          get { return _VillageName; }
      }
      public string BuildingNo
      {
          set { _BuildingNo = value; }
          get { return _BuildingNo; }
      }
      public string UnitNo
      {
          set { _UnitNo = value; }
          get { return _UnitNo; }
      }
      public string HouseNo
      {
          set { _HouseNo = value; }
          get { return _HouseNo; }
      }
      public string Address
      {
          set { _Address = value; }
          get { return _Address; }
      }
      public string WeChatID
      {
          set { _WeChatID = value; }
          get { return _WeChatID; }
      }
      public string PlateNumber
      {
          set { _PlateNumber = value; }
          get { return _PlateNumber; }
      }
      public string RegSource
      {
          set { _RegSource = value; }
          get { return _RegSource; }
      }
      public string Professional
      {
          set { _Professional = value; }
          get { return _Professional; }
      }
      /// <summary>
      /// Id is separate from CardID and CardCode. Each is its own string with no link between them.
      /// </summary>
      public string Id
      {
          set { _Id = value; }
          get { return _Id; }
      }
    }
}
