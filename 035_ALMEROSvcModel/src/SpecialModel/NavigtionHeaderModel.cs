// 补写：首次提交缺少此类（ALMERO.SvcModel.SpecialModel.NavigtionHeaderModel），成员按调用方（008、025、040）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.SpecialModel
{
    /// <summary>
    /// 顶部导航的一个模块页签（模块编码、名称、是否选中）
    /// </summary>
    [Serializable]
    public class NavigtionHeaderModel : BaseViewModel
    {
        /// <summary>
        /// Stores a selection flag plus a code and a display name for one header entry, each with a
        /// setter that stores the value and raises a change notification.
        /// </summary>
        private bool _isCheck;
        public bool IsCheck
        {
            get { return _isCheck; }
            // Nothing here unsets IsCheck on other instances, so keeping only one entry selected
            // at a time is up to the code that holds the collection.
            set { _isCheck = value; RaisePropertyChanged("IsCheck"); }
        }

        private string _modelCode;
        public string ModelCode
        {
            get { return _modelCode; }
            set { _modelCode = value; RaisePropertyChanged("ModelCode"); }
        }

        private string _modelName;
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; RaisePropertyChanged("ModelName"); }
        }
    }
}
