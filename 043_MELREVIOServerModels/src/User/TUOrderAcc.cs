/*
 * Holds a set of nullable decimal amounts as a bindable model that tracks its own edits. Every
 * amount setter runs the same test against the shared _isChanged flag, stores the value and calls
 * RaisePropertyChanged with the property's name. No setter checks range, sign or scale, so
 * negatives and null are stored as given. Outside code can only raise IsDeleted through
 * MarkAsDeleted, since both flag setters are private. This class overrides neither Equals nor
 * GetHashCode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq.SqlClient;
using System.Runtime.Serialization;
using System.ServiceModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.User
{
	[Serializable]
	public class TUOrderAcc : BaseViewModel
	{
		#region Construct
		/// <summary>
		/// Leaves every amount null and both flags false.
		/// </summary>
		public TUOrderAcc()
		{
		}
		#endregion
		/// <summary>
		/// Shared by every amount setter. It is only ever ORed to true here, so nothing in this
		/// class lowers it once set.
		/// </summary>
		private bool _isChanged;
		[DataMember]
		public bool IsChanged
		{
			get { return _isChanged; }
			// The setter is private, so callers can read the flag but can only raise it by
			// assigning an amount or calling MarkAsDeleted.
			private set { _isChanged = value; }
		}

		private bool _isDeleted;
		[DataMember]
		public bool IsDeleted
		{
			get { return _isDeleted; }
			// Also private, and this class never sets IsDeleted back to false.
			private set { _isDeleted = value; }
		}

        private decimal? _settle;
        [DataMember]
        public decimal? Settle
        {
            get { return _settle; }
            set
            {
                // Reads as (nullness differs) || (old has value && old.Value != value.Value). For
                // example, null to 0 flags a change, while 10.00 to 10 does not, since decimal
                // equality ignores trailing zeros. Going from 10 to null flags a change, and the
                // nullness test short-circuits before value.Value is read.
                this._isChanged = this._isChanged || (((this._settle == null) != (value == null)) || ((this._settle != null) && (this._settle.Value != value.Value)));
                _settle = value;
                RaisePropertyChanged("Settle");
            }
        }

        private decimal? _unsettle;
        [DataMember]
        public decimal? Unsettle
        {
            get { return _unsettle; }
            set
            {
                // Set independently of Settle. Nothing here keeps Settle, Unsettle or any other
                // amount in step with the rest, so each property holds exactly what was assigned.
                this._isChanged = this._isChanged || (((this._unsettle == null) != (value == null)) || ((this._unsettle != null) && (this._unsettle.Value != value.Value)));
                _unsettle = value;
                RaisePropertyChanged("Unsettle");
            }
        }
        private decimal? _unit;
		[DataMember]
        public decimal? Unit
		{
			get { return _unit; }
			set
			{
				// Uses the same change test as Settle. A negative amount such as -5 is stored and
				// compared like any other value.
				this._isChanged = this._isChanged || (((this._unit == null) != (value == null)) || ((this._unit != null) && (this._unit.Value != value.Value)));
				_unit = value;
				RaisePropertyChanged("Unit");
			}

		}
        private decimal? _medi;
        [DataMember]
        public decimal? Medi
        {
            get { return _medi; }
            set
            {
                this._isChanged = this._isChanged || (((this._medi == null) != (value == null)) || ((this._medi != null) && (this._medi.Value != value.Value)));
                _medi = value;
                RaisePropertyChanged("Medi");
            }
        }
        private decimal? _grr;
        [DataMember]
        public decimal? Grr
        {
            get { return _grr; }
            set
            {
                // Assigning the current value again, for example 3.5 over 3.5, keeps _isChanged as
                // it was but still calls RaisePropertyChanged.
                this._isChanged = this._isChanged || (((this._grr == null) != (value == null)) || ((this._grr != null) && (this._grr.Value != value.Value)));
                _grr = value;
                RaisePropertyChanged("Grr");
            }
        }
        private decimal? _grc;
        [DataMember]
        public decimal? Grc
        {
            get { return _grc; }
            set
            {
                this._isChanged = this._isChanged || (((this._grc == null) != (value == null)) || ((this._grc != null) && (this._grc.Value != value.Value)));
                _grc = value;
                RaisePropertyChanged("Grc");
            }
        }
        private decimal? _groupr;
        [DataMember]
        public decimal? Groupr
        {
            get { return _groupr; }
            set
            {
                // Setting Groupr never touches Groupc or any other amount. Only this field, the
                // shared flag and one notification are affected.
                this._isChanged = this._isChanged || (((this._groupr == null) != (value == null)) || ((this._groupr != null) && (this._groupr.Value != value.Value)));
                _groupr = value;
                RaisePropertyChanged("Groupr");
            }
        }
        private decimal? _groupc;
        [DataMember]
        public decimal? Groupc
        {
            get { return _groupc; }
            set
            {
                // If the flag is already true, the || short-circuits and the comparison is
                // skipped, so only the store and the notification run.
                this._isChanged = this._isChanged || (((this._groupc == null) != (value == null)) || ((this._groupc != null) && (this._groupc.Value != value.Value)));
                _groupc = value;
                RaisePropertyChanged("Groupc");
            }
        }
        private decimal? _third;
        [DataMember]
        public decimal? Third
        {
            get { return _third; }
            set
            {
                this._isChanged = this._isChanged || (((this._third == null) != (value == null)) || ((this._third != null) && (this._third.Value != value.Value)));
                _third = value;
                RaisePropertyChanged("Third");
            }
        }
        private decimal? _md;
        [DataMember]
        public decimal? Md
        {
            get { return _md; }
            set
            {
                // With old 4 and new null, the nullness part is already true, so the value
                // comparison is never evaluated.
                this._isChanged = this._isChanged || (((this._md == null) != (value == null)) || ((this._md != null) && (this._md.Value != value.Value)));
                _md = value;
                RaisePropertyChanged("Md");
            }
        }
        private decimal? _zp;
        [DataMember]
        public decimal? Zp
        {
            get { return _zp; }
            set
            {
                this._isChanged = this._isChanged || (((this._zp == null) != (value == null)) || ((this._zp != null) && (this._zp.Value != value.Value)));
                _zp = value;
                RaisePropertyChanged("Zp");
            }
        }
        private decimal? _djq;
        [DataMember]
        public decimal? Djq
        {
            get { return _djq; }
            set
            {
                this._isChanged = this._isChanged || (((this._djq == null) != (value == null)) || ((this._djq != null) && (this._djq.Value != value.Value)));
                _djq = value;
                RaisePropertyChanged("Djq");
            }
        }
        private decimal? _fq;
        [DataMember]
        public decimal? Fq
        {
            get { return _fq; }
            set
            {
                this._isChanged = this._isChanged || (((this._fq == null) != (value == null)) || ((this._fq != null) && (this._fq.Value != value.Value)));
                _fq = value;
                RaisePropertyChanged("Fq");
            }
        }        
        private decimal? _zdy;
        [DataMember]
        public decimal? Zdy
        {
            get { return _zdy; }
            set
            {
                // A very large value such as decimal.MaxValue is stored as given; no limit is
                // applied.
                this._isChanged = this._isChanged || (((this._zdy == null) != (value == null)) || ((this._zdy != null) && (this._zdy.Value != value.Value)));
                _zdy = value;
                RaisePropertyChanged("Zdy");
            }
        }        
        	//押金-剩余
        private decimal? _existDeposit;
		[DataMember]
        public decimal? ExistDeposit
		{
			get { return _existDeposit; }
			set
			{
				// Null is kept as null here, not turned into 0, so going from 0 to null or back
				// counts as a change.
				this._isChanged = this._isChanged || (((this._existDeposit == null) != (value == null)) || ((this._existDeposit != null) && (this._existDeposit.Value != value.Value)));
				_existDeposit = value;
				RaisePropertyChanged("ExistDeposit");
			}

		}

        private decimal? _ff;
		[DataMember]
        public decimal? Ff
		{
			get { return _ff; }
			set
			{
				this._isChanged = this._isChanged || (((this._ff == null) != (value == null)) || ((this._ff != null) && (this._ff.Value != value.Value)));
				_ff = value;
				RaisePropertyChanged("Ff");
			}

		}

		//商品

        private decimal? _sp;
		[DataMember]
        public decimal? Sp
		{
			get { return _sp; }
			set
			{
				// Stores the value with no rounding, so 12.345 stays 12.345.
				this._isChanged = this._isChanged || (((this._sp == null) != (value == null)) || ((this._sp != null) && (this._sp.Value != value.Value)));
				_sp = value;
				RaisePropertyChanged("Sp");
			}
		}

		//餐饮

        private decimal? _cy;
		[DataMember]
        public decimal? Cy
		{
			get { return _cy; }
			set
			{
				this._isChanged = this._isChanged || (((this._cy == null) != (value == null)) || ((this._cy != null) && (this._cy.Value != value.Value)));
				_cy = value;
				RaisePropertyChanged("Cy");
			}
		}

		//ysq
        private decimal? _ysq;
		[DataMember]
        public decimal? Ysq
		{
			get { return _ysq; }
			set
			{
				// Because old and new are both nullable, two nulls in a row count as no change and
				// leave the flag as it was.
				this._isChanged = this._isChanged || (((this._ysq == null) != (value == null)) || ((this._ysq != null) && (this._ysq.Value != value.Value)));
				_ysq = value;
				RaisePropertyChanged("Ysq");
			}
		}

        private decimal? _hydb;
		[DataMember]
        public decimal? Hydb
		{
			get { return _hydb; }
			set
			{
				this._isChanged = this._isChanged || (((this._hydb == null) != (value == null)) || ((this._hydb != null) && (this._hydb.Value != value.Value)));
				_hydb = value;
				RaisePropertyChanged("Hydb");
			}
		}

        private decimal? _xj;
		[DataMember]
        public decimal? Xj
		{
			get { return _xj; }
			set
			{
				// Each amount notifies under its own name, so a listener sees Xj change even when
				// the test above leaves _isChanged untouched.
				this._isChanged = this._isChanged || (((this._xj == null) != (value == null)) || ((this._xj != null) && (this._xj.Value != value.Value)));
				_xj = value;
				RaisePropertyChanged("Xj");
			}
		}

        private decimal? _yhk;
		[DataMember]
        public decimal? Yhk
		{
			get { return _yhk; }
			set
			{
				this._isChanged = this._isChanged || (((this._yhk == null) != (value == null)) || ((this._yhk != null) && (this._yhk.Value != value.Value)));
				_yhk = value;
				RaisePropertyChanged("Yhk");
			}
		}

		//wxpay
        private decimal? _wxpay;
		[DataMember]
        public decimal? WxPay
		{
			get { return _wxpay; }
			set
			{
				this._isChanged = this._isChanged || (((this._wxpay == null) != (value == null)) || ((this._wxpay != null) && (this._wxpay.Value != value.Value)));
				_wxpay = value;
				RaisePropertyChanged("WxPay");
			}

		}

		//zfbpay
        private decimal? _zfbpay;
		[DataMember]
        public decimal? ZfbPay
		{
			get { return _zfbpay; }
			set
			{
				// Changing one amount after another, for example WxPay and then ZfbPay, just keeps
				// _isChanged true. The flag does not record which property changed.
				this._isChanged = this._isChanged || (((this._zfbpay == null) != (value == null)) || ((this._zfbpay != null) && (this._zfbpay.Value != value.Value)));
				_zfbpay = value;
				RaisePropertyChanged("ZfbPay");
			}

		}
		//hyk

        private decimal? _hyk;
		[DataMember]
        public decimal? Hyk
		{
			get { return _hyk; }
			set
			{
				this._isChanged = this._isChanged || (((this._hyk == null) != (value == null)) || ((this._hyk != null) && (this._hyk.Value != value.Value)));
				_hyk = value;
				RaisePropertyChanged("Hyk");
			}
		}

		//qtsk

        private decimal? _qtsk;
		[DataMember]
        public decimal? Qtsk
		{
			get { return _qtsk; }
			set
			{
				this._isChanged = this._isChanged || (((this._qtsk == null) != (value == null)) || ((this._qtsk != null) && (this._qtsk.Value != value.Value)));
				_qtsk = value;
				RaisePropertyChanged("Qtsk");
			}
		}
        //会议费
        private decimal? _meethyf;
        [DataMember]
        public decimal? MeetingHYF
        {
            get { return _meethyf; }
            set
            {
                // This is the same test as the others, written without "this.", and it behaves
                // identically: null to 100 flags a change, while 100 to 100.0 does not.
                _isChanged = _isChanged || ((_meethyf == null) != (value == null)) || ((_meethyf != null) && (_meethyf.Value != value.Value));
                _meethyf = value;
                RaisePropertyChanged("MeetingHYF");
            }
        }

		/// <summary>
		/// Raises IsDeleted and IsChanged together, keeps every amount and sends no
		/// property-changed notification. Calling it twice changes nothing further.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
	}
}
