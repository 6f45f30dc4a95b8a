// 补写：首次提交缺少此类（MELREVIO.Server.NewModel.User.UnionSelection，可联房的订单），
// 按调用方（022 IUOrderRelaService.SearchUnion、041 UserConnect、053 ChooseUnionViewModel）用到的成员写出。
using System;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// One order group a room can be joined to; RelaCode is what ChooseUnion returns.
    /// </summary>
    [Serializable]
    public class UnionSelection : BaseViewModel
    {
        private string _rela_code;

        public UnionSelection()
        {
            _rela_code = null;
        }

        /// <summary>联房编码</summary>
        public string RelaCode
        {
            get { return _rela_code; }
            set
            {
                _rela_code = value;
                RaisePropertyChanged("RelaCode");
            }
        }
    }
}
