// 补写：首次提交缺少此类（ALMERO.SvcModel.Update.CYUpdateInfo），成员按调用方（009）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Update
{
    /// <summary>
    /// 餐饮客户端升级信息
    /// </summary>
    [Serializable]
    public class CYUpdateInfo : BaseViewModel
    {
        /// <summary>
        /// Holds a download location string and an MD5 value, each with a store-then-notify setter.
        /// </summary>
        private string _downloadSaveAddress;
        public string DownloadSaveAddress
        {
            get { return _downloadSaveAddress; }
            set { _downloadSaveAddress = value; RaisePropertyChanged("DownloadSaveAddress"); }
        }

        /// <summary>
        /// MD5 is typed as Guid, which holds 16 bytes, the same length as an MD5 digest, so a
        /// digest can be carried without converting it to a string.
        /// </summary>
        private Guid _mD5;
        public Guid MD5
        {
            get { return _mD5; }
            set { _mD5 = value; RaisePropertyChanged("MD5"); }
        }
    }
}
