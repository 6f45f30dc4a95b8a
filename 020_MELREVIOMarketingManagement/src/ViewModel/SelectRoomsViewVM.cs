/*
 * Backs a room-type picking view for the current user's hotel. Refresh loads room types whose
 * title matches DishKey into AllRoomsList. When given the caller's earlier selection, it checks
 * matching room types by RoomTypeCode, appends the caller's objects to SelectList, and sets
 * SelectRoomsList to them sorted by code. The constructor runs Refresh with that selection, and
 * DishSearchCom stores a new keyword and refetches without one. DeleteCom removes an entry from
 * SelectRoomsList only.
 */
using GalaSoft.MvvmLight.Command;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared.UserCommon;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.CommonWindows;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class SelectRoomsViewVM : BaseViewModel
    {
        /// <summary>
        /// Set to true only when Refresh receives a non-empty selection, which in this class
        /// happens only from the constructor.
        /// </summary>
        public bool result = false;
        public int flag;
        
        private ObservableCollection<TRRoomType> _AllRoomsList = new ObservableCollection<TRRoomType>();


        private ObservableCollection<TRRoomType> _SelectRoomsList = new ObservableCollection<TRRoomType>();

        /// <summary>
        /// 已经选择的房型列表信息
        /// </summary>
        public ObservableCollection<TRRoomType> SelectRoomsList
        {
            get
            {
                return _SelectRoomsList;
            }
            set
            {
                _SelectRoomsList = value;
                this.RaisePropertyChanged("SelectRoomsList");
            }
        }
        
        /// <summary>
        /// Holds the caller's room-type objects that matched a loaded room type, in AllRoomsList
        /// order, and is never cleared in this class.
        /// </summary>
        private ObservableCollection<object> _SelectList = new ObservableCollection<object>();

        public ObservableCollection<object> SelectList
        {
            get
            {
                return _SelectList;
            }
            set
            {
                _SelectList = value;
                this.RaisePropertyChanged("SelectList");
            }
        }

        private string _dishKey = null;
        /// <summary>
        /// 房型名称
        /// </summary>
        public string DishKey
        {
            get
            {
                return _dishKey;
            }
            set
            {
                _dishKey = value;
                this.RaisePropertyChanged("DishKey");
            }
        }
        /// <summary>
        /// 初始化模型
        /// </summary>
        /// <param name="roomsList"></param>
        public SelectRoomsViewVM(List<TRRoomType> roomsList)
        {
            // A failed service call propagates, so construction fails with it.
            Refresh(1, roomsList);
        }



        /// <summary>
        /// 查询房型列表
        /// </summary>
        /// <param name="pageIndex"></param>
        public void Refresh( int pageIndex, List<TRRoomType> roomsList)
        {
            try
            {
                // Scoped to the current user's hotel; DishKey is null until a keyword search sets
                // it.
                var roomsListAll = MarketingConnect.SearchRRoomType(new TRRoomType
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    RoomTypeTitle = DishKey,
                });
                AllRoomsList = roomsListAll.ToObservableCollection();
                if (roomsList != null && roomsList.Count > 0)
                {
                    // For example, loaded codes R1, R2, R3 and a passed list R3, R1 check R1 and
                    // R3, append R1 then R3 to SelectList, and set SelectRoomsList to R1, R3. A
                    // code repeated in the passed list is appended once per copy.
                    foreach (var temp in AllRoomsList)
                    {
                        foreach (var tempth in roomsList)
                        {
                            if (temp.RoomTypeCode == tempth.RoomTypeCode)
                            {
                                temp.IsChecked = true;
                                SelectList.Add(tempth);
                            }
                        }
                    }
                    SelectRoomsList = roomsList.OrderBy(x => x.RoomTypeCode).ToObservableCollection();

                    result = true;
                }
            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// 根据关键字查询相应房型
        /// </summary>
        public RelayCommand<Object> DishSearchCommand
        {
            get
            {
                return new RelayCommand<Object>(DishSearchCom);
            }
        }

        public void DishSearchCom(Object obj)
        {
            // A non-string argument becomes null, which clears the title filter.
            String key = obj as String;
            DishKey = key;
            // With null the marking step is skipped, so selections are kept; unlike the hotel
            // selector, the reloaded room types are not re-checked here.
            Refresh(MarketingConstants.PageIndex, null);
        }


        public RelayCommand<Object> DeleteItemCom
        {
            get
            {
                // A new command instance is built on every read.
                return new RelayCommand<Object>(DeleteCom);
            }
        }

        public void DeleteCom(Object o)
        {
            TRRoomType roomType = o as TRRoomType;
            // Leaves SelectList and the IsChecked flags untouched. A null or non-room-type
            // argument removes nothing.
            SelectRoomsList.Remove(roomType);
        }




        public ObservableCollection<TRRoomType> AllRoomsList
        {
            get
            {
                return _AllRoomsList;
            }
            set
            {
                _AllRoomsList = value;
                this.RaisePropertyChanged("AllRoomsList");
            }
        }
    }
}
