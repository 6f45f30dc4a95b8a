// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.MiniProgramCode），成员按调用方（009、018、022）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 小程序码查询条件
    /// </summary>
    [Serializable]
    public class MiniProgramCode : BaseViewModel
    {
        // 补写：首次提交缺少以下成员，按调用方（018 MiniProgramDownLoad：miniProgramCode 是 Base64 的图片，name 是存盘文件名）写出；名字小写照调用方
        private string _miniProgramCode;
        /// <summary>
        /// Carries a mini-program code image and its file name as two bindable strings; their
        /// lowercase property names match the literals they raise.
        /// </summary>
        public string miniProgramCode
        {
            get { return _miniProgramCode; }
            set { _miniProgramCode = value; RaisePropertyChanged("miniProgramCode"); }
        }

        private string _name;
        /// <summary>
        /// Raised as "name", so renaming the property means changing this literal as well.
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("name"); }
        }
    }
}
