/*
 * Holds a team summary for display. Team code, name, settlement method, customer, customer source
 * and channel are strings, and the room and rounding counts are ints. Each setter stores its value
 * and raises change notification under the literal property name, and no setter validates or
 * derives anything. The counts are not nullable and read 0 until assigned, so a count of 0 cannot
 * be told apart from an unset one.
 */
using System.Net.Sockets;
using MELREVIO.Server.Models.User;

namespace Model.UserModels
{
    public class TeamInfo : ModelsBase
    {
        /// <summary>
        /// MaleCode is a string, so a team code keeps any leading zeros or letters exactly as
        /// entered.
        /// </summary>
        private string _MaleCode;
        /// <summary>
        ///团号
        /// </summary>
        public string MaleCode
        {
            get { return _MaleCode; }
            set
            {
                _MaleCode = value;
                RaisePropertyChanged("MaleCode");
            }
        }

        private string _TeamName;
        /// <summary>
        /// 团名
        /// </summary>
        public string TeamName
        {
            get { return _TeamName; }
            set
            {
                _TeamName = value;

                RaisePropertyChanged("TeamName");
            }
        }
        private string _MalePayType;
        /// <summary>
        /// 结算方式
        /// </summary>
        public string MalePayType
        {
            get { return _MalePayType; }
            set
            {
                _MalePayType = value;
                RaisePropertyChanged("MalePayType");
            }
        }
        private string _Customer;
        /// <summary>
        /// 客户
        /// </summary>
        public string Customer
        {
            get { return _Customer; }
            set
            {
                _Customer = value;
                RaisePropertyChanged("Customer");
            }
        }
        /// <summary>
        /// 客户源
        /// </summary>
        private string _CustomerSource;

        /// <summary>
        /// The summary above is attached to the private field, so it documents _CustomerSource
        /// rather than this property. The same holds for SingleCount, MemberCount and UnitCount
        /// below.
        /// </summary>
        public string CustomerSource
        {
            get { return _CustomerSource; }
            set
            {
                _CustomerSource = value;
                RaisePropertyChanged("CustomerSource");
            }
        }
        private string _Channel;
        /// <summary>
        /// 渠道
        /// </summary>
        public string Channel
        {
            get { return _Channel; }
            set
            {
                _Channel = value;
                RaisePropertyChanged("Channel");
            }        }
        /// <summary>
        /// RoomCount, AliveCount and OutCount are stored independently. Setting AliveCount to 3 and
        /// OutCount to 2 leaves RoomCount unchanged rather than making it 5, and nothing checks
        /// that the parts fit the total.
        /// </summary>
        private int _RoomCount;
        /// <summary>
        ///总间数
        /// </summary>
        public int RoomCount
        {
            get { return _RoomCount; }
            set
            {
                _RoomCount = value;
                RaisePropertyChanged("RoomCount");
            }
        }

        private int _AliveCount;
        /// <summary>
        /// 在住数
        /// </summary>
        public int AliveCount
        {
            get { return _AliveCount; }
            set
            {
                _AliveCount = value;
                RaisePropertyChanged("AliveCount");
            }
        }
        private int _OutCount;
        /// <summary>
        /// 离开数
        /// </summary>
        public int OutCount
        {
            get { return _OutCount; }
            set
            {
                _OutCount = value;
                RaisePropertyChanged("OutCount");
            }
        }
        /// <summary>
        /// 单人抹零	
        /// </summary>
        private int _SingleCount;

        /// <summary>
        /// The four rounding counts, SingleCount, MemberCount, UnitCount and MediaCount, are plain
        /// ints with no range check, so negative values are stored as given.
        /// </summary>
        public int SingleCount
        {
            get { return _SingleCount; }
            set
            {
                _SingleCount = value;
                RaisePropertyChanged("SingleCount");
            }
        }
        /// <summary>
        /// 成员抹零
        /// </summary>
            private int _MemberCount;

        public int MemberCount
        {
            get { return _MemberCount; }
            set
            {
                _MemberCount = value;
                RaisePropertyChanged("MemberCount");
            }
        }
         /// <summary>
        ///单位抹零
        /// </summary>
            private int _UnitCount;

        public int UnitCount
        {
            get { return _UnitCount; }
            set
            {
                _UnitCount = value;
                RaisePropertyChanged("UnitCount");
            }
        }

        private int _MediaCount;
        /// <summary>
        /// 媒体抹零
        /// </summary>
        public int MediaCount
        {
            get { return _MediaCount; }
            set
            {
                _MediaCount = value;
                RaisePropertyChanged("MediaCount");
            }
        }
        
    }
}
