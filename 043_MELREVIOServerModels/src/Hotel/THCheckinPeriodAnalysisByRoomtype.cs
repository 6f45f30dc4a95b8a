/*
 * Extends the period totals from THCheckinPeriodAnalysis with a room type name and code, which key
 * the totals by room type. Both setters only store values, with no notification or validation,
 * matching the base class.
 */
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
   public sealed class THCheckinPeriodAnalysisByRoomtype : THCheckinPeriodAnalysis
    {
        #region 基础属性

        private string _RoomType; 
        /// <summary>
        /// The code and the name are independent fields; nothing keeps them consistent with each
        /// other.
        /// </summary>
        private string _RoomTypeCode; 
        #endregion

        #region 对象属性
        /// <summary>
        /// 房间类型名称
        /// </summary>
        public string RoomType
        {
            get
            { 
               return _RoomType; 
            }
            set
            {
                _RoomType = value;
            }
        }
        /// <summary>
        /// 房间类型代码
        /// </summary>
        public string RoomTypeCode
        {
            get
            { 
               return _RoomTypeCode; 
            }
            set
            {
                _RoomTypeCode = value;
            }
        }
        #endregion
    }
}
