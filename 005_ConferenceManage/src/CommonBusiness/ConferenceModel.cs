/*
 * View-model wrapper for a conference room. It pairs a TRRoom with display strings for the
 * building, floor and location, and raises a property-change notification, through ModelsBase,
 * whenever any of them is set.
 */
using MELREVIO.Server.Models.Room;

namespace ConferenceManage.CommonBusiness
{
    /// <summary>
    /// 会议室Model
    /// </summary>
    public class ConferenceModel : Model.ModelsBase
    {
       /// <summary>
        /// 会议室
       /// </summary>
        TRRoom _room;
        public TRRoom Room
        {
            // Lazy getter: when no room has been set, or null was assigned, the first read creates
            // an empty TRRoom and keeps it. Bindings therefore never get null.
            get
            {
                if (_room == null)
                {
                    _room = new TRRoom();
                }
                return _room;
            }
            // Replacing the room raises "Room" so bound views refresh. Changes made inside the
            // existing TRRoom do not raise it from here.
            set
            {
                _room = value;
                RaisePropertyChanged("Room");
            }
        }


        string _buildname;//楼栋描述
        /// <summary>
        /// The setter raises a notification even when the value is unchanged. FloorName and
        /// PublicDesc follow the same pattern.
        /// </summary>
        public string BuildName
        {
            get
            {
                return _buildname;
            }
            set
            {
                _buildname = value;
                RaisePropertyChanged("BuildName");
            }
        }
        string _floorname;//楼层描述
        public string FloorName
        {
            get
            {
                return _floorname;
            }
            set
            {
                _floorname = value;
                RaisePropertyChanged("FloorName");
            }
        }


        string _publicdesc;//位置描述
        public string PublicDesc
        {
            get
            {
                return _publicdesc;
            }
            set
            {
                _publicdesc = value;
                RaisePropertyChanged("PublicDesc");
            }
        }


    }
}
