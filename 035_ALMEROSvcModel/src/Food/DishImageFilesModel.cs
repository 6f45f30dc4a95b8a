// 补写：首次提交缺少此类（ALMERO.SvcModel.Food.DishImageFilesModel），成员按调用方（018）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Food
{
    /// <summary>
    /// 菜品图片文件
    /// </summary>
    [Serializable]
    public class DishImageFilesModel : BaseViewModel
    {
        /// <summary>
        /// The setter keeps the array reference it is given, so writing into that array later
        /// changes this model's bytes without raising any notification. Only assigning a new array
        /// raises one.
        /// </summary>
        private byte[] _imageFiles;
        public byte[] ImageFiles
        {
            get { return _imageFiles; }
            set { _imageFiles = value; RaisePropertyChanged("ImageFiles"); }
        }

        private string _imageName;
        public string ImageName
        {
            get { return _imageName; }
            set { _imageName = value; RaisePropertyChanged("ImageName"); }
        }
    }
}
