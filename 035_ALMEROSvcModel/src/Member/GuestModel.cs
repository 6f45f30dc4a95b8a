// 补写：首次提交缺少此类（ALMERO.SvcModel.Member.GuestModel），成员按调用方（003、009、015、022、027、031、039、042、046）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 客人档案
    /// </summary>
    [Serializable]
    public class GuestModel : BaseViewModel
    {
        /// <summary>
        /// Every property in this class follows one pattern: a private field, a getter that returns
        /// it, and a setter that assigns and then calls RaisePropertyChanged with the property name
        /// as a literal. The setter makes no check for an unchanged value, so each assignment
        /// notifies.
        /// </summary>
        private string _address;
        public string Address
        {
            get { return _address; }
            set { _address = value; RaisePropertyChanged("Address"); }
        }

        private string _archivesNo;
        public string ArchivesNo
        {
            get { return _archivesNo; }
            set { _archivesNo = value; RaisePropertyChanged("ArchivesNo"); }
        }

        /// <summary>
        /// This is nullable, while ParseCertNoToDate works on a plain DateTime by ref. A caller
        /// filling this from a certificate number parses into a local DateTime first and assigns it
        /// here only when the method returns true.
        /// </summary>
        private DateTime? _birthday;
        public DateTime? Birthday
        {
            get { return _birthday; }
            set { _birthday = value; RaisePropertyChanged("Birthday"); }
        }

        /// <summary>
        /// Black, BlackCreater, BlackReason and BlackTime are independent fields; setting one does
        /// not clear or fill the others.
        /// </summary>
        private short? _black;
        public short? Black
        {
            get { return _black; }
            set { _black = value; RaisePropertyChanged("Black"); }
        }

        private string _blackCreater;
        public string BlackCreater
        {
            get { return _blackCreater; }
            set { _blackCreater = value; RaisePropertyChanged("BlackCreater"); }
        }

        private string _blackReason;
        public string BlackReason
        {
            get { return _blackReason; }
            set { _blackReason = value; RaisePropertyChanged("BlackReason"); }
        }

        private DateTime? _blackTime;
        public DateTime? BlackTime
        {
            get { return _blackTime; }
            set { _blackTime = value; RaisePropertyChanged("BlackTime"); }
        }

        private string _carNo;
        public string CarNo
        {
            get { return _carNo; }
            set { _carNo = value; RaisePropertyChanged("CarNo"); }
        }

        /// <summary>
        /// ParseCertNoToDate does not read this property or CertType, so the caller has to pass the
        /// number in.
        /// </summary>
        private string _certNo;
        public string CertNo
        {
            get { return _certNo; }
            set { _certNo = value; RaisePropertyChanged("CertNo"); }
        }

        private string _certType;
        public string CertType
        {
            get { return _certType; }
            set { _certType = value; RaisePropertyChanged("CertType"); }
        }

        private string _company;
        public string Company
        {
            get { return _company; }
            set { _company = value; RaisePropertyChanged("Company"); }
        }

        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; RaisePropertyChanged("CreateTime"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        private string _email;
        public string Email
        {
            get { return _email; }
            set { _email = value; RaisePropertyChanged("Email"); }
        }

        private string _hobby;
        public string Hobby
        {
            get { return _hobby; }
            set { _hobby = value; RaisePropertyChanged("Hobby"); }
        }

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private string _mobile;
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; RaisePropertyChanged("Mobile"); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private string _nation;
        public string Nation
        {
            get { return _nation; }
            set { _nation = value; RaisePropertyChanged("Nation"); }
        }

        private string _nationality;
        public string Nationality
        {
            get { return _nationality; }
            set { _nationality = value; RaisePropertyChanged("Nationality"); }
        }

        private string _need;
        public string Need
        {
            get { return _need; }
            set { _need = value; RaisePropertyChanged("Need"); }
        }

        /// <summary>
        /// The setter keeps the array reference it is given, without copying, so changing that
        /// array's bytes later alters this model without raising any notification. Picture behaves
        /// the same way.
        /// </summary>
        private byte[] _photo;
        public byte[] Photo
        {
            get { return _photo; }
            set { _photo = value; RaisePropertyChanged("Photo"); }
        }

        private byte[] _picture;
        public byte[] Picture
        {
            get { return _picture; }
            set { _picture = value; RaisePropertyChanged("Picture"); }
        }

        private string _qq;
        public string Qq
        {
            get { return _qq; }
            set { _qq = value; RaisePropertyChanged("Qq"); }
        }

        private string _regions;
        public string Regions
        {
            get { return _regions; }
            set { _regions = value; RaisePropertyChanged("Regions"); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// Sex and Black are short? codes, and this class does not check which numbers are allowed,
        /// so any short value or null is accepted.
        /// </summary>
        private short? _sex;
        public short? Sex
        {
            get { return _sex; }
            set { _sex = value; RaisePropertyChanged("Sex"); }
        }

        private string _spell;
        public string Spell
        {
            get { return _spell; }
            set { _spell = value; RaisePropertyChanged("Spell"); }
        }

        private string _weixin;
        public string Weixin
        {
            get { return _weixin; }
            set { _weixin = value; RaisePropertyChanged("Weixin"); }
        }

        /// <summary>
        /// 从身份证号取出生日期：18 位取第 7～14 位（yyyyMMdd），15 位取第 7～12 位（yyMMdd，按 19xx 年）；
        /// 取不出或不是有效日期时返回 false，birthday 不变。
        /// </summary>
        /// <param name="certNo">身份证号</param>
        /// <param name="birthday">出生日期</param>
        public static bool ParseCertNoToDate(string certNo, ref DateTime birthday)
        {
            // Null, empty or whitespace-only input returns false before any substring is taken, so
            // Substring never sees a null.
            if (string.IsNullOrWhiteSpace(certNo))
                return false;
            // Trimming first means surrounding spaces do not change the length test, so "
            // 123456199003071234 " still counts as 18 characters.
            certNo = certNo.Trim();
            string text;
            // For "123456199003071234" the 18-character branch takes "19900307". For
            // "123456900307123" the 15-character branch builds "19" + "900307" = "19900307". Both
            // reach the same yyyyMMdd parse, and any other length returns false.
            if (certNo.Length == 18)
                text = certNo.Substring(6, 8);
            else if (certNo.Length == 15)
                text = "19" + certNo.Substring(6, 6);
            else
                return false;
            DateTime date;
            // TryParseExact with the invariant culture and no style flags accepts only eight
            // digits that form a real date. So "19901332" or a February 30 fails, as does any
            // non-digit inside the date part. A trailing X in an 18-character number lies outside
            // the substring and does not matter.
            if (!DateTime.TryParseExact(text, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                return false;
            // birthday is ref rather than out, so the method may leave it untouched on the false
            // paths and the caller's earlier value survives.
            birthday = date;
            return true;
        }
    }
}
