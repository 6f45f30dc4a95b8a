/*
 * Plain data holder for totals tied to a salesman and a unit: identity strings plus nullable
 * RoomCharge, Night, XiaoFei and Total, each a get/set pair with no checks.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
	/// <summary>
	/// 数据实体类
	/// </summary>
	 
	public class UnitPerformanceTotal
	{
		#region Model
		private string  salesman;
        /// <summary>
        /// 单位业务员
        /// </summary>
		public string  SalesMan
		{
			set{ salesman=value;}
			get{return salesman;}
		}
        private string user_id;        
        public string UserId
        {
            set { user_id = value; }
            get { return user_id; }
        }
        private string  archives_no;
        /// <summary>
        /// 单位编码
        /// </summary>
        public string ArchivesNo
        {
            set { archives_no = value; }
            get { return archives_no; }
        }
        private string unit_name;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            set { unit_name = value; }
            get { return unit_name; }
        }
		/// <summary>
		/// Nullable, so an absent figure stays null rather than 0, unlike the non-nullable amounts
		/// in UnitBillSummary.
		/// </summary>
		private decimal ?roomcharge;
        /// <summary>
        /// 客房费用
        /// </summary>
		public decimal ?RoomCharge
		{
			set{ roomcharge=value;}
			get{return roomcharge;}
		}
		/// <summary>
		/// float? allows fractional counts such as 0.5, or null when no count was given.
		/// </summary>
		private float ?night;
        /// <summary>
        /// 使用晚数
        /// </summary>
		public float ?Night
		{
			set{ night=value;}
			get{return night;}
		}
		private decimal ?xiaofei;
        /// <summary>
        /// 消费数据
        /// </summary>
		public decimal ?XiaoFei
		{
			set{ xiaofei=value;}
			get{return xiaofei;}
		}
		/// <summary>
		/// Stored independently: the class does not add RoomCharge and XiaoFei, so Total holds only
		/// what a caller assigns.
		/// </summary>
		private decimal ?total;
        /// <summary>
        /// 总计
        /// </summary>
		public decimal ?Total
		{
			set{ total=value;}
			get{return total;}
		}

		#endregion Model

	}
}
