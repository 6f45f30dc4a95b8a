using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    /// <summary>
    /// 预期价格
    /// </summary>
    [Serializable]
    public class THRoomForwardPrice : BaseViewModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public Nullable<Int64> Id { get; set; }

        /// <summary>
        /// 酒店代码
        /// </summary>
        public string HotelCode { get; set; }

        /// <summary>
        /// 价格代码
        /// </summary>
        public string RoomPriceCode { get; set; }

        /// <summary>
        /// 添加日期
        /// </summary>
        public Nullable<DateTime> Date { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Creater { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public Nullable<DateTime> CreateTime { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public Nullable<DateTime> LastModTime { get; set; }

        /// <summary>
        /// 最后修改人
        /// </summary>
        public string LastModOperater { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public Nullable<decimal> OldPrice { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public Nullable<decimal> Price { get; set; }

        /// <summary>
        /// 房间类型代码
        /// </summary>
        public string RoomTypeCode { get; set; }

        /// <summary>
        /// 房间类型标题
        /// </summary>
        public string RoomTypeTitle { get; set; }

        /// <summary>
        /// 起始价格
        /// </summary>
        public Nullable<decimal> StartPrice { get; set; }

        /// <summary>
        /// 每单位加钟
        /// </summary>
        public Nullable<decimal> AddUnitTimePrice { get; set; }

        /// <summary>
        /// 加封顶钱数
        /// </summary>
        public Nullable<decimal> AddTopMoney { get; set; }

        /// <summary>
        /// 保证金
        /// </summary>
        public Nullable<decimal> Deposit { get; set; }

        /// <summary>
        /// 起始日期
        /// </summary>
        public Nullable<DateTime> BeginDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public Nullable<DateTime> EndDate { get; set; }
    }
}
