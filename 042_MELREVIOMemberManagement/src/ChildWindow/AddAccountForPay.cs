/*
 * Holds one payment line's display data as bindable properties. Each setter stores the value and
 * raises a change notification under that property's own name, so a grid column bound to that name
 * refreshes. SelfHelpToolForPay binds its grid columns to these properties, choosing which ones by
 * account type.
 */
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.MemberManagement.ChildWindow
{


	public class AddAccountForPay : BaseViewModel
	{
		private string _Name;
		/// <summary>
		/// Times are kept as preformatted strings, so a bound grid shows them exactly as supplied,
		/// with no date formatting of its own.
		/// </summary>
		private string _CreateTime;
		private string _Num;
		private string _TableNum;
		private string _ArrivalTime;
		private decimal _Money;
		private string _Remark;
		private string _CardNo;
		private decimal _GiftMoney;
		/// <summary>
		/// TotalMoney is stored as given and is not recomputed when Money or GiftMoney change, so
		/// whoever fills the row sets all three.
		/// </summary>
		private decimal _TotalMoney;
		private string _acc_no;

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
				this.RaisePropertyChanged("Name");
			}
		}

		public string CreateTime
		{
			get
			{
				return _CreateTime;
			}
			set
			{
				_CreateTime = value;
				this.RaisePropertyChanged("CreateTime");
			}
		}

		public string Num
		{
			get
			{
				return _Num;
			}
			set
			{
				_Num = value;
				this.RaisePropertyChanged("Num");
			}
		}

		public string TableNum
		{
			get
			{
				return _TableNum;
			}
			set
			{
				_TableNum = value;
				this.RaisePropertyChanged("TableNum");
			}
		}

		public string ArrivalTime
		{
			get
			{
				return _ArrivalTime;
			}
			set
			{
				_ArrivalTime = value;
				this.RaisePropertyChanged("ArrivalTime");
			}
		}

		public decimal Money
		{
			get
			{
				return _Money;
			}
			set
			{
				_Money = value;
				this.RaisePropertyChanged("Money");
			}
		}

		public string Remark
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

		public string CardNo
		{
			get
			{
				return _CardNo;
			}
			set
			{
				_CardNo = value;
				this.RaisePropertyChanged("CardNo");
			}
		}

		public decimal GiftMoney
		{
			get
			{
				return _GiftMoney;
			}
			set
			{
				_GiftMoney = value;
				this.RaisePropertyChanged("GiftMoney");
			}
		}

		public decimal TotalMoney
		{
			get
			{
				return _TotalMoney;
			}
			set
			{
				_TotalMoney = value;
				this.RaisePropertyChanged("TotalMoney");
			}
		}

		public string AccNo
		{
			get
			{
				return _acc_no;
			}
			set
			{
				// The notification name "AccNo" matches the property rather than the backing
				// field, and bindings listen for the property name.
				_acc_no = value;
				this.RaisePropertyChanged("AccNo");
			}
		}
	}
}
