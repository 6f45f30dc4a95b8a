/*
 * Holds one room type's price settings as bindable properties. Each setter stores the value and
 * raises a change notice with a hard-coded name that must match the property. A static helper
 * derives a standard deposit from a price by rounding its leading digit up.
 */
using MELREVIO.Shared.BaseModel;
using System;

namespace MELREVIO.UnitManagement.Model
{
    public class RoomPriceModel : BaseViewModel
    {
        /// <summary>
        /// The price fields are non-nullable decimals, so an unset price reads as 0 rather than
        /// null.
        /// </summary>
        private decimal _FullPrice;
        public decimal FullPrice
        {
            get
            {
                return _FullPrice;
            }
            set
            {
                // There is no equality check: assigning the same value still notifies bindings.
                _FullPrice = value;
                this.RaisePropertyChanged("FullPrice");
            }
        }

        private decimal _StartPrice;
        public decimal StartPrice
        {
            get
            {
                return _StartPrice;
            }
            set
            {
                _StartPrice = value;
                this.RaisePropertyChanged("StartPrice");
            }
        }

        private decimal _AddUnitTimePrice;
        public decimal AddUnitTimePrice
        {
            get
            {
                return _AddUnitTimePrice;
            }
            set
            {
                _AddUnitTimePrice = value;
                this.RaisePropertyChanged("AddUnitTimePrice");
            }
        }

        private decimal _AddTopMoney;
        public decimal AddTopMoney
        {
            get
            {
                return _AddTopMoney;
            }
            set
            {
                _AddTopMoney = value;
                this.RaisePropertyChanged("AddTopMoney");
            }
        }


        private String _RoomTypeCode;
        public String RoomTypeCode
        {
            get
            {
                return _RoomTypeCode;
            }
            set
            {
                _RoomTypeCode = value;
                this.RaisePropertyChanged("RoomTypeCode");
            }
        }

        private String _RoomTypeName;
        public String RoomTypeName
        {
            get
            {
                return _RoomTypeName;
            }
            set
            {
                _RoomTypeName = value;
                this.RaisePropertyChanged("RoomTypeName");
            }
        }

        /// <summary>
        /// Unlike the prices, Id and LastModTime are nullable and may carry no value.
        /// </summary>
        private long? _Id;
        public long? Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        private String _HotelCode;
        public String HotelCode
        {
            get
            {
                return _HotelCode;
            }
            set
            {
                _HotelCode = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }

        private String _Remark;
        public String Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                _Remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        private DateTime? _LastModTime;
        public DateTime? LastModTime
        {
            get
            {
                return _LastModTime;
            }
            set
            {
                _LastModTime = value;
                this.RaisePropertyChanged("LastModTime");
            }
        }

        private decimal _AdvanceRoomFee;
        public decimal AdvanceRoomFee
        {
            get { return _AdvanceRoomFee; }
            set 
            {
                if (string.IsNullOrEmpty(_AdvanceRoomFee.ToString()))
                    _AdvanceRoomFee = 0;
                _AdvanceRoomFee = value;
                this.RaisePropertyChanged("AdvanceRoomFee");
            }
        }

        private String _Code;
        public String Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
                this.RaisePropertyChanged("Code");
            }
        }

        private int _BreakFastNum;
        public int BreakFastNum
        {
            get { return _BreakFastNum; }
            set
            {
                _BreakFastNum = value;
                RaisePropertyChanged("BreakFastNum");
            }
        }


        /// <param name="p">价格</param>      
        /// <returns>返回按价格最高位向上取整的标准定金</returns>  
        public static decimal GetAdvanceRoomFee(decimal p)
        {
            // The cast drops the fraction toward zero, so 268.9 becomes 268 before any digits are
            // read.
            long c = (long)p;
            //定金位数
            int significant = Convert.ToInt32(c.ToString().Substring(0, 1));
            //价格整数位数
            int len = c.ToString().Length;
            // Adds one to the leading digit and puts it back in its place: 268 has 3 digits and
            // gives 3 × 10^2 = 300; 950 gives 10 × 100 = 1000; an exact 300 still rises to 400; 0
            // gives 1. The result passes through a "0.00" string and is then parsed with the same
            // culture, so it round-trips.
            return Convert.ToDecimal(((significant + 1) * Math.Pow(10, len - 1)).ToString("0.00"));
        }
    }
}
