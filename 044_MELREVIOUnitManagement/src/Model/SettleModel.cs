/*
 * Holds one settlement line for binding: consumption and settle times, room, name, amount,
 * operator, source, business detail and order number. Each setter stores the value and raises a
 * change notice under a hard-coded name. A renamed property must also change its string, or bound
 * views stop updating.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.UnitManagement.Model
{
    /// <summary>
    /// 按当前登陆项结算类
    /// </summary>
    public class SettleModel : BaseViewModel
    {
        #region 属性设置

        /// <summary>
        /// Both times are nullable, so a line may lack either one.
        /// </summary>
        private DateTime? consumetime;
        public DateTime? ConsumeTime
        {
            get { return consumetime; }
            set
            {
                consumetime = value;
                RaisePropertyChanged("ConsumeTime");
            }
        }

        private DateTime? settletime;
        public DateTime? SettleTime
        {
            get { return settletime; }
            set
            {
                settletime = value;
                RaisePropertyChanged("SettleTime");
            }
        }

        /// <summary>
        /// The field roomnum backs RoomNo; the notice uses the property name, not the field name.
        /// </summary>
        private string roomnum;
        public string RoomNo
        {
            get { return roomnum; }
            set
            {
                roomnum = value;
                RaisePropertyChanged("RoomNo");
            }
        }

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
        /// Money is nullable, so a missing amount stays null rather than becoming 0.
        /// </summary>
        private decimal? money;
        public decimal? Money
        {
            get { return money; }
            set
            {
                money = value;
                RaisePropertyChanged("Money");
            }
        }

        private string oprname;
        public string OprName
        {
            get { return oprname; }
            set
            {
                oprname = value;
                RaisePropertyChanged("OprName");
            }
        }

        private string source;
        public string Source
        {
            get { return source; }
            set
            {
                source = value;
                RaisePropertyChanged("Source");
            }
        }

        /// <summary>
        /// BusinessDetail is a free-text string; the setter does not check it against the format
        /// shown above.
        /// </summary>
        private string businessdetail;
        /// <summary>
        /// 准格式：2016-06-17 19:19-20:01 1000.01元/小时
        /// </summary>
        public string BusinessDetail
        {
            get { return businessdetail; }
            set
            {
                businessdetail = value;
                RaisePropertyChanged("BusinessDetail");
            }
        }

        private string orderno;
        public string OrderNo
        {
            get
            {
                return orderno;
            }
            set
            {
                orderno = value;
                RaisePropertyChanged("OrderNo");
            }
        }
        #endregion

    }
}
