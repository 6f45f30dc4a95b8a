/*
 * Holds one room price setting for a hotel: full, starting and extension prices, an extension cap,
 * room type code and name, an id, the hotel code, a remark, a modification time, an advance fee, a
 * code and a breakfast count. Each setter calls RaisePropertyChanged. The static GetAdvanceRoomFee
 * rounds an amount up to the next step of its leading digit.
 */
using System;

namespace Model.RoomModels
{
    /// <summary>
    /// 房价设置model（适用于直归、有价小时租、固定时段租）
    /// </summary>
    public class RoomPriceModel : ModelsBase
    {
        /// <summary>
        /// The money values are non-nullable decimals, so an unset price reads as 0, not null.
        /// </summary>
        private decimal _FullPrice;
        /// <summary>
        /// 原价
        /// </summary>
        public decimal FullPrice
        {
            get { return _FullPrice; }
            set
            {
                _FullPrice = value;
                RaisePropertyChanged("FullPrice");
            }
        }

        private decimal _StartPrice;
        /// <summary>
        /// 起价
        /// </summary>
        public decimal StartPrice
        {
            get { return _StartPrice; }
            set
            {
                _StartPrice = value;
                RaisePropertyChanged("StartPrice");
            }
        }

        /// <summary>
        /// AddUnitTimePrice and AddTopMoney are stored side by side, and nothing here checks that
        /// the cap is not below the extension price.
        /// </summary>
        private decimal _AddUnitTimePrice;
        /// <summary>
        /// 续住价
        /// </summary>
        public decimal AddUnitTimePrice
        {
            get { return _AddUnitTimePrice; }
            set
            {
                _AddUnitTimePrice = value;
                RaisePropertyChanged("AddUnitTimePrice");
            }
        }

        private decimal _AddTopMoney;
        /// <summary>
        /// 续住封顶
        /// </summary>
        public decimal AddTopMoney
        {
            get { return _AddTopMoney; }
            set
            {
                _AddTopMoney = value;
                RaisePropertyChanged("AddTopMoney");
            }
        }

        private string _RoomTypeCode;
        /// <summary>
        /// 房型编码
        /// </summary>
        public string RoomTypeCode
        {
            get { return _RoomTypeCode; }
            set
            {
                _RoomTypeCode = value;
                RaisePropertyChanged("RoomTypeCode");
            }
        }

        private string _RoomTypeName;
        /// <summary>
        /// 房型名称
        /// </summary>
        public string RoomTypeName
        {
            get { return _RoomTypeName; }
            set
            {
                _RoomTypeName = value;
                RaisePropertyChanged("RoomTypeName");
            }
        }

        /// <summary>
        /// The only nullable key in this class. Null means the price has no stored id yet.
        /// </summary>
        private long? _Id;
        /// <summary>
        /// 门店房价id
        /// </summary>
        public long? Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                RaisePropertyChanged("Id");
            }
        }

        private string _HotelCode;
        /// <summary>
        /// 门店编号
        /// </summary>
        public string HotelCode
        {
            get { return _HotelCode; }
            set
            {
                _HotelCode = value;
                RaisePropertyChanged("HotelCode");
            }
        }
        private string _Remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; RaisePropertyChanged("Remark"); }
        }


        /// <summary>
        /// Nullable, so a record that was never modified reads as null.
        /// </summary>
        private DateTime? _LastModTime;
        /// <summary>
        /// 最后一次修改时间
        /// </summary>
        public DateTime? LastModTime
        {
            get { return _LastModTime; }
            set { _LastModTime = value; RaisePropertyChanged("LastModTime"); }
        }


        private decimal _AdvanceRoomFee;
        /// <summary>
        /// 免订预约金
        /// </summary>
        public decimal AdvanceRoomFee
        {
            get { return _AdvanceRoomFee; }
            set
            {
                if (string.IsNullOrEmpty(_AdvanceRoomFee.ToString()))
                {
                    _AdvanceRoomFee = 0;
                }
                _AdvanceRoomFee = value;
                RaisePropertyChanged("AdvanceRoomFee");
            }

        }

        private string _Code;
        public string Code
        {
            get { return _Code; }
            set
            {
                _Code = value;
                RaisePropertyChanged("Code");
            }
        }
        /// <summary>
        /// A plain int with a default of 0 and no range check.
        /// </summary>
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

        // 根据传来的金额decimal 类型,  获取想要的结果
        public static decimal GetAdvanceRoomFee(decimal p)
        {
            // 去除小数点
            long p1 = (long)p;

            // 获取第一位   toint
            int p2 = Convert.ToInt32(p1.ToString().Substring(0, 1));
            // 获取长度
            int p3 = p1.ToString().Length;

            // p4 is the power of ten of the leading digit. For p = 345.67: p1 = 345, p2 = 3, p3 =
            // 3, p4 = 2, and the result is (3 + 1) × 10² = 400. For 987 the result is 1000, for
            // 0.5 it is 1, and for 100 it is 200. A negative amount fails, because the first
            // character "-" cannot be converted to an int.
            int p4 = p3 - 1;
            // " + 1 "正向差, 可修改为其他值,来达到差值.
            var dPayMoney = (p2 + 1) * (Math.Pow(10, p4));
            // 转化为 decimal
            var pay = System.Convert.ToDecimal(dPayMoney.ToString("0.00"));
            // The result always has a single nonzero leading digit followed by zeros and no
            // fraction, because the value is built from an integer power of ten.
            return pay;
        }
    }
}
