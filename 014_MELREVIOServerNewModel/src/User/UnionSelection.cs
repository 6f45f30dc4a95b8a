// Stand-in: UnionSelection (可联房的订单) was missing from the first commit. Written from its callers
// (022 IUOrderRelaService.SearchUnion, 041 UserConnect, 053 ChooseUnionViewModel) with the members
// they use.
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
