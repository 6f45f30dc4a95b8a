// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.DishMenuModel），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 菜谱（套餐）及其明细
    /// </summary>
    [Serializable]
    public class DishMenuModel : BaseViewModel
    {
        /// <summary>
        /// Both collections are ObservableCollection, which reports item additions and removals on
        /// its own. RaisePropertyChanged here fires only when a whole collection is replaced.
        /// </summary>
        private ObservableCollection<MenuDishDetailModel> _easylistDishs;
        public ObservableCollection<MenuDishDetailModel> EasylistDishs
        {
            get { return _easylistDishs; }
            set { _easylistDishs = value; RaisePropertyChanged("EasylistDishs"); }
        }

        /// <summary>
        /// Like EasylistDishs, this collection starts as null and must be assigned before items can
        /// be added to it.
        /// </summary>
        private ObservableCollection<GroupMenuDetailModel> _groupMenuDetailList;
        public ObservableCollection<GroupMenuDetailModel> GroupMenuDetailList
        {
            get { return _groupMenuDetailList; }
            set { _groupMenuDetailList = value; RaisePropertyChanged("GroupMenuDetailList"); }
        }

        private DishModel _dishModel;
        /// <summary>
        /// The property is named dishModel in lower case, and its notification string matches that
        /// spelling, so a binding has to use dishModel.
        /// </summary>
        public DishModel dishModel
        {
            get { return _dishModel; }
            set { _dishModel = value; RaisePropertyChanged("dishModel"); }
        }
    }
}
