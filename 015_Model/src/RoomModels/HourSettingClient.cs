/*
 * Holds the editable values of an hourly room-rate setting: the room types to choose from and the
 * chosen one, several prices and deposits, a breakfast count, codes and an id. The fields use
 * snake_case names, and each maps to a PascalCase property whose setter calls RaisePropertyChanged
 * with that PascalCase name.
 */
using MELREVIO.Server.Models.Room;
using System;
using System.Collections.ObjectModel;

namespace Model.RoomModels
{
    public class HourSettingClient : ModelsBase
    {
        /// <summary>
        /// Not created lazily, so RoomTypeList is null until a list is assigned.
        /// </summary>
        private ObservableCollection<TRRoomType> _trRoomTypeList;
        private TRRoomType _trRoomType;
        /// <summary>
        /// Prices and deposits are nullable decimals. Null means "not entered", and nothing here
        /// checks ranges or relations such as DiscountPrice not exceeding FullPrice.
        /// </summary>
        private decimal? _fullPrice;
        private decimal? _price;
        private decimal? _deposit;
        private string _zCode;
        /// <summary>
        /// The id is nullable, and a null id appears to separate an unsaved setting from a stored
        /// one.
        /// </summary>
        private long? _id;
        private decimal? _discount_price;
        private int? _breakfast_num;
        private decimal? _first_deposit;
        private decimal? _next_deposit;
        private string _type_code;
        /// <summary>
        /// Unlike every other setter in this class, this one calls no RaisePropertyChanged.
        /// Replacing the list is not announced, and bound views only see changes made inside the
        /// collection itself.
        /// </summary>
        public ObservableCollection<TRRoomType> RoomTypeList
        {
            get { return _trRoomTypeList; }
            set
            {
                _trRoomTypeList = value;
            }
        }

        /// <summary>
        /// No default instance, so TrRoomType is null until a room type is selected or assigned.
        /// </summary>
        public TRRoomType TrRoomType
        {
            get { return _trRoomType; }
            set
            {
                _trRoomType = value;
                RaisePropertyChanged("TrRoomType");
            }
        }

        public decimal? FullPrice
        {
            get { return _fullPrice; }
            set
            {
                _fullPrice = value;
                RaisePropertyChanged("FullPrice");
            }
        }

        public decimal? Price
        {
            get { return _price; }
            set
            {
                _price = value;
                RaisePropertyChanged("Price");
            }
        }

        public decimal? Deposit
        {
            get { return _deposit; }
            set
            {
                _deposit = value;
                RaisePropertyChanged("Deposit");
            }
        }

        public string ZCode
        {
            get { return _zCode; }
            set
            {
                _zCode = value;
                RaisePropertyChanged("ZCode");
            }
        }

        public long? Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }

        public decimal? DiscountPrice
        {
            get { return _discount_price; }
            set
            {
                _discount_price = value;
                RaisePropertyChanged("DiscountPrice");
            }
        }

        /// <summary>
        /// Nullable int, so a breakfast count of zero is distinct from one that was never set.
        /// </summary>
        public int? BreakfastNum
        {
            get { return _breakfast_num; }
            set
            {
                _breakfast_num = value;
                RaisePropertyChanged("BreakfastNum");
            }
        }

        /// <summary>
        /// FirstDeposit and NextDeposit are independent values, and nothing here derives one from
        /// the other.
        /// </summary>
        public decimal? FirstDeposit
        {
            get { return _first_deposit; }
            set
            {
                _first_deposit = value;
                RaisePropertyChanged("FirstDeposit");
            }
        }

        public decimal? NextDeposit
        {
            get { return _next_deposit; }
            set
            {
                _next_deposit = value;
                RaisePropertyChanged("NextDeposit");
            }
        }

        public string TypeCode
        {
            get { return _type_code; }
            set
            {
                _type_code = value;
                RaisePropertyChanged("TypeCode");
            }
        }
    }

}
