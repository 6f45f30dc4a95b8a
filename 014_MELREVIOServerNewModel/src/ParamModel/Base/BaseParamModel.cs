/*
 * Carries the shared query filters (hotel code, start and end times, name and room number) for
 * parameter models. Each setter stores its value and then calls the inherited RaisePropertyChanged
 * with the property's name as a literal string. The call happens on every set, even when the value
 * is unchanged, and a property rename must also change its literal.
 */
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.ParamModel.Base
{
    /// <summary>
    /// Marks the type for runtime serialization. Subclasses need their own attribute because it
    /// isn't inherited.
    /// </summary>
    [Serializable]
    public class BaseParamModel:BaseViewModel
    {
        #region 属性
        private string _hotelCode;

        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value;
            RaisePropertyChanged("HotelCode");
           
            }
        }

        /// <summary>
        /// This is nullable, so an unset start time is null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _startTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartTime
        {
            get { return _startTime; }
            set { _startTime = value; RaisePropertyChanged("StartTime"); }
        }

        private DateTime? _endTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private string _roomNo;
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo
        {
            get { return _roomNo; }
            set { _roomNo = value; RaisePropertyChanged("RoomNo"); }
        }
        #endregion
    }
}
