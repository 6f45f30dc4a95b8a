/*
 * Holds one line of a supplier's running account: supplier and hotel codes, an operation time, and
 * six amounts covering the opening figure, purchases, returns, payments, refunds and the current
 * balance. It derives from BaseViewModel. Unlike the other Depot models, the time and the amounts
 * are non-nullable, so they start at DateTime.MinValue and zero rather than null. Each setter ORs
 * into one private change flag whether the value differs, and the code setters limit text to 32
 * characters. The class never computes the balance from the other amounts; every figure is stored
 * exactly as assigned.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Depot
{
    /// <summary>
    /// 往来明细表
    /// 
    [Serializable]
    public class TWSupplierSchedule : BaseViewModel
    {

        /// <summary>
        /// default(DateTime) is DateTime.MinValue and default(decimal) is 0, so a new record reads
        /// as zero amounts at the minimum date. Writing those same values later through the setters
        /// does not set IsChanged.
        /// </summary>
        public TWSupplierSchedule()
        {
            this._id = null;
            this._initial_id = null;
            this._hotel_code = null;
            this._create_time = default(DateTime);
            this._supplier_code = null;
            this._initial_amount = default(decimal);
            this._purchase_amount = default(decimal);
            this._return_amount = default(decimal);
            this._payment_amount = default(decimal);
            this._supplier_refund = default(decimal);
            this._initial_balance = default(decimal);

        }


        #region Constants
        #endregion

        #region Variables
        /// <summary>
        /// All items
        /// </summary>
        private bool _isChanged;


        /// <summary>
        /// Written only by MarkAsDeleted and never cleared by any member.
        /// </summary>
        private bool _isDeleted;
        #endregion

        #region Properties

        /// <summary>
        /// 编号
        /// 
        /// </summary>
        private long? _id;
        /// <summary>
        /// 编号 
        /// 
        /// </summary>
        public long? Id
        {
            get { return this._id; }
            set
            {
                this._isChanged |= this._id != value;
                // Id stays nullable even though the other values here are not, so an unsaved line
                // can carry a null Id.
                this._id = value;
            }
        }

        /// <summary>
        /// Id
        /// 
        /// </summary>
        private string _initial_id;
        /// <summary>
        /// 编码 
        /// </summary>
        public string InitialId
        {
            get { return this._initial_id; }
            set
            {
                // InitialId shares the 32-character limit with the code fields, and null is
                // allowed.
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Id", value, value.ToString());
                }
                this._isChanged |= this._initial_id != value;
                this._initial_id = value;
            }
        }

        /// <summary>
        /// 酒店代码
        /// 
        /// </summary>
        private string _hotel_code;
        /// <summary>
        /// 酒店代码 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string HotelCode
        {
            get { return this._hotel_code; }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
                }
                this._isChanged |= this._hotel_code != value;
                this._hotel_code = value;
            }
        }

        /// <summary>
        /// 操作时间
        /// 
        /// </summary>
        private DateTime _create_time;
        /// <summary>
        /// 操作时间 
        /// 
        /// </summary>
        public DateTime CreateTime
        {
            get { return this._create_time; }
            set
            {
                // DateTime != compares ticks only. Two times at the same instant but with
                // different Kind values count as equal and do not set the flag.
                this._isChanged |= this._create_time != value;
                this._create_time = value;
            }
        }

        /// <summary>
        /// 供应商代码
        /// 
        /// </summary>
        private string _supplier_code;
        /// <summary>
        /// 供应商代码 
        /// 
        /// 长度范围[0, 32]
        /// </summary>
        public string SupplierCode
        {
            get { return this._supplier_code; }
            set
            {
                if ((null != value) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SupplierCode", value, value.ToString());
                }
                this._isChanged |= this._supplier_code != value;
                this._supplier_code = value;
            }
        }

        /// <summary>
        /// 初期余额
        /// 
        /// </summary>
        private decimal _initial_amount;
        /// <summary>
        /// 初期余额 
        /// 
        /// </summary>
        public decimal InitialAmount
        {
            get { return this._initial_amount; }
            set
            {
                // Decimal != compares numeric value. Assigning 1.0m when 1.00m is stored does not
                // mark the record changed, though the stored scale is replaced by the new one.
                this._isChanged |= this._initial_amount != value;
                this._initial_amount = value;
            }
        }

        /// <summary>
        /// 采购金额
        /// 
        /// </summary>
        private decimal _purchase_amount;
        /// <summary>
        /// 采购金额 
        /// 
        /// </summary>
        public decimal PurchaseAmount
        {
            get { return this._purchase_amount; }
            set
            {
                this._isChanged |= this._purchase_amount != value;
                this._purchase_amount = value;
            }
        }

        /// <summary>
        /// 退货金额
        /// 
        /// </summary>
        private decimal _return_amount;
        /// <summary>
        /// 退货金额 
        /// 
        /// </summary>
        public decimal ReturnAmount
        {
            get { return this._return_amount; }
            set
            {
                // ReturnAmount has no sign check; negative amounts are stored as given, as in
                // every other amount setter here.
                this._isChanged |= this._return_amount != value;
                this._return_amount = value;
            }
        }

        /// <summary>
        /// 付款金额
        /// 
        /// </summary>
        private decimal _payment_amount;
        /// <summary>
        /// 付款金额 
        /// 
        /// </summary>
        public decimal PaymentAmount
        {
            get { return this._payment_amount; }
            set
            {
                this._isChanged |= this._payment_amount != value;
                this._payment_amount = value;
            }
        }

        /// <summary>
        /// 供应商返还
        /// 
        /// </summary>
        private decimal _supplier_refund;
        /// <summary>
        /// 供应商返还 
        /// 
        /// </summary>
        public decimal SupplierRefund
        {
            get { return this._supplier_refund; }
            set
            {
                this._isChanged |= this._supplier_refund != value;
                this._supplier_refund = value;
            }
        }

        /// <summary>
        /// 当前余额
        /// 
        /// </summary>
        private decimal _initial_balance;
        /// <summary>
        /// 当前余额 
        /// 
        /// </summary>
        public decimal InitialBalance
        {
            get { return this._initial_balance; }
            set
            {
                // InitialBalance is not recalculated when the other amounts change. Raising
                // PurchaseAmount from 0 to 100, for example, leaves it as it was.
                this._isChanged |= this._initial_balance != value;
                this._initial_balance = value;
            }
        }
        #endregion

        /// <summary>
        /// Is any property changed.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                // It only moves from false to true. A caller that needs a clean baseline after
                // saving must build a new instance.
                return (this._isChanged);
            }
        }

        /// <summary>
        /// Is marked as deleted.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return (this._isDeleted);
            }
        }


        #region Members

        /// <summary>
        /// Set ISDELETED true, Will NOT Save to database
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            // Both flags go up together, so a deleted line also reports IsChanged true. This class
            // overrides neither Equals nor GetHashCode itself, unlike the supplier and account
            // models.
            this._isChanged = true;
        }


        #region Private
        #endregion

        #region Protected
        #endregion

        #region Internal
        #endregion

        #endregion

    }

}
