/*
 * Plain data holder for one unit's bill totals: identity and naming strings plus three decimal
 * amounts, each with a get/set pair and no checks or change tracking.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// 单位帐单统计实体类
    /// </summary>
	 
	public class UnitBillSummary
	{
		#region Model
		private string unitId;
        /// <summary>
        /// 单位编码
        /// </summary>
		public string UnitId
		{
			set{ unitId=value;}
			get{return unitId;}
		}
		private string unitName;
        /// <summary>
        /// 单位 名称
        /// </summary>
		public string UnitName
        {
            set { unitName = value; }
            get { return unitName; }
        }
		/// <summary>
		/// Non-nullable decimals start at 0, so an amount never filled in reads the same as a real
		/// zero.
		/// </summary>
		private decimal  billMoney;
        /// <summary>
        /// 帐目金额
        /// </summary>
		public decimal  BillMoney
		{
			set{ billMoney=value;}
			get{return billMoney;}
		}
		private decimal  checkOut;
        /// <summary>
        /// 已离店金额
        /// </summary>
		public decimal  CheckOut
		{
			set{ checkOut=value;}
			get{return checkOut;}
		}
		private decimal  notCheckOut;
        /// <summary>
        /// 未离店金额
        /// </summary>
		public decimal  NotCheckOut
		{
			set{ notCheckOut=value;}
			get{return notCheckOut;}
		}
		private string unitSource;
        /// <summary>
        /// 单位来源
        /// </summary>
		public string UnitSource
		{
			set{ unitSource=value;}
			get{return unitSource;}
		}
		private string salesMan;
        /// <summary>
        /// 所属业务员
        /// </summary>
		public string SalesMan
		{
			set{ salesMan=value;}
			get{return salesMan;}
		}
        /// <summary>
        /// Starts null like the other strings; any assigned value, including an empty string, is
        /// stored as given.
        /// </summary>
        private string classifyName;
        /// <summary>
        /// 单位类别
        /// </summary
        public string ClassifyName
        {
            set { classifyName = value; }
            get { return classifyName; }
        }

		#endregion Model

	}
}
