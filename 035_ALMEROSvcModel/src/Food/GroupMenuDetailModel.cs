// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.GroupMenuDetailModel），成员按调用方（018、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 套餐分组（可选菜的分组及可选数量）
    /// </summary>
    [Serializable]
    public class GroupMenuDetailModel : BaseViewModel
    {
        /// <summary>
        /// AllCount, ChildOrderNumber and ChoiceCount start null. AllSelectedChoiceCount is a plain
        /// int that starts at 0, and nothing here bounds it by ChoiceCount or AllCount, so whoever
        /// changes a selection must keep it consistent.
        /// </summary>
        private int? _allCount;
        public int? AllCount
        {
            get { return _allCount; }
            set { _allCount = value; RaisePropertyChanged("AllCount"); }
        }

        private int _allSelectedChoiceCount;
        public int AllSelectedChoiceCount
        {
            get { return _allSelectedChoiceCount; }
            set { _allSelectedChoiceCount = value; RaisePropertyChanged("AllSelectedChoiceCount"); }
        }

        private string _childName;
        public string ChildName
        {
            get { return _childName; }
            set { _childName = value; RaisePropertyChanged("ChildName"); }
        }

        private int? _childOrderNumber;
        public int? ChildOrderNumber
        {
            get { return _childOrderNumber; }
            set { _childOrderNumber = value; RaisePropertyChanged("ChildOrderNumber"); }
        }

        private int? _choiceCount;
        public int? ChoiceCount
        {
            get { return _choiceCount; }
            set { _choiceCount = value; RaisePropertyChanged("ChoiceCount"); }
        }

        /// <summary>
        /// The property name starts with a lowercase letter, and the literal passed to
        /// RaisePropertyChanged matches it exactly. Only replacing the whole collection goes
        /// through this setter; adding or removing dishes relies on the ObservableCollection's own
        /// CollectionChanged event. The collection is null until assigned.
        /// </summary>
        private ObservableCollection<MenuDishDetailModel> _listDishs;
        public ObservableCollection<MenuDishDetailModel> listDishs
        {
            get { return _listDishs; }
            set { _listDishs = value; RaisePropertyChanged("listDishs"); }
        }
    }
}
