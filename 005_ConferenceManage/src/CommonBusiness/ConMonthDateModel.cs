using System;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Room;
using Model;
using DestineManagement.Bussiness;

namespace ConferenceManage.CommonBusiness
{
    /// <summary>
    ///  会议室月显示模型
    /// </summary>
    public class ConMonthDateModel
    {

        /// <summary>
        /// 见日期数据Id
        /// </summary>
        public int Id { set; get; }
        /// <summary>
        /// 日期说明
        /// </summary>
        public string DateDesc { set; get; }

        /// <summary>
        /// 日期分类
        /// </summary>
        public int DateFlag { set; get; }
        /// <summary>
        /// 星期几
        /// </summary>
        public int? WeekDay { set; get; }
        /// <summary>
        /// 状态说明
        /// </summary>
        public int Flag1 { set; get; }
        /// <summary>
        /// FlagDesc1, FlagDesc2 and FlagDesc3 are display text paired with Flag1, Flag2 and Flag3.
        /// </summary>
        public String FlagDesc1 { set; get; }

        /// <summary>
        /// 离店categroy
        /// </summary>
        public int Flag2 { set; get; }
        public String FlagDesc2 { set; get; }
        /// <summary>
        ///最大的客流量 
        /// </summary>
        public int Flag3 { set; get; }
        public String FlagDesc3 { set; get; }

        /// <summary>
        /// 是否为当天
        /// </summary>
        public bool IsToday { set; get; }
        /// <summary>
        /// 当天的确切日期
        /// </summary>
        public DateTime? ActualDate { set; get; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomCode { set; get; }
    }
}
