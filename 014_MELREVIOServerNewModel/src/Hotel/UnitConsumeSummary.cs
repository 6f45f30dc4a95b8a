/*
 * Plain data holder for a unit's consumption totals whose get/set pairs store values unchanged,
 * with no checks or change tracking.
 */
namespace MELREVIO.Server.NewModel.Hotel
{
	public class UnitConsumeSummary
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
        /// 单位名称
        /// </summary>
		public string UnitName
        {
            set { unitName = value; }
            get { return unitName; }
        }
		private string saleMan;
        /// <summary>
        /// 所属业务员
        /// </summary>
		public string SaleMan
		{
			set{ saleMan=value;}
			get{return saleMan;}
		}
		/// <summary>
		/// A float, so the count can hold fractions such as 1.5, but it is kept in binary floating
		/// point, unlike the decimal money fields beside it.
		/// </summary>
		private float roomNight;
        /// <summary>
        /// 入住间夜
        /// </summary>
		public float RoomNight
		{
			set{ roomNight=value;}
			get{return roomNight;}
		}
		/// <summary>
		/// Both money amounts default to 0 when never set, so a missing figure and a zero look the
		/// same.
		/// </summary>
		private decimal roomMoney;
        /// <summary>
        /// 住房费
        /// </summary>
		public decimal RoomMoney
		{
			set{ roomMoney=value;}
			get{return roomMoney;}
		}
		private decimal consumeMoney;
        /// <summary>
        /// 消费总额
        /// </summary>
		public decimal ConsumeMoney
		{
			set{ consumeMoney=value;}
			get{return consumeMoney;}
        }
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
