/*
 * Groups the rooms of one building floor: codes and titles for the building and floor, a column
 * count, and a list of RoomMinStateModel entries. Title is derived by joining the building and
 * floor titles. The room list is created on first read, so callers can add to it directly.
 */
using System;
using System.Collections.ObjectModel;
using Model;

namespace RoomManager.Bussiness
{
    /// <summary>
    /// Marked serializable, so its fields are included when an instance is serialized.
    /// </summary>
    [Serializable]
    public class RoomStateModel : ModelsBase
    {
        private string _title;
        public string Title
        {
            // Each read overwrites _title with BuildingTitle + FloorTitle, so a value set through
            // the setter is lost on the next read. C# concatenation treats null as empty: "A" +
            // "3F" gives "A3F", and null + "3F" gives "3F".
            get { return _title = _BuildingTitle + _FloorTitle; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }


        private string _BuildingTitle;
        public string BuildingTitle
        {
            get { return _BuildingTitle; }
            // Changing this or FloorTitle raises no Title notification, so a view bound to Title
            // refreshes only when Title itself is set.
            set { _BuildingTitle = value;
            RaisePropertyChanged("BuildingTitle");
            }
        }

        private string _FloorTitle;
        public string FloorTitle
        {
            get { return _FloorTitle; }
            set { _FloorTitle = value;
            RaisePropertyChanged("FloorTitle");
            }
        }



        private string _FloorCode;
        public string FloorCode
        {
            get { return _FloorCode; }
            set { _FloorCode = value;
            RaisePropertyChanged("FloorCode");
            }
        }


        private string _BuildingCode;
        public string BuildingCode
        {
            get { return _BuildingCode; }
            set { _BuildingCode = value;
            RaisePropertyChanged("BuildingCode");
            }
        }


        private ObservableCollection<RoomMinStateModel> _rmodellist;
        public ObservableCollection<RoomMinStateModel> RModelList
        {
            get
            {
                // Created on first read, so RModelList never returns null; assigning null is
                // replaced on the next read.
                if (_rmodellist == null)
                {
                    _rmodellist = new ObservableCollection<RoomMinStateModel>();
                }

                return _rmodellist;
            }
            set { _rmodellist = value; 
            RaisePropertyChanged("RModelList");}
        }

        private int columncount;

        public int _ColumnCount
        {
            get { return columncount; }
            set { columncount = value;
            RaisePropertyChanged("_ColumnCount");
            }
        }


    
    }
}
