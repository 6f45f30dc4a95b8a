/*
 * Plain data holder for one row of unit account detail, covering dates, operator, order numbers,
 * guest and room, amount, business type and detail, a checked flag, account, source, salesman,
 * settle text, classification and remark. Each property is a get/set pair with no checks or change
 * tracking. The empty constructor leaves every field at its language default.
 */
using System; 
namespace MELREVIO.Server.NewModel.Hotel
{
    public class UnitResultPara
	{
		#region Model
		/// <summary>
		/// Non-nullable DateTime, so an unset date reads as DateTime.MinValue rather than null, and
		/// a null check cannot tell a missing date from that value.
		/// </summary>
		private DateTime time;
        /// <summary>
        /// 日期
        /// </summary>
		public DateTime Time
		{
			set{ time=value;}
			get{return time;}
		}
		private DateTime outtime;
        /// <summary>
        /// 退房日期
        /// </summary>
		public DateTime OutTime
		{
			set{ outtime=value;}
			get{return outtime;}
		}
		private DateTime checkintime;
        /// <summary>
        /// 入住日期
        /// </summary>
		public DateTime CheckInTime
		{
			set{ checkintime=value;}
			get{return checkintime;}
		}
		private string createrName;
        /// <summary>
        /// 操作员
        /// </summary>
		public string CreaterName
		{
			set{ createrName=value;}
			get{return createrName;}
		}
		private string creater;
        /// <summary>
        /// 操作员编码
        /// </summary>
		public string Creater
		{
			set{ creater=value;}
			get{return creater;}
		}
		private string order_no;
        /// <summary>
        /// 流水号
        /// </summary>
        public string OrderNo
		{
			set{ order_no=value;}
			get{return order_no;}
		}
		private string name;
        /// <summary>
        /// 客人姓名
        /// </summary>
		public string Name
		{
			set{ name=value;}
			get{return name;}
		}
		private string room_no;
        /// <summary>
        /// 房号
        /// </summary>
		public string RoomNo
		{
			set{ room_no=value;}
			get{return room_no;}
		}
		/// <summary>
		/// Defaults to 0 when never set, so a missing amount and a real zero look the same.
		/// </summary>
		private decimal money;
        /// <summary>
        /// 金额
        /// </summary>
		public decimal Money
		{
			set{ money=value;}
			get{return money;}
		}
		private string unitname;
        /// <summary>
        /// 单位名称
        /// </summary>
		public string UnitName
		{
			set{ unitname=value;}
			get{return unitname;}
		}
		private string business_type;
        /// <summary>
        /// 业务类型
        /// </summary>
		public string BusinessType
		{
			set{ business_type=value;}
			get{return business_type;}
		}
		private string related_order_no;
        /// <summary>
        /// 关联主编号
        /// </summary>
		public string RelatedOrderNo
		{
			set{ related_order_no=value;}
			get{return related_order_no;}
		}
		private string business_detail;
        /// <summary>
        /// 业务明细
        /// </summary>
		public string BusinessDetail
		{
			set{ business_detail=value;}
			get{return business_detail;}
		}
		/// <summary>
		/// A bool has only two states, and a new row starts at false.
		/// </summary>
		private bool ischecked;
        /// <summary>
        /// 状态:0:已挂帐，1：已结算
        /// </summary>
		public bool IsChecked
		{
			set{ ischecked=value;}
			get{return ischecked;}
		}
        private string custom_acc;
         /// <summary>
         /// 单位帐号
         /// </summary>
        public string CustomAcc
        {
            set { custom_acc = value; }
            get { return custom_acc; }
        }
        /// <summary>
        /// A new row reports Id 0 until a caller assigns one.
        /// </summary>
        private int id;        
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        private string source;        
        public string Source
        {
            set { source = value; }
            get { return source; }
        }
        private string salesman;
        /// <summary>
        /// 业务代表
        /// </summary>
        public string SalesMan
        {
            set { salesman = value; }
            get { return salesman; }
        }
        /// <summary>
        /// Kept as free text separate from IsChecked, and nothing in this class keeps the two
        /// consistent.
        /// </summary>
        private string settle_str;
        /// <summary>
        /// 结算方式
        /// </summary>
        public string SettleStr
        {
            set { settle_str = value; }
            get { return settle_str; }
        }
        private string classifyname;
        /// <summary>
        /// 单位类别
        /// </summary>
        public string ClassifyName 
        {
            set { classifyname = value; }
            get { return classifyname; }
        }

        private string order_remark;
        /// <summary>
        /// 订单备注
        /// </summary>
        public string OrderRemark
        {
            set { order_remark = value; }
            get { return order_remark; }
        }
        /// <summary>
        /// Empty body: strings stay null, the decimal and int stay 0, the bool stays false and the
        /// dates stay DateTime.MinValue.
        /// </summary>
        public UnitResultPara()
        { }
		
		#endregion Model

	}

}
