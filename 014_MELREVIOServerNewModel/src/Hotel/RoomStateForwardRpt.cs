using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    ///  房态预览的model
    /// </summary>
    public class RoomStateForwardRpt
    {
        //预计时间
        public DateTime ForwardDate { get; set; }
        //房间总数
        public int TotalCount { get; set; }
        //预订数
        public int YdCount { get; set; }
        //预订出租率
        public decimal YdPc { get; set; }
        //预离数
        public int YlCount { get; set; }
        //预离离退率
        public decimal YlPc { get; set; }
        //在住数
        public int InCount { get; set; }
        //在住率
        public decimal InPc { get; set; }
        //自住数
        public int ZzCount { get; set; }
        //自住率
        public decimal ZzPc { get; set; }
        //自由出租房
        public int EmptyCount { get; set; }
        //维修房
        public int RepairCount { get; set; }
        //散客预订房
        public int BookSk { get; set; }
        //团队预订房
        public int BookTeam { get; set; }
        //不计房态
        public int FreeCount { get; set; }
        //预期总房钱
        public decimal TotalPrice { get; set; }
        //预期平均房钱
        public decimal AvePrice { get; set; }
    }
}
