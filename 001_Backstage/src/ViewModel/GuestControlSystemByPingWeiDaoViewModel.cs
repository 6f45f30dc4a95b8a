/*
 * Holds the connection settings for one guest-control integration: remote address, port, local
 * address, and an air-conditioning mode chosen from a fixed list. The constructor first builds the
 * three-entry mode list. It then picks the entry whose display name matches airmodel, and finally
 * stores the addresses and port. The list must exist before that lookup indexes into it.
 */
using Common.ViewModelBase;
using System.Collections.Generic;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 客控系统-平维岛连接参数
    /// </summary>
    public class GuestControlSystemByPingWeiDaoViewModel : BaseViewModel
    {
        private string _remoteAddress;
        private string _port;
        private string _localAddress;
        /// <summary>
        /// This public backing field is replaced in the constructor. Writing to it directly skips
        /// the change notification that AirModeList raises.
        /// </summary>
        public List<AirlModels> _AirModeList = new List<AirlModels>();
        /// <summary>
        /// Also public. The constructor replaces this placeholder object with one of the list's own
        /// entries.
        /// </summary>
        public AirlModels _SelectAir = new AirlModels();
        public GuestControlSystemByPingWeiDaoViewModel(string localipaddress, string remoteaddress, string airmodel, string port)
        {
            // Entries are added in code order, so index 0 is auto with Code "0", 1 is cooling with
            // "1", and 2 is heating with "2". The switch below depends on that order.
            AirModeList = new List<AirlModels>();
            AirModeList.Add(new AirlModels()
            {
                Code = "0",
                Name = "自动"
            });
            AirModeList.Add(new AirlModels()
            {
                Code = "1",
                Name = "制冷"
            });
            AirModeList.Add(new AirlModels()
            {
                Code = "2",
                Name = "制热"
            });

            // Matching is on the Chinese display name, not the code. For example, "制热" selects
            // index 2 with Code "2", while "2", null or any unknown text falls to default and
            // selects auto.
            switch (airmodel)
            {
                case "自动":
                    SelectAir = AirModeList[0];
                    break;
                case "制冷":
                    SelectAir = AirModeList[1];
                    break;
                case "制热":
                    SelectAir = AirModeList[2];
                    break;
                default:
                    SelectAir = AirModeList[0];
                    break;
            }
            Port = port;
            LocalAddress = localipaddress;
            RemoteAddress = remoteaddress;
        }

        public List<AirlModels> AirModeList
        {
            get { return _AirModeList; }
            set
            {
                // Adding items to the List afterwards raises no notification. Only replacing the
                // whole list does.
                _AirModeList = value;
                RaisePropertyChanged("AirModeList");
            }
        }

        public AirlModels SelectAir
        {
            get { return _SelectAir; }
            set
            {
                // SelectAir refers to the same object held in AirModeList, not a copy, so it
                // compares equal by reference to that entry.
                _SelectAir = value;
                RaisePropertyChanged("SelectAir");
            }
        }

        /// <summary>
        /// 远程IP
        /// </summary>
        public string RemoteAddress
        {
            get { return _remoteAddress; }
            set { _remoteAddress = value; RaisePropertyChanged("RemoteAddress"); }
        }

        /// <summary>
        /// 端口号
        /// </summary>
        public string Port
        {
            get { return _port; }
            set { _port = value; RaisePropertyChanged("Port"); }
        }

        /// <summary>
        /// 本地IP
        /// </summary>
        public string LocalAddress
        {
            get { return _localAddress; }
            set { _localAddress = value; RaisePropertyChanged("LocalAddress"); }
        }


    }
    /// <summary>
    /// A plain code and name pair with no change notification. The entries above are filled in by
    /// object initialisers in the constructor.
    /// </summary>
    public class AirlModels
    {
        public string Code
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }

    }
}
