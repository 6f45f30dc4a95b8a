// 补写：首次提交缺少此类（ALMERO.SvcModel.Marketing.VerificateResponse），成员按调用方（020、022、051）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 券核销结果
    /// </summary>
    [Serializable]
    public class VerificateResponse : BaseViewModel
    {
        /// <summary>
        /// ResultRemark is a free string. The class has no separate success flag, so nothing here
        /// marks a result as passed or failed.
        /// </summary>
        private string _resultRemark;
        public string ResultRemark
        {
            get { return _resultRemark; }
            set { _resultRemark = value; RaisePropertyChanged("ResultRemark"); }
        }

        /// <summary>
        /// SendLogForList reads null until assigned. Changing its items raises nothing; only
        /// replacing the list calls RaisePropertyChanged.
        /// </summary>
        private List<YMSendLog> _sendLogForList;
        public List<YMSendLog> SendLogForList
        {
            get { return _sendLogForList; }
            set { _sendLogForList = value; RaisePropertyChanged("SendLogForList"); }
        }
    }
}
