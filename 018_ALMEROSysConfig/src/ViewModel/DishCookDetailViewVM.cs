/*
 * View model that shows the cooking detail rows of one dish-cooking record. The constructor stores
 * the record and then loads its detail list from SelectYFDishCookDetailForList, turning the result
 * into an ObservableCollection for binding.
 */
using ALMERO.Services;
using ALMERO.SvcModel.Food;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System.Collections.ObjectModel;

namespace ALMERO.SysConfig.ViewModel
{
    public class DishCookDetailViewVM : BaseViewModel
    {
        #region 变量

        private ObservableCollection<DishCookingDetailModel> _dishList;

        private DishCookingModel _dishCook;
        #endregion

        #region 构造函数
        public DishCookDetailViewVM(DishCookingModel dishCook)
        {
            this.DishCook = dishCook;
           // DishCook is assigned first because the query reads that property; the assignment also
           // raises the change notification.
           this.DishList= ServiceConnect.SysConnect.SelectYFDishCookDetailForList(DishCook).ToObservableCollection();
        }
        #endregion

        #region 属性
        public ObservableCollection<DishCookingDetailModel> DishList
        {
            // Never null for bindings; an empty collection is created on first read.
            get { return _dishList ?? (_dishList = new ObservableCollection<DishCookingDetailModel>()); }
            set {
                _dishList = value;
                this.RaisePropertyChanged("DishList");
            }
        }

        public DishCookingModel DishCook
        {
            get { return _dishCook; }
            set
            {
                _dishCook = value;
                this.RaisePropertyChanged("DishCook");
            }
        }


        #endregion




    }



}
