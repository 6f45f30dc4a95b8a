/*
 * Holds one row of sale data: category, goods, quantity, unit price, average price, total, room,
 * operator, bill number, size and invoice text, plus StartTime and EndTime values. All of these
 * values are nullable. Every setter compares the incoming value with the stored one and ORs the
 * result into one private flag, which IsChanged exposes. No member clears that flag, so it only
 * ever moves from false to true. HotelCode is the only property here that checks its input,
 * rejecting strings longer than 32 characters. Unlike the other Depot models shown, this class has
 * no base class, no delete mark and no equality override.
 */
using System;

namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 商品销售记录
    /// 
    /// </summary>
    public class TWSaleTotal
    {

        /// <summary>
        /// Assigns the fields directly rather than through the setters, so a freshly built instance
        /// reports IsChanged as false. _startTime, _endTime and _isInvoic are not listed, but as
        /// reference or nullable fields they start as null anyway.
        /// </summary>
        public TWSaleTotal()
        {
            this._hotel_code = null;
            this._catetitle = null;
            this._goodstitle = null;
            this._money = null;
            this._roomno = null;
            this._creater = null;
            this._no = null;

            this._num = null;
            this._price = null;
            this._sale_time = null;
            this._id = null;
            this._avgprice = null;
            this._salesize = null;

        }

        /// <summary>
        /// All items
        /// </summary>
        private bool _isChanged;


        /// <summary>
        /// 平均单价
        /// 
        /// </summary>
        private decimal? _avgprice;
        /// <summary>
        /// 平均单价 (Nullable)
        /// 
        /// </summary>
        public decimal? Avgprice
        {
            get { return this._avgprice; }
            set
            {
                // Lifted != on decimal? treats null and a value as different and two nulls as
                // equal. Setting 10.5 over 10.5 leaves the flag alone, while null to 10.5 or 10.5
                // to null sets it. Because of the |=, a later equal assignment never clears it.
                this._isChanged |= this._avgprice != value;
                this._avgprice = value;
            }
        }
        /// <summary>
        /// 编号
        /// 
        /// </summary>
        private long? _id;
        /// <summary>
        /// 编号 (Nullable)
        /// 
        /// </summary>
        public long? Id
        {
            get { return this._id; }
            set
            {
                // Id follows the same rule: null to 5 sets the flag, 5 to 5 does not.
                this._isChanged |= this._id != value;
                this._id = value;
            }
        }
        /// <summary>
        /// 开始时间
        /// 
        /// </summary>
        private DateTime? _startTime;
        /// <summary>
        /// 开始时间 (Nullable)
        /// 
        /// </summary>
        public DateTime? StartTime
        {
            get { return this._startTime; }
            set
            {
                // StartTime and EndTime are stored independently. Nothing here requires StartTime
                // to precede EndTime or ties either of them to SaleTime.
                this._isChanged |= this._startTime != value;
                this._startTime = value;
            }
        }
        /// <summary>
        /// 结束时间
        /// 
        /// </summary>
        private DateTime? _endTime;
        /// <summary>
        /// 结束时间 (Nullable)
        /// 
        /// </summary>
        public DateTime? EndTime
        {
            get { return this._endTime; }
            set
            {
                this._isChanged |= this._endTime != value;
                this._endTime = value;
            }
        }
        /// <summary>
        /// 销售时间
        /// 
        /// </summary>
        private DateTime? _sale_time;
        /// <summary>
        /// 销售时间 (Nullable)
        /// 
        /// 
        /// all property set,will cause _isChanged set to true
        /// </summary>
        public DateTime? SaleTime
        {
            get { return this._sale_time; }
            set
            {
                this._isChanged |= this._sale_time != value;
                this._sale_time = value;
            }
        }
        /// <summary>
        /// 酒店代号
        /// 
        /// </summary>
        private string _hotel_code;
        /// <summary>
        /// 酒店代号 (Nullable)
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string HotelCode
        {
            get { return this._hotel_code; }
            set
            {
                // Null passes this check, and so does any string of 0 to 32 characters. A
                // 33-character code throws before the field or the change flag is touched, so the
                // previous value stays in place.
                if ((null != value) && (value.Length > 32))
                {
                    // With this constructor overload the first argument becomes the exception's
                    // ParamName and the rejected string becomes its Message, while value is also
                    // kept as ActualValue.
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                // String != compares content ordinally, so assigning an equal but separate string
                // instance does not mark the record changed.
                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
            }
        }
        /// <summary>
        /// 商品大类
        /// 
        /// </summary>
        private string _catetitle;
        /// <summary>
        /// 商品大类 (Nullable)
        /// 
        /// </summary>
        public string Catetitle
        {
            get { return this._catetitle; }
            set
            {
                // Catetitle, Goodstitle, Roomno, Creater, No and SaleSize accept text of any
                // length, unlike HotelCode.
                this._isChanged |= this._catetitle != value;
                this._catetitle = value;
            }
        }
        /// <summary>
        /// 商品名
        /// 
        /// </summary>
        private string _goodstitle;
        /// <summary>
        /// 商品名 (Nullable)
        /// 
        /// </summary>
        public string Goodstitle
        {
            get { return this._goodstitle; }
            set
            {
                this._isChanged |= this._goodstitle != value;
                this._goodstitle = value;
            }
        }
        /// <summary>
        /// 销售总额
        /// 
        /// </summary>
        private decimal? _money;
        /// <summary>
        /// 销售总额 (Nullable)
        /// 
        /// </summary>
        public decimal? Money
        {
            get { return this._money; }
            set
            {
                // Money is not derived from Num and Price here; each is set on its own. A Money of
                // 30 with Num 2 and Price 10 is accepted exactly as given, and so would be a Money
                // of 25.
                this._isChanged |= this._money != value;
                this._money = value;
            }
        }
        /// <summary>
        /// 销售数量
        /// 
        /// </summary>
        private int? _num;
        /// <summary>
        /// 销售数量 (Nullable)
        /// 
        /// </summary>
        public int? Num
        {
            get { return this._num; }
            set
            {
                this._isChanged |= this._num != value;
                this._num = value;
            }
        }
        /// <summary>
        /// 房号
        /// 
        /// </summary>
        private string _roomno;
        /// <summary>
        /// 房号 (Nullable)
        /// 
        /// </summary>
        public string Roomno
        {
            get { return this._roomno; }
            set
            {
                this._isChanged |= this._roomno != value;
                this._roomno = value;
            }
        }
        /// <summary>
        /// 操作员
        /// 
        /// </summary>
        private string _creater;
        /// <summary>
        /// 操作员 (Nullable)
        /// 
        /// </summary>
        public string Creater
        {
            get { return this._creater; }
            set
            {
                this._isChanged |= this._creater != value;
                this._creater = value;
            }
        }
        /// <summary>
        /// 单号
        /// 
        /// </summary>
        private string _no;
        /// <summary>
        /// 单号 (Nullable)
        /// 
        /// </summary>
        public string No
        {
            get { return this._no; }
            set
            {
                this._isChanged |= this._no != value;
                this._no = value;
            }
        }
        /// <summary>
        /// 销售单价
        /// 
        /// </summary>
        private decimal? _price;
        /// <summary>
        /// 销售单价 (Nullable)
        /// 
        /// </summary>
        public decimal? Price
        {
            get { return this._price; }
            set
            {
                this._isChanged |= this._price != value;
                // Price is independent of Avgprice; neither setter updates the other.
                this._price = value;
            }
        }


        /// <summary>
        /// Is any property changed.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                // Reports whether any setter has stored a different value since construction.
                // There is no reset, so a caller that needs a fresh baseline must build a new
                // instance.
                return (this._isChanged);
            }
        }


        /// <summary>
        /// 规格
        /// 
        /// </summary>
        private string _salesize;
        /// <summary>
        /// 规格 (Nullable)
        /// 
        /// </summary>
        public string SaleSize
        {
            get { return this._salesize; }
            set
            {
                this._isChanged |= this._salesize != value;
                this._salesize = value;
            }
        }
        /// <summary>
        /// 是否已开发票
        /// 
        /// 
        /// </summary>
        private string _isInvoic;
        /// <summary>
        /// 是否已开发票 (Nullable)
        /// 
        /// </summary>
        public string isInvoic
        {
            get { return this._isInvoic; }
            set
            {
                // isInvoic holds plain text rather than a bool, so any string, including null or
                // empty, is stored unchanged with no length limit.
                this._isChanged |= this._isInvoic != value;
                this._isInvoic = value;
            }
        }

    }

}
