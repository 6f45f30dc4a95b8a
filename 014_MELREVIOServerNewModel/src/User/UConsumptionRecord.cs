using System;

namespace MELREVIO.Server.NewModel.User
{
	/// <summary>
	/// U系统消费记录对象。这个对象表示U系统消费记录对象
	/// </summary>
	public sealed class UConsumptionRecord
	{		
					
		/// <summary>
		/// Id属性。
		/// </summary>
        public long Id { get; set; }
			
		/// <summary>
		/// RoomNo属性。
		/// </summary>
        public string RoomNo { get; set; }
			
		/// <summary>
		/// RoomTypeTitle属性。
		/// </summary>
        public string RoomTypeTitle { get; set; }
			
		/// <summary>
		/// Price属性。
		/// </summary>
        public decimal Price { get; set; }
			
		/// <summary>
		/// TotalConsume属性。
		/// </summary>
        public decimal TotalConsume { get; set; }
			
		/// <summary>
		/// InTime属性。
		/// </summary>
        public DateTime InTime { get; set; }
			
		/// <summary>
		/// OutTime属性。
		/// </summary>
        public DateTime OutTime { get; set; }
			
		/// <summary>
		/// MarketType属性。
		/// </summary>
        public string MarketType { get; set; }
			
		/// <summary>
		/// Roomcharge属性。
		/// </summary>
        public decimal Roomcharge { get; set; }
			
		/// <summary>
		/// Other属性。
		/// </summary>
        public decimal Other { get; set; }
			
	}
}
