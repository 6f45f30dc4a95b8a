/*
 * Backs a hotel-picking view. Refresh loads hotels into AllHotelsList, filtered only by the name
 * held in DishKey. Given the caller's earlier selection, it checks the matching hotels, appends
 * the caller's matching objects to SelectList, and sets SelectHotelsList to those objects sorted
 * by HotelCode. The constructor runs Refresh once with that selection. Keyword searches go through
 * DishSearchCom, which refetches without a selection and then re-checks loaded hotels against
 * SelectList so earlier choices stay marked. DeleteCom removes a hotel from SelectHotelsList only.
 */
using ALMERO.SvcModel.Hotel;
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

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class SelectHotelViewVM : BaseViewModel
    {
        /// <summary>
        /// Becomes true only when the constructor's selection is non-empty; nothing in this class
        /// resets it.
        /// </summary>
        public bool result = false;
        public int flag;
        
        private ObservableCollection<HHotel> _AllHotelsList = new ObservableCollection<HHotel>();


        private ObservableCollection<HHotel> _SelectHotelsList = new ObservableCollection<HHotel>();

        /// <summary>
        /// 已经选择的酒店列表信息
        /// </summary>
        public ObservableCollection<HHotel> SelectHotelsList
        {
            get
            {
                return _SelectHotelsList;
            }
            set
            {
                _SelectHotelsList = value;
                this.RaisePropertyChanged("SelectHotelsList");
            }
        }
        
        /// <summary>
        /// Caller-supplied hotels whose HotelCode matched a loaded hotel; DishSearchCom reads them
        /// back through OfType&lt;HHotel&gt; to restore check marks.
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
        /// 酒店名称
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
        /// <param name="hotelsList"></param>
        public SelectHotelViewVM(List<HHotel> hotelsList)
        {
            // A failed service call propagates, so construction fails with it.
            Refresh(hotelsList);
        }

        /// <summary>
        /// 查询酒店列表
        /// </summary>
        /// <param name="hotelsList"></param>
        public void Refresh(List<HHotel> hotelsList)
        {
            try
            {
                // Unlike the goods and room-type queries, no hotel code is sent here; only the
                // name in DishKey is.
                AllHotelsList = MarketingConnect.SearchHotelList(new HHotel { Name = DishKey }).ToObservableCollection();
                if (hotelsList != null && hotelsList.Count > 0)
                {
                    // Matches by HotelCode. For example, loaded H1, H2 with a passed H2 checks H2
                    // and appends the passed H2 object, not the loaded one, to SelectList.
                    // SelectList is not cleared first, and a code listed twice in the passed list
                    // is appended twice.
                    foreach (var temp in AllHotelsList.ToList())
                    {
                        foreach (var tempth in hotelsList)
                        {
                            if (temp.HotelCode == tempth.HotelCode)
                            {
                                temp.IsChecked = true;
                                SelectList.Add(tempth);
                            }
                        }
                    }
                    SelectHotelsList = hotelsList.OrderBy(x => x.HotelCode).ToObservableCollection();

                    result = true;
                }
            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// 根据关键字查询相应酒店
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
            // A non-string argument gives null and clears the name filter.
            String key = obj as String;
            DishKey = key;
            // Null keeps the existing selection and only refetches the hotel list for the new
            // keyword; the refetched hotels that are in SelectList are checked again.
            Refresh(null);
            foreach (var temp in AllHotelsList)
            {
                // Compared by HotelCode because SelectList holds the caller's objects, not the
                // freshly loaded instances.
                if (SelectList.OfType<HHotel>().Any(x => x.HotelCode == temp.HotelCode))
                {
                    temp.IsChecked = true;
                }
            }
        }


        public RelayCommand<Object> DeleteItemCom
        {
            get
            {
                // A new command instance is created on every read.
                return new RelayCommand<Object>(DeleteCom);
            }
        }

        public void DeleteCom(Object o)
        {
            HHotel hotel = o as HHotel;
            // SelectList and the IsChecked flags are left unchanged, so a later search re-checks
            // this hotel. A null or non-hotel argument removes nothing.
            SelectHotelsList.Remove(hotel);
        }




        public ObservableCollection<HHotel> AllHotelsList
        {
            get
            {
                return _AllHotelsList;
            }
            set
            {
                _AllHotelsList = value;
                this.RaisePropertyChanged("AllHotelsList");
            }
        }
    }
}
