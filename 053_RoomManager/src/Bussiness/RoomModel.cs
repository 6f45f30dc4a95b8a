/*
 * Holds display data for one room: its room and order records, the building, floor and room type
 * names, plus height, width, column count and visibility values. Each setter raises a change
 * notification through ModelsBase. Room and Order are created empty on first read, so readers
 * never get null from them. Their setters still accept null, which the next read replaces with a
 * fresh empty record.
 */
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using Model;
using Common.ViewModelBase;
using Common;

namespace RoomManager.Bussiness
{
    public class RoomModel : ModelsBase
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        private bool _IsCheck=true;
        /// <summary>
        /// Starts true, so a new model stays checked until false is assigned.
        /// </summary>
        public bool IsCheck
        {
            get { return _IsCheck; }
            set { _IsCheck = value; RaisePropertyChanged("IsCheck"); }
        }

        /// <summary>
        /// 房态UI
        /// </summary>
        private TRRoom _room;
        public TRRoom Room
        {
            get 
            {
                // Lazy creation raises no PropertyChanged, so a bound view is not told about the
                // empty record that replaced null.
                if (_room==null)
                {
                    _room=new TRRoom();
                }
                return _room; }
            set {
                _room = value;
                RaisePropertyChanged("Room");}
        }

        private TUOrder _order;
        public TUOrder Order
        {
            get
            {
                // Same lazy rule as Room: an empty TUOrder stands in until a real order is
                // assigned.
                if (_order == null)
                {
                    _order = new TUOrder();
                }
                return _order;
            }
            set
            {
                _order = value;
                RaisePropertyChanged("Order");
            }
        }

        private string _buildname;
        public string BuildName
        {
            get { return _buildname; }
            set { _buildname = value;
            RaisePropertyChanged("BuildName");
            }
        }

        private string _floorname;
        public string FloorName
        {
            get { return _floorname; }
            set { _floorname = value;
            RaisePropertyChanged("FloorName");
            }
        }
        private string _roomtypename;
        public string RoomTypeName
        {
            get { return _roomtypename; }
            set { _roomtypename = value;
            RaisePropertyChanged("RoomTypeName");
            }
        }

        private double _restoredheight;

        /// <summary>
        /// RestoredHeight and RestoredWidth are stored as given, and nothing here computes or
        /// limits them.
        /// </summary>
        public double RestoredHeight
        {
            get { return _restoredheight; }
            set { _restoredheight = value;
            RaisePropertyChanged("RestoredHeight");
            }
        }

        private double _restoredwidth;

        public double RestoredWidth
        {
            get { return _restoredwidth; }
            set { _restoredwidth = value;
            RaisePropertyChanged("RestoredWidth");
            }
        }

        private int _colunmcount;

        /// <summary>
        /// Stored without a range check, so zero or negative counts pass through to whatever reads
        /// it.
        /// </summary>
        public int ColumnCount
        {
            get { return _colunmcount; }
            set { _colunmcount = value;
            RaisePropertyChanged("ColumnCount");
            }
        }
        private bool _visibility;
        public bool IsVisibility
        {
            get { return _visibility; }
            set { _visibility = value;
            RaisePropertyChanged("IsVisibility");
            }
        }
    }
}
