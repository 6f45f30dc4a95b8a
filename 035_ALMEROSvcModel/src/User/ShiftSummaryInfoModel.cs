using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
    /// <summary>
    /// 交接班汇总实体类。
    /// </summary>
    [Serializable()]	// 该类公开 Serializable 特性，以保证运行时可被序列化。
    public sealed class ShiftSummaryInfoModel : BaseViewModel
    {
    	//在该类的实例发生变化时被初始化为 true。
    	private bool _isChanged;
    	
    	//在该类的实例被标记为删除时设置为 true。
    	private bool _isDeleted;

    	//	字段集合，用于表示与类的内部数据结构相关的字段。字段不能直接公开。
    	//	<modelField name="ID" type="long" dataType="bigint" entityType="int" required="false" nullable="true" default="0" description="ID" resource="Resources.BaseData.NameItems" />
    	private Nullable<long> _id;
    	
    	//	<modelField name="ShiftNo" type="string" dataType="nvarchar" length="32" entityType="nvarchar(32)" required="false" nullable="true" default="" description="交班编号" resource="Resources.BaseData.NameItems" />
    	private string _shift_no;
    	
    	//	<modelField name="StartTime" type="DateTime" dataType="datetime" entityType="datetime" required="false" nullable="true" default="" description="班次开始时间" resource="Resources.BaseData.NameItems" />
    	private Nullable<DateTime> _start_time;
    	
    	//	<modelField name="EndTime" type="DateTime" dataType="datetime" entityType="datetime" required="false" nullable="true" default="" description="班次结束时间" resource="Resources.BaseData.NameItems" />
    	private Nullable<DateTime> _end_time;
    	
    	//	<modelField name="IsShift" type="short" dataType="smallint" entityType="smallint" required="false" nullable="true" default="" description="是否交班" resource="Resources.BaseData.NameItems" />
    	private Nullable<short> _is_shift;
    	
    	//	<modelField name="SpareMoney" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="备用金金额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _spare_money;
    	
    	//	<modelField name="Cashier" type="string" dataType="nvarchar" length="32" entityType="nvarchar(32)" required="false" nullable="true" default="" description="收银员编号" resource="Resources.BaseData.NameItems" />
    	private string _cashier;
    	
    	//	<modelField name="UserName" type="string" dataType="nvarchar" length="64" entityType="nvarchar(64)" required="false" nullable="true" default="" description="收银员姓名" resource="Resources.BaseData.NameItems" />
    	private string _username;
    	
    	//	<modelField name="PayMoney" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="交班金额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _pay_money;
    	
    	//	<modelField name="ReserveMoney" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="保留金额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _reserve_money;
    	
    	//	<modelField name="HotelCode" type="string" dataType="nvarchar" length="32" entityType="nvarchar(32)" required="false" nullable="true" default="" description="门店号" resource="Resources.BaseData.NameItems" />
    	private string _hotel_code;
    	
    	//	<modelField name="SiteCode" type="string" dataType="nvarchar" length="32" entityType="nvarchar(32)" required="false" nullable="true" default="" description="站点号" resource="Resources.BaseData.NameItems" />
    	private string _site_code;
    	
    	//	<modelField name="YTotalNumber" type="int" dataType="int" entityType="int" required="false" nullable="true" default="0" description="营业汇总：总单数" resource="Resources.BaseData.NameItems" />
    	private Nullable<int> _y_total_number;
    	
    	//	<modelField name="YTotalMomey" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：总金额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_total_momey;
    	
    	//	<modelField name="YConsumeNumber" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：消费单数" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_consume_number;
    	
    	//	<modelField name="YAverageConsume" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：平均客单价" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_average_consume;
    	
    	//	<modelField name="YConsumePeopel" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：消费人数" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_consume_peopel;
    	
    	//	<modelField name="YPerCapitaConsume" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：人均消费" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_per_capita_consume;
    	
    	//	<modelField name="YDishConsume" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：菜品消费" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_dish_consume;
    	
    	//	<modelField name="YServiceCharge" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：服务费" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_service_charge;
    	
    	//	<modelField name="YBalanceMinCharge" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：低消补足" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_balance_min_charge;
    	
    	//	<modelField name="YDiscountTotal" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：优惠总金额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_discount_total;
    	
    	//	<modelField name="YGivingMoney" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：赠送金额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_giving_money;
    	
    	//	<modelField name="YDiscountMoney" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：优惠金额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_discount_money;
    	
    	//	<modelField name="YSystemDiscount" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：系统优惠" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_system_discount;
    	
    	//	<modelField name="YReceivableTotal" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="营业汇总：应收总额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _y_receivable_total;
    	
    	//	<modelField name="MemberRechargeMoney" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="会员储值汇总：充值金额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _member_recharge_money;
    	
    	//	<modelField name="MemberRechargeCash" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="会员储值汇总：现金充值" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _member_recharge_cash;
    	
    	//	<modelField name="MemberRechargeBankcard" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="会员储值汇总：银行卡充值" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _member_recharge_bankcard;
    	
    	//	<modelField name="MemberRechargeWechat" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="会员储值汇总：微信充值" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _member_recharge_wechat;
    	
    	//	<modelField name="MemberRechargeAlipay" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="会员储值汇总：支付宝充值" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _member_recharge_alipay;
    	
    	//	<modelField name="MemberGivingMoney" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="会员储值汇总：赠送金额" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _member_giving_money;
    	
    	//	<modelField name="MemberCardNumber" type="int" dataType="int" entityType="int" required="false" nullable="true" default="0" description="会员储值汇总：发卡数量" resource="Resources.BaseData.NameItems" />
    	private Nullable<int> _member_card_number;
    	
    	//	<modelField name="MemberRechargeOther" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="会员储值汇总：其他支付方式充值" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _member_recharge_other;
    	
    	//	<modelField name="CashTotal" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="现金合计" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _cash_total;
    	
    	//	<modelField name="BankCardTotal" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="银行卡合计" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _bank_card_total;
    	
    	//	<modelField name="WechatTotal" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="微信合计" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _wechat_total;
    	
    	//	<modelField name="AlipayTotal" type="decimal" dataType="decimal" length="18,2" entityType="decimal(18,2)" required="false" nullable="true" default="" description="支付宝合计" resource="Resources.BaseData.NameItems" />
    	private Nullable<decimal> _alipay_total;
    	
    	//	<modelField entityType="List<ShiftReceivablesInfoModel>" dataType="index" length="0" type="ShiftReceivablesInfoModel[]" name="ReceivablesInfoList" default="" description="营业汇总分类实体列表。" required="false" ignore="true"/>
    	private List<ShiftReceivablesInfoModel> _receivablesInfoList = null;

		/// <summary>
		/// 交接班汇总构造方法。
		/// </summary>
		public ShiftSummaryInfoModel()
		{
			// Id starts at 0, not null, so a new record and one explicitly set to null are told
			// apart. Setting Id to null later counts as a change.
			this._id = 0L;
			this._shift_no = null;
			this._start_time = null;
			this._end_time = null;
			// IsShift stays null rather than 0, so "not yet set" can be told apart from a stored
			// value of 0 by the smallint column.
			this._is_shift = null;
			// Amounts start at 0m rather than null, so sums over a fresh record need no null
			// handling. An amount left unset reads as 0, not as missing.
			this._spare_money = 0m;
			this._cashier = null;
			this._username = null;
			this._pay_money = 0m;
			this._reserve_money = 0m;
			this._hotel_code = null;
			this._site_code = null;
			// The count fields start at 0 as ints. YConsumeNumber and YConsumePeopel are decimal,
			// though the field comments give them as counts, so they start at 0m.
			this._y_total_number = 0;
			this._y_total_momey = 0m;
			this._y_consume_number = 0m;
			this._y_average_consume = 0m;
			this._y_consume_peopel = 0m;
			this._y_per_capita_consume = 0m;
			this._y_dish_consume = 0m;
			this._y_service_charge = 0m;
			this._y_balance_min_charge = 0m;
			this._y_discount_total = 0m;
			this._y_giving_money = 0m;
			this._y_discount_money = 0m;
			this._y_system_discount = 0m;
			this._y_receivable_total = 0m;
			this._member_recharge_money = 0m;
			this._member_recharge_cash = 0m;
			this._member_recharge_bankcard = 0m;
			this._member_recharge_wechat = 0m;
			this._member_recharge_alipay = 0m;
			this._member_giving_money = 0m;
			this._member_card_number = 0;
			this._member_recharge_other = 0m;
			this._cash_total = 0m;
			this._bank_card_total = 0m;
			this._wechat_total = 0m;
			this._alipay_total = 0m;
			// The list is left null here and only built lazily by the getter, so constructing the
			// record allocates no list.
			this._receivablesInfoList = null;
		}
				
    	/// <summary>
    	/// 获取或设置 ID。
    	/// 描    述：ID。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：0。
    	/// 数据类型：Nullable(Int64)。
    	/// 映射数据类型：bigint。
    	/// </summary>
    	public Nullable<long> Id 
    	{
    		get 
    		{
    			return this._id;
    		}
    		set 
    		{
    			// The flag is combined with OR, so it only ever goes from false to true. Setting a
    			// value back to what it was does not clear it, and nothing in this class resets
    			// it. Nullable comparison treats null and 0 as different, so setting null over the
    			// default 0 counts as a change.
    			this._isChanged |= (_id != value);
    			this._id = value;
    			// The notification is raised on every assignment, even when the value is
    			// unchanged, so listeners may see events that leave IsChanged as it was.
    			this.RaisePropertyChanged("Id");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 交班编号。
    	/// 描    述：交班编号。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：String。
    	/// 映射数据类型：nvarchar。
    	/// </summary>
    	public string ShiftNo 
    	{
    		get 
    		{
    			return this._shift_no;
    		}
    		set 
    		{
    			// The limit of 32 characters matches the nvarchar(32) column. Null passes, and so
    			// does an empty string. A 33-character value throws before any field or flag is
    			// touched, so a rejected value leaves the record as it was.
    			if (value != null && value.Length > 32)
    			{
    			// The value passed in as actualValue is the rejected string itself, so the
    			// exception message carries the full over-long input.
    			throw new ArgumentOutOfRangeException("Invalid value for ShiftNo", value, value.ToString());
    			}
    			// String inequality compares content, not reference, so assigning an equal string
    			// from another source does not set the change flag.
    			this._isChanged |= (_shift_no != value);
    			this._shift_no = value;
    			this.RaisePropertyChanged("ShiftNo");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 班次开始时间。
    	/// 描    述：班次开始时间。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(DateTime)。
    	/// 映射数据类型：datetime。
    	/// </summary>
    	public Nullable<DateTime> StartTime 
    	{
    		get 
    		{
    			return this._start_time;
    		}
    		set 
    		{
    			this._isChanged |= (_start_time != value);
    			this._start_time = value;
    			this.RaisePropertyChanged("StartTime");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 班次结束时间。
    	/// 描    述：班次结束时间。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(DateTime)。
    	/// 映射数据类型：datetime。
    	/// </summary>
    	public Nullable<DateTime> EndTime 
    	{
    		get 
    		{
    			return this._end_time;
    		}
    		set 
    		{
    			this._isChanged |= (_end_time != value);
    			this._end_time = value;
    			this.RaisePropertyChanged("EndTime");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 是否交班。
    	/// 描    述：是否交班。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Int16)。
    	/// 映射数据类型：smallint。
    	/// </summary>
    	public Nullable<short> IsShift 
    	{
    		get 
    		{
    			return this._is_shift;
    		}
    		set 
    		{
    			this._isChanged |= (_is_shift != value);
    			this._is_shift = value;
    			this.RaisePropertyChanged("IsShift");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 备用金金额。
    	/// 描    述：备用金金额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> SpareMoney 
    	{
    		get 
    		{
    			return this._spare_money;
    		}
    		set 
    		{
    			this._isChanged |= (_spare_money != value);
    			this._spare_money = value;
    			this.RaisePropertyChanged("SpareMoney");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 收银员编号。
    	/// 描    述：收银员编号。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：String。
    	/// 映射数据类型：nvarchar。
    	/// </summary>
    	public string Cashier 
    	{
    		get 
    		{
    			return this._cashier;
    		}
    		set 
    		{
    			// Cashier follows the same 32-character rule as its nvarchar(32) column. Null is
    			// accepted.
    			if (value != null && value.Length > 32)
    			{
    			throw new ArgumentOutOfRangeException("Invalid value for Cashier", value, value.ToString());
    			}
    			this._isChanged |= (_cashier != value);
    			this._cashier = value;
    			this.RaisePropertyChanged("Cashier");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 收银员姓名。
    	/// 描    述：收银员姓名。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：String。
    	/// 映射数据类型：nvarchar。
    	/// </summary>
    	public string UserName 
    	{
    		get 
    		{
    			return this._username;
    		}
    		set 
    		{
    			// UserName allows 64 characters, twice the limit of the code fields, matching
    			// nvarchar(64). A 65-character name throws.
    			if (value != null && value.Length > 64)
    			{
    			throw new ArgumentOutOfRangeException("Invalid value for UserName", value, value.ToString());
    			}
    			this._isChanged |= (_username != value);
    			this._username = value;
    			this.RaisePropertyChanged("UserName");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 交班金额。
    	/// 描    述：交班金额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> PayMoney 
    	{
    		get 
    		{
    			return this._pay_money;
    		}
    		set 
    		{
    			this._isChanged |= (_pay_money != value);
    			this._pay_money = value;
    			this.RaisePropertyChanged("PayMoney");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 保留金额。
    	/// 描    述：保留金额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> ReserveMoney 
    	{
    		get 
    		{
    			return this._reserve_money;
    		}
    		set 
    		{
    			this._isChanged |= (_reserve_money != value);
    			this._reserve_money = value;
    			this.RaisePropertyChanged("ReserveMoney");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 门店号。
    	/// 描    述：门店号。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：String。
    	/// 映射数据类型：nvarchar。
    	/// </summary>
    	public string HotelCode 
    	{
    		get 
    		{
    			return this._hotel_code;
    		}
    		set 
    		{
    			// The store code is capped at 32 characters, the same as ShiftNo.
    			if (value != null && value.Length > 32)
    			{
    			throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());
    			}
    			this._isChanged |= (_hotel_code != value);
    			this._hotel_code = value;
    			this.RaisePropertyChanged("HotelCode");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 站点号。
    	/// 描    述：站点号。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：String。
    	/// 映射数据类型：nvarchar。
    	/// </summary>
    	public string SiteCode 
    	{
    		get 
    		{
    			return this._site_code;
    		}
    		set 
    		{
    			// The site code is capped at 32 characters, the same as ShiftNo.
    			if (value != null && value.Length > 32)
    			{
    			throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());
    			}
    			this._isChanged |= (_site_code != value);
    			this._site_code = value;
    			this.RaisePropertyChanged("SiteCode");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：总单数。
    	/// 描    述：营业汇总：总单数。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：0。
    	/// 数据类型：Nullable(Int32)。
    	/// 映射数据类型：int。
    	/// </summary>
    	public Nullable<int> YTotalNumber 
    	{
    		get 
    		{
    			return this._y_total_number;
    		}
    		set 
    		{
    			this._isChanged |= (_y_total_number != value);
    			this._y_total_number = value;
    			this.RaisePropertyChanged("YTotalNumber");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：总金额。
    	/// 描    述：营业汇总：总金额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YTotalMomey 
    	{
    		get 
    		{
    			return this._y_total_momey;
    		}
    		set 
    		{
    			this._isChanged |= (_y_total_momey != value);
    			this._y_total_momey = value;
    			this.RaisePropertyChanged("YTotalMomey");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：消费单数。
    	/// 描    述：营业汇总：消费单数。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YConsumeNumber 
    	{
    		get 
    		{
    			return this._y_consume_number;
    		}
    		set 
    		{
    			this._isChanged |= (_y_consume_number != value);
    			this._y_consume_number = value;
    			this.RaisePropertyChanged("YConsumeNumber");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：平均客单价。
    	/// 描    述：营业汇总：平均客单价。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YAverageConsume 
    	{
    		get 
    		{
    			return this._y_average_consume;
    		}
    		set 
    		{
    			this._isChanged |= (_y_average_consume != value);
    			this._y_average_consume = value;
    			this.RaisePropertyChanged("YAverageConsume");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：消费人数。
    	/// 描    述：营业汇总：消费人数。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YConsumePeopel 
    	{
    		get 
    		{
    			return this._y_consume_peopel;
    		}
    		set 
    		{
    			this._isChanged |= (_y_consume_peopel != value);
    			this._y_consume_peopel = value;
    			this.RaisePropertyChanged("YConsumePeopel");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：人均消费。
    	/// 描    述：营业汇总：人均消费。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YPerCapitaConsume 
    	{
    		// This value is stored, not computed from YTotalMomey and YConsumePeopel. The caller
    		// must keep it in step, for example 600 over 4 people gives 150. If the people count
    		// is 0, no division happens here.
    		get 
    		{
    			return this._y_per_capita_consume;
    		}
    		set 
    		{
    			this._isChanged |= (_y_per_capita_consume != value);
    			this._y_per_capita_consume = value;
    			this.RaisePropertyChanged("YPerCapitaConsume");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：菜品消费。
    	/// 描    述：营业汇总：菜品消费。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YDishConsume 
    	{
    		get 
    		{
    			return this._y_dish_consume;
    		}
    		set 
    		{
    			this._isChanged |= (_y_dish_consume != value);
    			this._y_dish_consume = value;
    			this.RaisePropertyChanged("YDishConsume");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：服务费。
    	/// 描    述：营业汇总：服务费。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YServiceCharge 
    	{
    		get 
    		{
    			return this._y_service_charge;
    		}
    		set 
    		{
    			this._isChanged |= (_y_service_charge != value);
    			this._y_service_charge = value;
    			this.RaisePropertyChanged("YServiceCharge");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：低消补足。
    	/// 描    述：营业汇总：低消补足。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YBalanceMinCharge 
    	{
    		get 
    		{
    			return this._y_balance_min_charge;
    		}
    		set 
    		{
    			this._isChanged |= (_y_balance_min_charge != value);
    			this._y_balance_min_charge = value;
    			this.RaisePropertyChanged("YBalanceMinCharge");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：优惠总金额。
    	/// 描    述：营业汇总：优惠总金额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YDiscountTotal 
    	{
    		get 
    		{
    			return this._y_discount_total;
    		}
    		set 
    		{
    			this._isChanged |= (_y_discount_total != value);
    			this._y_discount_total = value;
    			this.RaisePropertyChanged("YDiscountTotal");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：赠送金额。
    	/// 描    述：营业汇总：赠送金额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YGivingMoney 
    	{
    		get 
    		{
    			return this._y_giving_money;
    		}
    		set 
    		{
    			this._isChanged |= (_y_giving_money != value);
    			this._y_giving_money = value;
    			this.RaisePropertyChanged("YGivingMoney");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：优惠金额。
    	/// 描    述：营业汇总：优惠金额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YDiscountMoney 
    	{
    		get 
    		{
    			return this._y_discount_money;
    		}
    		set 
    		{
    			this._isChanged |= (_y_discount_money != value);
    			this._y_discount_money = value;
    			this.RaisePropertyChanged("YDiscountMoney");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：系统优惠。
    	/// 描    述：营业汇总：系统优惠。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YSystemDiscount 
    	{
    		get 
    		{
    			return this._y_system_discount;
    		}
    		set 
    		{
    			this._isChanged |= (_y_system_discount != value);
    			this._y_system_discount = value;
    			this.RaisePropertyChanged("YSystemDiscount");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总：应收总额。
    	/// 描    述：营业汇总：应收总额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> YReceivableTotal 
    	{
    		get 
    		{
    			return this._y_receivable_total;
    		}
    		set 
    		{
    			this._isChanged |= (_y_receivable_total != value);
    			this._y_receivable_total = value;
    			this.RaisePropertyChanged("YReceivableTotal");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 会员储值汇总：充值金额。
    	/// 描    述：会员储值汇总：充值金额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> MemberRechargeMoney 
    	{
    		// The recharge total is not derived from the per-channel fields. For example, setting
    		// cash 100 and WeChat 50 leaves MemberRechargeMoney at whatever it was set to.
    		get 
    		{
    			return this._member_recharge_money;
    		}
    		set 
    		{
    			this._isChanged |= (_member_recharge_money != value);
    			this._member_recharge_money = value;
    			this.RaisePropertyChanged("MemberRechargeMoney");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 会员储值汇总：现金充值。
    	/// 描    述：会员储值汇总：现金充值。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> MemberRechargeCash 
    	{
    		get 
    		{
    			return this._member_recharge_cash;
    		}
    		set 
    		{
    			this._isChanged |= (_member_recharge_cash != value);
    			this._member_recharge_cash = value;
    			this.RaisePropertyChanged("MemberRechargeCash");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 会员储值汇总：银行卡充值。
    	/// 描    述：会员储值汇总：银行卡充值。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> MemberRechargeBankcard 
    	{
    		get 
    		{
    			return this._member_recharge_bankcard;
    		}
    		set 
    		{
    			this._isChanged |= (_member_recharge_bankcard != value);
    			this._member_recharge_bankcard = value;
    			this.RaisePropertyChanged("MemberRechargeBankcard");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 会员储值汇总：微信充值。
    	/// 描    述：会员储值汇总：微信充值。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> MemberRechargeWechat 
    	{
    		get 
    		{
    			return this._member_recharge_wechat;
    		}
    		set 
    		{
    			this._isChanged |= (_member_recharge_wechat != value);
    			this._member_recharge_wechat = value;
    			this.RaisePropertyChanged("MemberRechargeWechat");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 会员储值汇总：支付宝充值。
    	/// 描    述：会员储值汇总：支付宝充值。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> MemberRechargeAlipay 
    	{
    		get 
    		{
    			return this._member_recharge_alipay;
    		}
    		set 
    		{
    			this._isChanged |= (_member_recharge_alipay != value);
    			this._member_recharge_alipay = value;
    			this.RaisePropertyChanged("MemberRechargeAlipay");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 会员储值汇总：赠送金额。
    	/// 描    述：会员储值汇总：赠送金额。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> MemberGivingMoney 
    	{
    		get 
    		{
    			return this._member_giving_money;
    		}
    		set 
    		{
    			this._isChanged |= (_member_giving_money != value);
    			this._member_giving_money = value;
    			this.RaisePropertyChanged("MemberGivingMoney");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 会员储值汇总：发卡数量。
    	/// 描    述：会员储值汇总：发卡数量。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：0。
    	/// 数据类型：Nullable(Int32)。
    	/// 映射数据类型：int。
    	/// </summary>
    	public Nullable<int> MemberCardNumber 
    	{
    		get 
    		{
    			return this._member_card_number;
    		}
    		set 
    		{
    			this._isChanged |= (_member_card_number != value);
    			this._member_card_number = value;
    			this.RaisePropertyChanged("MemberCardNumber");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 会员储值汇总：其他支付方式充值。
    	/// 描    述：会员储值汇总：其他支付方式充值。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> MemberRechargeOther 
    	{
    		get 
    		{
    			return this._member_recharge_other;
    		}
    		set 
    		{
    			this._isChanged |= (_member_recharge_other != value);
    			this._member_recharge_other = value;
    			this.RaisePropertyChanged("MemberRechargeOther");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 现金合计。
    	/// 描    述：现金合计。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> CashTotal 
    	{
    		// The per-channel totals are stored independently. Nothing here keeps them consistent
    		// with the recharge figures or YReceivableTotal.
    		get 
    		{
    			return this._cash_total;
    		}
    		set 
    		{
    			this._isChanged |= (_cash_total != value);
    			this._cash_total = value;
    			this.RaisePropertyChanged("CashTotal");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 银行卡合计。
    	/// 描    述：银行卡合计。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> BankCardTotal 
    	{
    		get 
    		{
    			return this._bank_card_total;
    		}
    		set 
    		{
    			this._isChanged |= (_bank_card_total != value);
    			this._bank_card_total = value;
    			this.RaisePropertyChanged("BankCardTotal");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 微信合计。
    	/// 描    述：微信合计。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> WechatTotal 
    	{
    		get 
    		{
    			return this._wechat_total;
    		}
    		set 
    		{
    			this._isChanged |= (_wechat_total != value);
    			this._wechat_total = value;
    			this.RaisePropertyChanged("WechatTotal");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 支付宝合计。
    	/// 描    述：支付宝合计。
    	/// 是否必须：false。
    	/// 是否可空：true。
    	/// 默    认：。
    	/// 数据类型：Nullable(Decimal)。
    	/// 映射数据类型：decimal。
    	/// </summary>
    	public Nullable<decimal> AlipayTotal 
    	{
    		get 
    		{
    			return this._alipay_total;
    		}
    		set 
    		{
    			this._isChanged |= (_alipay_total != value);
    			this._alipay_total = value;
    			this.RaisePropertyChanged("AlipayTotal");
    		}
    	}
    		
    	/// <summary>
    	/// 获取或设置 营业汇总分类实体列表。
    	/// </summary>
    	public List<ShiftReceivablesInfoModel> ReceivablesInfoList 
    	{
    		get 
    		{
    			// The getter never returns null. An empty list is created on first read, so
    			// callers can add items directly, and assigning null only lasts until the next
    			// read.
    			if (this._receivablesInfoList == null)
    			{
    				// Creating the list here does not set the change flag, so merely reading the
    				// property leaves IsChanged false.
    				this._receivablesInfoList = new List<ShiftReceivablesInfoModel>();
    			}
    			return this._receivablesInfoList;
    		}
    		set 
    		{
    			// Reference comparison: assigning a different list instance marks the record
    			// changed even if its contents match, while adding or removing items in the
    			// current list never sets the flag. No property change notification is raised
    			// here, unlike the scalar setters.
    			this._isChanged |= (_receivablesInfoList != value);
    			this._receivablesInfoList = value;
    		}
    	}
    	
    	#region PublicMethods
    	
    	/// <summary>
    	/// 该类的对象在实体状态发生变化后指示实例属性的当前值是否已更改。
    	/// </summary>
    	public bool IsChanged
    	{
    		// This is read-only from outside. Only setters with a differing value, list
    		// replacement or MarkAsDeleted set it, and it is never cleared here.
    		get { return this._isChanged; }
    	}
    	
    	/// <summary>
    	/// 该类的对象标记为要删除时指示。
    	/// 当该对象的状态设置为已删除时，相应的物理行将会在数据库表中将其删除。但是，在数据库中执行相应DbCommand之前，该对象不会物理地从内存中删除，并且将保持不变
    	/// </summary>
    	public bool IsDeleted
    	{
    		// This is false on construction and becomes true only through MarkAsDeleted.
    		get { return this._isDeleted; }
    	}
    	
    	/// <summary>
    	/// 将该类的对象标记为已删除。
    	/// </summary>
    	public void MarkAsDeleted()
    	{
    		// Deletion is only a mark in memory. The object stays usable, and nothing here clears
    		// the mark again.
    		_isDeleted = true;
    		// Marking deleted also sets IsChanged, so code that only saves changed records still
    		// picks up the deletion. There is no notification for either flag.
    		_isChanged = true;
    	}
    
    	#endregion
    }
}
