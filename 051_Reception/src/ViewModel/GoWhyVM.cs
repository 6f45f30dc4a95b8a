/*
 * Edit model for a stay-extension remark: it copies GoWhy from the given order relation and keeps
 * that relation, but edits to GoWhy stay in this object and are not written back to UOrderRela
 * here.
 */
using MELREVIO.Server.Models.User;
using Model;
using Model.UserModels;

namespace Reception.ViewModel
{
    /// <summary>
    /// 续住备注
    /// </summary>
    public class GoWhyVM : Common.ViewModelBase.BaseViewModel
    {
        /// <summary>
        /// 续住备注
        /// </summary>
        string _goWhy;
        public string GoWhy
        {
            get { return _goWhy; }
            set { _goWhy = value; RaisePropertyChanged("GoWhy"); }
        }

        public GoWhyVM(TUOrderRela  uOrderRela )
        {
            // Backing fields are set directly, so no change notification is raised during
            // construction.
            _goWhy = uOrderRela.GoWhy;
            _uOrderRela = uOrderRela;
        }

        TUOrderRela _uOrderRela;
        public TUOrderRela UOrderRela
        {
            get
            {
                if (_uOrderRela == null)
                {
                    _uOrderRela = new TUOrderRela();
                }
                return _uOrderRela;
            }
            set { _uOrderRela = value; RaisePropertyChanged("UOrderRela"); }
        }
    }
}
