/*
 * Holds totals for one shift: a shift count, cash, bank card, WeChat and Alipay amounts, begin and
 * end times, and hotel and site codes. The class derives from BaseViewModel and is marked
 * Serializable. Every setter compares the new value with the stored one and ORs the result into
 * one change flag, which IsChanged reads. Only the time and code setters also call
 * RaisePropertyChanged. No setter checks range or length.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    [Serializable()]
    public class ShiftDataModel: BaseViewModel
    {
        /// <summary>
        /// This flag is only ever ORed into and is never cleared in this class, so it records
        /// whether any assignment since construction changed a value.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        	private	 System.Nullable<int>	_shift_count;
	private	 System.Nullable<decimal>	_alipay_total;
	private	 System.Nullable<decimal>	_wechat_total;
	private	 System.Nullable<decimal>	_bank_card_total;
	private	 System.Nullable<decimal>	_cash_total;
	private	 System.Nullable<System.DateTime>	_endtime;
	private	 System.Nullable<System.DateTime>	_bgtime;
	private	 string	_hotel_code;
	private	 string	_site_code;
        /// <summary>
        /// Every field starts as null and the change flag starts as false, so the first non-null
        /// assignment to any property sets IsChanged.
        /// </summary>
        public ShiftDataModel()
        {
         			_shift_count = null;
			_alipay_total = null;
			_wechat_total = null;
			_bank_card_total = null;
			_cash_total = null;
			_endtime = null;
			_bgtime = null;
			_hotel_code = null;
			_site_code = null;
                }
	public	 System.Nullable<int> ShiftCount{
            get { 
            return _shift_count; 
            }
            set {
            			 _isChanged |= (_shift_count != value); _shift_count = value;
			}
        }
	public	 System.Nullable<decimal> CashTotal{
            get { 
            return _cash_total; 
            }
            set {
            			 // Decimal equality is numeric, so assigning 10.50m over 10.5m does not
            			 // count as a change, while assigning null over 0m does.
            			 _isChanged |= (_cash_total != value); _cash_total = value;
			}
        }
	public	 System.Nullable<decimal> BankCardTotal{
            get { 
            return _bank_card_total; 
            }
            set {
            			 _isChanged |= (_bank_card_total != value); _bank_card_total = value;
			}
        }
	public	 System.Nullable<decimal> WechatTotal{
            get { 
            return _wechat_total; 
            }
            set {
            			 _isChanged |= (_wechat_total != value); _wechat_total = value;
			}
        }
	public	 System.Nullable<decimal> AlipayTotal{
            get { 
            return _alipay_total; 
            }
            set {
            			 _isChanged |= (_alipay_total != value); _alipay_total = value;
			}
        }
	public	 System.Nullable<DateTime> Endtime{
            get { 
            return _endtime; 
            }
            set {
            			 // DateTime equality compares ticks only, so the same instant with a
            			 // different Kind does not count as a change.
            			 _isChanged |= (_endtime != value); _endtime = value;
			 RaisePropertyChanged("Endtime");
			}
        }
	public	 System.Nullable<DateTime> Bgtime{
            get { 
            return _bgtime; 
            }
            set {
            			 _isChanged |= (_bgtime != value); _bgtime = value;
			 RaisePropertyChanged("Bgtime");
			}
        }
	public	 string HotelCode{
            get { 
            return _hotel_code; 
            }
            set {
            			 // Any string length is accepted here, and assigning null over null leaves
            			 // the flag unchanged.
            			 _isChanged |= (_hotel_code != value); _hotel_code = value;
			 RaisePropertyChanged("HotelCode");
			}
        }
	public	 string SiteCode{
            get { 
            return _site_code; 
            }
            set {
            			 _isChanged |= (_site_code != value); _site_code = value;
			 RaisePropertyChanged("SiteCode");
			}
        }
        #region POCO Support
 
        /// <summary>
        /// This reflects changes since construction only; the class exposes no way to reset it.
        /// </summary>
        public bool IsChanged
        {
            get { return this._isChanged; }
        }
        #endregion
        #region EntityObject Support
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
        #endregion
    }
}
