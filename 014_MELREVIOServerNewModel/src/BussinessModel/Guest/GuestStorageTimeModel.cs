/*
 * Extends User.TUAccumulateStorageTime with a room number, a guest name and an operator name. Each
 * setter stores the value first and then calls the inherited RaisePropertyChanged with the
 * property's name, so listeners read the new value.
 */
namespace MELREVIO.Server.NewModel.BussinessModel.Guest
{
    public class GuestStorageTimeModel : User.TUAccumulateStorageTime
    {
        /// <summary>
        /// 房号
        /// </summary>
        private string _roomNo;
        public string RoomNo
        {
            get
            {
                return _roomNo;
            }

            // The event fires on every set, even when the value is unchanged.
            set
            {
                _roomNo = value;

                // Listeners match on this literal string, so it must be renamed together with the
                // property.
                RaisePropertyChanged("RoomNo");

            }
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;

                // The string passed here is literal, so it must be renamed along with Name.
                RaisePropertyChanged("Name");

            }
        }
        /// <summary>
        /// 操作人名称
        /// </summary>
        private string _createrName;
        public string CreaterName
        {
            get
            {
                return _createrName;
            }

            set
            {
                _createrName = value;

                RaisePropertyChanged("CreaterName");

            }
        }
    }
}
