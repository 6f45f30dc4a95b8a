/*
 * Holds the details of one guest whose birthday falls today: store, order and archive numbers,
 * room, name, birthday, phone, sex, nationality, hobby, ID number and ID type. It derives from
 * BaseViewModel. Each setter stores the value in its private field, then passes its own property
 * name as a literal to RaisePropertyChanged. The class does not check that BirthDay is today. It
 * only holds whatever the caller assigns, with no validation or equality check.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// 今日生日客人信息（视图）
    /// </summary>
    public class TodayBirthGuestModel : BaseViewModel
    {
        /// <summary>
        /// 门店代码
        /// </summary>
        private string hotelcode;

        public string HotelCode
        {
            get { return hotelcode; }
            // The field is assigned before RaisePropertyChanged, so a read of HotelCode during
            // that call returns the new value.
            set
            {
                hotelcode = value;
                // This string must stay identical to the property name. If the property is
                // renamed, the literal must change too.
                RaisePropertyChanged("HotelCode");
            }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        private string order_no;

        public string OrderNo
        {
            get { return order_no; }
            set
            {
                order_no = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// 档案号
        /// </summary>
        private string archives_no;

        /// <summary>
        /// ArchivesNo and OrderNo are independent fields, and nothing here links or checks them.
        /// </summary>
        public string ArchivesNo
        {
            get { return archives_no; }
            set
            {
                archives_no = value;
                RaisePropertyChanged("ArchivesNo");
            }
        }

        /// <summary>
        /// 房号
        /// </summary>
        private string room_no;

        public string RoomNo
        {
            get { return room_no; }
            set
            {
                room_no = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// 生日
        /// </summary>
        private DateTime? birthday;

        /// <summary>
        /// BirthDay is nullable, so a guest with no recorded date keeps null, not
        /// DateTime.MinValue. The stored value keeps its full date, including the year.
        /// </summary>
        public DateTime? BirthDay
        {
            get { return birthday; }
            set
            {
                birthday = value;
                RaisePropertyChanged("BirthDay");
            }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        private string mobile;

        public string Mobile
        {
            get { return mobile; }
            set
            {
                mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }

        /// <summary>
        /// 性别
        /// </summary>
        private string sex;

        public string Sex
        {
            get { return sex; }
            set
            {
                sex = value;
                RaisePropertyChanged("Sex");
            }
        }

        /// <summary>
        /// 国籍
        /// </summary>
        private string nation;

        public string Nation
        {
            get { return nation; }
            set
            {
                nation = value;
                RaisePropertyChanged("Nation");
            }
        }

        /// <summary>
        /// 爱好
        /// </summary>
        private string hobby;

        public string Hobby
        {
            get { return hobby; }
            set
            {
                hobby = value;
                RaisePropertyChanged("Hobby");
            }
        }

        /// <summary>
        /// 证件号码
        /// </summary>
        private string card_no;

        /// <summary>
        /// CardNo holds an ID document number as text, so leading zeros and letters are kept as
        /// given.
        /// </summary>
        public string CardNo
        {
            get { return card_no; }
            set
            {
                card_no = value;
                RaisePropertyChanged("CardNo");
            }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        private string type_name;

        /// <summary>
        /// TypeName names the kind of document in CardNo. The two are set separately, and nothing
        /// here checks that they match.
        /// </summary>
        public string TypeName
        {
            get { return type_name; }
            set
            {
                type_name = value;
                RaisePropertyChanged("TypeName");
            }
        }
    }
}
