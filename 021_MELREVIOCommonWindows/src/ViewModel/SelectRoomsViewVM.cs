/*
 * Backs a room-type multi-select. Refresh loads the room types of the current user's hotel,
 * filtered by DishKey as the title, and puts every type except the one coded "HYS" plus the hotel
 * code into AllRoomsList. DishSearchCom takes the search key from the command parameter and
 * reloads. DeleteCom removes an entry from SelectRoomsList. The constructor loads once before any
 * key is set, so the first query has a null title filter.
 */
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using GalaSoft.MvvmLight.Command;
using System.Linq;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Room;

namespace MELREVIO.CommonWindows.ViewModel
{
    public class SelectRoomsViewVM : BaseViewModel
    {
        #region 控件属性(当前列表中的值)
        /// <summary>
        /// Replaced as a whole on each Refresh.
        /// </summary>
        private ObservableCollection<TRRoomType> _AllRoomsList = new ObservableCollection<TRRoomType>();
        /// <summary>
        /// 所有房型类型
        /// </summary>
        public ObservableCollection<TRRoomType> AllRoomsList
        {
            get
            {
                return _AllRoomsList;
            }
            set
            {
                _AllRoomsList = value;
                RaisePropertyChanged("AllRoomsList");

            }
        }

        /// <summary>
        /// DeleteCom removes entries from this collection.
        /// </summary>
        private ObservableCollection<TRRoomType> _SelectRoomsList = new ObservableCollection<TRRoomType>();
        /// <summary>
        /// 已选择类型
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
                RaisePropertyChanged("SelectRoomsList");
            }
        }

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
                RaisePropertyChanged("SelectList");
            }
        }
        #endregion//END 
        #region 构造
        /// <summary>
        /// DishKey is still null here, so the first load sends no title value.
        /// </summary>
        public SelectRoomsViewVM()
        {
            //初始化下拉值
            Refresh(1);
        }
        #endregion

        #region 初始化
        public void Refresh(int pageIndex)
        {


            try
            {
                // RoomTypeTitle carries the current DishKey unchanged, null included.
                var list = ServerConnect.CommonConnect.SearchRRoomType(
                    new TRRoomType()
                    {
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        RoomTypeTitle = DishKey
                    });
                var hotelcode = StockUsers.GetStockUser().HotelCode;
                // This is an exact, case-sensitive comparison: with hotel code "H01", only the
                // code "HYS" plus "H01" is dropped.
                AllRoomsList = list.Where(p=>p.RoomTypeCode!="HYS"+hotelcode).ToObservableCollection<TRRoomType>();


            }
            catch (System.Exception)
            {
                throw;
            }

        }



        #endregion

        #region 控件事件
        /// <summary>
        /// 菜品搜索事件
        /// </summary>
        public RelayCommand<object> DishSearchCommand
        {
            get { return new RelayCommand<object>(DishSearchCom); }
        }

        /// <summary>
        ///菜品搜索事件
        /// </summary>
        /// <param name="obj"></param>
        public void DishSearchCom(object obj)
        {
            // A parameter that is not a string becomes null and clears the title filter for the
            // reload.
            string param = obj as string;
            DishKey = param;
            Refresh(1);
        }
         
        #endregion//END
        #region 控件事件
        /// <summary>
        /// 删除事件
        /// </summary>
        public RelayCommand<object> DeleteItemCom
        {
            // A new command object is built on every read.
            get { return new RelayCommand<object>(DeleteCom); }
        }

        public void DeleteCom(object o)
        {
            // A non-TRRoomType argument becomes null through as before Remove.
            TRRoomType model = o as TRRoomType;
            SelectRoomsList.Remove(model);
        }

        #endregion//END


        #region 属性
        private string _dishKey;
        /// <summary>
        /// Search key sent as RoomTypeTitle in Refresh, and set by DishSearchCom.
        /// </summary>
        public string DishKey
        {
            get { return _dishKey; }
            set
            {
                _dishKey = value;
                RaisePropertyChanged("DishKey");
            }
        }
         #endregion
    }
}
