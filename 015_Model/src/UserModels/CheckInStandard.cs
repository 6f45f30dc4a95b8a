using System;

namespace Model.UserModels
{
    /// <summary>
    /// 用户选择显示标准
    /// </summary>
    public class CheckInStandard : ModelsBase
    {
        /// <summary>
        /// 房间编码
        /// </summary>
        public string RoomCode { get; set; }
        /// <summary>
        /// 房价标准编码
        /// </summary>
        public string StandardCode { get; set; }

        /// <summary>
        /// 房价标准名称
        /// </summary>
        public string _StandardName;
        /// <summary>
        /// Only StandardName notifies; the other members of this class are auto-properties that
        /// raise nothing, so later changes to them do not reach bound views.
        /// </summary>
        public string StandardName
        {
            get { return _StandardName; }
            set { _StandardName = value; RaisePropertyChanged("StandardName"); }
        }
        /// <summary>
        /// 离店时间
        /// </summary>
        public DateTime? OutTime { get; set; }

        /// <summary>
        /// 小时
        /// </summary>
        public float? TimeLength { get; set; }

        /// <summary>
        /// 房价
        /// </summary>
        public decimal? FullPrice { get; set; }

        /// <summary>
        /// 出房模式
        /// </summary>
        public string OutRoomModel { get; set; }

        /// <summary>
        /// 是否禁用
        /// </summary>
        public short? IsDisable { get; set; }
    }
}
