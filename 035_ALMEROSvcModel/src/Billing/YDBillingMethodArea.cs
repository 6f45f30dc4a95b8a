// 补写：首次提交缺少此类（ALMERO.SvcModel.Billing.YDBillingMethodArea），成员按调用方（018、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Billing
{
    /// <summary>
    /// 计费方式适用的餐桌区域（一个计费方式可关联多个区域）
    /// </summary>
    [Serializable]
    public class YDBillingMethodArea : BaseViewModel
    {
        /// <summary>
        /// Holds one link between a billing method code and an area code, plus an ID. Its two
        /// private flags start false, only MarkAsDeleted turns them on, and nothing here turns them
        /// back off.
        /// </summary>
        private string _areaCode;
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; RaisePropertyChanged("AreaCode"); }
        }

        private string _billingMethodCode;
        public string BillingMethodCode
        {
            get { return _billingMethodCode; }
            set { _billingMethodCode = value; RaisePropertyChanged("BillingMethodCode"); }
        }

        /// <summary>
        /// Named ID with a capital D and raised as "ID", while the other models here use Id; the
        /// literal has to change with any rename.
        /// </summary>
        private long? _iD;
        public long? ID
        {
            get { return _iD; }
            set { _iD = value; RaisePropertyChanged("ID"); }
        }

        private bool _isChanged;
        private bool _isDeleted;

        /// <summary>
        /// 是否有改动（仅由 MarkAsDeleted 置上）
        /// </summary>
        public bool IsChanged { get { return _isChanged; } }

        /// <summary>
        /// 是否已标为删除：保存计费方式时随之提交，服务端据此删掉该区域关联
        /// </summary>
        public bool IsDeleted { get { return _isDeleted; } }

        /// <summary>
        /// 标为删除（只改内存中的标记）
        /// </summary>
        public void MarkAsDeleted()
        {
            // Sets both flags without calling RaisePropertyChanged, unlike the property setters; a
            // second call leaves the state as it was.
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
